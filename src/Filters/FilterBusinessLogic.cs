using System.Collections.Generic;

namespace UltraWave_Suite.Filters
{
    /// <summary>
    /// One output band of a sensor: its place in the list (the value stored with the point) and
    /// its name.
    /// </summary>
    public class Filter
    {
        public Filter(int FilterOrder, string FilterName)
        {
            p_FilterOrder = FilterOrder;
            p_FilterName = FilterName;
        }

        public int p_FilterOrder { get; private set; }
        public string p_FilterName { get; private set; }

        public override string ToString()
        {
            return p_FilterName;
        }
    }

    /// <summary>
    /// The output bands a point can read: the accelerometer's two vibration bands, and the
    /// ultrasound band of a heterodyned or a raw reading.
    /// </summary>
    public class FilterBusinessLogic
    {
        /// <summary>
        /// 10 Hz - 1 kHz (first) and 10 Hz - 10 kHz, as the accelerometer's SoftIDs 0x0C01 and 0x0C02 read them.
        /// </summary>
        public List<Filter> GetFilterListVibration()
        {
            return new List<Filter> { new Filter(0, "10 Hz - 1 kHz"), new Filter(1, "10 Hz - 10 kHz") };
        }

        public List<Filter> GetFilterListUltrasound(bool Heterodyned)
        {
            return Heterodyned
                ? new List<Filter> { new Filter(0, "38.4 kHz") }
                : new List<Filter> { new Filter(0, "20 - 100 kHz") };
        }
    }
}
