/*
 * Builds overlay curves on a static trend chart from ultrasound and LubeSense measurement columns,
 * one method per measured value. Each method reads its column from every row of the supplied
 * DataTable, skips empty cells, and appends the measure date as an OLE Automation X value and the
 * reading as a float Y value to the caller's Curve. It then sets the curve's Y-axis key from the
 * unit and pane key, adding a per-metric suffix when X axes are not synchronized. It also sets the
 * axis title from a resource string and the line colour from the overlay settings list. The
 * finished curve is added to the shared _CurveList, and only when X axes are synchronized are
 * alarm lines and events prepared, subject to _ShowOverlayAlarms and _ShowOverlayEvents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Sensor;




namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    public partial class StaticTrendBusinessLogic
    {
        //o Functions
        #region Functions
        /// <summary>
        /// Add graph layer when overlay ultrasound raw rms don't have settings
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="PaneKey"></param>
        /// <param name="LayerData"></param>
        /// <param name="OverCategory"></param>
        /// <param name="Settings"></param>
        private void AddOverlayUSRMSLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // Every step sits inside one try so that any failure becomes an SDTException carrying
            // this class name and method signature. That covers the sensor group lookup, a null
            // CategoryDetail, a bad cell value or a colour lookup. The original exception is
            // passed on only through its message text.
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                // SysConfig is just another reference to the caller's Settings list; it is read
                // only once, when the line colour is looked up near the end.
                List<SysConfig> SysConfig = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBL = new SensorBusinessLogic();

                string Unit = string.Empty;

                // The unit comes from the sensor group of the overlay category's sensor and feeds
                // both the axis title and the axis key. Curves whose sensors report the same unit
                // in the same pane therefore end up sharing one Y axis when the X axes are
                // synchronized.
                Unit = objSensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                // Points are appended in table row order, so the curve's X values are only
                // ascending if LayerData already arrives sorted by measure date.
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double dataPointY = -999;
                    if (LayerData.Rows[i][LayerDataColumns.USRMS.ToString()].ToString() != string.Empty)
                    {
                        dataPointY = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USRMS.ToString()]);

                        // Formatting with "dd/MMM/yyyy HH:mm:ss" and parsing back drops fractional
                        // seconds, so 12:30:45.678 becomes 12:30:45. The parse uses the current
                        // culture, so the month abbreviation must read back in that culture.
                        DateTime dataPointXTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        // ToOADate gives a whole-day count with the time of day as the fraction,
                        // so 06:00 contributes 0.25 and 18:00 contributes 0.75 to the X value.
                        double dataPointX = dataPointXTime.ToOADate();

                        string LabelText = string.Empty;
                        // The label stacks four lines: the full path of the category's parent
                        // node, the String1 resource text, the value with its unit, and the
                        // truncated timestamp. RetrieveNodeFullPath is called once for every row
                        // that has a value.
                        LabelText = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString()))
                            + "\n" + _ResManager.GetString("String1", BLShared.CurrentUICulture)
                            + "\n" + dataPointY.ToString() + " " + Unit + "\n" + dataPointXTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(dataPointX);
                        // Y is narrowed to float while X stays double, so readings keep about
                        // seven significant digits and values beyond float range become infinity.
                        curve.YData.Add(Convert.ToSingle(dataPointY));
                    }
                }

                // With unit "U" and pane key "P1" this gives "U-P1", the key shared by every
                // same-unit curve in that pane.
                string YAxisKey = Unit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String1", BLShared.CurrentUICulture) + " (" + Unit + ")";

                // When X axes are not synchronized, the metric suffix gives this curve its own
                // axis, "U-P1-USRMS" in the example above, instead of sharing "U-P1".
                if (!_IsXAxisSynchronized)
                {
                    YAxisKey += "-USRMS";
                }
                curve.YAxisKey = YAxisKey;

                // The colour name is looked up in the overlay settings by the USRMS line colour
                // key and resolved with Color.FromName.
                curve.LineColor = Color.FromName(sysConfigBL.RetrieveGraphOverlaySetting(SysConfig, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisLineColor));

                // The curve is registered only after its key, title and colour are set. It is
                // added even when no row had a value, in which case it has no points.
                _CurveList.Add(curve);

                // Alarm threshold lines for the USRMS trigger field and events for the parent node
                // are drawn only on synchronized X axes. Each is also gated by its own show flag,
                // and both run after the curve is already in _CurveList.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms) { PrepareAllAlarmsHorizontalLines(OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS); }
                if (_IsXAxisSynchronized && _ShowOverlayEvents) { PrepareEvents(Convert.ToInt32(OverCategory.ParentID)); }
            }
            catch (Exception e)
            {
                throw new SDTException(e.Message, "StaticTrendBusinessLogic", "AddOverlayUSRMSLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Add graph layer when overlay ultrasound max raw rms don't have settings
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="PaneKey"></param>
        /// <param name="LayerData"></param>
        /// <param name="OverCategory"></param>
        /// <param name="Settings"></param>
        private void AddOverlayUSMaxRMSLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // Same flow as the USRMS layer, but failures are reported under this method's
            // signature.
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> SysConfig = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBL = new SensorBusinessLogic();

                string Unit = string.Empty;

                // The unit again comes from the overlay category's sensor group, so a missing
                // CategoryDetail or CategorySensor fails here before any row is read.
                Unit = objSensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double dataPointY = -999;
                    // Only rows whose USMaxRMS cell is non-empty produce a point; DBNull cells are
                    // skipped.
                    if (LayerData.Rows[i][LayerDataColumns.USMaxRMS.ToString()].ToString() != string.Empty)
                    {
                        dataPointY = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USMaxRMS.ToString()]);

                        // This uses the same truncating round trip as the other layers, so points
                        // from different overlay layers taken in the same second share an X value.
                        DateTime dataPointXTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dataPointX = dataPointXTime.ToOADate();

                        string LabelText = string.Empty;
                        // The label uses the String2 resource text in place of String1; otherwise
                        // it has the same four-line layout.
                        LabelText = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString()))
                            + "\n" + _ResManager.GetString("String2", BLShared.CurrentUICulture)
                            + "\n" + dataPointY.ToString() + " " + Unit + "\n" + dataPointXTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(dataPointX);
                        // The point is appended as a double X and a float Y, keeping XData and
                        // YData the same length.
                        curve.YData.Add(Convert.ToSingle(dataPointY));
                    }
                }


                // The base key joins unit and pane key with a hyphen, e.g. "U-P1".
                string YAxisKey = Unit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    // Without X-axis synchronization the key becomes "U-P1-USMaxRMS", separating
                    // this metric from the RMS and peak layers of the same unit.
                    YAxisKey += "-USMaxRMS";
                }
                curve.YAxisKey = YAxisKey;

                // Here the title is set after the key; the order does not matter since neither
                // depends on the other.
                curve.YAxisTitle = _ResManager.GetString("String2", BLShared.CurrentUICulture) + " (" + Unit + ")";

                // The line colour comes from the USMaxRMS line colour setting.
                curve.LineColor = Color.FromName(sysConfigBL.RetrieveGraphOverlaySetting(SysConfig, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisLineColor));

                _CurveList.Add(curve);

                // Alarm lines use the USMaxRMS trigger field, so only alarms defined on that field
                // are prepared.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms) { PrepareAllAlarmsHorizontalLines(OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS); }
                if (_IsXAxisSynchronized && _ShowOverlayEvents) { PrepareEvents(Convert.ToInt32(OverCategory.ParentID)); }
            }
            catch (Exception e)
            {
                throw new SDTException(e.Message, "StaticTrendBusinessLogic", "AddOverlayUSMaxRMSLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Add graph layer when overlay ultrasound peak don't have settings
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="PaneKey"></param>
        /// <param name="LayerData"></param>
        /// <param name="OverCategory"></param>
        /// <param name="Settings"></param>
        private void AddOverlayUSPeakLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // Peak layer: same steps as the RMS layers, reading the USPeak column.
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> SysConfig = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBL = new SensorBusinessLogic();

                string Unit = string.Empty;

                // The unit lookup is repeated per layer rather than shared, so each layer call
                // queries its own sensor group.
                Unit = objSensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double dataPointY = -999;
                    // Empty USPeak cells are skipped, so the peak curve can have fewer points than
                    // the RMS curve built from the same table.
                    if (LayerData.Rows[i][LayerDataColumns.USPeak.ToString()].ToString() != string.Empty)
                    {
                        dataPointY = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USPeak.ToString()]);

                        DateTime dataPointXTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dataPointX = dataPointXTime.ToOADate();

                        string LabelText = string.Empty;
                        // The label carries the String3 resource text.
                        LabelText = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString()))
                            + "\n" + _ResManager.GetString("String3", BLShared.CurrentUICulture)
                            + "\n" + dataPointY.ToString() + " " + Unit + "\n" + dataPointXTime.ToString("dd/MMM/yyyy HH:mm:ss");


                        curve.XData.Add(dataPointX);
                        curve.YData.Add(Convert.ToSingle(dataPointY));
                    }
                }


                string YAxisKey = Unit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    // In unsynchronized mode the "-USPeak" suffix gives the peak curve a separate
                    // axis.
                    YAxisKey += "-USPeak";
                }
                curve.YAxisKey = YAxisKey;

                // The title is the String3 text followed by the unit in parentheses.
                curve.YAxisTitle = _ResManager.GetString("String3", BLShared.CurrentUICulture) + " (" + Unit + ")";

                // The colour key for this layer is USRealPeakAxisLineColor, not a key named after
                // USPeak.
                curve.LineColor = Color.FromName(sysConfigBL.RetrieveGraphOverlaySetting(SysConfig, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisLineColor));

                _CurveList.Add(curve);

                // Alarm lines are prepared for the USPeak trigger field; events for the parent
                // node are prepared the same way as in the other layers.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms) { PrepareAllAlarmsHorizontalLines(OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak); }
                if (_IsXAxisSynchronized && _ShowOverlayEvents) { PrepareEvents(Convert.ToInt32(OverCategory.ParentID)); }
            }
            catch (Exception e)
            {
                throw new SDTException(e.Message, "StaticTrendBusinessLogic", "AddOverlayUSPeakLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Add graph layer when overlay ultrasound crest factor don't have settings
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="PaneKey"></param>
        /// <param name="LayerData"></param>
        /// <param name="OverCategory"></param>
        /// <param name="Settings"></param>
        private void AddOverlayUSCrestLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // Crest factor layer: same row loop, but its axis title differs from the others.
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> SysConfig = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBL = new SensorBusinessLogic();

                // The unit is still read from the sensor group even though the title does not show
                // it, because it forms part of the axis key.
                string Unit = objSensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double dataPointY = -999;
                    // Only non-empty USCrestFactor cells become points.
                    if (LayerData.Rows[i][LayerDataColumns.USCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        dataPointY = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USCrestFactor.ToString()]);

                        DateTime dataPointXTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dataPointX = dataPointXTime.ToOADate();

                        string LabelText = string.Empty;
                        // The label still prints the sensor group unit after the crest factor
                        // value.
                        LabelText = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString()))
                            + "\n" + _ResManager.GetString("String4", BLShared.CurrentUICulture)
                            + "\n" + dataPointY.ToString() + " " + Unit + "\n"
                            + dataPointXTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(dataPointX);
                        curve.YData.Add(Convert.ToSingle(dataPointY));
                    }
                }

                // With the unit in the key, a synchronized crest factor curve shares an axis with
                // other curves of the same unit in that pane.
                string YAxisKey = Unit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    // Unsynchronized, the key becomes for example "U-P1-USCrestFactor".
                    YAxisKey += "-USCrestFactor";
                }
                curve.YAxisKey = YAxisKey;

                // Unlike the other layers, the title is just the String4 text, with no unit in
                // parentheses.
                curve.YAxisTitle = _ResManager.GetString("String4", BLShared.CurrentUICulture);

                // The line colour comes from the crest factor setting USCrestFacAxisLineColor.
                curve.LineColor = Color.FromName(sysConfigBL.RetrieveGraphOverlaySetting(SysConfig, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisLineColor));

                _CurveList.Add(curve);

                // Alarm lines use the USCrestFactor trigger field.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms) { PrepareAllAlarmsHorizontalLines(OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor); }
                if (_IsXAxisSynchronized && _ShowOverlayEvents) { PrepareEvents(Convert.ToInt32(OverCategory.ParentID)); }
            }
            catch (Exception e)
            {
                throw new SDTException(e.Message, "StaticTrendBusinessLogic", "AddOverlayUSCrestLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Add graph layer when LubeSense selected that don't have overlay settings
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="PaneKey"></param>
        /// <param name="LayerData"></param>
        /// <param name="OverCategory"></param>
        /// <param name="Settings"></param>
        private void AddOverlayLubeSenseRMSLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // LubeSense RMS layer: it reads the same USRMS column and uses the same resource text
            // and axis key as the ultrasound RMS layer. Only the colour setting differs.
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> SysConfig = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBL = new SensorBusinessLogic();

                string Unit = string.Empty;

                // The unit comes from the sensor group of the overlay category, exactly as in the
                // ultrasound layers.
                Unit = objSensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double dataPointY = -999;
                    // The data column is USRMS, so for the same DataTable this yields the same
                    // points as AddOverlayUSRMSLayer.
                    if (LayerData.Rows[i][LayerDataColumns.USRMS.ToString()].ToString() != string.Empty)
                    {
                        dataPointY = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USRMS.ToString()]);

                        DateTime dataPointXTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dataPointX = dataPointXTime.ToOADate();

                        string LabelText = string.Empty;
                        // The label reuses the String1 resource text.
                        LabelText = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString()))
                            + "\n" + _ResManager.GetString("String1", BLShared.CurrentUICulture)
                            + "\n" + dataPointY.ToString() + " " + Unit + "\n" + dataPointXTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(dataPointX);
                        curve.YData.Add(Convert.ToSingle(dataPointY));
                    }
                }

                string YAxisKey = Unit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String1", BLShared.CurrentUICulture) + " (" + Unit + ")";

                if (!_IsXAxisSynchronized)
                {
                    // Because the suffix is "-USRMS" here too, an unsynchronized LubeSense RMS
                    // curve and an ultrasound RMS curve with the same unit and pane get the same
                    // key and share one axis.
                    YAxisKey += "-USRMS";
                }
                curve.YAxisKey = YAxisKey;

                // The only setting that distinguishes this layer is the LubeSenseRMSAxisLineColor
                // colour.
                curve.LineColor = Color.FromName(sysConfigBL.RetrieveGraphOverlaySetting(SysConfig, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRMSAxisLineColor));

                _CurveList.Add(curve);

                // Alarm lines are prepared against the USRMS trigger field, the same field the
                // ultrasound RMS layer uses.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms) { PrepareAllAlarmsHorizontalLines(OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS); }
                if (_IsXAxisSynchronized && _ShowOverlayEvents) { PrepareEvents(Convert.ToInt32(OverCategory.ParentID)); }
            }
            catch (Exception e)
            {
                throw new SDTException(e.Message, "StaticTrendBusinessLogic", "AddOverlayLubeSenseRMSLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Add graph layer when LubeSense selected that don't have overlay settings
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="PaneKey"></param>
        /// <param name="LayerData"></param>
        /// <param name="OverCategory"></param>
        /// <param name="Settings"></param>
        private void AddOverlayLubeSenseMaxRMSLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // LubeSense max RMS layer: it mirrors AddOverlayUSMaxRMSLayer except for its colour
            // setting.
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> SysConfig = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBL = new SensorBusinessLogic();

                string Unit = string.Empty;

                // The unit is taken from the category's sensor group and placed both in the key
                // and in the title.
                Unit = objSensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double dataPointY = -999;
                    // Reads the USMaxRMS column; empty cells are skipped.
                    if (LayerData.Rows[i][LayerDataColumns.USMaxRMS.ToString()].ToString() != string.Empty)
                    {
                        dataPointY = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USMaxRMS.ToString()]);

                        DateTime dataPointXTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dataPointX = dataPointXTime.ToOADate();

                        string LabelText = string.Empty;
                        // The label uses the String2 resource text.
                        LabelText = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString()))
                            + "\n" + _ResManager.GetString("String2", BLShared.CurrentUICulture)
                            + "\n" + dataPointY.ToString() + " " + Unit + "\n" + dataPointXTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(dataPointX);
                        curve.YData.Add(Convert.ToSingle(dataPointY));
                    }
                }


                string YAxisKey = Unit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    // The suffix matches the ultrasound max RMS layer, so both resolve to the same
                    // axis key for the same unit and pane.
                    YAxisKey += "-USMaxRMS";
                }
                curve.YAxisKey = YAxisKey;

                curve.YAxisTitle = _ResManager.GetString("String2", BLShared.CurrentUICulture) + " (" + Unit + ")";

                // The colour comes from LubeSenseMaxRMSAxisLineColor.
                curve.LineColor = Color.FromName(sysConfigBL.RetrieveGraphOverlaySetting(SysConfig, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseMaxRMSAxisLineColor));

                _CurveList.Add(curve);

                // Alarm lines use the USMaxRMS trigger field.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms) { PrepareAllAlarmsHorizontalLines(OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS); }
                if (_IsXAxisSynchronized && _ShowOverlayEvents) { PrepareEvents(Convert.ToInt32(OverCategory.ParentID)); }
            }
            catch (Exception e)
            {
                throw new SDTException(e.Message, "StaticTrendBusinessLogic", "AddOverlayLubeSenseMaxRMSLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Add graph layer when LubeSense selected that don't have overlay settings
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="PaneKey"></param>
        /// <param name="LayerData"></param>
        /// <param name="OverCategory"></param>
        /// <param name="Settings"></param>
        private void AddOverlayLubeSensePeakLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // LubeSense peak layer: it mirrors the ultrasound peak layer with its own colour
            // setting.
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> SysConfig = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBL = new SensorBusinessLogic();

                string Unit = string.Empty;

                // The unit comes from the sensor group as in the other sensor-based layers.
                Unit = objSensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double dataPointY = -999;
                    // Reads the USPeak column; rows with no peak value add nothing.
                    if (LayerData.Rows[i][LayerDataColumns.USPeak.ToString()].ToString() != string.Empty)
                    {
                        dataPointY = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USPeak.ToString()]);

                        DateTime dataPointXTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dataPointX = dataPointXTime.ToOADate();

                        string LabelText = string.Empty;
                        // The label uses the String3 resource text.
                        LabelText = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString()))
                            + "\n" + _ResManager.GetString("String3", BLShared.CurrentUICulture)
                            + "\n" + dataPointY.ToString() + " " + Unit + "\n" + dataPointXTime.ToString("dd/MMM/yyyy HH:mm:ss");


                        curve.XData.Add(dataPointX);
                        curve.YData.Add(Convert.ToSingle(dataPointY));
                    }
                }


                string YAxisKey = Unit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    // The "-USPeak" suffix keeps this on the same axis key as the ultrasound peak
                    // layer for the same unit and pane.
                    YAxisKey += "-USPeak";
                }
                curve.YAxisKey = YAxisKey;

                curve.YAxisTitle = _ResManager.GetString("String3", BLShared.CurrentUICulture) + " (" + Unit + ")";

                // The colour comes from LubeSenseRealPeakAxisLineColor.
                curve.LineColor = Color.FromName(sysConfigBL.RetrieveGraphOverlaySetting(SysConfig, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRealPeakAxisLineColor));

                _CurveList.Add(curve);

                // Alarm lines use the USPeak trigger field.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms) { PrepareAllAlarmsHorizontalLines(OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak); }
                if (_IsXAxisSynchronized && _ShowOverlayEvents) { PrepareEvents(Convert.ToInt32(OverCategory.ParentID)); }
            }
            catch (Exception e)
            {
                throw new SDTException(e.Message, "StaticTrendBusinessLogic", "AddOverlayLubeSensePeakLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Add graph layer when LubeSense selected that don't have overlay settings
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="PaneKey"></param>
        /// <param name="LayerData"></param>
        /// <param name="OverCategory"></param>
        /// <param name="Settings"></param>
        private void AddOverlayLubeSenseCrestLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // LubeSense crest factor layer: it mirrors the ultrasound crest factor layer with its
            // own colour setting.
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> SysConfig = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBL = new SensorBusinessLogic();

                // The unit is needed only for the axis key and label, since the title omits it.
                string Unit = objSensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double dataPointY = -999;
                    // Reads the USCrestFactor column; empty cells are skipped.
                    if (LayerData.Rows[i][LayerDataColumns.USCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        dataPointY = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USCrestFactor.ToString()]);

                        DateTime dataPointXTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dataPointX = dataPointXTime.ToOADate();

                        string LabelText = string.Empty;
                        // The label uses the String4 resource text and still appends the sensor
                        // group unit to the value.
                        LabelText = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString()))
                            + "\n" + _ResManager.GetString("String4", BLShared.CurrentUICulture)
                            + "\n" + dataPointY.ToString() + " " + Unit + "\n"
                            + dataPointXTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(dataPointX);
                        curve.YData.Add(Convert.ToSingle(dataPointY));
                    }
                }

                string YAxisKey = Unit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    // Unsynchronized, the key gains "-USCrestFactor", the same suffix the
                    // ultrasound crest factor layer uses.
                    YAxisKey += "-USCrestFactor";
                }
                curve.YAxisKey = YAxisKey;

                // The title is the String4 text alone, with no unit.
                curve.YAxisTitle = _ResManager.GetString("String4", BLShared.CurrentUICulture);

                // The colour comes from LubeSenseCrestFacAxisLineColor.
                curve.LineColor = Color.FromName(sysConfigBL.RetrieveGraphOverlaySetting(SysConfig, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseCrestFacAxisLineColor));

                _CurveList.Add(curve);

                // Alarm lines use the USCrestFactor trigger field.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms) { PrepareAllAlarmsHorizontalLines(OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor); }
                if (_IsXAxisSynchronized && _ShowOverlayEvents) { PrepareEvents(Convert.ToInt32(OverCategory.ParentID)); }
            }
            catch (Exception e)
            {
                throw new SDTException(e.Message, "StaticTrendBusinessLogic", "AddOverlayLubeSenseCrestLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Add graph layer when LubeSense selected that don't have overlay settings
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="PaneKey"></param>
        /// <param name="LayerData"></param>
        /// <param name="OverCategory"></param>
        /// <param name="Settings"></param>
        private void AddOverlayLubeSenseGreaseQtyLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // Grease quantity layer: the same row-to-point flow, but the unit comes from a static
            // source and alarm lines are never prepared.
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> SysConfig = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();

                // The unit comes from SensorBusinessLogic.GreaseMeasureUnit rather than the
                // category's sensor group, so no sensor lookup happens and no SensorBusinessLogic
                // instance is needed.
                string Unit = SensorBusinessLogic.GreaseMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double dataPointY = -999;
                    // Only rows with a non-empty GreaseQty cell produce a point.
                    if (LayerData.Rows[i][LayerDataColumns.GreaseQty.ToString()].ToString() != string.Empty)
                    {
                        dataPointY = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.GreaseQty.ToString()]);

                        DateTime dataPointXTime = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dataPointX = dataPointXTime.ToOADate();

                        string LabelText = string.Empty;
                        // The label uses the String5 resource text with the grease unit.
                        LabelText = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString()))
                            + "\n" + _ResManager.GetString("String5", BLShared.CurrentUICulture)
                            + "\n" + dataPointY.ToString() + " " + Unit + "\n"
                            + dataPointXTime.ToString("dd/MMM/yyyy HH:mm:ss");

                        curve.XData.Add(dataPointX);
                        curve.YData.Add(Convert.ToSingle(dataPointY));
                    }
                }

                // Since the grease unit forms the key, a synchronized grease curve shares an axis
                // only with curves whose unit text is identical.
                string YAxisKey = Unit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    // Unsynchronized, the "-GreaseQty" suffix gives grease quantity its own axis.
                    YAxisKey += "-GreaseQty";
                }
                curve.YAxisKey = YAxisKey;

                // The title is the String5 text with the grease unit in parentheses.
                curve.YAxisTitle = _ResManager.GetString("String5", BLShared.CurrentUICulture) + " (" + Unit + ")";

                // The colour comes from LubeSenseGreaseQtyAxisLineColor.
                curve.LineColor = Color.FromName(sysConfigBL.RetrieveGraphOverlaySetting(SysConfig, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseGreaseQtyAxisLineColor));

                _CurveList.Add(curve);


                // Only events are prepared for this layer, and only on synchronized X axes with
                // _ShowOverlayEvents set; there is no alarm step, so _ShowOverlayAlarms has no
                // effect here.
                if (_IsXAxisSynchronized && _ShowOverlayEvents) { PrepareEvents(Convert.ToInt32(OverCategory.ParentID)); }
            }
            catch (Exception e)
            {
                // Failures are reported under this method's signature with the original message.
                throw new SDTException(e.Message, "StaticTrendBusinessLogic", "AddOverlayLubeSenseGreaseQtyLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }


        #endregion
    }
}
