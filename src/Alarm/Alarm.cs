using System.Collections.Generic;

namespace UltraWave_Suite.Alarm
{
    /// <summary>
    /// An alarm as defined for one sensor (tbl_mast_alarmheader): the field it watches and its
    /// safe band, absolute levels and relative levels (each part may be missing).
    /// </summary>
    public class Alarm
    {
        public int? AlarmID { get; set; }
        public string AlarmName { get; set; }
        public AlarmBusinessLogic.FieldsOnTrigger TriggerField { get; set; }
        public Sensor.Sensor AlarmSensor { get; set; }
        public SafeAlarm SafeModeAlarm { get; set; }
        public AbsoluteAlarm AbsoluteModeAlarm { get; set; }
        public RelativeAlarm RelativeModeAlarm { get; set; }

        public override string ToString()
        {
            return AlarmName;
        }
    }

    /// <summary>
    /// The safe band: a reading outside the limits is Danger (tbl_mast_safealarm).
    /// </summary>
    public class SafeAlarm
    {
        public int? DetailID { get; set; }
        public double LowerLimit { get; set; }
        public double UpperLimit { get; set; }
        public bool IncludeLowerLimit { get; set; }
        public bool IncludeUpperLimit { get; set; }
    }

    /// <summary>
    /// Fixed thresholds, each giving its level when passed (tbl_mast_absolutealarm).
    /// </summary>
    public class AbsoluteAlarm
    {
        private List<AbsoluteLevel> _AbsoluteLevels = new List<AbsoluteLevel>();

        public List<AbsoluteLevel> AbsoluteLevels
        {
            get { return _AbsoluteLevels; }
            set { _AbsoluteLevels = value; }
        }
    }

    public class AbsoluteLevel
    {
        public int? DetailID { get; set; }
        public AlarmLevel AbsoluteAlarmLevel { get; set; }
        public double ThresholdValue { get; set; }
        public AlarmBusinessLogic.ValidOn ValidOn { get; set; }
    }

    /// <summary>
    /// Warning and danger differences from a reference (tbl_mast_relativealarm and
    /// tbl_mast_relativelevels).
    /// </summary>
    public class RelativeAlarm
    {
        private List<RelativeLevel> _RelativeLevels = new List<RelativeLevel>();

        public int? DetailID { get; set; }
        public AlarmBusinessLogic.RelativeModes Mode { get; set; }
        /// <summary>
        /// The reference value; used in the ReferenceValue mode only.
        /// </summary>
        public RelativeReference Reference { get; set; }

        public List<RelativeLevel> RelativeLevels
        {
            get { return _RelativeLevels; }
            set { _RelativeLevels = value; }
        }
    }

    public class RelativeReference
    {
        public int? ReferenceID { get; set; }
        public double? ReferenceValue { get; set; }
    }

    public class RelativeLevel
    {
        public int? LevelID { get; set; }
        public AlarmBusinessLogic.RelativeLevelTypes LevelType { get; set; }
        public double WarningDifference { get; set; }
        public double DangerDifference { get; set; }
    }

    /// <summary>
    /// The reference value of a relative alarm for one point, as the handheld keeps it
    /// (tbl_mast_relative_values).
    /// </summary>
    public class RelativeValues
    {
        public int? RelativeValueID { get; set; }
        public int? NodeID { get; set; }
        public double LatestValue { get; set; }
        public int? AlarmID { get; set; }
    }

    public class AlarmColor
    {
        public int? ColorID { get; set; }
        public string ColorName { get; set; }
    }

    /// <summary>
    /// A level of alarm (Normal, Warning, Danger). Its hash code is its LevelID, so the levels
    /// compare by number: the higher the more severe.
    /// </summary>
    public class AlarmLevel
    {
        public int? LevelID { get; set; }
        public string LevelName { get; set; }
        public AlarmColor LevelColor { get; set; }

        public override int GetHashCode()
        {
            return LevelID.GetValueOrDefault();
        }

        public override bool Equals(object obj)
        {
            AlarmLevel other = obj as AlarmLevel;
            return other != null && other.LevelID == LevelID;
        }

        public override string ToString()
        {
            return LevelName;
        }
    }
}
