namespace UltraWave_Suite.Views.Sensor
{
    /// <summary>
    /// A sensor as the sensor lists show it, with its group's name, unit and type.
    /// </summary>
    public class SensorView
    {
        public int? SensorGroupID { get; set; }
        public string SensorGroupName { get; set; }
        public string SoftID { get; set; }
        public string SensorName { get; set; }
        public int? SensorID { get; set; }
        public string HardID { get; set; }
        public string SensorGroupUnit { get; set; }
        public UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups SensorGroupType { get; set; }

        public override string ToString()
        {
            return SensorName;
        }
    }
}
