/*
 * Turns the rows of a measurement table into chart curves, with one method for each measured
 * quantity, and exposes the node, overlay and settings state those methods read. Each
 * AddMain…Layer method takes the non-empty cells of one value column and their MeasureDate. It
 * appends OLE-date/float pairs to the given curve and sets the curve's y-axis key, title and line
 * color. It then adds the curve to the shared _CurveList and, depending on the shared flags, draws
 * a prior alarm, alarm lines or events. MainCategory must be set before any layer method runs,
 * because every one of them reads its ParentID, and three of them also read its sensor group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Alarm;

namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    public partial class StaticTrendBusinessLogic
    {
        /// <summary>
        /// Fills the curve with velocity RMS points, gives it the velocity unit's axis, and
        /// prepares the alarms and events for the main node. The other AddMain…Layer methods below
        /// follow the same steps, with a different column, unit, axis suffix, color setting,
        /// prior-alarm tag and alarm field.
        /// </summary>
        private void AddMainVibVeloRMSLayer(Curve curve, string PaneKey, 
            DataTable LayerData, List<SysConfig> Settings)
        {
            // Any failure is rethrown as GARRALIAException. Only the message is passed on,
            // together with this class name and method signature.
            try
            {
                SysConfigBusinessLogic _SysConfigBl = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;                
                NodeBusinessLogic _NodeBl = new NodeBusinessLogic();
                SensorBusinessLogic _SensorBl = new SensorBusinessLogic();
                string VeloMeasureUnit = string.Empty;
                // The unit comes from a static call, so it is the same for every node, not read
                // from MainCategory. It feeds the tooltip, the axis key and the axis title.
                VeloMeasureUnit = SensorBusinessLogic.VelocityMeasureUnit();
                // Rows are handled in table order, and points are appended in that same order, so
                // the curve keeps whatever order the query produced. An empty table yields a curve
                // with no points that is still added and still gets its axis and alarms.
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // The -999 starting value is replaced before any use, since rows whose cell is
                    // empty add no point at all.
                    double DisplayValue = -999;
                    String DataTooltips;
                    double TimeDate;
                    // DBNull.Value.ToString() returns an empty string, so this test skips both
                    // null cells and empty text.
                    if (LayerData.Rows[i][LayerDataColumns.VibVeloRMS.ToString()].ToString() != string.Empty)
                    {
                        DisplayValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.VibVeloRMS.ToString()]);
                        DateTime MeasureDate;
                        // Formatting to seconds and parsing back drops fractions of a second, so
                        // 10:15:30.750 becomes 10:15:30. Both steps use the current culture,
                        // including its abbreviated month names. A null MeasureDate in a row that
                        // has a value throws inside Convert.ToDateTime and aborts the layer.
                        MeasureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])
                            .ToString("dd/MMM/yyyy HH:mm:ss"));
                        // ToOADate gives a double whose whole part counts days and whose fraction
                        // is the time of day, so noon adds 0.5. This is the numeric X value the
                        // curve plots.
                        TimeDate = MeasureDate.ToOADate();
                        string DataToolTip = string.Empty;
                        // Builds a four-line text: node path, localized label, value with unit,
                        // and timestamp. ParentID goes through ToString and Convert.ToInt32, so
                        // any non-integer text throws. The node path lookup runs once for each
                        // non-empty row.
                        DataTooltips = _NodeBl.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) +
                            "\n" + _ResManager.GetString("String7", BLShared.CurrentUICulture) +
                            "\n" + DisplayValue.ToString() + " " + VeloMeasureUnit + "\n" +
                            MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                        // X and Y are appended together, so index n of XData always pairs with
                        // index n of YData.
                        curve.XData.Add(TimeDate);
                        // Y is stored as float, so values keep only about seven significant
                        // digits, while X stays a double.
                        curve.YData.Add((float)DisplayValue);                        
                    }

                }
                // With unit "U" and pane "P1", the key is "U-P1". Curves in the same pane whose
                // unit text is the same get the same key.
                string yAxisKey = VeloMeasureUnit + "-" + PaneKey;
                // When the x axis is not synchronized, the suffix gives each measure its own key,
                // "U-P1-RMSSpeed", even if another curve in the pane uses the same unit.
                if (_IsXAxisSynchronized == false)
                {                    
                    yAxisKey = yAxisKey + "-" + "RMSSpeed";
                }
                curve.YAxisKey = yAxisKey;
                // The title pairs the localized label with the unit in parentheses, for example
                // "label (U)".
                curve.YAxisTitle = _ResManager.GetString("String7", BLShared.CurrentUICulture) + " (" + VeloMeasureUnit + ")";
                
                // Color.FromName takes the color name stored in the graph settings. A name it does
                // not know yields a Color whose components are all zero.
                curve.LineColor = Color.FromName(_SysConfigBl.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisLineColor));                
                // The curve joins the shared list before any alarm or event work, so it is in the
                // list even if a later step throws.
                _CurveList.Add(curve);

                // A prior alarm takes precedence. When _PriorAlarmCurve names this layer's tag,
                // only DrawPriorAlarm runs and no alarm lines are prepared. Each layer compares
                // against its own fixed tag, and that text must match what is stored in
                // _PriorAlarmCurve.
                if (_ShowPriorAlarm  && (_PriorAlarmCurve == "VibVeloRMS"))
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // With a synchronized x axis, the main node's alarm levels for the RMS speed
                    // field are prepared as horizontal lines, whatever overlays exist.
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed);
                }
                else if((!_IsXAxisSynchronized) && (_OverlayCategoryList.Count == 0) && _ShowMainLayerAlarms)
                {
                    // Without synchronization, alarm lines are drawn only when there are no
                    // overlays. _OverlayCategoryList.Count is read before _ShowMainLayerAlarms, so
                    // a null overlay list throws here, and that is wrapped below.
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed);
                }
                // Events are independent of the alarm branch above. They are prepared only with a
                // synchronized x axis and only when main-layer events are enabled.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    // The event lookup uses the same ParentID as the tooltip. Text that is not an
                    // integer throws in Convert.ToInt32.
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }


            }
            catch (Exception ex)
            {
                // The method text passed here is a fixed string, so it needs editing whenever this
                // method's parameter list changes.
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainVibVeloRMSLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Same steps as the velocity layer, but for the VibAccPeak column. It uses the
        /// acceleration unit, the "PeakAcceleration" axis suffix, the VibPeakAxisLineColor setting
        /// and the "VibAccPeak" prior-alarm tag.
        /// </summary>
        private void AddMainVibAccPeakLayer(Curve curve, string PaneKey, DataTable LayerData,
            List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBl = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;                
                NodeBusinessLogic _NodeBl = new NodeBusinessLogic();
                SensorBusinessLogic _SensorBl = new SensorBusinessLogic();
                string AccMeasureUnit = string.Empty;
                // The acceleration unit serves this layer and the crest layer, so synchronized
                // peak and crest curves in the same pane get the same axis key.
                AccMeasureUnit = SensorBusinessLogic.AccelerationMeasureUnit();
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double DisplayValue = -999;
                    string DataTooltips = string.Empty;
                    double TimeDate;
                    // Null and empty cells in VibAccPeak add no point. A non-numeric cell throws
                    // and aborts the layer.
                    if (LayerData.Rows[i][LayerDataColumns.VibAccPeak.ToString()].ToString() != string.Empty)
                    {
                        DisplayValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.VibAccPeak.ToString()]);
                        DateTime MeasureDate;
                        MeasureDate = Convert.ToDateTime(Convert.ToDateTime(
                            LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        TimeDate = MeasureDate.ToOADate();
                        string DataToolTip =  string.Empty;
                        DataTooltips = _NodeBl.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) +
                            "\n" + _ResManager.GetString("String8",BLShared.CurrentUICulture) +
                            "\n" + DisplayValue.ToString() + " " + AccMeasureUnit + "\n" +
                            MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(TimeDate);
                        curve.YData.Add((float)DisplayValue);
                    }
                }
                // For unit "U" and pane "P1", the key is "U-P1" when synchronized and
                // "U-P1-PeakAcceleration" otherwise.
                string yAxisKey = AccMeasureUnit + "-" + PaneKey;
                if (_IsXAxisSynchronized == false)
                {
                    yAxisKey = yAxisKey + "-" + "PeakAcceleration";
                }
                curve.YAxisKey = yAxisKey;
                curve.YAxisTitle = _ResManager.GetString("String8", BLShared.CurrentUICulture) + " (" + AccMeasureUnit + ")";
                
                curve.LineColor = Color.FromName(_SysConfigBl.RetrieveStaticTrendingGraphSetting
                    (_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisLineColor));
                _CurveList.Add(curve);

                // The tag here is "VibAccPeak". When it matches and _ShowPriorAlarm is set, the
                // alarm lines for the PeakAcceleration field are not prepared.
                if (_ShowPriorAlarm && (_PriorAlarmCurve == "VibAccPeak"))
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration);                    
                }
                else if ((!_IsXAxisSynchronized) && (_OverlayCategoryList.Count == 0) && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration);                    
                }
                // Events depend only on synchronization and _ShowMainLayerEvents, not on whether a
                // prior alarm was drawn.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainVibAccPeakLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Builds the crest factor curve from the VibAccCrestFactor column. Its prior-alarm tag is
        /// "VibAccCrest", which differs from the column name. Its axis title has no unit, although
        /// its axis key still starts with the acceleration unit.
        /// </summary>
        private void AddMainVibAccCrestLayer(Curve curve, string PaneKey, DataTable LayerData,
            List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBl = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;                
                NodeBusinessLogic _NodeBl = new NodeBusinessLogic();
                SensorBusinessLogic _SensorBl = new SensorBusinessLogic();
                string AccMeasureUnit = string.Empty;
                AccMeasureUnit = SensorBusinessLogic.AccelerationMeasureUnit();
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double DisplayValue = -999;
                    string DataTooltips = string.Empty;
                    double TimeDate;
                    // Null and empty crest factor cells are skipped. Every other cell must parse
                    // as a double.
                    if (LayerData.Rows[i][LayerDataColumns.VibAccCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        DisplayValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.VibAccCrestFactor.ToString()]);
                        DateTime MeasureDate;
                        MeasureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])
                            .ToString("dd/MMM/yyyy HH:mm:ss"));
                        TimeDate = MeasureDate.ToOADate();
                        // The value line of this tooltip ends with a space and no unit text.
                        DataTooltips = _NodeBl.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) +
                            "\n" + _ResManager.GetString("String9", BLShared.CurrentUICulture) +
                            "\n" + DisplayValue.ToString() + " " + "" + "\n" +
                            MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(TimeDate);
                        curve.YData.Add((float)DisplayValue);
                    }
                }
                // Key "U-P1" when synchronized, so the crest curve shares an axis with a peak
                // acceleration curve in the same pane. When not synchronized, the
                // "CrestFactorAcceleration" suffix separates them.
                string yAxisKey = AccMeasureUnit + "-" + PaneKey;
                if (_IsXAxisSynchronized == false)
                {
                    yAxisKey = yAxisKey + "-" + "CrestFactorAcceleration";
                }
                curve.YAxisKey = yAxisKey;
                // Only the localized label, with no "(unit)" part.
                curve.YAxisTitle = _ResManager.GetString("String9", BLShared.CurrentUICulture);
                
                curve.LineColor = Color.FromName(_SysConfigBl.RetrieveStaticTrendingGraphSetting
                    (_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisLineColor));
                _CurveList.Add(curve);

                // The prior-alarm tag compared here is "VibAccCrest". When it does not match, the
                // alarm lines use the CrestFactorAcceleration field.
                if (_ShowPriorAlarm && (_PriorAlarmCurve == "VibAccCrest"))
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration);                    
                }
                else if ((!_IsXAxisSynchronized) && (_OverlayCategoryList.Count == 0) && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration);                    
                }
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainVibAccCrestLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Builds the humidity dry-temperature curve from the HumidityDryTemp column, using the
        /// temperature unit and the "Dry" axis suffix. The IsUltraSonic argument is not read in
        /// this method.
        /// </summary>
        private void AddMainHumidityDryTempLayer(Curve curve, string PaneKey, DataTable LayerData,
            bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBl = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;                
                NodeBusinessLogic _NodeBl = new NodeBusinessLogic();
                SensorBusinessLogic _SensorBl = new SensorBusinessLogic();
                string TempMeaureUnit = string.Empty;
                // This is the same static temperature unit the temperature layer uses, so
                // synchronized dry-temperature and temperature curves in the same pane share an
                // axis key.
                TempMeaureUnit = SensorBusinessLogic.TemperatureMeasureUnit();
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double DisplayValue = -999;
                    string DataTooltips = string.Empty;
                    double TimeDate;
                    if (LayerData.Rows[i][LayerDataColumns.HumidityDryTemp.ToString()].ToString() != string.Empty)
                    {
                        DisplayValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.HumidityDryTemp.ToString()]);
                        DateTime MeasureDate;
                        MeasureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])
                            .ToString("dd/MMM/yyyy HH:mm:ss"));
                        TimeDate = MeasureDate.ToOADate();
                        string DataToolTip = string.Empty;
                        DataTooltips = _NodeBl.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) +
                            "\n" + _ResManager.GetString("String10", BLShared.CurrentUICulture) +
                            "\n" + DisplayValue.ToString() + " " + TempMeaureUnit + "\n" +
                            MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss"); 
                        curve.XData.Add(TimeDate);
                        curve.YData.Add((float)DisplayValue);
                    }
                }
                // The title is set before the key here. The two are independent, so their order
                // does not change the result.
                string yAxisKey = TempMeaureUnit + "-" + PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String10", BLShared.CurrentUICulture) + " (" + TempMeaureUnit + ")";
                if (_IsXAxisSynchronized == false)
                {                    
                    // When not synchronized, the key becomes "U-P1-Dry", which separates this
                    // curve from a "U-P1-Temperature" curve in the same pane.
                    yAxisKey = yAxisKey + "-" + "Dry";
                }
                curve.YAxisKey = yAxisKey;
                curve.LineColor = Color.FromName(_SysConfigBl.RetrieveStaticTrendingGraphSetting
                    (_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor));
                _CurveList.Add(curve);

                // The prior-alarm tag is "HumDryTemp". Otherwise the alarm lines come from the Dry
                // field of the main node's alarms.
                if (_ShowPriorAlarm && (_PriorAlarmCurve == "HumDryTemp"))
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.Dry);
                    
                }
                else if ((!_IsXAxisSynchronized) && (_OverlayCategoryList.Count == 0) && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.Dry);                    
                }
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainHumidityDryTempLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Builds the relative humidity curve from the HumidityRel column. Unlike the vibration and
        /// temperature layers, it takes its unit from the main node's sensor group, not from a
        /// static unit call.
        /// </summary>
        private void AddMainHumidityRelLayer(Curve curve, string PaneKey, DataTable LayerData,
            List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBl = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;                
                NodeBusinessLogic _NodeBl = new NodeBusinessLogic();                
                SensorBusinessLogic _SensorBl = new SensorBusinessLogic();
                string RelHumMeasureUnit = string.Empty;
                // Split('-')[0] keeps the text before the first hyphen, so a group unit "A-B"
                // gives "A" and a unit without a hyphen is kept whole. The sensor group ID goes
                // through Convert.ToInt32, and a null CategoryDetail or CategorySensor throws and
                // is wrapped below.
                RelHumMeasureUnit = (_SensorBl.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID))).SensorGroupUnit.Split('-')[0];
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double DisplayValue = -999;
                    string DataTooltips = string.Empty;
                    double TimeDate;
                    if (LayerData.Rows[i][LayerDataColumns.HumidityRel.ToString()].ToString() != string.Empty)
                    {
                        DisplayValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.HumidityRel.ToString()]);
                        DateTime MeasureDate;
                        MeasureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])
                            .ToString("dd/MMM/yyyy HH:mm:ss"));
                        TimeDate = MeasureDate.ToOADate();
                        string DataToolTip = string.Empty;
                        DataTooltips = _NodeBl.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) +
                            "\n" + _ResManager.GetString("String11", BLShared.CurrentUICulture) +
                            "\n" + DisplayValue.ToString() + " " + RelHumMeasureUnit + "\n" +
                            MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss"); 
                        curve.XData.Add(TimeDate);
                        curve.YData.Add((float)DisplayValue);
                    }
                }
                // With unit "A" and pane "P1", the key is "A-P1", or "A-P1-RelativeHumidity" when
                // not synchronized.
                string yAxisKey = RelHumMeasureUnit + "-" + PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String11", BLShared.CurrentUICulture) + " (" + RelHumMeasureUnit + ")";
                if (_IsXAxisSynchronized == false)
                {                    
                    yAxisKey = yAxisKey + "-" + "RelativeHumidity";
                }
                curve.YAxisKey = yAxisKey;
                curve.LineColor = Color.FromName(_SysConfigBl.RetrieveStaticTrendingGraphSetting
                    (_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisLineColor));
                
                _CurveList.Add(curve);

                // The prior-alarm tag is "HumRel". Otherwise the alarm lines use the
                // RelativeHumidity field.
                if (_ShowPriorAlarm && (_PriorAlarmCurve == "HumRel"))
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity);                    
                }
                else if ((!_IsXAxisSynchronized) && (_OverlayCategoryList.Count == 0) && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity);                    
                }
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainHumidityRelLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Builds the temperature curve from the TemperatureValue column, using the static
        /// temperature unit and the "Temperature" axis suffix. The IsUltraSonic argument is not
        /// read in this method.
        /// </summary>
        private void AddMainTemperatureLayer(Curve curve, string PaneKey, DataTable LayerData,
            bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBl = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;                
                NodeBusinessLogic _NodeBl = new NodeBusinessLogic();
                SensorBusinessLogic _SensorBl = new SensorBusinessLogic();
                string TempMeaureUnit = string.Empty;
                // Shared with the dry-temperature layer, so the two get the same axis key in one
                // pane when synchronized.
                TempMeaureUnit = SensorBusinessLogic.TemperatureMeasureUnit();                
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double DisplayValue = -999;
                    string DataTooltips = string.Empty;
                    double TimeDate;
                    if (LayerData.Rows[i][LayerDataColumns.TemperatureValue.ToString()].ToString() != string.Empty)
                    {
                        DisplayValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.TemperatureValue.ToString()]);
                        DateTime MeasureDate;
                        MeasureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])
                            .ToString("dd/MMM/yyyy HH:mm:ss"));
                        TimeDate = MeasureDate.ToOADate();
                        string DataToolTip = string.Empty;
                        DataTooltips = _NodeBl.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) +
                            "\n" + _ResManager.GetString("String12", BLShared.CurrentUICulture) +
                            "\n" + DisplayValue.ToString() + " " + TempMeaureUnit + "\n" +
                            MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss"); 
                        curve.XData.Add(TimeDate);
                        curve.YData.Add((float)DisplayValue);
                    }

                }
                // Key "U-P1" when synchronized, "U-P1-Temperature" otherwise.
                string yAxisKey = TempMeaureUnit + "-" + PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String12", BLShared.CurrentUICulture) + " (" + TempMeaureUnit + ")";
                if (_IsXAxisSynchronized == false)
                {                    
                    yAxisKey = yAxisKey + "-" + "Temperature";
                }
                curve.YAxisKey = yAxisKey;
                curve.LineColor = Color.FromName(_SysConfigBl.RetrieveStaticTrendingGraphSetting
                    (_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisLineColor));
                _CurveList.Add(curve);

                // The prior-alarm tag is "Temp". Otherwise the alarm lines use the Temperature
                // field.
                if (_ShowPriorAlarm && (_PriorAlarmCurve == "Temp"))
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.Temperature);                    
                }
                else if ((!_IsXAxisSynchronized) && (_OverlayCategoryList.Count == 0) && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.Temperature);                    
                }
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainTemperatureLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Builds the RPM curve from the RPMValue column. Its unit is the main node's full sensor
        /// group unit text, and its prior-alarm tag is "RPM".
        /// </summary>
        private void AddMainRPMLayer(Curve curve, string PaneKey, DataTable LayerData,
            bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBl = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;                
                NodeBusinessLogic _NodeBl = new NodeBusinessLogic();
                
                SensorBusinessLogic _SensorBl = new SensorBusinessLogic();
                string RpmMeasureUnit = string.Empty;
                // The whole SensorGroupUnit is used, without the hyphen split of the humidity
                // layer. For a group unit "A-B", the key becomes "A-B-P1".
                RpmMeasureUnit = (_SensorBl.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID))).SensorGroupUnit;
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double DisplayValue = -999;
                    string DataTooltips = string.Empty;
                    double TimeDate;
                    if (LayerData.Rows[i][LayerDataColumns.RPMValue.ToString()].ToString() != string.Empty)
                    {
                        DisplayValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.RPMValue.ToString()]);
                        DateTime MeasureDate;
                        MeasureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])
                            .ToString("dd/MMM/yyyy HH:mm:ss"));
                        TimeDate = MeasureDate.ToOADate();
                        string DataToolTip = string.Empty;
                        DataTooltips = _NodeBl.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) +
                            "\n" + _ResManager.GetString("String13", BLShared.CurrentUICulture) +
                            "\n" + DisplayValue.ToString() + " " + RpmMeasureUnit + "\n" +
                            MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss"); 
                        curve.XData.Add(TimeDate);
                        curve.YData.Add((float)DisplayValue);
                    }
                }
                string yAxisKey = RpmMeasureUnit + "-" + PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String13", BLShared.CurrentUICulture) + " (" + RpmMeasureUnit + ")";
                if (_IsXAxisSynchronized == false)
                {                    
                    // The suffix repeats the tag text, so an unsynchronized key reads
                    // "unit-P1-RPM".
                    yAxisKey = yAxisKey + "-" + "RPM";
                }
                curve.YAxisKey = yAxisKey;
                curve.LineColor = Color.FromName(_SysConfigBl.RetrieveStaticTrendingGraphSetting
                    (_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisLineColor));
                _CurveList.Add(curve);
                // Comes right after the curve is added. When the prior alarm does not match, the
                // alarm lines use the RPM field.
                if (_ShowPriorAlarm && (_PriorAlarmCurve == "RPM"))
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RPM);
                    
                }
                else if ((!_IsXAxisSynchronized) && (_OverlayCategoryList.Count == 0) && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RPM);
                   
                }
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainRPMLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Builds the MFL curve from the MFLValue column, with the main node's full sensor group
        /// unit, the "MFL" suffix and the "MFL" prior-alarm tag. The IsUltraSonic argument is not
        /// read in this method.
        /// </summary>
        private void AddMainMFLLayer(Curve curve, string PaneKey, DataTable LayerData,
            bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigBl = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;                
                NodeBusinessLogic _NodeBl = new NodeBusinessLogic();
                SensorBusinessLogic _SensorBl = new SensorBusinessLogic();
                string MFLMeasureUnit = string.Empty;
                
                // The unit is looked up once before the loop and reused for every tooltip and for
                // the axis key and title.
                MFLMeasureUnit = (_SensorBl.RetrieveSensorGroup(
                    Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID))).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double DisplayValue = -999;
                    string DataTooltips = string.Empty;
                    double TimeDate;
                    if (LayerData.Rows[i][LayerDataColumns.MFLValue.ToString()].ToString() != string.Empty)
                    {
                        DisplayValue = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.MFLValue.ToString()]);
                        DateTime MeasureDate;
                        MeasureDate = Convert.ToDateTime(Convert.ToDateTime(
                            LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        TimeDate = MeasureDate.ToOADate();
                        string DataToolTip = string.Empty;
                        DataTooltips = _NodeBl.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) +
                            "\n" + _ResManager.GetString("String14", BLShared.CurrentUICulture) +
                            "\n" + DisplayValue.ToString() + " " + MFLMeasureUnit + "\n" +
                            MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(TimeDate);
                        curve.YData.Add((float)DisplayValue);
                    }
                }
                // Key "unit-P1", or "unit-P1-MFL" when the x axis is not synchronized.
                string yAxisKey = MFLMeasureUnit + "-" + PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String14", BLShared.CurrentUICulture) + " (" + MFLMeasureUnit + ")";
                if (_IsXAxisSynchronized == false)
                {                    
                    yAxisKey = yAxisKey + "-" + "MFL";
                }
                curve.YAxisKey = yAxisKey;
                curve.LineColor = Color.FromName(_SysConfigBl.RetrieveStaticTrendingGraphSetting
                    (_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisLineColor));
                // This layer appends through the CurveList member rather than the _CurveList field
                // used by the other layers.
                CurveList.Add(curve);
                // When the "MFL" tag matches, only the prior alarm is drawn. Otherwise the MFL
                // alarm lines follow the same synchronization and overlay rules as the other
                // layers.
                if (_ShowPriorAlarm && (_PriorAlarmCurve == "MFL"))
                {
                    DrawPriorAlarm();
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.MFL);                
                }
                else if ((!_IsXAxisSynchronized) && (_OverlayCategoryList.Count == 0) && _ShowMainLayerAlarms)
                {
                    PrepareAllAlarmsHorizontalLines(_MainCategory, AlarmBusinessLogic.FieldsOnTrigger.MFL);  
                }
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainMFLLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// A tag stored in _Tag and returned as is. Nothing in these methods reads it.
        /// </summary>
        public string GraphTag
        {
            get
            {
                return (_Tag);
            }
            set
            {
                _Tag = value;
            }
        }

        /// <summary>
        /// Read by every layer method. It decides whether axis keys get a per-measure suffix, and
        /// whether alarm lines ignore overlays. Events are prepared only when it is true, so it
        /// must be set before the layers are built.
        /// </summary>
        public bool IsXAxisSynchronized 
        { 
            get 
            { 
                return (_IsXAxisSynchronized); 
            }
            
            set
            {
                _IsXAxisSynchronized = value;
            }
        }

        /// <summary>
        /// Formats _MaxDate with the invariant culture and parses it back, which drops fractions of
        /// a second. For example, 10:15:30.750 comes back as 10:15:30, and the result has an
        /// unspecified Kind.
        /// </summary>
        public DateTime MaximumDateTime
        {
            get
            {
                // Because the format and the parse both use the invariant culture with the same
                // pattern, the round trip does not depend on the user's culture.
                return (DateTime.ParseExact(_MaxDate.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Returns _MinDate unchanged, so unlike the maximum it keeps any fraction of a second.
        /// </summary>
        public DateTime MinimumDateTime
        {
            get
            {
                return (_MinDate);
            }
        }

        /// <summary>
        /// The node whose data the layers plot. Its ParentID feeds the tooltip path and the event
        /// lookup, and its sensor group supplies the units of the humidity, RPM and MFL layers.
        /// </summary>
        public MeasurementNode MainCategory
        {
            get
            {
                return (_MainCategory);
            }
            set
            {
                _MainCategory = value;
            }
        }

        /// <summary>
        /// Stores the given list reference. The layers test only its Count: with no overlays, alarm
        /// lines are still drawn when the x axis is not synchronized. A null list throws in that
        /// same check.
        /// </summary>
        public List<MeasurementNode> OverlayCategoryList
        {
            set
            {
                _OverlayCategoryList = value;
            }
            
            get
            {
                return (_OverlayCategoryList);
            }
        }

        /// <summary>
        /// Stores and returns the list reference that is given, without copying it.
        /// </summary>
        public List<SysConfig> GeneralSettings
        {
            get
            {
                return (_GeneralSettings);
            }
            set
            {
                _GeneralSettings = value;
            }
        }

        /// <summary>
        /// Stores the given settings list. The layer methods take their color settings from their
        /// own Settings argument, not from this member.
        /// </summary>
        public List<SysConfig> GraphSettings
        {
            set
            {
                _GraphSettings = value;
            }
            get
            {
                return (_GraphSettings);
            }

        }

    }
}
