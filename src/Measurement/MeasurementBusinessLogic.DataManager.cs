using System;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Saving a reading of a measurement point given its main value.
    /// </summary>
    public partial class MeasurementBusinessLogic
    {
        private readonly MeasurementNode _Category;

        /// <summary>
        /// Saves a reading of the point's sensor. With ConvertUnit the value is in the unit of the
        /// default settings and is stored in the database's unit.
        /// </summary>
        public bool SaveMeasurement(DateTime MeasuredDateTime, double MeasuredValue, bool IsManuallyEntered, bool ConvertUnit, Nullable<int> InstrumentSerial)
        {
            Sensor.Sensor sensor = _Category.CategoryDetail.CategorySensor;
            double value = MeasuredValue;
            if (ConvertUnit)
            {
                switch (sensor.SensorGroupType)
                {
                    case SensorBusinessLogic.SensorGroups.Tempreture:
                    case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                        value = ConvertTemperatureValue(value, true);
                        break;
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        value = ConvertAccelerationValue(value, true);
                        break;
                }
            }
            return new MeasurementDataAccess().InsertMeasurement(_CategoryID.Value, sensor.SensorGroupType, sensor.SoftID, MeasuredDateTime, value, IsManuallyEntered, InstrumentSerial) != null;
        }
    }
}
