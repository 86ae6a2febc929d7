/*
 * Builds the two lube-sense baseline trend curves for one measurement node. The constructor loads
 * the static-trending settings groups. RetrieveGraphLayerData picks the node for a layer, asks
 * LubeBaseLineTrendDataAccess for a table of dated readings, and records that table's date span.
 * LoadGraph turns the InitialReading and FinalReading columns of the main layer into two Curve
 * objects in _CurveList and pads them to equal length. Visibility flags persist between LoadGraph
 * calls so that a reload can flip one curve, while VerifyMeasurementNodes separately checks the
 * main node and prunes overlay nodes the database no longer has.
 */
namespace UltraWave_Suite.CustomUIControls.LubeBaseLineTrendPanel
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Resources;
    using System.Reflection;

    using UltraWave_Suite.Node;
    using UltraWave_Suite.SystemConfig;
    using UltraWave_Suite.Measurement;
    using UltraWave_Suite.CustomUIControls.StaticTrendPanel;
    using UltraWave_Suite.Alarm;
    using UltraWave_Suite.Sensor;
    using UltraWave_Suite.Base_Classes;

    /// <summary>
    /// Holds one graph's state between calls: the built curves, the date span of the last non-empty
    /// layer, the padded point count and the two visibility flags.
    /// </summary>
    public class LubeBaseLineTrendBusinessLogic
    {
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.customUIControls.StaticTrendPanel.StaticTrendStrings", Assembly.GetExecutingAssembly());
        private LubeBaseLineTrendDataAccess _DataAccess = new LubeBaseLineTrendDataAccess();
        private MeasurementNode _MainCategory;
        /// <summary>
        /// Overlay nodes by position: index 0, 1 and 2 feed First_Overlay, Second_Overlay and
        /// Third_Overlay in RetrieveGraphLayerData; the capacity of 3 only presizes the list and
        /// does not cap it.
        /// </summary>
        private List<MeasurementNode> _OverlayCategoryList = new List<MeasurementNode>(3);

        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        private SysConfigBusinessLogic _ConfigManager = new SysConfigBusinessLogic();

        /// <summary>
        /// Filled by the two Add...Layer methods and padded by MakeCurvePointsListSameSize;
        /// LoadGraph does not clear it, so each lube-sense load adds two more curves to whatever is
        /// already here.
        /// </summary>
        private List<Curve> _CurveList = new List<Curve>();
        private List<UltraWave_Suite.CustomUIControls.StaticTrendPanel.HorizontalLine> _HorizontalLineList = new List<UltraWave_Suite.CustomUIControls.StaticTrendPanel.HorizontalLine>();
        private List<UltraWave_Suite.Event.Event> _EventList = new List<UltraWave_Suite.Event.Event>();
        private List<UltraWave_Suite.SystemConfig.SysConfig> _GeneralSettings;
        private List<UltraWave_Suite.SystemConfig.SysConfig> _GraphSettings;
        private List<UltraWave_Suite.SystemConfig.SysConfig> _OverlayOneSettings;
        private List<UltraWave_Suite.SystemConfig.SysConfig> _OverlayTwoSettings;
        private List<UltraWave_Suite.SystemConfig.SysConfig> _OverlayThreeSettings;

        /// <summary>
        /// Start inverted (max at MinValue, min at MaxValue) to mark that no layer data has been
        /// read; ResetDates restores this, and RetrieveGraphLayerData overwrites both from each
        /// non-empty table rather than widening the span.
        /// </summary>
        private DateTime _MaxDate = DateTime.MinValue;
        private DateTime _MinDate = DateTime.MaxValue;

        private string _Tag = string.Empty;
        private bool _IsXAxisSynchronized;
        private string _PriorAlarmCurve = string.Empty;
        private Alarm _MostPriorAlarm;
        /// <summary>
        /// Length that every curve's XData and YData reach after MakeCurvePointsListSameSize; 0
        /// until LoadGraph has padded.
        /// </summary>
        private int m_maxSize;
        /// <summary>
        /// Remembered visibility of the two lube curves: set from settings on an initial load and
        /// flipped by a later LoadGraph whose indicator names that curve.
        /// </summary>
        private bool m_InitialReading_Curve_Visible;
        private bool m_FinalReading_Curve_Visible;
       

        /// <summary>
        /// Order matches the three overlay settings lists and the overlay list positions used by
        /// RetrieveGraphSettings and RetrieveGraphLayerData.
        /// </summary>
        public enum LayerTypes
        {
            MainGraph,
            First_Overlay,
            Second_Overlay,
            Third_Overlay
        }//enum LayerTypes

        /// <summary>
        /// These names become DataTable column names through ToString() in both this class and the
        /// data access class, so renaming a member renames the column on both sides.
        /// </summary>
        public enum LayerDataColumns
        {
            MeasureDate
            ,InitialReading
            ,FinalReading
        }

        /// <summary>
        /// Puts the date span back to its no-data state; a layer with no rows leaves the span
        /// unchanged, so this is the only way to make MaximumDateTime and MinimumDateTime forget an
        /// earlier layer.
        /// </summary>
        public void ResetDates()
        {
            _MaxDate = DateTime.MinValue;
            _MinDate = DateTime.MaxValue;
        }



        /// <summary>
        /// Reads the five settings groups once and keeps the lists; the public setters can replace
        /// them afterwards.
        /// </summary>
        public LubeBaseLineTrendBusinessLogic(MeasurementNode MainCategory)
        {
            _GeneralSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults);
            _GraphSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph);
            _OverlayOneSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne);
            _OverlayTwoSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo);
            _OverlayThreeSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree);
            _MainCategory = MainCategory;
        }//constructor

        public List<Curve> CurveList
        {
            get { return _CurveList; }
        }//CurveList

        public List<UltraWave_Suite.CustomUIControls.StaticTrendPanel.HorizontalLine> HorizontalLineList
        {
            get { return _HorizontalLineList; }
        }//HorizontalLineList

        public List<UltraWave_Suite.Event.Event> EventList
        {
            get { return _EventList; }
        }//EventList

        /// <summary>
        /// Number of curves built so far, which grows by two on each lube-sense LoadGraph call.
        /// </summary>
        public int SubSetNb
        {
            get { return _CurveList.Count; }
        }//SubSetNb

        public int MaxSize
        {
            get { return m_maxSize; }
        }//MaxSize
        /// <summary>
        /// Maps a layer to its stored settings list; an enum value outside the four cases returns
        /// null.
        /// </summary>
        public List<SysConfig> RetrieveGraphSettings(LayerTypes LayerType)
        {
            List<SysConfig> Result = null;

            switch (LayerType)
            {
                case LayerTypes.MainGraph:
                    Result = _GraphSettings;
                    break;
                case LayerTypes.First_Overlay:
                    Result = _OverlayOneSettings;
                    break;
                case LayerTypes.Second_Overlay:
                    Result = _OverlayTwoSettings;
                    break;
                case LayerTypes.Third_Overlay:
                    Result = _OverlayThreeSettings;
                    break;
            }

            return Result;
        }//RetrieveGraphSettings


        /// <summary>
        /// Resolves the node for the layer, fetches its readings under the first measure-limit
        /// default that is non-empty, and records the table's date span. An overlay with no node at
        /// its list position, or settings with all four limits empty, returns null and leaves the
        /// dates untouched.
        /// </summary>
        public DataTable RetrieveGraphLayerData(LayerTypes CurrentLayer)
        {
            MeasurementNode MeasurementCategoryNode = null;
            DataTable LayerData = null;

            switch (CurrentLayer)
            {
                case LayerTypes.MainGraph:
                    MeasurementCategoryNode = _MainCategory;
                    break;
                case LayerTypes.First_Overlay:
                    if (_OverlayCategoryList.Count > 0)
                    {
                        MeasurementCategoryNode = _OverlayCategoryList[0];
                    }
                    break;
                case LayerTypes.Second_Overlay:
                    if (_OverlayCategoryList.Count > 1)
                    {
                        MeasurementCategoryNode = _OverlayCategoryList[1];
                    }
                    break;
                case LayerTypes.Third_Overlay:
                    if (_OverlayCategoryList.Count > 2)
                    {
                        MeasurementCategoryNode = _OverlayCategoryList[2];
                    }
                    break;
            }

            string MeasurementValue = string.Empty;

            if (MeasurementCategoryNode != null)
            {
                // Limits are tried in a fixed order, All, then Most_Recent, then Date_Range, then
                // From_Event, and the first non-empty one wins, so when both All and Recent are
                // set the full history is loaded. All passes an empty limit value; the others pass
                // the setting's own text.
                if (_ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All) != string.Empty)
                {
                    LayerData = _DataAccess.GetGraphLayerData(MeasurementCategoryNode.CategoryDetail.CategorySensor.SensorGroupType, Convert.ToInt32(MeasurementCategoryNode.NodeID), (MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.All), "");
                }
                else if (_ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent) != string.Empty)
                {
                    LayerData = _DataAccess.GetGraphLayerData(MeasurementCategoryNode.CategoryDetail.CategorySensor.SensorGroupType, Convert.ToInt32(MeasurementCategoryNode.NodeID), (MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.Most_Recent), _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent));
                }
                else if (_ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange) != string.Empty)
                {
                    LayerData = _DataAccess.GetGraphLayerData(MeasurementCategoryNode.CategoryDetail.CategorySensor.SensorGroupType, Convert.ToInt32(MeasurementCategoryNode.NodeID), (MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.Date_Range), _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange));
                }
                else if (_ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_FromEvent) != string.Empty)
                {
                    LayerData = _DataAccess.GetGraphLayerData(MeasurementCategoryNode.CategoryDetail.CategorySensor.SensorGroupType, Convert.ToInt32(MeasurementCategoryNode.NodeID), (MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.From_Event), _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_FromEvent));
                }
            }

            if (LayerData != null)
            {
                // Compute runs only on a table with rows; with zero rows the previous span is
                // kept. Example: rows dated 03 Jan and 10 Jan set _MinDate to 03 Jan and _MaxDate
                // to 10 Jan, replacing whatever an earlier layer had set.
                if (LayerData.Rows.Count > 0)
                {
                    _MaxDate = Convert.ToDateTime(LayerData.Compute("Max(MeasureDate)", ""));
                    _MinDate = Convert.ToDateTime(LayerData.Compute("Min(MeasureDate)", ""));
                }
            }

            return LayerData;
        }//RetrieveGraphLayerData

        /// <summary>
        /// Returns false when the main node has no id, is not found, or has no measurements,
        /// logging each case. Otherwise it returns true after removing from OverlayCategoryList
        /// every overlay node the database lookup no longer returns. Any exception, including one
        /// from a null MainCategory, is rethrown as SDTException carrying this method's name.
        /// </summary>
        public Boolean VerifyMeasurementNodes()
        {
            try
            {
                Boolean ReturnValue = true;
                NodeBusinessLogic NodeManager = new NodeBusinessLogic();

                if (MainCategory.NodeID.HasValue == false)
                {
                    Log.Instance.LogMsg("No measurement node id to show the graph. id is null.", Log.Level.Error);
                    ReturnValue = false;
                }
                else if (NodeManager.RetrieveNode(Convert.ToInt32(MainCategory.NodeID)) == null)
                {
                    Log.Instance.LogMsg("No measurement node found in the database to show the graph.", Log.Level.Error);
                    ReturnValue = false;
                }
                else
                {
                    // Measurements are checked only for the main node; overlays are checked only
                    // for existence.
                    MeasurementBusinessLogic MeasureManager = new MeasurementBusinessLogic(Convert.ToInt32(MainCategory.NodeID));
                    if (MeasureManager.IsMeasurementAvailable() == false)
                    {
                        Log.Instance.LogMsg("No measurements under main measurement node to show the graph.", Log.Level.Error);
                        ReturnValue = false;
                    }
                    else
                    {
                        // Missing nodes are collected first and removed after the loop, so the
                        // loop's indexes stay valid while it runs.
                        List<UltraWave_Suite.Node.MeasurementNode> _removelst = new List<MeasurementNode>();
                        for (int i = 0; i < OverlayCategoryList.Count; i++)
                        {
                            if (NodeManager.RetrieveNode(Convert.ToInt32(OverlayCategoryList[i].NodeID)) == null)
                            {
                                Log.Instance.LogMsg("overlay measurement node not found in the database." + OverlayCategoryList[i].NodeID.ToString() + " - " + OverlayCategoryList[i].NodeName, Log.Level.Error);
                                _removelst.Add(OverlayCategoryList[i]);
                            }
                        }//for

                        OverlayCategoryList.RemoveAll((mnode) => 
                        {
                            return _removelst.Contains(mnode);
                        }
                        );//removeall
                    }
                }//if

                return ReturnValue;

            }//try
            catch (Exception Ex)
            {
                throw new SDTException(Ex.Message, this.GetType().Name, "VerifyMeasurementNodes()");
            }//catch
        }//VerifyMeasurementNodes

        /// <summary>
        /// Rebuilds the main-layer lube curves. With initialLoad, visibility comes from
        /// GraphSettings and is stored; otherwise the stored flags are used, after the one named by
        /// indicator is flipped. Nothing is added when the main layer returns no table or the main
        /// node's sensor is not lube-sense.
        /// </summary>
        public void LoadGraph(bool IsXAxisSynchronized, bool initialLoad, AlarmBusinessLogic.FieldsOnTrigger? indicator)
        {
            List<SysConfig> vSettings = null;
            SysConfigBusinessLogic helper = new SysConfigBusinessLogic();
            string _PriorAlarmCurve = string.Empty;
            _IsXAxisSynchronized = IsXAxisSynchronized;


            // A toggle applies only to a reload, because an initial load sets the flags from
            // settings. Example: if the final flag is true, a reload with LubeFinalReading makes
            // it false and hides the final-reading curve, while the initial flag is untouched.
            if (!initialLoad && indicator != null)
            {
                switch (indicator.Value)
                {
                    case AlarmBusinessLogic.FieldsOnTrigger.LubeInitialReading:
                        m_InitialReading_Curve_Visible = !(m_InitialReading_Curve_Visible);
                        break;
                    case AlarmBusinessLogic.FieldsOnTrigger.LubeFinalReading:
                        m_FinalReading_Curve_Visible = !(m_FinalReading_Curve_Visible);
                        break;
                }

            }

            vSettings = GeneralSettings;
            
            System.Drawing.Color vColor = System.Drawing.Color.FromName(helper.RetrieveStaticTrendingDefaultSetting(vSettings, SysConfigBusinessLogic.StaticTrendingDefaults.BackGroundColor));
            


            vSettings = GraphSettings;
            // The main node id becomes part of each curve's YAxisKey.
            string vPaneKey = _MainCategory.NodeID.ToString();
            _PriorAlarmCurve = string.Empty;

            List<SysConfig> vLayerSettings = RetrieveGraphSettings(LayerTypes.MainGraph);
            DataTable vLayerData = RetrieveGraphLayerData(LayerTypes.MainGraph);

            if (vLayerData != null)
            {
                if (_MainCategory.CategoryDetail.CategorySensor.IsLubeSense)
                {
                    // Both curves pass the same USRMS field to the Curve constructor; they differ
                    // by title, colour and data column.
                    Curve vLS_Curve = new Curve(AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                    vLS_Curve.Title = _ResManager.GetString("String16", BLShared.CurrentUICulture);
                    try
                    {
                        // The setting is read as an integer string, so "0" hides the curve and any
                        // other integer shows it; text that is not an integer throws, and the
                        // catch below makes the curve visible.
                        if (!initialLoad) vLS_Curve.Visible = m_InitialReading_Curve_Visible;
                        else
                        {
                            vLS_Curve.Visible = Convert.ToBoolean(Convert.ToInt32(helper.RetrieveStaticTrendingGraphSetting(vSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowLubeSenseRMSAxis)));
                            m_InitialReading_Curve_Visible = vLS_Curve.Visible;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure reading the setting falls back to a visible curve; on this
                        // path the stored flag is not updated.
                        vLS_Curve.Visible = true;
                    }

                    Curve vLS_CurveMaxRMS = new Curve(AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                    vLS_CurveMaxRMS.Title = _ResManager.GetString("String17", BLShared.CurrentUICulture);
                    try
                    {
                        if (!initialLoad) vLS_CurveMaxRMS.Visible = m_FinalReading_Curve_Visible;
                        else
                        {
                            vLS_CurveMaxRMS.Visible = Convert.ToBoolean(Convert.ToInt32(helper.RetrieveStaticTrendingGraphSetting(vSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowLubeSenseMaxRMSAxis)));
                            m_FinalReading_Curve_Visible = vLS_CurveMaxRMS.Visible;
                        }
                    }
                    catch (Exception ex)
                    {
                        vLS_CurveMaxRMS.Visible = true;
                    }

                    // This order fixes list positions, with the initial-reading curve before the
                    // final-reading curve. Padding runs last so that both curves end with the same
                    // point count.
                    AddLubeSenseInitialReadingLayer(vLS_Curve, vPaneKey, vLayerData, vLayerSettings);
                    AddLubeSenseFinalReadingLayer(vLS_CurveMaxRMS, vPaneKey, vLayerData, vLayerSettings);
                    MakeCurvePointsListSameSize();

                }//US rms
            }
        }//LoadGraph

        /// <summary>
        /// Appends one point per row that has a non-empty InitialReading, so points follow row
        /// order and rows without a reading are skipped rather than padded here. The table lacks
        /// the column when no row had an initial reading; the curve then gets no points but still
        /// gets its axis settings and is added.
        /// </summary>
        private void AddLubeSenseInitialReadingLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic helper = new SysConfigBusinessLogic();
                NodeBusinessLogic _Nodehelper = new NodeBusinessLogic();
                SensorBusinessLogic _sensorhelper = new SensorBusinessLogic();

                string strLayerLabel = string.Empty;
                string strSensorGroupLabel = string.Empty;
                strSensorGroupLabel = _sensorhelper.RetrieveSensorGroup(
                                Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                if (LayerData.Columns.Contains(LayerDataColumns.InitialReading.ToString()))
                {
                    for (int j = 0; j < LayerData.Rows.Count; j++)
                    {
                        Double val = -999;

                        // A DBNull cell turns into an empty string, which is how rows without an
                        // initial reading are detected.
                        if (LayerData.Rows[j][LayerDataColumns.InitialReading.ToString()].ToString() != string.Empty)
                        {
                            val = Convert.ToDouble(LayerData.Rows[j][LayerDataColumns.InitialReading.ToString()]);
                            // Formatting the date and parsing it back with the current culture
                            // drops fractions of a second, so X values fall on whole seconds.
                            DateTime indt = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[j][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));

                            // OLE Automation dates count days from 30 Dec 1899 with the time of
                            // day as the fraction, so 31 Dec 1899 12:00 gives 1.5.
                            Double XVal = indt.ToOADate();

                            string tmpLabel =
                                                _Nodehelper.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString()))
                                                + "\n" + _ResManager.GetString("String1", BLShared.CurrentUICulture) + "\n"
                                                + val.ToString() + " " + strSensorGroupLabel + "\n" + indt.ToString("dd/MMM/yyyy HH:mm:ss");

                            curve.XData.Add(XVal);
                            // Y is stored as float, so the reading keeps only about seven
                            // significant digits.
                            curve.YData.Add((float)val);
                        }

                    }//for
                }

                // Example: a unit of dB and main node id 42 give the key dB-42; the final-reading
                // layer builds the same key, so both curves share one Y axis.
                strLayerLabel = strSensorGroupLabel + "-" + PaneKey;
                

                curve.YAxisTitle = _ResManager.GetString("String1", BLShared.CurrentUICulture) + " (" + strSensorGroupLabel + ")";


                curve.YAxisKey = strLayerLabel;
                curve.LineColor = System.Drawing.Color.IndianRed;

                _CurveList.Add(curve);

            }
            catch (Exception Ex)
            {
                throw new SDTException(Ex.Message, this.GetType().Name, "AddLubeSenseInitialReadingLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }//AddLubeSenseInitialReadingLayer

        /// <summary>
        /// Same steps as the initial-reading layer, but it reads the FinalReading column and draws
        /// in DeepSkyBlue. Its YAxisKey and axis title are built from the same parts, so the two
        /// curves land on the same axis.
        /// </summary>
        private void AddLubeSenseFinalReadingLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic helper = new SysConfigBusinessLogic();
                NodeBusinessLogic _Nodehelper = new NodeBusinessLogic();
                SensorBusinessLogic _sensorhelper = new SensorBusinessLogic();

                string strLayerLabel = string.Empty;
                string strSensorGroupLabel = string.Empty;
                strSensorGroupLabel = _sensorhelper.RetrieveSensorGroup(
                                Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                if (LayerData.Columns.Contains(LayerDataColumns.FinalReading.ToString()))
                {
                    for (int j = 0; j < LayerData.Rows.Count; j++)
                    {
                        Double val = -999;

                        // DBNull cells give an empty string here, so rows with no final reading
                        // add no point.
                        if (LayerData.Rows[j][LayerDataColumns.FinalReading.ToString()].ToString() != string.Empty)
                        {
                            val = Convert.ToDouble(LayerData.Rows[j][LayerDataColumns.FinalReading.ToString()]);
                            DateTime indt = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[j][LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));

                            Double XVal = indt.ToOADate();

                            string tmpLabel =
                                                _Nodehelper.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString()))
                                                + "\n" + _ResManager.GetString("String2", BLShared.CurrentUICulture) + "\n"
                                                + val.ToString() + " " + strSensorGroupLabel + "\n" + indt.ToString("dd/MMM/yyyy HH:mm:ss");

                            curve.XData.Add(XVal);
                            curve.YData.Add((float)val);
                        }

                    }//for
                }

                strLayerLabel = strSensorGroupLabel + "-" + PaneKey;
                curve.YAxisKey = strLayerLabel;
                curve.YAxisTitle = _ResManager.GetString("String1", BLShared.CurrentUICulture) + " (" + strSensorGroupLabel + ")";

                curve.LineColor = System.Drawing.Color.DeepSkyBlue;

                _CurveList.Add(curve);

            }//try
            catch (Exception Ex)
            {
                throw new SDTException(Ex.Message, this.GetType().Name, "AddLubeSenseFinalReadingLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }//catch
        }//AddLubeSenseFinalReadingLayer

        /// <summary>
        /// Pads every curve's XData and YData with -999 up to the longest list of any curve.
        /// Example: 3 initial points and 5 final points give m_maxSize 5, and two -999 entries are
        /// appended to each of the initial curve's lists. With no curves, m_maxSize stays 0.
        /// </summary>
        private void MakeCurvePointsListSameSize()
        {
            m_maxSize = 0;
            // 1- Check which list of curve/endcurve is the biggest
            for (int i = 0; i < _CurveList.Count; i++)
            {
                if (_CurveList[i].XData.Count > m_maxSize) m_maxSize = _CurveList[i].XData.Count;
                if (_CurveList[i].YData.Count > m_maxSize) m_maxSize = _CurveList[i].YData.Count;
            }//for

            // 2- Add missing points to have curve/end of curve lists the same size
            for (int i = 0; i < _CurveList.Count; i++)
            {
                if (_CurveList[i].XData.Count < m_maxSize)
                {
                    for (int j = _CurveList[i].XData.Count; j < m_maxSize; j++)
                    {
                        _CurveList[i].XData.Add(-999);
                    }//for
                }//if

                if (_CurveList[i].YData.Count < m_maxSize)
                {
                    for (int j = _CurveList[i].YData.Count; j < m_maxSize; j++)
                    {
                        _CurveList[i].YData.Add(-999);
                    }//for
                }//if

            }//for
        }//MakeCurvePointsListSameSize

        public string GraphTag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }//GraphTag

        public bool IsXAxisSynchronized
        {
            get { return _IsXAxisSynchronized; }
            set { _IsXAxisSynchronized = value; }
        }//IsXAxisSynchronized

        /// <summary>
        /// Before any data is read _MaxDate is DateTime.MinValue, which passes through the text
        /// round trip unchanged.
        /// </summary>
        public DateTime MaximumDateTime
        {
            // The round trip through dd/MM/yyyy text drops milliseconds.
            get { return DateTime.ParseExact(_MaxDate.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Returned as stored, including any fraction of a second; DateTime.MaxValue until a
        /// non-empty layer is read.
        /// </summary>
        public DateTime MinimumDateTime
        {
            get { return _MinDate; }
        }

        public MeasurementNode MainCategory
        {
            get { return _MainCategory; }
            set { _MainCategory = value; }
        }

        /// <summary>
        /// Replacing the list changes which nodes the overlay layers use, and
        /// VerifyMeasurementNodes removes entries from whichever list is set here.
        /// </summary>
        public List<MeasurementNode> OverlayCategoryList
        {
            get { return _OverlayCategoryList; }
            set { _OverlayCategoryList = value; }
        }

        public List<UltraWave_Suite.SystemConfig.SysConfig> GeneralSettings
        {
            get { return _GeneralSettings; }
            set { _GeneralSettings = value; }
        }

        public List<UltraWave_Suite.SystemConfig.SysConfig> GraphSettings
        {
            get { return _GraphSettings; }
            set { _GraphSettings = value; }
        }

        public List<UltraWave_Suite.SystemConfig.SysConfig> OverlayOneSettings
        {
            get { return _OverlayOneSettings; }
            set { _OverlayOneSettings = value; }
        }

        public List<UltraWave_Suite.SystemConfig.SysConfig> OverlayTwoSettings
        {
            get { return _OverlayTwoSettings; }
            set { _OverlayTwoSettings = value; }
        }

        public List<UltraWave_Suite.SystemConfig.SysConfig> OverlayThreeSettings
        {
            get { return _OverlayThreeSettings; }
            set { _OverlayThreeSettings = value; }
        }

    }//class LubeBaseLineTrendBusinessLogic
}//namespace UltraWave_Suite
