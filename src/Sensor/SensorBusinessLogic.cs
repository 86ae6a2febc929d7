/*
 * Reads the sensor groups and sensors from the registered database once into static dictionaries
 * that every instance shares, and gives sensors by SoftID and groups by id from them. LoadCache
 * fills both dictionaries the first time any lookup runs, and RefreshCache empties them so the
 * next lookup reads the tables again. The unit methods turn the unit numbers stored in the default
 * settings into the enums below and into the text shown after values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.Sensor
{
    /// <summary>
    /// Sensors and sensor groups (tbl_mast_sensors, tbl_mast_sensortypes), read once and cached.
    /// </summary>
    public partial class SensorBusinessLogic : DataAccess
    {
        /// <summary>
        /// The group of a sensor; the value is st_key in tbl_mast_sensortypes.
        /// </summary>
        public enum SensorGroups
        {
            /// <summary>
            /// These numbers are the st_key values stored in tbl_mast_sensortypes; LoadCache casts
            /// st_key straight into this enum, so renumbering a member changes the meaning of rows
            /// already stored. An st_key not listed here still casts, as an unnamed value.
            /// </summary>
            Unknown = 0,
            Ultrasound_Basic = 1,
            Ultrasound_Extended = 2,
            Tempreture = 3,
            RPM = 4,
            MassFlow = 5,
            Acoustic_Basic = 6,
            Humidity_Temperature = 7,
            Accelerometer_Basic = 8,
            Accelerometer_Extended = 9
        }

        #region Units

        /// <summary>
        /// Member positions are the numbers stored in the settings. GreaseMeasureUnit and
        /// BearingMeasureUnit print the member names, so renaming a member changes the text shown.
        /// </summary>
        public enum TemparetureUnits { Celcius, Fahrenheit }
        public enum VelocityUnits { MillimeterSecond, InchPerSecond }
        public enum AccelerationUnits { g, MillimeterPerSecSquared, InchPerSecSquared }
        public enum GreaseUnits { g, oz }
        public enum BearingUnits { mm, inch }
        public enum FrequencyUnits { Hertz, CPM }

        /// <summary>
        /// The unit chosen in the default settings, as the value of its enum; 0 (the unit the
        /// database stores) when none is stored.
        /// </summary>
        private static int UnitSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings Setting)
        {
            string value = new SystemConfig.SysConfigBusinessLogic().RetrieveDefaultSetting(Setting);
            // A setting such as "1" for TemperatureUnit gives 1, which is Fahrenheit; text that is
            // not a number makes Convert.ToInt32 throw.
            return value == string.Empty ? 0 : Convert.ToInt32(value);
        }

        public static int TemperatureMeasureUnitEnum() { return UnitSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.TemperatureUnit); }
        public static int VelocityMeasureUnitEnum() { return UnitSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.VelocityUnit); }
        public static int AccelerationMeasureUnitEnum() { return UnitSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.AccelerationUnit); }
        public static int GreaseMeasureUnitEnum() { return UnitSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.GreaseUnit); }
        public static int BearingMeasureUnitEnum() { return UnitSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.BearingUnit); }
        public static int FrequencyUnitEnum() { return UnitSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.FrequencyUnit); }

        public static string TemperatureMeasureUnit()
        {
            // Any stored number other than 1, including 0 for no setting, shows as °C.
            return (TemparetureUnits)TemperatureMeasureUnitEnum() == TemparetureUnits.Fahrenheit ? "°F" : "°C";
        }

        public static string VelocityMeasureUnit()
        {
            return (VelocityUnits)VelocityMeasureUnitEnum() == VelocityUnits.InchPerSecond ? Base_Classes.BLShared.InchesPerSec : "mm/s";
        }

        public static string AccelerationMeasureUnit()
        {
            // A stored "2" gives InchPerSecSquared; 0 and any number outside the enum show as "g".
            switch ((AccelerationUnits)AccelerationMeasureUnitEnum())
            {
                case AccelerationUnits.MillimeterPerSecSquared: return Base_Classes.BLShared.MillimeterPerSecSquared;
                case AccelerationUnits.InchPerSecSquared: return Base_Classes.BLShared.InchPerSecSquared;
                default: return "g";
            }
        }

        public static string GreaseMeasureUnit()
        {
            // A stored "1" gives "oz"; a number outside the enum prints as the number itself.
            return ((GreaseUnits)GreaseMeasureUnitEnum()).ToString();
        }

        public static string BearingMeasureUnit()
        {
            return ((BearingUnits)BearingMeasureUnitEnum()).ToString();
        }

        public static string FrequencyUnit()
        {
            return (FrequencyUnits)FrequencyUnitEnum() == FrequencyUnits.CPM ? "CPM" : "Hz";
        }

        #endregion

        /// <summary>
        /// Static, so every SensorBusinessLogic object shares one cache; the first is keyed by
        /// SoftID, the second by st_id.
        /// </summary>
        private static Dictionary<string, Sensor> _Sensors;
        private static Dictionary<int, SensorGroup> _SensorGroups;

        /// <summary>
        /// Drops the cached sensors, so the next call reads them again from the database.
        /// </summary>
        public static void RefreshCache()
        {
            _Sensors = null;
            _SensorGroups = null;
        }

        private void LoadCache()
        {
            // Only _Sensors is tested, which is why it is assigned last below.
            if (_Sensors != null)
                return;
            Dictionary<int, SensorGroup> groups = new Dictionary<int, SensorGroup>();
            // Groups are read first because each sensor then takes its group's type and joins its
            // group's list.
            foreach (DataRow row in ExecuteTable("select st_id, st_name, st_unit, st_key from tbl_mast_sensortypes order by st_id;").Rows)
            {
                SensorGroup group = new SensorGroup();
                group.SensorGroupID = Convert.ToInt32(row["st_id"]);
                group.SensorGroupName = row["st_name"].ToString();
                group.SensorGroupUnit = row["st_unit"].ToString();
                group.SensorGroupType = (SensorGroups)Convert.ToInt32(row["st_key"]);
                groups[group.SensorGroupID.Value] = group;
            }
            Dictionary<string, Sensor> sensors = new Dictionary<string, Sensor>();
            foreach (DataRow row in ExecuteTable("select sen_id, st_id, sen_name, soft_id, hard_id from tbl_mast_sensors order by sen_id;").Rows)
            {
                Sensor sensor = new Sensor();
                sensor.SensorID = Convert.ToInt32(row["sen_id"]);
                sensor.SensorGroupID = Convert.ToInt32(row["st_id"]);
                sensor.SensorName = row["sen_name"].ToString();
                sensor.SoftID = row["soft_id"].ToString();
                sensor.HardID = row["hard_id"].ToString();
                // A sensor whose st_id has no group row makes this lookup throw
                // KeyNotFoundException, and the cache stays empty.
                sensor.SensorGroupType = groups[sensor.SensorGroupID.Value].SensorGroupType;
                groups[sensor.SensorGroupID.Value].Sensors.Add(sensor);
                // With a duplicate SoftID the higher sen_id replaces the lower here, while both
                // stay in their group's list.
                sensors[sensor.SoftID] = sensor;
            }
            // The fields are set only after both reads succeed, groups before sensors, so a
            // non-null _Sensors always comes with its groups.
            _SensorGroups = groups;
            _Sensors = sensors;
        }

        /// <summary>
        /// The sensor with this SoftID, or null when there is none.
        /// </summary>
        public Sensor RetrieveSensor(string SoftID)
        {
            LoadCache();
            Sensor sensor;
            return _Sensors.TryGetValue(SoftID, out sensor) ? sensor : null;
        }

        public SensorGroup RetrieveSensorGroup(int SensorGroupID)
        {
            LoadCache();
            // An unknown id throws KeyNotFoundException instead of giving null.
            return _SensorGroups[SensorGroupID];
        }

        /// <summary>
        /// The grease amount of one half stroke of the LubeSense sensor's gun (para_one of sensor
        /// 0x0222, in grams), or null when the sensor data holds none.
        /// </summary>
        public static double? AmountGreaseHalfStroke()
        {
            SensorBusinessLogic sensors = new SensorBusinessLogic();
            // para_one is not among the cached columns, so this queries the table on each call.
            object amount = sensors.ExecuteScalar("select para_one from tbl_mast_sensors where soft_id=@soft_id;", sensors.Parameter("soft_id", "0x0222"));
            return amount == null ? (double?)null : Convert.ToDouble(amount);
        }
    }
}
