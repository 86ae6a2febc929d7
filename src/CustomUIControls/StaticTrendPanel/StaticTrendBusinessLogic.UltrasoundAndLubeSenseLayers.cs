/*
 * Builds the main-category trend curves for ultrasonic and lubrication readings, one method per
 * quantity: peak, crest factor, RMS, maximum RMS, grease quantity and vibration acceleration RMS.
 * Each method walks the rows of the supplied DataTable and turns every non-blank reading in its
 * column into an X/Y point, where X is the measurement time as an OLE Automation date. It then
 * sets the curve's Y-axis key, axis title and line colour and appends the curve to the shared
 * _CurveList. The axis key is the unit plus the pane key, with a per-quantity suffix only when
 * _IsXAxisSynchronized is false. The shared fields _ShowPriorAlarm, _PriorAlarmCurve,
 * _ShowMainLayerAlarms, _OverlayCategoryList and _ShowMainLayerEvents then decide whether alarm
 * lines or events are prepared for the main category.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Node;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    public partial class StaticTrendBusinessLogic
    {
        #region Class Methods

        #region Curve-Specific Layers

        #region UltraSonic Peak

        /// <summary>
        /// Fills curve with the ultrasonic peak readings from LayerData and registers it in
        /// _CurveList. The curve is changed in place, so the caller's instance receives the points,
        /// axis key, title and colour. Settings is the list that RetrieveStaticTrendingGraphSetting
        /// reads the line colour from.
        /// </summary>
        private void AddMainUSPeakLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)
        {
            try
            {
                // New business-logic helpers are created on each call, and none of them is kept in
                // a field, so repeated calls start from fresh instances.
                SysConfigBusinessLogic _SysConfigBusinessLogic = new SysConfigBusinessLogic();
                // _Settings is a second reference to the Settings list, and it is the list handed
                // to the colour lookup further down.
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic _NodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic _SensorBusinessLogic = new SensorBusinessLogic();


                string FormattedMeasureUnit = string.Empty;

                // The unit comes from the sensor group of the main category's sensor, so every
                // point and the axis label share that one unit. A SensorGroupID that cannot
                // convert to an int throws here, and the catch below wraps the exception.
                FormattedMeasureUnit = _SensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                // Rows are read and appended in table order. The curve's X values are therefore
                // ascending only if LayerData is already ordered by MeasureDate.
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double RetrievedValue = -999;

                    if (LayerData.Rows[i][LayerDataColumns.USPeak.ToString()].ToString() != string.Empty)
                    {

                        RetrievedValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USPeak.ToString()]);
                        // Formatting to whole seconds and parsing back drops any fractional
                        // seconds, so readings inside the same second share one X value. The parse
                        // uses the current culture because no format provider is given.
                        DateTime DataMeasureDateTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        // An OLE Automation date keeps whole days in the integer part and the time
                        // of day as a fraction. A reading taken at 18:00 therefore sits 0.75 past
                        // its day's whole number on the X axis, and one taken at 06:00 sits 0.25
                        // past it.
                        double DataMeasureDate = DataMeasureDateTime.ToOADate();

                        string _DisplayContent = _NodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n"
                            + _ResManager.GetString("String3", BLShared.CurrentUICulture) + "\n" + RetrievedValue.ToString() + " " + FormattedMeasureUnit + "\n" + DataMeasureDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        // X and Y are appended in the same step, so both lists keep the same
                        // length and index n of each describes the same point.
                        curve.XData.Add(DataMeasureDate);
                        // The narrowing to float keeps about seven significant digits; for
                        // example, 12345.6789 is stored as about 12345.68.
                        curve.YData.Add((float)RetrievedValue);
                    }
                }

                string key;

                // Example: unit dB and PaneKey Pane1 give dB-Pane1. When the X axis is not
                // synchronized, the suffix below turns this into dB-Pane1-USPeak, so the curve's
                // key differs from other quantities in the same pane even when they share the
                // unit.
                key = FormattedMeasureUnit + "-" + PaneKey;

                // With a synchronized X axis no suffix is added, so every curve in the same pane
                // with the same unit gets the identical key.
                if (!_IsXAxisSynchronized)
                {
                    key = key + "-USPeak";
                }

                curve.YAxisKey = key;
                // The title puts the unit in parentheses after the localized label, for example
                // the peak label followed by (dB).
                curve.YAxisTitle = _ResManager.GetString("String3", BLShared.CurrentUICulture) + " (" + FormattedMeasureUnit + ")";

                // The setting is read as a colour name string and resolved into a Color by that
                // name.
                curve.LineColor = System.Drawing.Color.FromName(_SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisLineColor));

                _CurveList.Add(curve);

                // The branches are exclusive, and a prior alarm for this quantity takes precedence
                // over threshold lines. In unsynchronized mode the lines are drawn only when there
                // are no overlay categories, so an unsynchronized chart with overlays gets no
                // main-layer alarm lines from this method.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USPeak")
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // Both alarm-line branches request the USPeak trigger field for _MainCategory;
                    // they differ only in the conditions that lead to them.
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                }
                else if (!_IsXAxisSynchronized && _OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                }

                // Event preparation does not depend on the alarm choice above. It runs only in
                // synchronized mode and uses the main category's parent id.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Only the message and the method identity go into the SDTException, so callers
                // see one exception type for any failure while this layer is built.
                throw new SDTException(ex.Message, "StaticTrendBusinessLogic", "AddMainUSPeakLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        #endregion

        #region UltraSonic Crest Factor

        /// <summary>
        /// Follows the same steps as the peak layer for the ultrasonic crest factor column, with
        /// its own colour setting, axis suffix and alarm trigger field.
        /// </summary>
        private void AddMainUSCrestLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic _NodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic _SensorBusinessLogic = new SensorBusinessLogic();

                // The unit still comes from the sensor group even though the axis title below
                // leaves it out. It still forms the first part of the axis key.
                string FormattedMeasureUnit = _SensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double RetrievedValue = -999;

                    // Blank crest factor cells are skipped, so gaps in LayerData leave no point
                    // instead of plotting a zero.
                    if (LayerData.Rows[i][LayerDataColumns.USCrestFactor.ToString()].ToString() != string.Empty)
                    {

                        RetrievedValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USCrestFactor.ToString()]);
                        // The round trip through the seconds-only format removes fractional
                        // seconds before the value becomes an OLE Automation date.
                        DateTime DataMeasureDateTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double DataMeasureDate = DataMeasureDateTime.ToOADate();

                        string _DisplayContent = _NodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n"
                            + _ResManager.GetString("String4", BLShared.CurrentUICulture) + "\n" + RetrievedValue.ToString() + " " + FormattedMeasureUnit + "\n" + DataMeasureDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(DataMeasureDate);
                        curve.YData.Add((float)RetrievedValue);
                    }
                }

                string key;

                // Example: unit dB and PaneKey Pane2 give dB-Pane2, or dB-Pane2-USCrestFactor when
                // the X axis is not synchronized.
                key = FormattedMeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    key = key + "-USCrestFactor";
                }

                curve.YAxisKey = key;
                // Unlike the peak and RMS titles, the crest factor title has no unit in
                // parentheses.
                curve.YAxisTitle = _ResManager.GetString("String4", BLShared.CurrentUICulture);

                curve.LineColor = System.Drawing.Color.FromName(_SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisLineColor));

                _CurveList.Add(curve);

                // The prior-alarm match string is USCrest, which differs from the USCrestFactor
                // axis suffix, so _PriorAlarmCurve must hold exactly USCrest for this branch to
                // run.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USCrest")
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // Alarm lines for this layer use the USCrestFactor trigger field, in both
                    // synchronized mode and unsynchronized mode without overlays.
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                }
                else if (!_IsXAxisSynchronized && _OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                }

                // As in the other layers, events are added only when the X axis is synchronized
                // and main-layer events are switched on.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading rows, resolving the unit or preparing alarms and
                // events is reported as one SDTException naming this method.
                throw new SDTException(ex.Message, "StaticTrendBusinessLogic", "AddMainUSCrestLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        #endregion

        #region LubeSense RMS

        /// <summary>
        /// Builds the RMS curve from the USRMS column. It takes its colour from the LubeSense RMS
        /// setting and uses the USRMS alarm trigger field.
        /// </summary>
        private void AddMainLubeSenseRMSLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic _NodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic _SensorBusinessLogic = new SensorBusinessLogic();
                string FormattedMeasureUnit = string.Empty;
                // The unit lookup runs once before the loop, so all points and the title share the
                // sensor group's unit.
                FormattedMeasureUnit = _SensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double RetrievedValue = -999;

                    // Only rows with a non-empty USRMS cell become points; rows with a DBNull cell
                    // add nothing to either data list.
                    if (LayerData.Rows[i][LayerDataColumns.USRMS.ToString()].ToString() != string.Empty)
                    {
                        RetrievedValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USRMS.ToString()]);
                        // The measurement time is cut to whole seconds by formatting and parsing
                        // it again, then converted to a day-count double for the X axis.
                        DateTime DataMeasureDateTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double DataMeasureDate = DataMeasureDateTime.ToOADate();

                        string ValueType = string.Empty;

                        string _DisplayContent = _NodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n"
                            + _ResManager.GetString("String1", BLShared.CurrentUICulture) + "\n" + RetrievedValue.ToString() + " " + FormattedMeasureUnit + "\n" + DataMeasureDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        // Adding to XData and YData together keeps the two lists index-aligned
                        // point by point.
                        curve.XData.Add(DataMeasureDate);
                        curve.YData.Add((float)RetrievedValue);
                    }
                }

                string key;
                // Example: unit dB and PaneKey Pane1 give dB-Pane1, which becomes dB-Pane1-USRMS
                // when the axes are not synchronized. The title is set before the key is finished
                // but does not depend on it.
                key = FormattedMeasureUnit + "-" + PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String1", BLShared.CurrentUICulture) + " (" + FormattedMeasureUnit + ")";

                if (!_IsXAxisSynchronized)
                {
                    key = key + "-USRMS";
                }

                curve.YAxisKey = key;
                // The line colour comes from the LubeSense RMS colour name in the settings list.
                curve.LineColor = System.Drawing.Color.FromName(_SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRMSAxisLineColor));

                // The curve joins the shared list before the alarm and event steps run, so a
                // failure in those steps leaves the curve already added.
                _CurveList.Add(curve);

                // The prior alarm is drawn only when _PriorAlarmCurve is exactly USRMS. Otherwise
                // the threshold-line rules that follow apply.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USRMS")
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                }
                else if (!_IsXAxisSynchronized && _OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                {
                    // This second branch covers the unsynchronized case and draws lines only when
                    // the chart has no overlay categories.
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                }

                // Events depend only on synchronization and the events flag, not on which alarm
                // branch ran.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }


            }
            catch (Exception ex)
            {
                // The exception text keeps the original message and adds this method's full
                // signature.
                throw new SDTException(ex.Message, "StaticTrendBusinessLogic", "AddMainLubeSenseRMSLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }

        #endregion

        #region LubeSense Max RMS

        /// <summary>
        /// Builds the maximum RMS curve from the USMaxRMS column. It uses the LubeSense max RMS
        /// colour and the USMaxRMS alarm trigger field.
        /// </summary>
        private void AddMainLubeSenseMaxRMSLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic _NodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic _SensorBusinessLogic = new SensorBusinessLogic();

                string FormattedMeasureUnit = string.Empty;

                // As in the other sensor-group layers, the unit is taken from the main category's
                // sensor group and shared by every point.
                FormattedMeasureUnit = _SensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double RetrievedValue = -999;

                    // A blank USMaxRMS cell means the row adds no point; numeric cells are
                    // converted and plotted.
                    if (LayerData.Rows[i][LayerDataColumns.USMaxRMS.ToString()].ToString() != string.Empty)
                    {

                        RetrievedValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USMaxRMS.ToString()]);
                        // Fractional seconds are dropped by the seconds-only format before the
                        // time becomes an OLE Automation date.
                        DateTime DataMeasureDateTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double DataMeasureDate = DataMeasureDateTime.ToOADate();
                        string ValueType = string.Empty;

                        string _DisplayContent = _NodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n"
                            + _ResManager.GetString("String2", BLShared.CurrentUICulture) + "\n" + RetrievedValue.ToString() + " " + FormattedMeasureUnit + "\n" + DataMeasureDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(DataMeasureDate);
                        // The value is stored as a float, so values with more than about seven
                        // significant digits are rounded.
                        curve.YData.Add((float)RetrievedValue);
                    }
                }

                string key;
                // Example: unit dB and PaneKey Pane3 give dB-Pane3, or dB-Pane3-USMaxRMS without
                // axis synchronization.
                key = FormattedMeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    key = key + "-USMaxRMS";
                }

                curve.YAxisKey = key;
                curve.YAxisTitle = _ResManager.GetString("String2", BLShared.CurrentUICulture) + " (" + FormattedMeasureUnit + ")";
                curve.LineColor = System.Drawing.Color.FromName(_SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseMaxRMSAxisLineColor));

                _CurveList.Add(curve);

                // The prior alarm is chosen only when _PriorAlarmCurve equals USMaxRMS, which
                // matches this layer's axis suffix.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USMaxRMS")
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // Threshold lines for the maximum RMS trigger field are prepared only under
                    // the same synchronization and overlay rules as the other layers.
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS);
                }
                else if (!_IsXAxisSynchronized && _OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS);
                }

                // Events for the main category's parent are added only in synchronized mode with
                // main-layer events shown.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Failures are wrapped in an SDTException that carries the original message and
                // this method's signature.
                throw new SDTException(ex.Message, "StatTrendBusinessLogic", "AddMainLubeSenseMaxRMSLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        #endregion

        #region LubeSense Real Peak

        /// <summary>
        /// Reads the same USPeak column as AddMainUSPeakLayer and produces the same axis key
        /// suffix, title and alarm field. It differs only in taking its line colour from the
        /// LubeSense real peak setting.
        /// </summary>
        private void AddMainLubeSensePeakLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic _NodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic _SensorBusinessLogic = new SensorBusinessLogic();

                string FormattedMeasureUnit = string.Empty;

                FormattedMeasureUnit = _SensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double RetrievedValue = -999;

                    // Rows with an empty USPeak cell are skipped, exactly as in the ultrasonic
                    // peak layer.
                    if (LayerData.Rows[i][LayerDataColumns.USPeak.ToString()].ToString() != string.Empty)
                    {

                        RetrievedValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USPeak.ToString()]);
                        // The time is reduced to whole seconds before conversion, so sub-second
                        // differences between readings disappear on the X axis.
                        DateTime DataMeasureDateTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double DataMeasureDate = DataMeasureDateTime.ToOADate();
                        string ValueType = string.Empty;

                        string _DisplayContent = _NodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n"
                            + _ResManager.GetString("String3", BLShared.CurrentUICulture) + "\n" + RetrievedValue.ToString() + " " + FormattedMeasureUnit + "\n" + DataMeasureDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(DataMeasureDate);
                        curve.YData.Add((float)RetrievedValue);
                    }
                }

                string key;
                // Example: unit dB and PaneKey Pane1 give dB-Pane1-USPeak when unsynchronized, the
                // same key AddMainUSPeakLayer builds for those inputs.
                key = FormattedMeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    key = key + "-USPeak";
                }

                curve.YAxisKey = key;
                curve.YAxisTitle = _ResManager.GetString("String3", BLShared.CurrentUICulture) + " (" + FormattedMeasureUnit + ")";

                // Only this colour setting separates the LubeSense peak curve from the ultrasonic
                // peak curve.
                curve.LineColor = System.Drawing.Color.FromName(_SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRealPeakAxisLineColor));

                _CurveList.Add(curve);

                // The prior-alarm match string is also USPeak, so one _PriorAlarmCurve value
                // selects the prior alarm for both peak layers.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USPeak")
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // Threshold lines use the USPeak trigger field, the same field as the
                    // ultrasonic peak layer.
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                }
                else if (!_IsXAxisSynchronized && _OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                }

                // Events follow the same synchronized-only rule as every other layer.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }

            }
            catch (Exception ex)
            {
                // Any failure while building this layer is rethrown as an SDTException naming this
                // method.
                throw new SDTException(ex.Message, "StaticTrendBusinessLogic", "AddMainLubeSensePeakLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        #endregion

        #region LubeSense Crest Factor

        /// <summary>
        /// Builds the crest factor curve in the same way as AddMainUSCrestLayer, but takes its line
        /// colour from the LubeSense crest factor setting.
        /// </summary>
        private void AddMainLubeSenseCrestLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic _NodeBusinessLogic = new NodeBusinessLogic();

                SensorBusinessLogic _SensorBusinessLogic = new SensorBusinessLogic();

                // The unit is looked up once from the main category's sensor group and used only
                // for the axis key, because the title omits it.
                string FormattedMeasureUnit = _SensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double RetrievedValue = -999;

                    // Rows whose USCrestFactor cell is blank add no point.
                    if (LayerData.Rows[i][LayerDataColumns.USCrestFactor.ToString()].ToString() != string.Empty)
                    {

                        RetrievedValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USCrestFactor.ToString()]);
                        // Fractional seconds are dropped by formatting to seconds and parsing back
                        // before the OLE Automation conversion.
                        DateTime DataMeasureDateTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double DataMeasureDate = DataMeasureDateTime.ToOADate();
                        string ValueType = string.Empty;

                        string _DisplayContent = _NodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n"
                            + _ResManager.GetString("String4", BLShared.CurrentUICulture) + "\n" + RetrievedValue.ToString() + " " + FormattedMeasureUnit + "\n" + DataMeasureDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(DataMeasureDate);
                        curve.YData.Add((float)RetrievedValue);
                    }
                }

                string key;

                // Example: unit dB and PaneKey Pane2 give dB-Pane2-USCrestFactor when the X axis
                // is not synchronized, and dB-Pane2 otherwise.
                key = FormattedMeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    key = key + "-USCrestFactor";
                }

                curve.YAxisKey = key;
                // As in the ultrasonic crest layer, the title carries no unit suffix.
                curve.YAxisTitle = _ResManager.GetString("String4", BLShared.CurrentUICulture);

                curve.LineColor = System.Drawing.Color.FromName(_SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseCrestFacAxisLineColor));

                _CurveList.Add(curve);

                // USCrest is shared with AddMainUSCrestLayer, so one prior-alarm setting triggers
                // DrawPriorAlarm for either crest layer.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USCrest")
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // Threshold lines use the USCrestFactor trigger field in both qualifying
                    // modes.
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                }
                else if (!_IsXAxisSynchronized && _OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                }

                // Events are prepared only in synchronized mode with main-layer events enabled.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Errors from the whole layer build are rethrown as a single SDTException with
                // this method's signature.
                throw new SDTException(ex.Message, "StaticTrendBusinessLogic", "AddMainLubeSenseCrestLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        #endregion

        #region LubeSense Grease Qty

        /// <summary>
        /// Plots only positive grease quantities. Unlike the other layers it never prepares alarm
        /// lines or a prior alarm, so only events can follow the curve.
        /// </summary>
        private void AddMainLubeSenseGreaseQtyLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic _NodeBusinessLogic = new NodeBusinessLogic();

                // The unit comes from a static SensorBusinessLogic call instead of the sensor
                // group, so this layer does no SensorGroupID lookup.
                string FormattedMeasureUnit = SensorBusinessLogic.GreaseMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double RetrievedValue = -999;

                    // Blank GreaseQty cells are skipped before any numeric conversion is
                    // attempted.
                    if (LayerData.Rows[i][LayerDataColumns.GreaseQty.ToString()].ToString() != string.Empty)
                    {
                        RetrievedValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.GreaseQty.ToString()]);

                        // Zero and negative quantities are dropped as well as blanks. For example,
                        // a row holding 0 adds no point, while a row holding 2.5 adds one at its
                        // measurement time.
                        if (RetrievedValue > 0)
                        {
                            // The time is converted only for kept rows, so a malformed MeasureDate
                            // on a row with zero grease does not raise an error.
                            DateTime DataMeasureDateTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                            double DataMeasureDate = DataMeasureDateTime.ToOADate();
                            string ValueType = string.Empty;

                            string _DisplayContent = _NodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n"
                                + _ResManager.GetString("String5", BLShared.CurrentUICulture) + "\n" + RetrievedValue.ToString() + " " + FormattedMeasureUnit + "\n" + DataMeasureDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                            curve.XData.Add(DataMeasureDate);
                            curve.YData.Add((float)RetrievedValue);
                        }
                    }
                }

                string key;
                // Example: grease unit g and PaneKey Pane4 give g-Pane4, or g-Pane4-GreaseQty when
                // the X axis is not synchronized.
                key = FormattedMeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    key = key + "-GreaseQty";
                }

                curve.YAxisKey = key;
                curve.YAxisTitle = _ResManager.GetString("String5", BLShared.CurrentUICulture) + " (" + FormattedMeasureUnit + ")";

                // The colour comes from the LubeSense grease quantity setting, resolved by colour
                // name.
                curve.LineColor = System.Drawing.Color.FromName(_SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseGreaseQtyAxisLineColor));

                _CurveList.Add(curve);

                // This is the only follow-up step for grease, and it runs only in synchronized
                // mode with main-layer events shown.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Any failure is wrapped in an SDTException that names this method.
                throw new SDTException(ex.Message, "StaticTrendBusinessLogic", "AddMainLubeSenseGreaseQtyLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        #endregion

        #region LubeSenseVibration Accerlation RMS

        /// <summary>
        /// Builds the acceleration RMS curve from the VibAccRMS column. It uses a static
        /// acceleration unit and the RMSAcceleration alarm trigger field.
        /// </summary>
        private void AddMainVibAccRMSLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic _NodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic _SensorBusinessLogic = new SensorBusinessLogic();

                string FormattedMeasureUnit = string.Empty;

                // As with grease, the unit is fixed by a static call and does not depend on the
                // main category's sensor group.
                FormattedMeasureUnit = SensorBusinessLogic.AccelerationMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double RetrievedValue = -999;

                    // Rows with an empty VibAccRMS cell add no point; other rows must hold a
                    // numeric value or the conversion throws.
                    if (LayerData.Rows[i][LayerDataColumns.VibAccRMS.ToString()].ToString() != string.Empty)
                    {
                        RetrievedValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.VibAccRMS.ToString()]);
                        // Formatting to seconds and parsing back trims the measurement time before
                        // it becomes an OLE Automation date.
                        DateTime DataMeasureDateTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double DataMeasureDate = DataMeasureDateTime.ToOADate();
                        string ValueType = string.Empty;

                        string _DisplayContent = _NodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n"
                            + _ResManager.GetString("String6", BLShared.CurrentUICulture) + "\n" + RetrievedValue.ToString() + " " + FormattedMeasureUnit + "\n" + DataMeasureDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(DataMeasureDate);
                        curve.YData.Add((float)RetrievedValue);
                    }
                }

                string key;

                // Example: acceleration unit g and PaneKey Pane5 give g-Pane5, which becomes
                // g-Pane5-RMSAcceleration when unsynchronized. The suffix differs from both the
                // VibAccRMS column name and the prior-alarm string.
                key = FormattedMeasureUnit + "-" + PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String6", BLShared.CurrentUICulture) + " (" + FormattedMeasureUnit + ")";

                if (!_IsXAxisSynchronized)
                {
                    key = key + "-RMSAcceleration";
                }

                curve.YAxisKey = key;

                // The line colour comes from the vibration acceleration RMS colour name in the
                // settings list.
                curve.LineColor = System.Drawing.Color.FromName(_SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisLineColor));

                _CurveList.Add(curve);

                // The prior alarm is matched on VibAccRMS, not on the RMSAcceleration suffix used
                // in the axis key.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "VibAccRMS")
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // Threshold lines use the RMSAcceleration trigger field under the usual
                    // synchronization and overlay rules.
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration);
                }
                else if (!_IsXAxisSynchronized && _OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration);
                }


                // Events for the main category's parent node are added only when the X axis is
                // synchronized and events are shown.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }

            }
            catch (Exception ex)
            {
                // The original message and this method's signature are carried into the
                // SDTException that callers receive.
                throw new SDTException(ex.Message, "StaticTrendBusinessLogic", "AddMainVibAccRMSLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
