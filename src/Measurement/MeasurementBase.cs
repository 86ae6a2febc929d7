using System;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// One reading of a measurement point: when it was taken, its main value and the sensor and
    /// operator it came from. The groups with more values derive from it.
    /// </summary>
    public class MeasurementBase
    {
        protected Nullable<double> _MeasuredPrimeValue;

        public int? MeasurementID { get; set; }
        public int? CategoryID { get; set; }
        public DateTime MeasuredDateTime { get; set; }
        public Sensor.Sensor Sensor { get; set; }
        public Operator.Operator Operator { get; set; }
        public bool IsManuallyEntered { get; set; }

        /// <summary>
        /// The main value (RMS, temperature, speed...) in the unit the database stores.
        /// </summary>
        public Nullable<double> MeasuredPrimeValue
        {
            get { return _MeasuredPrimeValue; }
            set { _MeasuredPrimeValue = value; }
        }

        public override string ToString()
        {
            return " Measurement - " + MeasurementID + " Point - " + CategoryID + " Date - " + MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "\n"
                + " Reading - " + MeasuredPrimeValue + "\n";
        }
    }

    /// <summary>
    /// A dynamic ultrasound reading: the static values plus the average speed and the recorded
    /// waveform.
    /// </summary>
    public class ExtendedMeasurement : BasicMeasurement
    {
        public Nullable<int> AverageRPM { get; set; }
        public WaveFile AttachedWaveFile { get; set; }

        public override string ToString()
        {
            string lToStringVal = base.ToString();
            if (AttachedWaveFile != null)
                lToStringVal += AttachedWaveFile.ToString() + "\n";
            return lToStringVal;
        }
    }

    /// <summary>
    /// A humidity sensor reading: the dry temperature as the main value and the relative humidity.
    /// </summary>
    public class HumidityMeasurement : MeasurementBase
    {
        public Nullable<double> MeasuredRelativeHumidityValue { get; set; }

        public override string ToString()
        {
            return base.ToString() + " Relative humidity - " + MeasuredRelativeHumidityValue + "\n";
        }
    }
}
