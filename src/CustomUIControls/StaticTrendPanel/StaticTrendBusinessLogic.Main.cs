/*
 * Builds the data the static trend chart draws for one measurement point. The constructor reads
 * every static-trending setting once. LoadGraph clears the curve, line and event lists and picks
 * the indicator. It finds the prior alarm, then turns each layer's readings into a DataTable
 * through RetrieveGraphLayerData. Each table goes to the builder for that indicator: main point
 * first, then the up to three overlays. Callers read CurveList, HorizontalLineList, EventList,
 * MaxSize and PriorAlarmCurve after LoadGraph; the lists are cleared and refilled, not replaced,
 * so references held across loads see the new content.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.MeasurementParameter;
using UltraWave_Suite.Node;
using UltraWave_Suite.ReadingsMatrix;
using UltraWave_Suite.ReadingsMatrix.Model;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    /// <summary>
    /// Builds the curves of the static trend: one indicator of the main measurement point and of
    /// its overlays, with the alarm lines, the prior alarm and the events, from the static
    /// trending settings.
    /// </summary>
    public partial class StaticTrendBusinessLogic
    {
        #region Fields

        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.customUIControls.StaticTrendPanel.StaticTrendStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Used by the constructor and again by RetrieveGraphLayerData, which reads the measurement
        /// limit from _GeneralSettings on every layer.
        /// </summary>
        private SysConfigBusinessLogic _ConfigManager = new SysConfigBusinessLogic();
        /// <summary>
        /// The main point: LayerCategory returns it for MainGraph, and its NodeID becomes the pane
        /// key shared by every layer.
        /// </summary>
        private MeasurementNode _MainCategory;
        /// <summary>
        /// At most three overlays are drawn (First_Overlay to Third_Overlay).
        /// </summary>
        private List<MeasurementNode> _OverlayCategoryList = new List<MeasurementNode>(3);
        /// <summary>
        /// These three lists are cleared at the start of each LoadGraph and handed out as the same
        /// instances by the properties below.
        /// </summary>
        private List<Curve> _CurveList = new List<Curve>();
        private List<HorizontalLine> _HorizontalLineList = new List<HorizontalLine>();
        private List<Event.Event> _EventList = new List<Event.Event>();
        /// <summary>
        /// The default settings: the Show flags and the measurement limit are read from this list.
        /// </summary>
        private List<SysConfig> _GeneralSettings;
        /// <summary>
        /// One settings list per layer, handed to the layer builders through RetrieveGraphSettings.
        /// </summary>
        private List<SysConfig> _GraphSettings;
        private List<SysConfig> _OverlayOneSettings;
        private List<SysConfig> _OverlayTwoSettings;
        private List<SysConfig> _OverlayThreeSettings;

        /// <summary>
        /// The newest and oldest reading dates of the layers loaded; inverted until a layer is read.
        /// </summary>
        private DateTime _MaxDate = DateTime.MinValue;
        private DateTime _MinDate = DateTime.MaxValue;

        private string _Tag = string.Empty;
        /// <summary>
        /// Holds LoadGraph's IsXAxisSynchronized argument for the rest of that load.
        /// </summary>
        private bool _IsXAxisSynchronized;
        /// <summary>
        /// Each Show flag is true only when its stored default is exactly "1" (see IsSet).
        /// </summary>
        private bool _ShowMainLayerAlarms;
        private bool _ShowMainLayerEvents;
        private bool _ShowOverlayAlarms;
        private bool _ShowOverlayEvents;
        private bool _ShowPriorAlarm;
        /// <summary>
        /// The curve of the alarm that put the main point on alarm ("USRMS", "USCrest", "Temp"...),
        /// and that alarm; empty when the point is not on alarm.
        /// </summary>
        private string _PriorAlarmCurve = string.Empty;
        private Alarm.Alarm _MostPriorAlarm;
        /// <summary>
        /// The length of the longest curve, with the event points.
        /// </summary>
        private int m_maxSize;

        #endregion

        #region Enums

        /// <summary>
        /// The order matters: LayerCategory uses (int)LayerType - 1 as the overlay index, and
        /// LoadGraph steps from First_Overlay to Third_Overlay with ++. The overlays must therefore
        /// stay consecutive right after MainGraph.
        /// </summary>
        public enum LayerTypes
        {
            MainGraph,
            First_Overlay,
            Second_Overlay,
            Third_Overlay
        }

        /// <summary>
        /// The columns of a layer's data: the reading date and the value of each indicator.
        /// </summary>
        public enum LayerDataColumns
        {
            /// <summary>
            /// Each member's name is a DataTable column name (through ToString), so renaming a
            /// member renames its column. MeasureDate holds a DateTime and every other column a
            /// double.
            /// </summary>
            MeasureDate,
            USRMS,
            USMaxRMS,
            USPeak,
            USCrestFactor,
            GreaseQty,
            VibAccRMS,
            VibVeloRMS,
            VibAccPeak,
            VibAccCrestFactor,
            HumidityDryTemp,
            HumidityRel,
            TemperatureValue,
            RPMValue,
            MFLValue
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The settings are read once here.
        /// </summary>
        public StaticTrendBusinessLogic(MeasurementNode MainCategory)
        {
            // The settings are read into lists here, so later changes to the stored settings are
            // not seen by this object. _GeneralSettings must be loaded before the IsSet calls
            // below, which read it.
            _GeneralSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults);
            _GraphSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph);
            _OverlayOneSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne);
            _OverlayTwoSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo);
            _OverlayThreeSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree);
            _ShowMainLayerAlarms = IsSet(SysConfigBusinessLogic.StaticTrendingDefaults.ShowMainLayerAlarms);
            _ShowMainLayerEvents = IsSet(SysConfigBusinessLogic.StaticTrendingDefaults.ShowMainLayerEvents);
            _ShowOverlayAlarms = IsSet(SysConfigBusinessLogic.StaticTrendingDefaults.ShowOverlayAlarms);
            _ShowOverlayEvents = IsSet(SysConfigBusinessLogic.StaticTrendingDefaults.ShowOverlayEvents);
            _ShowPriorAlarm = IsSet(SysConfigBusinessLogic.StaticTrendingDefaults.ShowPriorAlarm);
            _MainCategory = MainCategory;
        }

        private bool IsSet(SysConfigBusinessLogic.StaticTrendingDefaults Setting)
        {
            // Only the exact text "1" counts as on; an empty or missing setting, or any other
            // text, is off.
            return _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, Setting) == "1";
        }

        #endregion

        #region Properties

        public List<Curve> CurveList
        {
            get { return _CurveList; }
        }

        public List<HorizontalLine> HorizontalLineList
        {
            get { return _HorizontalLineList; }
        }

        public List<Event.Event> EventList
        {
            get { return _EventList; }
        }

        public int SubSetNb
        {
            // Equals the number of curves built, so it is 0 until LoadGraph has added one.
            get { return _CurveList.Count; }
        }

        public int MaxSize
        {
            // Set by LoadGraph as the longest XData over all curves, taken before LoadEvent runs;
            // 0 when no curve was built.
            get { return m_maxSize; }
        }

        public string PriorAlarmCurve
        {
            get { return _PriorAlarmCurve; }
        }

        #endregion

        #region Layer data

        /// <summary>
        /// Puts the dates back into their inverted state so the next layers read set them afresh;
        /// LoadGraph calls this before reading any layer.
        /// </summary>
        public void ResetDates()
        {
            _MaxDate = DateTime.MinValue;
            _MinDate = DateTime.MaxValue;
        }

        public List<SysConfig> RetrieveGraphSettings(LayerTypes LayerType)
        {
            // Any value outside the four layers gets null.
            switch (LayerType)
            {
                case LayerTypes.MainGraph: return _GraphSettings;
                case LayerTypes.First_Overlay: return _OverlayOneSettings;
                case LayerTypes.Second_Overlay: return _OverlayTwoSettings;
                case LayerTypes.Third_Overlay: return _OverlayThreeSettings;
                default: return null;
            }
        }

        private MeasurementNode LayerCategory(LayerTypes LayerType)
        {
            if (LayerType == LayerTypes.MainGraph)
                return _MainCategory;
            // For example, Second_Overlay is 2, giving index 1; an overlay with no node in the
            // list gives null, and RetrieveGraphLayerData then returns null for it.
            int overlay = (int)LayerType - 1;
            return overlay < _OverlayCategoryList.Count ? _OverlayCategoryList[overlay] : null;
        }

        /// <summary>
        /// The readings of the layer's point within the measurement limit of the settings (all,
        /// the most recent N, a date range, or after an event; the first one set applies), oldest
        /// first, one row each with the values of its sensor group; null when the layer has no
        /// point or no limit is set. The dates found widen MaximumDateTime and MinimumDateTime.
        /// </summary>
        public DataTable RetrieveGraphLayerData(LayerTypes CurrentLayer)
        {
            MeasurementNode category = LayerCategory(CurrentLayer);
            if (category == null)
                return null;

            // Most_Recent below keeps the tail of this list as the newest readings, so it relies
            // on this list being oldest first.
            List<MeasurementBase> readings = new MeasurementBusinessLogic(Convert.ToInt32(category.NodeID)).RetrieveMeasurements(false, false, false, false);
            string limit;
            // The four limits are tried in this order and the first non-empty one wins; the
            // assignment inside each condition keeps its value for the call. MeasureLimit_All
            // falls to LimitReadings' default branch, which returns the list unchanged. When none
            // is set the method returns null and the layer is skipped.
            if ((limit = _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All)) != string.Empty)
                readings = LimitReadings(readings, MesParaBusinessLogic.MeasurementLimits.All, limit);
            else if ((limit = _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent)) != string.Empty)
                readings = LimitReadings(readings, MesParaBusinessLogic.MeasurementLimits.Most_Recent, limit);
            else if ((limit = _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange)) != string.Empty)
                readings = LimitReadings(readings, MesParaBusinessLogic.MeasurementLimits.Date_Range, limit);
            else if ((limit = _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_FromEvent)) != string.Empty)
                readings = LimitReadings(readings, MesParaBusinessLogic.MeasurementLimits.From_Event, limit);
            else
                return null;

            DataTable layerData = new DataTable();
            // MeasureDate is added first; Enum.GetValues then gives the rest in declaration order.
            layerData.Columns.Add(LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            foreach (LayerDataColumns column in Enum.GetValues(typeof(LayerDataColumns)))
                if (column != LayerDataColumns.MeasureDate)
                    layerData.Columns.Add(column.ToString(), typeof(double));

            foreach (MeasurementBase reading in readings)
            {
                // NewRow leaves every column at DBNull, so columns outside the reading's sensor
                // group stay empty.
                DataRow row = layerData.NewRow();
                row[LayerDataColumns.MeasureDate.ToString()] = reading.MeasuredDateTime;
                // The sensor group of this layer's own point decides which columns are filled; an
                // overlay's group can differ from the main point's.
                FillLayerRow(row, category.CategoryDetail.CategorySensor.SensorGroupType, reading);
                layerData.Rows.Add(row);
                // These dates are only widened, never narrowed, across all layers read since the
                // last ResetDates.
                if (reading.MeasuredDateTime > _MaxDate) _MaxDate = reading.MeasuredDateTime;
                if (reading.MeasuredDateTime < _MinDate) _MinDate = reading.MeasuredDateTime;
            }
            return layerData;
        }

        /// <summary>
        /// The readings (oldest first) the limit keeps: Most_Recent the newest N, Date_Range those
        /// whose day lies from the first to the second date of "from,to" (dd/MMM/yyyy HH:mm:ss),
        /// From_Event those after the day of the event whose id is given.
        /// </summary>
        public static List<MeasurementBase> LimitReadings(List<MeasurementBase> Readings, MesParaBusinessLogic.MeasurementLimits LimitType, string LimitValue)
        {
            switch (LimitType)
            {
                case MesParaBusinessLogic.MeasurementLimits.Most_Recent:
                    // A value that does not parse leaves recent at 0, giving GetRange(Count, 0),
                    // an empty list.
                    int recent;
                    int.TryParse(LimitValue, out recent);
                    // For example, with 10 readings and a limit of 3 this is GetRange(7, 3), the
                    // last three; with a limit of 20 it is GetRange(0, 10), all of them.
                    return Readings.GetRange(Math.Max(0, Readings.Count - recent), Math.Min(Readings.Count, Math.Max(0, recent)));
                case MesParaBusinessLogic.MeasurementLimits.Date_Range:
                    string[] range = LimitValue.Split(',');
                    // Both bounds are cut to their day with .Date, so a reading late on the "to"
                    // day is still kept. A string without a comma or with another format throws
                    // instead of returning.
                    DateTime from = DateTime.ParseExact(range[0], "dd/MMM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).Date;
                    DateTime to = DateTime.ParseExact(range[1], "dd/MMM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).Date;
                    return Readings.FindAll(r => r.MeasuredDateTime.Date >= from && r.MeasuredDateTime.Date <= to);
                case MesParaBusinessLogic.MeasurementLimits.From_Event:
                    // The value must be a numeric event id, or Convert.ToInt32 throws.
                    DateTime eventDay = new Event.EventBusinessLogic().RetrieveEvent(Convert.ToInt32(LimitValue)).EventDateTime.Date;
                    // The comparison is strictly later, so readings taken on the event's own day
                    // are left out.
                    return Readings.FindAll(r => r.MeasuredDateTime.Date > eventDay);
                default:
                    return Readings;
            }
        }

        /// <summary>
        /// The values of the reading in the columns of its sensor group, in the units the readings
        /// matrix shows.
        /// </summary>
        private static void FillLayerRow(DataRow Row, SensorBusinessLogic.SensorGroups SensorGroup, MeasurementBase Reading)
        {
            // A group not listed here fills nothing, and the row keeps only its date.
            switch (SensorGroup)
            {
                case SensorBusinessLogic.SensorGroups.Unknown:
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    // The as-cast gives null for a reading that is not a BasicMeasurement, so only
                    // USRMS, which comes from MeasurementBase, is filled then.
                    BasicMeasurement basic = Reading as BasicMeasurement;
                    SetValue(Row, LayerDataColumns.USRMS, Reading.MeasuredPrimeValue);
                    if (basic == null)
                        break;
                    SetValue(Row, LayerDataColumns.USMaxRMS, basic.MeasuredPeakValue);
                    SetValue(Row, LayerDataColumns.USPeak, basic.RealPeakValue);
                    SetValue(Row, LayerDataColumns.USCrestFactor, basic.CrestFactor);
                    SetValue(Row, LayerDataColumns.GreaseQty, basic.GreaseQty);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    // A direct cast, unlike the as-cast above: a reading of another type here
                    // throws InvalidCastException.
                    AcceleroStaticMeasurement accelero = (AcceleroStaticMeasurement)Reading;
                    // Converted returns null for a missing value, so the cell becomes DBNull and
                    // the converter is never called with it.
                    SetValue(Row, LayerDataColumns.VibAccRMS, Converted(accelero.MeasuredPrimeValue, MeasurementBusinessLogic.ConvertAccelerationValue));
                    SetValue(Row, LayerDataColumns.VibVeloRMS, Converted(accelero.Speed, MeasurementBusinessLogic.ConvertVelocityValue));
                    SetValue(Row, LayerDataColumns.VibAccPeak, Converted(accelero.RealPeakValue, MeasurementBusinessLogic.ConvertAccelerationValue));
                    SetValue(Row, LayerDataColumns.VibAccCrestFactor, accelero.CrestFactor);
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    SetValue(Row, LayerDataColumns.HumidityDryTemp, Converted(Reading.MeasuredPrimeValue, MeasurementBusinessLogic.ConvertTemperatureValue));
                    // Direct cast as well; the humidity comes only from a HumidityMeasurement.
                    SetValue(Row, LayerDataColumns.HumidityRel, ((HumidityMeasurement)Reading).MeasuredRelativeHumidityValue);
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    SetValue(Row, LayerDataColumns.TemperatureValue, Converted(Reading.MeasuredPrimeValue, MeasurementBusinessLogic.ConvertTemperatureValue));
                    break;
                case SensorBusinessLogic.SensorGroups.RPM:
                    SetValue(Row, LayerDataColumns.RPMValue, Reading.MeasuredPrimeValue);
                    break;
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    SetValue(Row, LayerDataColumns.MFLValue, Reading.MeasuredPrimeValue);
                    break;
            }
        }

        /// <summary>
        /// A null value is passed on as null without calling the converter; otherwise the converter
        /// gets the value and false.
        /// </summary>
        private static double? Converted(double? Value, Func<double, bool, double> Converter)
        {
            return Value.HasValue ? Converter(Value.Value, false) : (double?)null;
        }

        private static void SetValue(DataRow Row, LayerDataColumns Column, double? Value)
        {
            // A null is stored as DBNull, so the cell is empty and not 0.
            Row[Column.ToString()] = Value.HasValue ? (object)Value.Value : DBNull.Value;
        }

        #endregion

        #region Load

        /// <summary>
        /// Builds the curves of the indicator (the first one of the main point's sensor when none
        /// is given) for the main point and, for ultrasound indicators, its overlays; then the
        /// events past the curves, and pads the curves to one length.
        /// </summary>
        public void LoadGraph(bool IsXAxisSynchronized, AlarmBusinessLogic.FieldsOnTrigger? Indicator)
        {
            _IsXAxisSynchronized = IsXAxisSynchronized;
            // The lists and dates are cleared before any layer is read, so a second load does not
            // add onto the first.
            _CurveList.Clear();
            _HorizontalLineList.Clear();
            _EventList.Clear();
            ResetDates();
            // With no indicator given, the first trigger field of the main point's sensor is used.
            AlarmBusinessLogic.FieldsOnTrigger indicator = Indicator ?? AlarmBusinessLogic.TriggerFields(_MainCategory.CategoryDetail.CategorySensor)[0];
            // Resets and recomputes _PriorAlarmCurve and _MostPriorAlarm for this load before any
            // curve is built.
            FindPriorAlarm();

            // Every layer, overlays included, gets the main point's pane key.
            string paneKey = _MainCategory.NodeID.ToString();
            DataTable layerData = RetrieveGraphLayerData(LayerTypes.MainGraph);
            // A null table (no measurement limit set) adds no main curve, but the overlays are
            // still tried.
            if (layerData != null)
                AddMainLayer(new Curve(indicator), paneKey, layerData, RetrieveGraphSettings(LayerTypes.MainGraph));

            // This loop steps through enum values 1, 2 and 3, which is why LayerTypes must keep
            // the overlays in that order.
            for (LayerTypes layer = LayerTypes.First_Overlay; layer <= LayerTypes.Third_Overlay; layer++)
            {
                layerData = RetrieveGraphLayerData(layer);
                if (layerData != null)
                    AddOverlayLayer(new Curve(indicator), paneKey, layerData, LayerCategory(layer), RetrieveGraphSettings(layer));
            }

            // Only the curve points count here; LoadEvent runs after this.
            m_maxSize = 0;
            foreach (Curve curve in _CurveList)
                m_maxSize = Math.Max(m_maxSize, curve.XData.Count);
            LoadEvent(false);
        }

        /// <summary>
        /// Calls the main layer's builder of the indicator.
        /// </summary>
        private void AddMainLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)
        {
            // The LubeSense and ultrasound flags come from the main point and steer the main
            // builders only.
            bool lubeSense = _MainCategory.IsLubeSenseStatic;
            bool ultraSonic = _MainCategory.IsUltraSonic;
            // An indicator with no case here adds no curve.
            switch (curve.Indicator)
            {
                // USRMS, USMaxRMS and GreaseQty always go to the LubeSense builders; only USPeak
                // and USCrestFactor choose by the LubeSense flag.
                case AlarmBusinessLogic.FieldsOnTrigger.USRMS: AddMainLubeSenseRMSLayer(curve, PaneKey, LayerData, ultraSonic, Settings); break;
                case AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS: AddMainLubeSenseMaxRMSLayer(curve, PaneKey, LayerData, Settings); break;
                case AlarmBusinessLogic.FieldsOnTrigger.USPeak:
                    if (lubeSense) AddMainLubeSensePeakLayer(curve, PaneKey, LayerData, Settings); else AddMainUSPeakLayer(curve, PaneKey, LayerData, Settings);
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor:
                    if (lubeSense) AddMainLubeSenseCrestLayer(curve, PaneKey, LayerData, Settings); else AddMainUSCrestLayer(curve, PaneKey, LayerData, Settings);
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.GreaseQty: AddMainLubeSenseGreaseQtyLayer(curve, PaneKey, LayerData, Settings); break;
                case AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration: AddMainVibAccRMSLayer(curve, PaneKey, LayerData, ultraSonic, Settings); break;
                case AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed: AddMainVibVeloRMSLayer(curve, PaneKey, LayerData, Settings); break;
                case AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration: AddMainVibAccPeakLayer(curve, PaneKey, LayerData, Settings); break;
                case AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration: AddMainVibAccCrestLayer(curve, PaneKey, LayerData, Settings); break;
                case AlarmBusinessLogic.FieldsOnTrigger.Dry: AddMainHumidityDryTempLayer(curve, PaneKey, LayerData, ultraSonic, Settings); break;
                case AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity: AddMainHumidityRelLayer(curve, PaneKey, LayerData, Settings); break;
                case AlarmBusinessLogic.FieldsOnTrigger.Temperature: AddMainTemperatureLayer(curve, PaneKey, LayerData, ultraSonic, Settings); break;
                case AlarmBusinessLogic.FieldsOnTrigger.RPM: AddMainRPMLayer(curve, PaneKey, LayerData, ultraSonic, Settings); break;
                case AlarmBusinessLogic.FieldsOnTrigger.MFL: AddMainMFLLayer(curve, PaneKey, LayerData, ultraSonic, Settings); break;
            }
        }

        /// <summary>
        /// Calls the overlay's builder of the indicator; only ultrasound indicators have overlays.
        /// </summary>
        private void AddOverlayLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // The flag comes from the overlay's own point, so an overlay can use the LubeSense
            // builder while the main point does not.
            bool lubeSense = OverCategory.IsLubeSenseStatic;
            switch (curve.Indicator)
            {
                case AlarmBusinessLogic.FieldsOnTrigger.USRMS:
                    if (lubeSense) AddOverlayLubeSenseRMSLayer(curve, PaneKey, LayerData, OverCategory, Settings); else AddOverlayUSRMSLayer(curve, PaneKey, LayerData, OverCategory, Settings);
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS:
                    if (lubeSense) AddOverlayLubeSenseMaxRMSLayer(curve, PaneKey, LayerData, OverCategory, Settings); else AddOverlayUSMaxRMSLayer(curve, PaneKey, LayerData, OverCategory, Settings);
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USPeak:
                    if (lubeSense) AddOverlayLubeSensePeakLayer(curve, PaneKey, LayerData, OverCategory, Settings); else AddOverlayUSPeakLayer(curve, PaneKey, LayerData, OverCategory, Settings);
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor:
                    if (lubeSense) AddOverlayLubeSenseCrestLayer(curve, PaneKey, LayerData, OverCategory, Settings); else AddOverlayUSCrestLayer(curve, PaneKey, LayerData, OverCategory, Settings);
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.GreaseQty:
                    // A GreaseQty overlay is added only for a LubeSense point; any other adds
                    // nothing.
                    if (lubeSense) AddOverlayLubeSenseGreaseQtyLayer(curve, PaneKey, LayerData, OverCategory, Settings);
                    break;
            }
        }

        #endregion

        #region Alarms and events

        /// <summary>
        /// The curve names the prior alarm is compared with, by trigger field.
        /// </summary>
        private static readonly Dictionary<AlarmBusinessLogic.FieldsOnTrigger, string> PriorAlarmCurves = new Dictionary<AlarmBusinessLogic.FieldsOnTrigger, string>
        {
            { AlarmBusinessLogic.FieldsOnTrigger.USRMS, "USRMS" }, { AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS, "USMaxRMS" },
            { AlarmBusinessLogic.FieldsOnTrigger.USPeak, "USPeak" }, { AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor, "USCrest" },
            { AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration, "VibAccRMS" }, { AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed, "VibVeloRMS" },
            { AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration, "VibAccPeak" }, { AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration, "VibAccCrest" },
            { AlarmBusinessLogic.FieldsOnTrigger.Dry, "HumDryTemp" }, { AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity, "HumRel" },
            { AlarmBusinessLogic.FieldsOnTrigger.Temperature, "Temp" }, { AlarmBusinessLogic.FieldsOnTrigger.RPM, "RPM" }, { AlarmBusinessLogic.FieldsOnTrigger.MFL, "MFL" }
        };

        /// <summary>
        /// The prior alarm: of the main point's alarms, the one whose indicator the newest reading
        /// grades highest, when that is Warning or Danger.
        /// </summary>
        private void FindPriorAlarm()
        {
            // Cleared first, so an early return below leaves no prior alarm from an earlier load.
            _PriorAlarmCurve = string.Empty;
            _MostPriorAlarm = null;
            // Only the main point is asked for, and only the first returned line is read.
            List<MatrixLine> lines = ReadingsMatrixBusinessLogic.GetMatrixLinesWithAlarmLevels(new List<MeasurementNode> { _MainCategory });
            if (lines.Count == 0)
                return;
            // Starts at Normal, so only indicators graded above Normal can become the prior alarm.
            int highest = (int)AlarmBusinessLogic.AlarmLevels.Normal;
            foreach (IndicatorMatrix indicator in new IndicatorMatrix[] { lines[0].Indicator1, lines[0].Indicator2, lines[0].Indicator3, lines[0].Indicator4, lines[0].Indicator5 })
            {
                // Levels are compared through GetHashCode with the AlarmLevels values, and the
                // test is strictly greater. For example, Warning, Danger, Warning gives Danger;
                // with two Dangers the first one found is kept.
                if (indicator == null || indicator.IndicatorAlarmLevel == null || indicator.IndicatorAlarmLevel.GetHashCode() <= highest)
                    continue;
                // The first attached alarm on the indicator's trigger field is taken.
                Alarm.Alarm alarm = _MainCategory.AttachedAlarms.Find(a => a.TriggerField == indicator.IndicatorTriggerField);
                // A skipped indicator does not raise highest, so a lower level on a field that has
                // a curve name can still win.
                if (alarm == null || !PriorAlarmCurves.ContainsKey(alarm.TriggerField))
                    continue;
                highest = indicator.IndicatorAlarmLevel.GetHashCode();
                _MostPriorAlarm = alarm;
                _PriorAlarmCurve = PriorAlarmCurves[alarm.TriggerField];
            }
        }

        /// <summary>
        /// The lines of the prior alarm on the curve added last.
        /// </summary>
        private void DrawPriorAlarm()
        {
            // With no prior alarm found, nothing is drawn.
            if (_MostPriorAlarm != null)
                PrepareAlarmHorizontalLines(_MainCategory, _MostPriorAlarm);
        }

        /// <summary>
        /// The lines of every alarm of the point on the field, on the curve added last.
        /// </summary>
        private void PrepareAllAlarmsHorizontalLines(MeasurementNode Category, AlarmBusinessLogic.FieldsOnTrigger TriggerField)
        {
            // Every alarm on the field adds its lines, so several alarms on one field each appear.
            foreach (Alarm.Alarm alarm in Category.AttachedAlarms)
                if (alarm.TriggerField == TriggerField)
                    PrepareAlarmHorizontalLines(Category, alarm);
        }

        /// <summary>
        /// A line for each limit of the alarm: the safe band's limits (Danger), each absolute
        /// threshold in its level's colour, and the warning and danger limits of each relative
        /// level around its reference (percentages of it for mass flow, RPM and temperature).
        /// </summary>
        private void PrepareAlarmHorizontalLines(MeasurementNode Category, Alarm.Alarm Alarm)
        {
            // The lines need the Y axis of a curve, so without one no line is added.
            if (_CurveList.Count == 0)
                return;
            AlarmBusinessLogic alarmBL = new AlarmBusinessLogic();
            // Lines attach to the Y axis of the last curve added, so this must run right after
            // that curve is built.
            string yAxisKey = _CurveList[_CurveList.Count - 1].YAxisKey;
            Color danger = Color.FromName(alarmBL.RetrieveAlarmLevel((int)AlarmBusinessLogic.AlarmLevels.Danger).LevelColor.ColorName);
            Color warning = Color.FromName(alarmBL.RetrieveAlarmLevel((int)AlarmBusinessLogic.AlarmLevels.Warning).LevelColor.ColorName);
            if (Alarm.SafeModeAlarm != null)
            {
                // The SafeModeAlarm band adds two lines, its lower and upper limits, both in the
                // Danger colour.
                AddHorizontalLine(Alarm.AlarmName, Alarm.SafeModeAlarm.LowerLimit, yAxisKey, danger);
                AddHorizontalLine(Alarm.AlarmName, Alarm.SafeModeAlarm.UpperLimit, yAxisKey, danger);
            }
            if (Alarm.AbsoluteModeAlarm != null)
                foreach (AbsoluteLevel level in Alarm.AbsoluteModeAlarm.AbsoluteLevels)
                    AddHorizontalLine(Alarm.AlarmName, level.ThresholdValue, yAxisKey, Color.FromName(level.AbsoluteAlarmLevel.LevelColor.ColorName));
            if (Alarm.RelativeModeAlarm != null)
            {
                // With no reference value the relative lines are skipped; the band and absolute
                // lines already added stay.
                double? reference = AlarmBusinessLogic.RetrieveReferenceValue(Alarm, Convert.ToInt32(Category.NodeID));
                if (!reference.HasValue)
                    return;
                // For these sensor groups the differences are percentages of the reference; for
                // the rest they are absolute amounts.
                bool percent = Alarm.AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow
                    || Alarm.AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM
                    || Alarm.AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture;
                foreach (RelativeLevel level in Alarm.RelativeModeAlarm.RelativeLevels)
                {
                    // GrowingUp levels are drawn above the reference, every other level type below
                    // it.
                    double sign = level.LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp ? 1 : -1;
                    // Abs makes the sign alone decide the side. For example, a reference of 1500
                    // with a warning difference of 10 in percent mode gives 150: a line at 1650
                    // for GrowingUp, or 1350 otherwise. In absolute mode a reference of 40 with 6
                    // gives 46 or 34.
                    double warningDiff = Math.Abs(percent ? reference.Value * level.WarningDifference / 100 : level.WarningDifference);
                    double dangerDiff = Math.Abs(percent ? reference.Value * level.DangerDifference / 100 : level.DangerDifference);
                    AddHorizontalLine(Alarm.AlarmName, reference.Value + sign * warningDiff, yAxisKey, warning);
                    AddHorizontalLine(Alarm.AlarmName, reference.Value + sign * dangerDiff, yAxisKey, danger);
                }
            }
        }

        private void AddHorizontalLine(string Title, double Value, string YAxisKey, Color LineColor)
        {
            _HorizontalLineList.Add(new HorizontalLine { Title = Title, Value = Value, YAxisKey = YAxisKey, LineColor = LineColor });
        }

        /// <summary>
        /// Adds the events of the node (a point's events are kept on its parent node) not listed yet.
        /// </summary>
        private void PrepareEvents(int NodeID)
        {
            // Events whose EventID is already listed are skipped, so calling this for several
            // nodes lists each event once.
            foreach (Event.Event nodeEvent in new Event.EventBusinessLogic().RetrieveEvents(NodeID))
                if (!_EventList.Exists(e => e.EventID == nodeEvent.EventID))
                    _EventList.Add(nodeEvent);
        }

        #endregion
    }
}
