using System;

namespace UltraWave_Suite.Sensor
{
    /// <summary>
    /// One sensor as stored in tbl_mast_sensors. Its SoftID "0xGGNN" tells the kind of reading:
    /// GG 02 is a static heterodyned ultrasound reading, 03 the same sensor dynamic heterodyned,
    /// 04 dynamic raw; 0C a static raw accelerometer reading, 0E its dynamic raw form; NN 22 is the
    /// LubeSense sensor.
    /// </summary>
    public class Sensor
    {
        public int? SensorID { get; set; }
        public int? SensorGroupID { get; set; }
        public string SensorName { get; set; }
        public string SoftID { get; set; }
        public string HardID { get; set; }
        public SensorBusinessLogic.SensorGroups SensorGroupType { get; set; }

        private int GroupCode
        {
            get { return Convert.ToInt32(SoftID, 16) >> 8; }
        }

        public bool IsExtended
        {
            get { return SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended || SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended; }
        }

        public bool IsStaticHeterodyned
        {
            get { return !IsExtended && !IsStaticRaw; }
        }

        public bool IsStaticRaw
        {
            get { return GroupCode == 0x0C; }
        }

        public bool IsDynamicHeterodyned
        {
            get { return GroupCode == 0x03; }
        }

        public bool IsDynamicRaw
        {
            get { return GroupCode == 0x04 || GroupCode == 0x0E; }
        }

        public bool IsLubeSense
        {
            get { return (Convert.ToInt32(SoftID, 16) & 0xFF) == 0x22; }
        }

        public override string ToString()
        {
            return SensorName;
        }
    }
}
