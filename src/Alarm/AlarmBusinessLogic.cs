/*
 * Turns the alarm tables into Alarm objects and back, and links alarms to measurement points.
 * Reading starts from header rows: the private RetrieveAlarm(DataRow) looks up the sensor and the
 * safe, absolute and relative rows for each header, and leaves a part null when it has no rows.
 * SaveAlarm writes in the opposite order. The header goes first so that its generated id can key
 * every part, and the relative part's id keys its levels. Relative reference values are worked out
 * per point, either from the stored reference or from measurements, and are saved as rows of their
 * own. All database work goes through one AlarmDataAccess instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Resources;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Alarm
{
    /// <summary>
    /// Alarms: their levels, definition, saving, and attaching to measurement points.
    /// </summary>
    public class AlarmBusinessLogic
    {
        #region Enums

        /// <summary>
        /// How frmAlarm opens: pick one of the sensor's alarms, or define a new one.
        /// </summary>
        public enum AlarmUIModes
        {
            AttachAlarm,
            AttachWithNew
        }

        /// <summary>
        /// The levels; the higher the number the more severe (AlarmLevel.LevelID).
        /// </summary>
        public enum AlarmLevels
        {
            /// <summary>
            /// These numbers are what level_id holds and what RetrieveAlarmLevel uses as the colour
            /// id, so changing one changes how stored levels read back.
            /// </summary>
            Normal = 1,
            Warning = 2,
            Danger = 3
        }

        /// <summary>
        /// The value of a reading an alarm watches (trigger_on).
        /// </summary>
        public enum FieldsOnTrigger
        {
            /// <summary>
            /// Stored in trigger_on by position (USRMS is 0, Value is 16), so inserting or
            /// reordering members changes which field saved alarms watch.
            /// </summary>
            USRMS,
            USMaxRMS,
            USPeak,
            USCrestFactor,
            GreaseQty,
            Dry,
            RelativeHumidity,
            RMSAcceleration,
            PeakAcceleration,
            RMSSpeed,
            CrestFactorAcceleration,
            MFL,
            RPM,
            Temperature,
            LubeInitialReading,
            LubeFinalReading,
            Value
        }

        /// <summary>
        /// Over how many readings an absolute level holds (valid_on).
        /// </summary>
        public enum ValidOn
        {
            /// <summary>
            /// Stored in valid_on as these numbers (1, 5, 10); RetrieveAlarm casts what it reads
            /// without checking that it is one of them.
            /// </summary>
            One = 1,
            Five = 5,
            Ten = 10
        }

        /// <summary>
        /// What the relative differences are taken from (is_refvalue).
        /// </summary>
        public enum RelativeModes
        {
            /// <summary>
            /// Stored in is_refvalue by position (0, 1, 2); RetrieveReferenceValue sends
            /// StartingValue, and any number outside these, to its default branch.
            /// </summary>
            ReferenceValue,
            OneBeforeLastMeasure,
            StartingValue
        }

        public enum RelativeLevelTypes
        {
            /// <summary>
            /// Stored in rl_type by position, GrowingUp as 0 and GrowingDown as 1.
            /// </summary>
            GrowingUp,
            GrowingDown
        }

        #endregion

        /// <summary>
        /// Level names are looked up here by the AlarmLevels member name, in
        /// BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Alarm.AlarmStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Every query and insert made by this class goes through this one instance.
        /// </summary>
        private AlarmDataAccess _DataAccess = new AlarmDataAccess();

        #region Levels

        /// <summary>
        /// The level of the given id with its name and colour.
        /// </summary>
        public AlarmLevel RetrieveAlarmLevel(int LevelID)
        {
            AlarmLevel level = new AlarmLevel();
            level.LevelID = LevelID;
            // The resource key is the enum member name, so 3 looks up "Danger"; an id outside 1 to
            // 3 has no member, and its key is the number itself, e.g. "7".
            level.LevelName = _ResManager.GetString(((AlarmLevels)LevelID).ToString(), BLShared.CurrentUICulture);
            level.LevelColor = new AlarmColor();
            level.LevelColor.ColorID = LevelID;
            switch ((AlarmLevels)LevelID)
            {
                case AlarmLevels.Danger: level.LevelColor.ColorName = "Red"; break;
                case AlarmLevels.Warning: level.LevelColor.ColorName = "Orange"; break;
                // Normal and any unknown id both come out green.
                default: level.LevelColor.ColorName = "Green"; break;
            }
            return level;
        }

        /// <summary>
        /// The fields an alarm of the sensor can watch, as the readings matrix grades them.
        /// </summary>
        public static List<FieldsOnTrigger> TriggerFields(Sensor.Sensor AlarmSensor)
        {
            // The list depends only on the sensor's group and, for the first three groups, on its
            // lube flag; a group not listed here gets an empty list.
            switch (AlarmSensor.SensorGroupType)
            {
                case SensorBusinessLogic.SensorGroups.Unknown:
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    List<FieldsOnTrigger> fields = new List<FieldsOnTrigger> { FieldsOnTrigger.USRMS, FieldsOnTrigger.USMaxRMS, FieldsOnTrigger.USPeak, FieldsOnTrigger.USCrestFactor };
                    // A sensor in these groups with IsLubeSense gets five fields, with GreaseQty
                    // last.
                    if (AlarmSensor.IsLubeSense)
                        fields.Add(FieldsOnTrigger.GreaseQty);
                    return fields;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return new List<FieldsOnTrigger> { FieldsOnTrigger.Dry, FieldsOnTrigger.RelativeHumidity };
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    return new List<FieldsOnTrigger> { FieldsOnTrigger.RMSAcceleration, FieldsOnTrigger.PeakAcceleration, FieldsOnTrigger.RMSSpeed, FieldsOnTrigger.CrestFactorAcceleration };
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    return new List<FieldsOnTrigger> { FieldsOnTrigger.MFL };
                case SensorBusinessLogic.SensorGroups.RPM:
                    return new List<FieldsOnTrigger> { FieldsOnTrigger.RPM };
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    return new List<FieldsOnTrigger> { FieldsOnTrigger.Temperature };
                default:
                    return new List<FieldsOnTrigger>();
            }
        }

        #endregion

        #region Retrieve

        /// <summary>
        /// The alarms defined for the sensor.
        /// </summary>
        public List<Alarm> RetrieveAlarms(string SoftID)
        {
            List<Alarm> alarms = new List<Alarm>();
            // Headers come ordered by name, then id; each row then costs further part queries and
            // a sensor lookup in RetrieveAlarm(DataRow).
            foreach (DataRow row in _DataAccess.RetrieveAlarmHeaders(SoftID).Rows)
                alarms.Add(RetrieveAlarm(row));
            return alarms;
        }

        public Alarm RetrieveAlarm(int AlarmID)
        {
            DataTable header = _DataAccess.RetrieveAlarmHeader(AlarmID);
            // Null when no header has this id.
            return header.Rows.Count == 0 ? null : RetrieveAlarm(header.Rows[0]);
        }

        /// <summary>
        /// The alarms attached to the point, in the order they were attached.
        /// </summary>
        public List<Alarm> RetrieveAttachedAlarms(int CategoryID)
        {
            List<Alarm> alarms = new List<Alarm>();
            foreach (DataRow row in _DataAccess.RetrieveAttachedAlarmIDs(CategoryID).Rows)
            {
                // Each attached id is read in full again; an id whose header is gone yields null
                // and is skipped, so the list can be shorter than the attachment rows.
                Alarm alarm = RetrieveAlarm(Convert.ToInt32(row["ah_id"]));
                if (alarm != null)
                    alarms.Add(alarm);
            }
            return alarms;
        }

        /// <summary>
        /// Builds one alarm from a header row that carries ah_id, ah_name, trigger_on and soft_id,
        /// then reads each part with the new AlarmID.
        /// </summary>
        private Alarm RetrieveAlarm(DataRow Header)
        {
            Alarm alarm = new Alarm();
            alarm.AlarmID = Convert.ToInt32(Header["ah_id"]);
            alarm.AlarmName = Header["ah_name"].ToString();
            alarm.TriggerField = (FieldsOnTrigger)Convert.ToInt32(Header["trigger_on"]);
            alarm.AlarmSensor = new SensorBusinessLogic().RetrieveSensor(Header["soft_id"].ToString());

            // Only the first safe row is used; when there is none, SafeModeAlarm stays null.
            DataTable safe = _DataAccess.RetrieveSafeAlarm(alarm.AlarmID.Value);
            if (safe.Rows.Count > 0)
            {
                alarm.SafeModeAlarm = new SafeAlarm();
                alarm.SafeModeAlarm.DetailID = Convert.ToInt32(safe.Rows[0]["det_id"]);
                alarm.SafeModeAlarm.LowerLimit = Convert.ToDouble(safe.Rows[0]["lower_limit"]);
                alarm.SafeModeAlarm.UpperLimit = Convert.ToDouble(safe.Rows[0]["upper_limit"]);
                // The flags are stored as integers, and any non-zero value reads as true.
                alarm.SafeModeAlarm.IncludeLowerLimit = Convert.ToInt32(safe.Rows[0]["has_lowlimit"]) != 0;
                alarm.SafeModeAlarm.IncludeUpperLimit = Convert.ToInt32(safe.Rows[0]["has_uplimit"]) != 0;
            }

            DataTable absolute = _DataAccess.RetrieveAbsoluteLevels(alarm.AlarmID.Value);
            // An alarm saved with an empty AbsoluteLevels list has no rows here, so it reads back
            // with AbsoluteModeAlarm null rather than an empty part.
            if (absolute.Rows.Count > 0)
            {
                alarm.AbsoluteModeAlarm = new AbsoluteAlarm();
                foreach (DataRow row in absolute.Rows)
                {
                    AbsoluteLevel level = new AbsoluteLevel();
                    level.DetailID = Convert.ToInt32(row["det_id"]);
                    level.AbsoluteAlarmLevel = RetrieveAlarmLevel(Convert.ToInt32(row["level_id"]));
                    level.ThresholdValue = Convert.ToDouble(row["th_value"]);
                    level.ValidOn = (ValidOn)Convert.ToInt32(row["valid_on"]);
                    alarm.AbsoluteModeAlarm.AbsoluteLevels.Add(level);
                }
            }

            DataTable relative = _DataAccess.RetrieveRelativeAlarm(alarm.AlarmID.Value);
            if (relative.Rows.Count > 0)
            {
                // Only the first relative row is used.
                DataRow row = relative.Rows[0];
                alarm.RelativeModeAlarm = new RelativeAlarm();
                alarm.RelativeModeAlarm.DetailID = Convert.ToInt32(row["det_id"]);
                alarm.RelativeModeAlarm.Mode = (RelativeModes)Convert.ToInt32(row["is_refvalue"]);
                // Reference is always set, even in modes that don't use it; its id and value stay
                // null where the column is NULL, as when the left join finds no reference row.
                alarm.RelativeModeAlarm.Reference = new RelativeReference();
                alarm.RelativeModeAlarm.Reference.ReferenceID = row["refval_id"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["refval_id"]);
                alarm.RelativeModeAlarm.Reference.ReferenceValue = row["ref_value"] == DBNull.Value ? (double?)null : Convert.ToDouble(row["ref_value"]);
                // Levels hang off the relative part's det_id, not the alarm id, and come in rl_id
                // order.
                foreach (DataRow levelRow in _DataAccess.RetrieveRelativeLevels(alarm.RelativeModeAlarm.DetailID.Value).Rows)
                {
                    RelativeLevel level = new RelativeLevel();
                    level.LevelID = Convert.ToInt32(levelRow["rl_id"]);
                    level.LevelType = (RelativeLevelTypes)Convert.ToInt32(levelRow["rl_type"]);
                    level.WarningDifference = Convert.ToDouble(levelRow["warning_value"]);
                    level.DangerDifference = Convert.ToDouble(levelRow["danger_value"]);
                    alarm.RelativeModeAlarm.RelativeLevels.Add(level);
                }
            }
            return alarm;
        }

        /// <summary>
        /// The reference value each relative alarm has on each of the points it is attached to,
        /// as the handheld grades against it.
        /// </summary>
        public List<RelativeValues> RetrieveRelativeValues(List<Alarm> Alarms, List<string> NodeIDs)
        {
            List<RelativeValues> values = new List<RelativeValues>();
            // Each node id is a numeric string parsed to a point id; the attached alarms are then
            // read afresh from the database.
            foreach (string nodeID in NodeIDs)
            {
                int categoryID = Convert.ToInt32(nodeID);
                foreach (Alarm attached in RetrieveAttachedAlarms(categoryID))
                {
                    // The Alarms list only selects, by AlarmID, which attached alarms count; an
                    // attached alarm with no relative part, or one not in the list, gives no row.
                    if (attached.RelativeModeAlarm == null || !Alarms.Exists(a => a.AlarmID == attached.AlarmID))
                        continue;
                    double? reference = RetrieveReferenceValue(attached, categoryID);
                    // A point with no reference yet gives no row. For example, if alarm 5 is
                    // relative and attached to points 10 and 11, and only point 10 has a reference
                    // (4.2), the result is the single row NodeID 10, LatestValue 4.2, AlarmID 5.
                    if (reference.HasValue)
                        values.Add(new RelativeValues { NodeID = categoryID, LatestValue = reference.Value, AlarmID = attached.AlarmID });
                }
            }
            return values;
        }

        /// <summary>
        /// The value the relative part of the alarm measures from on the point, as the readings
        /// matrix takes it.
        /// </summary>
        public static double? RetrieveReferenceValue(Alarm Alarm, int CategoryID)
        {
            // RelativeModeAlarm must be set; the two measurement modes also pass the alarm's
            // sensor group and trigger field to find the value on the point.
            switch (Alarm.RelativeModeAlarm.Mode)
            {
                case RelativeModes.ReferenceValue:
                    // The stored reference, or null when there is none.
                    return Alarm.RelativeModeAlarm.Reference == null ? null : Alarm.RelativeModeAlarm.Reference.ReferenceValue;
                case RelativeModes.OneBeforeLastMeasure:
                    return Measurement.MeasurementBusinessLogic.OneBeforeLastMeasurementValue(CategoryID, Alarm.AlarmSensor.SensorGroupType, Alarm.TriggerField);
                default:
                    // Covers StartingValue and any other mode number.
                    return Measurement.MeasurementBusinessLogic.MaximumMeasurementValue(CategoryID, Alarm.AlarmSensor.SensorGroupType, Alarm.TriggerField, 0);
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Saves the alarm with its parts and gives its id; with WithID (the handheld's copy) it
        /// keeps the id it has.
        /// </summary>
        public int SaveAlarm(Alarm Alarm, bool WithID)
        {
            // The header is written first because every part row needs its id; with WithID that id
            // is the alarm's own AlarmID. This only inserts, so saving an alarm that is already
            // stored adds new rows instead of changing the old ones.
            int alarmID = _DataAccess.SaveAlarmHeader(Alarm, WithID);
            if (Alarm.SafeModeAlarm != null)
                _DataAccess.SaveSafeAlarm(alarmID, Alarm.SafeModeAlarm);
            if (Alarm.AbsoluteModeAlarm != null)
                foreach (AbsoluteLevel level in Alarm.AbsoluteModeAlarm.AbsoluteLevels)
                    _DataAccess.SaveAbsoluteLevel(alarmID, level);
            if (Alarm.RelativeModeAlarm != null)
            {
                // Relative levels are keyed by the id of the relative row just inserted, not by
                // alarmID.
                int detailID = _DataAccess.SaveRelativeAlarm(alarmID, Alarm.RelativeModeAlarm);
                foreach (RelativeLevel level in Alarm.RelativeModeAlarm.RelativeLevels)
                    _DataAccess.SaveRelativeLevel(detailID, level);
            }
            // The id is written back only after all parts are saved; the parts' own DetailID and
            // LevelID fields are not updated.
            Alarm.AlarmID = alarmID;
            return alarmID;
        }

        public void SaveRelatieveValues(List<RelativeValues> Values)
        {
            // One insert per entry, with no check for a row that already exists for the same point
            // and alarm.
            foreach (RelativeValues value in Values)
                _DataAccess.SaveRelativeValue(value);
        }

        #endregion

        #region Attach / Detach

        /// <summary>
        /// Attaches the alarm to every point; true when it was attached to at least one (a point
        /// that has it already is left as it is).
        /// </summary>
        public bool AttachAlarm(int AlarmID, string[] CategoryIDs)
        {
            bool attached = false;
            foreach (string categoryID in CategoryIDs)
                attached |= _DataAccess.AttachAlarm(AlarmID, Convert.ToInt32(categoryID));
            return attached;
        }

        public bool DetachAllAlarms(int CategoryID)
        {
            // Removes only the point's attachments; the alarm definitions stay.
            return _DataAccess.DetachAllAlarms(CategoryID);
        }

        #endregion
    }
}
