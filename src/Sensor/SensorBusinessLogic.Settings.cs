using System.Collections.Generic;
using UltraWave_Suite.Views.Sensor;

namespace UltraWave_Suite.Sensor
{
    public partial class SensorBusinessLogic
    {
        /// <summary>
        /// Every sensor of the extended (dynamic) groups, raw and heterodyned, in stored order:
        /// the sensors a user can own.
        /// </summary>
        public List<SensorView> RetrieveExtendedSensorViews()
        {
            return SensorViews(sensor => sensor.IsExtended);
        }
    }
}
