using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UltraWave_Suite.CustomUIControls.StaticTrendPanel;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite.MeasurementParameter
{
    /// <summary>
    /// Measurement parameters of the trends and the measurement grid. The limit is kept in the
    /// static-trending default settings, one setting per kind; the kind whose setting holds a value
    /// (checked in the order all, most recent, date range, from event) is the one in force: a
    /// count of readings, two dates "dd/MMM/yyyy HH:mm:ss" joined by a comma, or an event id.
    /// </summary>
    public class MesParaBusinessLogic
    {
        /// <summary>
        /// Which readings a trend shows: all, the most recent N, a date range, or those after an event.
        /// </summary>
        public enum MeasurementLimits
        {
            All,
            Most_Recent,
            Date_Range,
            From_Event
        }

        /// <summary>
        /// The format of each date of a date range value; invariant, as the value is parsed back.
        /// </summary>
        public const string DateFormat = "dd/MMM/yyyy HH:mm:ss";

        /// <summary>
        /// The setting of each kind, in the order of MeasurementLimits.
        /// </summary>
        private static readonly SysConfigBusinessLogic.StaticTrendingDefaults[] _LimitSettings =
        {
            SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All,
            SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent,
            SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange,
            SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_FromEvent
        };

        private MesParaDataAccess _DataAccess = new MesParaDataAccess();

        /// <summary>
        /// The limit in force and its value; All when no limit setting holds a value.
        /// </summary>
        public MeasurementLimits RetrieveMeasurementLimit(out string LimitValue)
        {
            SysConfigBusinessLogic config = new SysConfigBusinessLogic();
            List<SysConfig> settings = config.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults);
            for (int i = 0; i < _LimitSettings.Length; i++)
            {
                LimitValue = config.RetrieveStaticTrendingDefaultSetting(settings, _LimitSettings[i]);
                if (LimitValue != string.Empty)
                    return (MeasurementLimits)i;
            }
            LimitValue = string.Empty;
            return MeasurementLimits.All;
        }

        /// <summary>
        /// Puts the limit in force: its setting gets the value (All: "1"), the other kinds none.
        /// </summary>
        public bool SaveMeasurementLimit(MeasurementLimits Limit, string LimitValue)
        {
            for (int i = 0; i < _LimitSettings.Length; i++)
            {
                string value = (int)Limit != i ? string.Empty : (Limit == MeasurementLimits.All ? "1" : LimitValue);
                _DataAccess.SaveStaticTrendingDefault((int)_LimitSettings[i], value);
            }
            return true;
        }

        /// <summary>
        /// The value of a date range from the first to the last day.
        /// </summary>
        public static string DateRangeValue(DateTime FromDate, DateTime ToDate)
        {
            return FromDate.ToString(DateFormat, CultureInfo.InvariantCulture) + "," + ToDate.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The first and last day of a date range value.
        /// </summary>
        public static DateTime[] ParseDateRange(string LimitValue)
        {
            string[] dates = LimitValue.Split(',');
            return new[] { DateTime.ParseExact(dates[0], DateFormat, CultureInfo.InvariantCulture), DateTime.ParseExact(dates[1], DateFormat, CultureInfo.InvariantCulture) };
        }

        /// <summary>
        /// The readings the limit in force lets through, by the rules the static trend applies,
        /// in the order given.
        /// </summary>
        public List<MeasurementBase> ApplyMeasurementLimit(List<MeasurementBase> Measurements)
        {
            string value;
            MeasurementLimits limit = RetrieveMeasurementLimit(out value);
            HashSet<MeasurementBase> kept = new HashSet<MeasurementBase>(
                StaticTrendBusinessLogic.LimitReadings(Measurements.OrderBy(m => m.MeasuredDateTime).ToList(), limit, value));
            return Measurements.FindAll(m => kept.Contains(m));
        }
    }
}
