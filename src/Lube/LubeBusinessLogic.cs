/*
 * Maps a lubrication reading's status code to an alarm level, a display name, an icon and a color,
 * and wraps the result in a level object for display. GetLubeAlarmLevel is the entry point. It
 * decides whether a status gets a level at all, and the LubeAlarmLevel constructor then calls
 * GetLubeAlarmLevels, GetLubeAlarmLevelName and the level-based icon overload to fill itself in. A
 * safety-risk or defective-line flag raises the level to Danger. Localized names are looked up in
 * BLShared.CurrentUICulture on each call. Other helpers answer report, graph and final-reading
 * questions by comparing the status enum's numeric values.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;

using UltraWave_Suite.SystemImage;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Properties;

namespace UltraWave_Suite.Lube {
    /// <summary>
    /// Holds a color id, a color name and an icon for an alarm level.
    /// </summary>
    public class LubeAlarmcolor {
        /// <summary>
        /// Starts as null; nothing in this class assigns it.
        /// </summary>
        private int? _ColorID = (int?)null;
        private string _ColorName = string.Empty;
        private SysImage _ColorIcon;

        public int? ColorID {
            get { return _ColorID; }
            set { _ColorID = value; }
        }
        public string ColorName {
            get { return _ColorName; }
            set { _ColorName = value; }
        }
        public SysImage ColorIcon {
            get { return _ColorIcon; }
            set { _ColorIcon = value; }
        }
        /// <summary>
        /// Recomputed on every read from _ColorName. Color.FromName does not throw on an empty or
        /// unknown name; it returns a color that is not a known color. The LubeAlarmLevel
        /// constructor sets only ColorIcon, so for objects built there this name stays empty.
        /// </summary>
        public Color LevelColor {
            get { return Color.FromName(_ColorName); }
        }
    }



        /// <summary>
        /// A computed alarm level for one status: a numeric level id, a localized name and a color
        /// holder carrying the level's icon.
        /// </summary>
        public class LubeAlarmLevel {
        private LubeAlarmBusinessLogic.LubeAlarmLevels _LevelID;
        private string _LevelName = string.Empty;
        private LubeAlarmcolor _LevelColor;
        /// <summary>
        /// Records the escalation flag passed to the constructor; only the constructor reads it.
        /// </summary>
        private bool _MessageDanger;
        
        /// <summary>
        /// Gives Normal with an empty name and a null LevelColor, so callers of this form must set
        /// LevelColor before using it.
        /// </summary>
        public LubeAlarmLevel() {
            _LevelID = LubeAlarmBusinessLogic.LubeAlarmLevels.Normal;
        }

        /// <summary>
        /// The level comes from the status and is then forced to Danger when message_danger is
        /// true. The name still comes from the status, not the level. Example: lubrication_success
        /// with message_danger true gives LevelID 14 (Danger), the good-lubrication name and the
        /// Danger icon.
        /// </summary>
        public LubeAlarmLevel(LubeAlarmBusinessLogic.LubeAlarmStatus status, bool message_danger) {
            _MessageDanger = message_danger;
            _LevelID = LubeAlarmBusinessLogic.GetLubeAlarmLevels(status);
            if (_LevelID != LubeAlarmBusinessLogic.LubeAlarmLevels.Danger && _MessageDanger) {
                _LevelID = LubeAlarmBusinessLogic.LubeAlarmLevels.Danger;
            }
            this.LevelName = LubeAlarmBusinessLogic.GetLubeAlarmLevelName(status);
            _LevelColor = new LubeAlarmcolor();
            // The icon is taken from the possibly escalated level rather than the status, so an
            // escalated reading shows the Danger icon even though its name describes the status.
            _LevelColor.ColorIcon = LubeAlarmBusinessLogic.GetLubeAlarmIcon(_LevelID);
        }

        /// <summary>
        /// Exposes the enum as its number (12, 13 or 14). The setter reads value.Value, so
        /// assigning null throws InvalidOperationException. Any other integer is stored without a
        /// range check.
        /// </summary>
        public int? LevelID {
            get { return (int?)_LevelID; }
            set { _LevelID = (LubeAlarmBusinessLogic.LubeAlarmLevels)value.Value; }
        }
        public string LevelName {
            get { return _LevelName; }
            set { _LevelName = value; }
        }
        public LubeAlarmcolor LevelColor {
            get { return _LevelColor; }
            set { _LevelColor = value; }
        }
    }


    /// <summary>
    /// Static lookup tables that translate LubeAlarmStatus values into levels, names, icons, colors
    /// and report or graph membership.
    /// </summary>
    public static class LubeAlarmBusinessLogic {

        /// <summary>
        /// These numbers are what LubeAlarmLevel.LevelID exposes to callers.
        /// </summary>
        public enum LubeAlarmLevels {
            Normal = 12,
            Warning = 13,
            Danger = 14,
        }


        /// <summary>
        /// The numeric order matters: GetLubeAlarmLevelsForReport and IsLubeAlarmStatusFinalReading
        /// select statuses by comparing values, so renumbering or inserting members changes their
        /// results.
        /// </summary>
        public enum LubeAlarmStatus {
            lubrication_success = 0, // 0 (Good Lubrication_M)
            lubrication_failure = 1, // 1 (Suspect Lubrication_M)
            bearing_failure = 2, // 2 (Bad Lubrication_M)
            overLubricated = 3, // 3 (Over Lubricated_M)
            shortenInterval = 4, // 4 (Shorten the Lubrication Interval_M)
            initial_reading = 5, // Initial Reading
            lubrication_successf = 6, // 6 (Good Lubrication_F)
            overLubricatedf = 7,  // 7 (Over Lubricated_F)
            lubrication_failuref = 8, // 8 (Suspect Lubrication_F) 
            process_aborted = 9, // 9 (Process Aborted)
            unused10 = 10, // none
            unused11 = 11, // none
            unused12 = 12, // none
            
            free_mode = 13, // Free Reading
            safety_risk = 100,
            defective_line = 101,
            none = 999 }

        /// <summary>
        /// Loaded once when the class initializes. GetLubeAlarmIcon(status) returns these same
        /// instances to every caller instead of copies.
        /// </summary>
        private static Image _lubeAlarmIconNormal = BLShared.GetImage(Resources.LubeAlarm_Normal);
        private static Image _lubeAlarmIconWarning = BLShared.GetImage(Resources.LubeAlarm_Warning);
        private static Image _lubeAlarmIconDanger = BLShared.GetImage(Resources.LubeAlarm_Danger);

        /// <summary>
        /// Strings are fetched per call with BLShared.CurrentUICulture, so a culture change affects
        /// the next lookup.
        /// </summary>
        private static ResourceManager _ResManagerLubeStrings =
            new ResourceManager(
                "UltraWave_Suite.Lube.LubeStrings",
                Assembly.GetExecutingAssembly());


        /// <summary>
        /// The nine listed statuses always get a level. Every other value gets one only when either
        /// flag is set, and otherwise the method returns null, so callers must handle null. This
        /// includes initial_reading, free_mode, safety_risk, defective_line, none and undefined
        /// casts. Example: free_mode with defective_line true gives Danger with the free-mode name;
        /// safety_risk with both flags false gives null.
        /// </summary>
        public static LubeAlarmLevel GetLubeAlarmLevel(
            LubeAlarmStatus lubeAlarmStatus, 
            bool safety_risk, 
            bool defective_line) 
        {
            switch (lubeAlarmStatus)
            {
                case LubeAlarmStatus.lubrication_success:
                case LubeAlarmStatus.lubrication_failure:
                case LubeAlarmStatus.bearing_failure:
                case LubeAlarmStatus.overLubricated:
                case LubeAlarmStatus.shortenInterval:
                case LubeAlarmStatus.lubrication_successf:
                case LubeAlarmStatus.overLubricatedf:
                case LubeAlarmStatus.lubrication_failuref:
                case LubeAlarmStatus.process_aborted:
                    // Both flags collapse into the constructor's single escalation flag, so either
                    // one alone forces Danger.
                    return new LubeAlarmLevel(lubeAlarmStatus, safety_risk || defective_line);
                case LubeAlarmStatus.initial_reading:
                default:
                    if (safety_risk || defective_line) {
                        return new LubeAlarmLevel(lubeAlarmStatus, safety_risk || defective_line);
                    }
                    return null;
            }
        }

        /// <summary>
        /// Returns null for initial_reading, free_mode, safety_risk, defective_line, the unused
        /// values and none. The color helper instead gives red for safety_risk and defective_line.
        /// </summary>
        public static Image GetLubeAlarmIcon(LubeAlarmStatus lubeAlarmStatus) {
            Image img = null;

            switch (lubeAlarmStatus) {
                case LubeAlarmStatus.lubrication_success:
                case LubeAlarmStatus.lubrication_successf:
                    img = _lubeAlarmIconNormal;
                    break;
                case LubeAlarmStatus.lubrication_failure:
                case LubeAlarmStatus.overLubricated:
                case LubeAlarmStatus.shortenInterval:
                case LubeAlarmStatus.overLubricatedf:
                case LubeAlarmStatus.lubrication_failuref:
                    img = _lubeAlarmIconWarning;
                    break;
                case LubeAlarmStatus.bearing_failure:
                case LubeAlarmStatus.process_aborted:
                    img = _lubeAlarmIconDanger;
                    break;
            }
            return img;
        }
        /// <summary>
        /// Black is the fallback for any status not listed, for example initial_reading or
        /// free_mode.
        /// </summary>
        public static Color GetLubeAlarmColor(LubeAlarmStatus lubeAlarmStatus) {
            Color c = Color.Black;

            switch (lubeAlarmStatus) {
                case LubeAlarmStatus.lubrication_success:
                case LubeAlarmStatus.lubrication_successf:
                    c = Color.Green;
                    break;
                case LubeAlarmStatus.lubrication_failure:
                case LubeAlarmStatus.overLubricated:
                case LubeAlarmStatus.shortenInterval:
                case LubeAlarmStatus.overLubricatedf:
                case LubeAlarmStatus.lubrication_failuref:
                    c = Color.Orange;
                    break;
                case LubeAlarmStatus.bearing_failure:
                case LubeAlarmStatus.process_aborted:
                case LubeAlarmStatus.safety_risk:
                case LubeAlarmStatus.defective_line:
                    c = Color.Red;
                    break;
            }
            return c;
        }

        /// <summary>
        /// Builds a new SysImage from the resource on every call. It returns null for a value
        /// outside 12 to 14, which the int-typed LevelID setter can produce.
        /// </summary>
        public static SysImage GetLubeAlarmIcon(LubeAlarmLevels alarmLevel) {
             switch (alarmLevel) {
                case LubeAlarmLevels.Normal:
                    return new SysImage(Resources.LubeAlarm_Normal);
                case LubeAlarmLevels.Warning:
                    return new SysImage(Resources.LubeAlarm_Warning);
                case LubeAlarmLevels.Danger:
                    return new SysImage(Resources.LubeAlarm_Danger);
                     }
            return null;
        }

        /// <summary>
        /// The default covers initial_reading, free_mode, safety_risk, defective_line, the unused
        /// values and none, which all give Normal. Danger for flagged readings therefore comes from
        /// the constructor's escalation, not from this mapping.
        /// </summary>
        public static LubeAlarmLevels GetLubeAlarmLevels(LubeAlarmStatus lubeAlarmStatus) {
                switch (lubeAlarmStatus) {
                case LubeAlarmStatus.bearing_failure:
                case LubeAlarmStatus.process_aborted:
                    return LubeAlarmLevels.Danger;
                case LubeAlarmStatus.lubrication_failure:
                case LubeAlarmStatus.overLubricated:
                case LubeAlarmStatus.shortenInterval:
                case LubeAlarmStatus.overLubricatedf:
                case LubeAlarmStatus.lubrication_failuref:
                    return LubeAlarmLevels.Warning;
                case LubeAlarmStatus.lubrication_success:
                case LubeAlarmStatus.lubrication_successf:
                    return LubeAlarmLevels.Normal;
                default:
                    return LubeAlarmLevels.Normal;
            }
        }

        /// <summary>
        /// GetHashCode on an enum returns its underlying integer, so this keeps values from 0 to 8.
        /// Enum.GetValues yields them in ascending numeric order, which gives "0,1,2,3,4,5,6,7,8",
        /// including initial_reading (5).
        /// </summary>
        public static string GetLubeAlarmLevelsForReport() {
            string str = string.Empty;
            foreach (LubeAlarmStatus tmp in Enum.GetValues(typeof(LubeAlarmStatus))) {
                if ((tmp.GetHashCode() <= LubeAlarmStatus.lubrication_failuref.GetHashCode())
                    && (tmp != LubeAlarmStatus.none))
                {
                    // A comma is added before every item except the first, so the list has no
                    // leading or trailing comma.
                    if (str.Length > 0) {
                        str += ",";
                    }
                    str += tmp.GetHashCode();
                }
            }
            return str;
        }

        /// <summary>
        /// Returns true for the statuses without the F suffix plus process_aborted, safety_risk and
        /// defective_line. It returns false for the F variants, initial_reading, free_mode, the
        /// unused values, none and any undefined value.
        /// </summary>
        public static bool IsLubeAlarmLevelsForGraph(LubeAlarmStatus lubeAlarmStatus) {
            switch (lubeAlarmStatus) {
                case LubeAlarmStatus.lubrication_success:
                case LubeAlarmStatus.lubrication_failure:
                case LubeAlarmStatus.bearing_failure:
                case LubeAlarmStatus.overLubricated:
                case LubeAlarmStatus.shortenInterval:
                case LubeAlarmStatus.process_aborted:
                case LubeAlarmStatus.safety_risk:
                case LubeAlarmStatus.defective_line:
                    return true;
                case LubeAlarmStatus.initial_reading:
                case LubeAlarmStatus.lubrication_successf:
                case LubeAlarmStatus.overLubricatedf:
                case LubeAlarmStatus.lubrication_failuref:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Accepts numeric values below 10 except initial_reading, that is 0 to 4 and 6 to 9.
        /// Example: process_aborted (9) gives true; free_mode (13) and safety_risk (100) give
        /// false.
        /// </summary>
        public static bool IsLubeAlarmStatusFinalReading(LubeAlarmStatus status) {
            return (status.GetHashCode() < LubeAlarmStatus.unused10.GetHashCode())
                            && (status != LubeAlarmStatus.none)
                            && (status != LubeAlarmStatus.initial_reading);
        }

        /// <summary>
        /// Each status has its own resource key, so the F variants get their own names even though
        /// they share levels, icons and colors with the statuses without the suffix.
        /// </summary>
        public static string GetLubeAlarmLevelName(LubeAlarmStatus lubeAlarmStatus) {
            string LubeAlarmLevelName = string.Empty;

            switch (lubeAlarmStatus) {
                case LubeAlarmStatus.lubrication_success:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmLevelGood", BLShared.CurrentUICulture));
                    break;
                case LubeAlarmStatus.shortenInterval:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmLevelShortenInterval", BLShared.CurrentUICulture));
                    break;
                case LubeAlarmStatus.lubrication_failure:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmLevelSuspect", BLShared.CurrentUICulture));
                    break;
                case LubeAlarmStatus.bearing_failure:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmLevelBad", BLShared.CurrentUICulture));
                    break;
                case LubeAlarmStatus.overLubricated:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmLevelOverLubricated", BLShared.CurrentUICulture));
                    break;
                case LubeAlarmStatus.initial_reading:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmLevelInitialReading", BLShared.CurrentUICulture));
                    break;
                case LubeAlarmStatus.free_mode:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmLevelFreeMode", BLShared.CurrentUICulture));
                    break;
                case LubeAlarmStatus.lubrication_failuref:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmLevelSuspectF", BLShared.CurrentUICulture));
                    break;
                case LubeAlarmStatus.lubrication_successf:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmLevelGoodF", BLShared.CurrentUICulture));
                    break;
                case LubeAlarmStatus.overLubricatedf:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmLevelOverLubricatedF", BLShared.CurrentUICulture));
                    break;
                case LubeAlarmStatus.safety_risk:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmSafetyRisk", BLShared.CurrentUICulture));
                    break;
                case LubeAlarmStatus.process_aborted:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmProcessAborted", BLShared.CurrentUICulture));
                    break;
                case LubeAlarmStatus.defective_line:
                    LubeAlarmLevelName = string.Format(_ResManagerLubeStrings.GetString("LubeAlarmDefectiveLine", BLShared.CurrentUICulture));
                    break;
                // The unused values leave the name empty, and so do none and undefined values
                // because no case matches them.
                case LubeAlarmStatus.unused10:
                case LubeAlarmStatus.unused11:
                case LubeAlarmStatus.unused12:
                    break;
            }
            return LubeAlarmLevelName;
        }
    }
}
