using System.Collections.Generic;
using UltraWave_Suite.Views.Sensor;

namespace UltraWave_Suite.Sensor
{
    /// <summary>
    /// The sensors as the sensor lists show them.
    /// </summary>
    public partial class SensorBusinessLogic
    {
        /// <summary>
        /// The sensors of the basic (static) groups, in stored order.
        /// </summary>
        public List<SensorView> RetrieveBasicSensorViews()
        {
            return SensorViews(sensor => !sensor.IsExtended);
        }

        /// <summary>
        /// The sensors of the extended (dynamic) groups.
        /// </summary>
        public List<SensorView> RetrieveExtendedSensorViews()
        {
            return SensorViews(sensor => sensor.IsExtended);
        }

        /// <summary>
        /// The sensors of the extended (dynamic) groups, the raw ones or the heterodyned ones.
        /// </summary>
        public List<SensorView> RetrieveExtendedSensorViews(bool IsRaw)
        {
            return SensorViews(sensor => sensor.IsExtended && (IsRaw ? sensor.IsDynamicRaw : sensor.IsDynamicHeterodyned));
        }

        private List<SensorView> SensorViews(System.Predicate<Sensor> Match)
        {
            LoadCache();
            List<SensorView> views = new List<SensorView>();
            foreach (SensorGroup group in _SensorGroups.Values)
                foreach (Sensor sensor in group.Sensors)
                    if (Match(sensor))
                        views.Add(new SensorView
                        {
                            SensorGroupID = group.SensorGroupID,
                            SensorGroupName = group.SensorGroupName,
                            SoftID = sensor.SoftID,
                            SensorName = sensor.SensorName,
                            SensorID = sensor.SensorID,
                            HardID = sensor.HardID,
                            SensorGroupUnit = group.SensorGroupUnit,
                            SensorGroupType = group.SensorGroupType
                        });
            views.Sort((a, b) => a.SensorID.Value.CompareTo(b.SensorID.Value));
            return views;
        }
    }
}
