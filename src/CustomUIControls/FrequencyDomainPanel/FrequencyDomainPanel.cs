/*
 * Shows a frequency-domain chart of a wav measurement, with panels for markers, delta and periodic
 * cursors, point comments, the highest peaks and indicator values. A load begins in
 * LoadFrequencyDomain, which the first constructor adds to the caller's delegate. It resets all
 * cursor and marker state through Init and sets which acceleration/velocity toolbar buttons are
 * visible. It then stops a chart thread that is still running, reads sensitivity and unit settings
 * on the calling thread, and starts a new thread that runs CreateChart with those values. Two
 * ManualResetEvents, created once per panel, are shared with that thread and reset before each
 * start. ShowLoading swaps the chart for a centered loading picture and StopLoading swaps it back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Gigasoft.ProEssentials;
using UltraWave_Suite.Base_Classes;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using System.Threading;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.Node;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Sensor;

using System.Resources;
using System.Reflection;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public partial class FrequencyDomainPanel : UserControl
    {
        /// <summary>
        /// Tooltip strings are looked up here under the keys String2 to String10, always with
        /// BLShared.CurrentUICulture rather than the thread's own culture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.customUIControls.FrequencyDomainPanel.FrequencyDomainPanelStrings", Assembly.GetExecutingAssembly());
        // vars for saving some wav informations in case of export 
        public int chunkLength;
        public int channel;
        public int samplerate;
        public double bitspersample;
        public double length;
        public double avgbytes;
        public double secs;

        // vars for comments in the FD graph
        public double pointsec; // distance between two points

        /// <summary>
        /// Holds the form passed to either constructor; nothing here replaces it after
        /// construction.
        /// </summary>
        private LiveTileViewForm m_lifeTileViewForm = null;
        #region member vars

        private double dMaxAct;
        #region markers
        // marker 1 range
        private int m_marker1Index = -1;

        // marker 2 range
        private int m_marker2Index = -1;

        private string m_markerTxt = string.Empty;

        /// <summary>
        /// Counts vertical lines and resets to 0 on each load, together with the point-comment
        /// counter below.
        /// </summary>
        private int m_vertLinesCounter = 0;
        #endregion

        #region PointComment
        private int m_commentCounter = 0;
        #endregion

        #region Cursors        
        private int n;
        private int nu;
        /// <summary>
        /// Init clears these four shown flags on each load.
        /// </summary>
        private bool m_markerOneShowed = false;
        private bool m_markerTwoShowed = false;
        private bool m_deltaCursorShowed = false;
        private bool m_periodicCursorShowed = false;

        private int m_markerCounter = 0;
        #region adding cursors
        /// <summary>
        /// Init does not touch these four adding flags, so they keep their values across a new
        /// load.
        /// </summary>
        private bool m_addingMarker = false;
        private bool m_addingAnnotation = false;
        private bool m_addingDeltaCursor = false;
        private bool m_addingPeriodicCursor = false;
        #endregion

        /// <summary>
        /// Like the marker indexes, -1 marks an unplaced cursor, and Init restores it on each load.
        /// </summary>
        private int m_periodicOneIndex = -1;

        private int m_deltaOneIndex = -1;

        private int m_D1PointNb = -1;

        private int m_D2PointNb = -1;

        /// <summary>
        /// The gap coefficients start at 1 and the gaps at 0.0001; Init resets none of them.
        /// </summary>
        private int m_periodicGapCoef = 1;
        private int m_deltaGapCoef = 1;
        private float m_periodicGap = 0.0001f;
        private float m_deltaGap = 0.0001f;

        /// <summary>
        /// Init gives each of these coordinate lists a new instance rather than clearing it, so any
        /// other reference to an old list still holds the old points.
        /// </summary>
        private List<PointF> m_markersCoord = new List<PointF>();

        private List<PointF> m_deltaCursorsCoord = new List<PointF>();

        private List<PointF> m_periodicCursorsCoord = new List<PointF>();

        private List<int> m_pointCommentsList = new List<int>();

        /// <summary>
        /// Init replaces this table with a new empty instance on each load, the same way as the
        /// lists above.
        /// </summary>
        private Hashtable vertLinesIndex = new Hashtable();

        /// <summary>
        /// Starts at 0, not -1, and Init puts it back to 0.
        /// </summary>
        private int m_highestPeakIndex = 0;

        private double m_maxY = 0.0f;

        private double m_cursorTextBoxValue = 0.0f;
        #endregion

        private SpecialFFTFunction m_SpecialFFTFunction;
        private int m_measurementId = 0;
        private int m_numberOfSamples;
        /// <summary>
        /// Nullable so it can show that no sensitivity is known: it becomes null when the
        /// business-logic handler cannot be built, and otherwise holds RetrieveSensitivity's result
        /// for the current measurement.
        /// </summary>
        private double? m_amplification;
        private bool m_isManual;
        /// <summary>
        /// Both constructors set this to true; ShowLoading reads it to pick between ShowAsWidget
        /// and ShowAsFull.
        /// </summary>
        private bool m_isShowedAsWidget = false;

        /// <summary>
        /// Ten entries, one for each of the ten highest-peak rows of labels declared below.
        /// </summary>
        private PointF[] m_highestPeaksInAllSamplesArray = new PointF[10];

        // clipboard usage
        private Keys m_keyPressed;

        /// <summary>
        /// Starts true and is exposed read-only through IsFullFTTGraph.
        /// </summary>
        private bool m_fullFFT = true;

        private double m_cpgCoef = 1;
        private double m_enbwCoef = 1;

        private string sWindowType = String.Empty;

        private MeasurementNode m_dynamicMeasurementNode;
        private double[] fWindow;
        private List<float> MyXData;
        private List<float> MyYData;
        private bool vertLineDragging;
        private bool annotationDragging;
        private int nDragIndexA;
        private Stream fs;
        private BinaryReader r;

        /// <summary>
        /// Heights in pixels for the collapsible result panels; the indicators height has no
        /// initializer, so it starts at 0.
        /// </summary>
        private int m_panelIndicatorsHeigth;
        private int m_panelHighestPeaksHeigth = 301;
        private int m_panelMarkersHeigth = 98;
        private int m_panelDeltaCursorsHeigth = 111;
        private int m_panelPeriodicCursorsHeigth = 213;

        /// <summary>
        /// A new thread is created for every load that has a non-null stream, replacing the
        /// reference to the previous one.
        /// </summary>
        private Thread m_CreateChartThread;
        /// <summary>
        /// Readonly, so only the constructors assign them; both start non-signalled and are reset
        /// again before each chart thread starts.
        /// </summary>
        private readonly ManualResetEvent stopThread_CreateChart;
        private readonly ManualResetEvent thread_CreateChart_Stopped;
        private DateTime m_timeSpend;

        /// <summary>
        /// Defaults used until a load overwrites the type and unit text from the system settings;
        /// the coefficient is not changed here.
        /// </summary>
        private string m_FrequencyUnitType = "0";
        private string m_FrequencyUnitValue = "Hz";
        private int m_FrequencyUnitCoef = 1;
        #endregion member vars

        #region controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel_buttons;
        private System.Windows.Forms.Button btn_AddMarker;
        private System.Windows.Forms.Button btn_deleteMarker1;
        private System.Windows.Forms.Button btn_addDeltaCursor;
        private System.Windows.Forms.Button btn_addAnnotation;
        private System.Windows.Forms.CheckBox checkBox_showDataPoints;
        private System.Windows.Forms.CheckBox checkBox_showCursor;
        private UltraPanel ultraPanel1;
        private UltraPictureBox ultraPictureBox1;
        private Pesgo pesgo1;
        private System.Windows.Forms.Button btn_addPeriodicCursor;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel_markers;
        private System.Windows.Forms.Panel panel_deltaCursors;
        private System.Windows.Forms.Panel panel_periodicCursors;
        private UltraExpandableGroupBox ultraExpandableGroupBox_markers;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private UltraExpandableGroupBox ultraExpandableGroupBox_DeltaCursors;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private UltraExpandableGroupBox ultraExpandableGroupBox_PeriodicCursors;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private UltraLabel ultraLabel_marker3_unit_X;
        private UltraLabel ultraLabel_marker3_label;
        private UltraLabel ultraLabel_markerLine2;
        private UltraLabel ultraLabel_marker2_unit_X;
        private UltraLabel ultraLabel_marker2_label;
        private UltraLabel ultraLabel_markerLine1;
        private UltraLabel ultraLabel_marker1_unit_X;
        private UltraLabel ultraLabel_marker1_label;
        private UltraLabel ultraLabel_periodicCursor6_unit_X;
        private UltraLabel ultraLabel_periodicCursor6_label;
        private UltraLabel ultraLabel_periodicCursorLine5;
        private UltraLabel ultraLabel_periodicCursor5_unit_X;
        private UltraLabel ultraLabel_periodicCursor5_label;
        private UltraLabel ultraLabel_periodicCursorLine4;
        private UltraLabel ultraLabel_periodicCursor4_unit_X;
        private UltraLabel ultraLabel_periodicCursor4_label;
        private UltraLabel ultraLabel_periodicCursorLine3;
        private UltraLabel ultraLabel_periodicCursor3_unit_X;
        private UltraLabel ultraLabel_periodicCursor3_label;
        private UltraLabel ultraLabel_periodicCursorLine2;
        private UltraLabel ultraLabel_periodicCursor2_unit_X;
        private UltraLabel ultraLabel_periodicCursor2_label;
        private UltraLabel ultraLabel_periodicCursorLine1;
        private UltraLabel ultraLabel_periodicCursor1_unit_X;
        private UltraLabel ultraLabel_periodicCursor1_label;
        private System.Windows.Forms.TextBox textBox_periodicCursor1_valueX;
        private UltraLabel label_periodicCursor6_valueX;
        private UltraLabel label_periodicCursor5_valueX;
        private UltraLabel label_periodicCursor4_valueX;
        private UltraLabel label_periodicCursor3_valueX;
        private UltraLabel label_periodicCursor2_valueX;
        private System.Windows.Forms.TextBox textBox_marker3_valueX;
        private System.Windows.Forms.TextBox textBox_marker2_valueX;
        private System.Windows.Forms.TextBox textBox_marker1_valueX;
        private UltraLabel ultraLabel_delta1_unit_X;
        private System.Windows.Forms.TextBox textBox_delta1_valueX;
        private UltraLabel ultraLabel_delta1_label;
        private UltraLabel ultraLabel_deltaLine1;
        private UltraLabel ultraLabel_delta2_label;
        private UltraLabel ultraLabel_deltaCursor_RMSdeltaF_unit;
        private UltraLabel ultraLabel_deltaCursor_deltaF_Unit;
        private UltraLabel ultraLabel_deltaCursor_RMSdeltaF;
        private System.Windows.Forms.TextBox textBox_deltaCursor_deltaF_value;
        private UltraLabel ultraLabel_deltaCursor_deltaF;
        private UltraLabel ultraLabel_deltaCursor_RMSdeltaF_value;
        private UltraLabel ultraLabel_periodicCursor_deltaT_value;
        private UltraLabel ultraLabel_periodicCursor_deltaT_unit;
        private UltraLabel ultraLabel_periodicCursor_deltaF_unit;
        private UltraLabel ultraLabel_periodicCursor_deltaT;
        private System.Windows.Forms.TextBox textBox_periodicCursor_deltaF_value;
        private UltraLabel ultraLabel_periodicCursor_deltaF;
        private UltraLabel label_marker1_valueY;
        private UltraLabel ultraLabel_marker1_unit_Y;
        private UltraLabel textBox_delta2_valueX;
        private UltraLabel ultraLabel_delta2_unit_X;
        private UltraLabel label_marker3_valueY;
        private UltraLabel ultraLabel_marker3_unit_Y;
        private UltraLabel label_marker2_valueY;
        private UltraLabel ultraLabel_marker2_unit_Y;
        private UltraLabel label_delta2_valueY;
        private UltraLabel ultraLabel_delta2_unit_Y;
        private UltraLabel label_delta1_valueY;
        private UltraLabel ultraLabel_delta1_unit_Y;
        private UltraLabel label_periodicCursor6_valueY;
        private UltraLabel ultraLabel_periodicCursor6_unit_Y;
        private UltraLabel label_periodicCursor5_valueY;
        private UltraLabel ultraLabel_periodicCursor5_unit_Y;
        private UltraLabel label_periodicCursor4_valueY;
        private UltraLabel ultraLabel_periodicCursor4_unit_Y;
        private UltraLabel label_periodicCursor3_valueY;
        private UltraLabel ultraLabel_periodicCursor3_unit_Y;
        private UltraLabel label_periodicCursor2_valueY;
        private UltraLabel ultraLabel_periodicCursor2_unit_Y;
        private UltraLabel label_periodicCursor1_valueY;
        private UltraLabel ultraLabel_periodicCursor1_unit_Y;
        private System.Windows.Forms.Button btn_TimeDomainFromFreqDomain;
        private UltraButton btnBackToLiveTileView;
        private System.Windows.Forms.Button btn_edit_marker1;
        private System.Windows.Forms.Button btn_edit_marker3;
        private System.Windows.Forms.Button btn_edit_marker2;
        private System.Windows.Forms.Button btn_edit_deltaCursor_deltaFreq;
        private System.Windows.Forms.Button btn_edit_delta1;
        private System.Windows.Forms.Button btn_edit_periodicCursor_deltaF;
        private System.Windows.Forms.Button btn_edit_periodic1;
        private System.Windows.Forms.Button btn_VelocityFFT;
        private System.Windows.Forms.Button btn_AccFFT;
        private System.Windows.Forms.ToolStripButton tsbtn_BackToLiveTileView;
        private System.Windows.Forms.ToolStripButton tsbtn_ExportWav;
        private System.Windows.Forms.ToolStripButton tsbtn_FreqDomainAcceleration;
        private System.Windows.Forms.ToolStripButton tsbtn_FreqDomainVelocity;
        private System.Windows.Forms.ToolStripButton tsbtn_AddMarker;
        private System.Windows.Forms.ToolStripButton tsbtn_AddDeltaCursor;
        private System.Windows.Forms.ToolStripButton tsbtn_AddPeriodicCursor;
        private System.Windows.Forms.ToolStripButton tsbtn_AddPointComment;
        private System.Windows.Forms.ToolStripButton tsbtn_TimeDomainFromFreqDomain;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel panel_highestPeaks;
        private UltraExpandableGroupBox ultraExpandableGroupBox_highestPeaks;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private UltraLabel label_highPeak10_valueY;
        private UltraLabel ultraLabel_highPeak10_unit_Y;
        private UltraLabel label_highPeak9_valueY;
        private UltraLabel ultraLabel_highPeak9_unit_Y;
        private UltraLabel label_highPeak8_valueY;
        private UltraLabel ultraLabel_highPeak8_unit_Y;
        private UltraLabel label_highPeak7_valueY;
        private UltraLabel ultraLabel_highPeak7_unit_Y;
        private UltraLabel label_highPeak6_valueY;
        private UltraLabel ultraLabel_highPeak6_unit_Y;
        private UltraLabel label_highPeak10_valueX;
        private UltraLabel label_highPeak9_valueX;
        private UltraLabel label_highPeak8_valueX;
        private UltraLabel label_highPeak7_valueX;
        private UltraLabel label_highPeak6_valueX;
        private UltraLabel ultraLabel_highPeak10_unit_X;
        private UltraLabel ultraLabel47;
        private UltraLabel ultraLabel48;
        private UltraLabel ultraLabel_highPeak9_unit_X;
        private UltraLabel ultraLabel50;
        private UltraLabel ultraLabel51;
        private UltraLabel ultraLabel_highPeak8_unit_X;
        private UltraLabel ultraLabel53;
        private UltraLabel ultraLabel54;
        private UltraLabel ultraLabel_highPeak7_unit_X;
        private UltraLabel ultraLabel56;
        private UltraLabel ultraLabel57;
        private UltraLabel ultraLabel_highPeak6_unit_X;
        private UltraLabel ultraLabel59;
        private UltraLabel ultraLabel30;
        private UltraLabel label_highPeak5_valueY;
        private UltraLabel ultraLabel_highPeak5_unit_Y;
        private UltraLabel label_highPeak4_valueY;
        private UltraLabel ultraLabel_highPeak4_unit_Y;
        private UltraLabel label_highPeak3_valueY;
        private UltraLabel ultraLabel_highPeak3_unit_Y;
        private UltraLabel label_highPeak2_valueY;
        private UltraLabel ultraLabel_highPeak2_unit_Y;
        private UltraLabel label_highPeak1_valueY;
        private UltraLabel ultraLabel_highPeak1_unit_Y;
        private UltraLabel label_highPeak5_valueX;
        private UltraLabel label_highPeak4_valueX;
        private UltraLabel label_highPeak3_valueX;
        private UltraLabel label_highPeak2_valueX;
        private UltraLabel label_highPeak1_valueX;
        private UltraLabel ultraLabel_highPeak5_unit_X;
        private UltraLabel ultraLabel17;
        private UltraLabel ultraLabel18;
        private UltraLabel ultraLabel_highPeak4_unit_X;
        private UltraLabel ultraLabel20;
        private UltraLabel ultraLabel21;
        private UltraLabel ultraLabel_highPeak3_unit_X;
        private UltraLabel ultraLabel23;
        private UltraLabel ultraLabel24;
        private UltraLabel ultraLabel_highPeak2_unit_X;
        private UltraLabel ultraLabel26;
        private UltraLabel ultraLabel27;
        private UltraLabel ultraLabel_highPeak1_unit_X;
        private UltraLabel ultraLabel29;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem removeAllCursorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeAllPointCommentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem removeMarker1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeMarker2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem removeDeltaCursorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem removePeriodicCursorToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsSavePointComments;
        private System.Windows.Forms.ToolStripButton tsYAxisValues;
        private System.Windows.Forms.RadioButton radbtn_OrderByFrequency;
        private System.Windows.Forms.RadioButton radbtn_orderByEnergy;
        private System.Windows.Forms.Panel panel_indicators;
        private UltraExpandableGroupBox ultraExpandableGroupBox_indicators;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private UltraLabel ultraLabel4;
        private UltraLabel ultraLabel3;
        private UltraLabel ultraLabel2;
        private UltraLabel ultraLabel1;
        private UltraLabel ultraLabel_indicator4_unit;
        private UltraLabel ultraLabel_indicator2_unit;
        private UltraLabel ultraLabel_indicator3_unit;
        private UltraLabel ultraLabel_indicator1_unit;
        private UltraLabel ultraLabel_indicator2_value;
        private UltraLabel ultraLabel_indicator1_value;
        private UltraLabel ultraLabel_indicator4_value;
        private UltraLabel ultraLabel_indicator3_value;
        private UltraLabel ultraLabel_indicator4_label;
        private UltraLabel ultraLabel_indicator2_label;
        private UltraLabel ultraLabel_indicator3_label;
        private UltraLabel ultraLabel_indicator1_label;
        #endregion controls

        /// <summary>
        /// Because the delegate is passed by ref, the += below changes the caller's own delegate
        /// variable. Delegates are immutable, so without ref only a local copy would gain
        /// LoadFrequencyDomain, and invoking the caller's delegate would never load this panel.
        /// </summary>
        public FrequencyDomainPanel(ref WavFileCopySelectedDelegate wavFileCopySelectedDelegate, LiveTileViewForm liveTileViewForm)
        {
            InitializeComponent();

            {
                wavFileCopySelectedDelegate += new WavFileCopySelectedDelegate(LoadFrequencyDomain);
            }

            // The events must exist before any delegate call can reach LoadFrequencyDomain, which
            // resets them and hands them to the chart thread.
            this.stopThread_CreateChart = new ManualResetEvent(false);
            this.thread_CreateChart_Stopped = new ManualResetEvent(false);

            this.m_lifeTileViewForm = liveTileViewForm;

            this.m_isShowedAsWidget = true;

            // Positioning uses the control sizes set by InitializeComponent, so it has to come
            // after that call.
            SetLoadingPicturePosition();

            SetlToolTips();
        }

        /// <summary>
        /// Does the same setup as the first constructor but does not subscribe LoadFrequencyDomain
        /// to any delegate.
        /// </summary>
        public FrequencyDomainPanel(LiveTileViewForm liveTileViewForm)
        {
            InitializeComponent();

            this.stopThread_CreateChart = new ManualResetEvent(false);
            this.thread_CreateChart_Stopped = new ManualResetEvent(false);

            this.m_lifeTileViewForm = liveTileViewForm;

            this.m_isShowedAsWidget = true;

            SetLoadingPicturePosition();

            SetlToolTips();
        }

        /// <summary>
        /// Runs on the finalizer thread and touches no control; it only empties and drops the two
        /// chart data lists if they were ever assigned.
        /// </summary>
        ~FrequencyDomainPanel()
        {
            if (MyXData != null)
            {
                MyXData.Clear();
                MyXData = null;
            }

            if (MyYData != null)
            {
                this.MyYData.Clear();
                this.MyYData = null;
            }
        }

        /// <summary>
        /// Returns the node given to the most recent LoadFrequencyDomain call, or null if no load
        /// has happened yet.
        /// </summary>
        public MeasurementNode MeasurementNode_P
        {
            get
            {
                return m_dynamicMeasurementNode;
            }
        }

        /// <summary>
        ///     Set each toolip value with multilingual value
        /// </summary>
        void SetlToolTips()
        {
            // ResourceManager.GetString returns null for a key it cannot find, which would leave
            // that tooltip without text.
            this.tsbtn_BackToLiveTileView.ToolTipText = _ResManager.GetString("String2", BLShared.CurrentUICulture);
            this.tsbtn_ExportWav.ToolTipText = _ResManager.GetString("String3", BLShared.CurrentUICulture);
            this.tsbtn_FreqDomainAcceleration.ToolTipText = _ResManager.GetString("String4", BLShared.CurrentUICulture);
            this.tsbtn_FreqDomainVelocity.ToolTipText = _ResManager.GetString("String5", BLShared.CurrentUICulture);
            this.tsbtn_TimeDomainFromFreqDomain.ToolTipText = _ResManager.GetString("String6", BLShared.CurrentUICulture);
            this.tsbtn_AddMarker.ToolTipText = _ResManager.GetString("String7", BLShared.CurrentUICulture);
            this.tsbtn_AddDeltaCursor.ToolTipText = _ResManager.GetString("String8", BLShared.CurrentUICulture);
            this.tsbtn_AddPeriodicCursor.ToolTipText = _ResManager.GetString("String9", BLShared.CurrentUICulture);
            this.tsbtn_AddPointComment.ToolTipText = _ResManager.GetString("String10", BLShared.CurrentUICulture);
        }

        /// <summary>
        /// Set the 'loading' picture to the centre of the form.
        /// </summary>
        private void SetLoadingPicturePosition()
        {
            // Centers by subtracting half the picture size from half the panel size; for a
            // 400-pixel-wide panel and a 100-pixel picture, x = 200 - 50 = 150. Integer division
            // drops the half pixel when a size is odd.
            int x = (this.ultraPanel1.Width / 2) - (this.ultraPictureBox1.Width / 2);
            int y = (this.ultraPanel1.Height / 2) - (this.ultraPictureBox1.Height / 2);
            this.ultraPictureBox1.Location = new Point(x, y);

        }

        /// <summary>
        /// Puts markers, cursors, point comments, counters and the peak index back to their unset
        /// values so each load starts with an empty overlay. It runs before anything else in
        /// LoadFrequencyDomain.
        /// </summary>
        private void Init()
        {
            m_vertLinesCounter = 0;
            m_commentCounter = 0;
            m_markerOneShowed = false;
            m_markerTwoShowed = false;
            m_marker1Index = -1;
            m_marker2Index = -1;
            m_markerCounter = 0;

            m_deltaCursorShowed = false;
            m_periodicCursorShowed = false;
            m_periodicOneIndex = -1;
            m_deltaOneIndex = -1;
            m_highestPeakIndex = 0;
            m_markersCoord = new List<PointF>();
            m_deltaCursorsCoord = new List<PointF>();
            m_periodicCursorsCoord = new List<PointF>();
            m_pointCommentsList = new List<int>();
            vertLinesIndex = new Hashtable();
        }

        /// <summary>
        /// Loads the wav file.
        /// </summary>
        /// <param name="waveFileStream">The wave file stream.</param>
        private void LoadFrequencyDomain(Stream waveFileStream, MeasurementNode dynamicMeasurementNode,
            int measurementId, int numberOfSamples, SpecialFFTFunction specialFFTFunction)
        {
            // Resetting first means the old cursor state is gone even when the stream turns out to
            // be null.
            this.Init();

            m_dynamicMeasurementNode = dynamicMeasurementNode;
            m_measurementId = measurementId;

            // Ultrasonic nodes, and non-ultrasonic nodes whose sensor SoftID is not the literal
            // below, hide both buttons. Otherwise only the button for the other view is shown:
            // under VibrationAcceleration only Velocity is visible, and under VibrationVelocity
            // only Acceleration. For any other function value both buttons keep the visibility
            // they already had.
            if (m_dynamicMeasurementNode.IsUltraSonic)
            {
                this.tsbtn_FreqDomainAcceleration.Visible = false;
                this.tsbtn_FreqDomainVelocity.Visible = false;
            }
            else
            {
                if (dynamicMeasurementNode.CategoryDetail.CategorySensor.SoftID != "0x0E01")
                {
                    this.tsbtn_FreqDomainAcceleration.Visible = false;
                    this.tsbtn_FreqDomainVelocity.Visible = false;
                }
                else
                {
                    if (specialFFTFunction == SpecialFFTFunction.VibrationAcceleration)
                    {
                        this.tsbtn_FreqDomainAcceleration.Visible = false;
                        this.tsbtn_FreqDomainVelocity.Visible = true;
                    }
                    else if (specialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                    {
                        this.tsbtn_FreqDomainVelocity.Visible = false;
                        this.tsbtn_FreqDomainAcceleration.Visible = true;
                    }
                }
            }

            #region Close the existed thread (in the CreateChart method)

            // The stop request is made only while the previous thread is still alive; a finished
            // or never-started thread needs nothing.
            if ((m_CreateChartThread != null) && (m_CreateChartThread.IsAlive))
            {
                this.StopThread_CreateChart();
            }
            #endregion

            // Fixed an exception when opening an invalid wav file. 
            // Current flow would not allow an invalid wav to open. 
            // Add a null check to avoid re-factoring all the functions to accomodate an 
            // error condition of a null stream.
            if (waveFileStream != null)
            {
                // The loading picture and indicator values are handled on the calling thread
                // before the chart thread exists.
                this.ShowLoading();

                this.ShowIndicatorValues();

                #region multi-thread

                // Both events return to non-signalled here, after any old thread was stopped and
                // before the new one starts, so a signal left from the previous run does not carry
                // into this one.
                this.stopThread_CreateChart.Reset();
                this.thread_CreateChart_Stopped.Reset();

                MeasurementBusinessLogic handler = null;
                // The business-logic handler is only built while holding the shared mutex. If
                // construction throws, handler stays null and the sensitivity and manual flag are
                // cleared rather than kept from the previous load.
                if (MainForm.mut.WaitOne())
                {
                    try
                    {
                        handler = new MeasurementBusinessLogic(dynamicMeasurementNode);
                    }
                    catch (Exception)
                    {
                        this.m_amplification = null;
                        this.m_isManual = false;
                    }
                    finally
                    {
                        MainForm.mut.ReleaseMutex();
                    }
                }

                // Retrieve the amplification coefficient.
                if (handler != null)
                {
                    // Both reads run outside the mutex, using the handler built inside it.
                    this.m_amplification = handler.RetrieveSensitivity(measurementId);
                    this.m_isManual = handler.IsManualMeasurement(measurementId);
                }

                // All unit settings are read here, on the calling thread, and passed to
                // CreateChart as arguments.
                SysConfigBusinessLogic SysConfigBusinessLogicHandler = new SysConfigBusinessLogic();
                string _VelocityUnitType = SysConfigBusinessLogicHandler.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
                string _AccelerationUnitType = SysConfigBusinessLogicHandler.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);
                string _VelocityUnitValue = SensorBusinessLogic.VelocityMeasureUnit();
                string _AccelerationUnitValue = SensorBusinessLogic.AccelerationMeasureUnit();
                // Unlike the velocity and acceleration units, which stay in locals, the frequency
                // unit type and text are stored in fields.
                m_FrequencyUnitType = SysConfigBusinessLogicHandler.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FrequencyUnit);
                m_FrequencyUnitValue = SensorBusinessLogic.FrequencyUnit();

                // The lambda captures the parameters, the locals and this. m_FrequencyUnitType is
                // a field, so its value is read when the new thread evaluates the call, not when
                // the lambda is created.
                m_CreateChartThread =
                    new Thread(() => CreateChart(waveFileStream, dynamicMeasurementNode, 
                        measurementId, numberOfSamples, _VelocityUnitType,
                        _AccelerationUnitType, m_FrequencyUnitType, _VelocityUnitValue, _AccelerationUnitValue, specialFFTFunction));
                // Start returns at once, so LoadFrequencyDomain finishes while the chart is still
                // being built on the other thread.
                m_CreateChartThread.Start(); 
                #endregion
            }
            else
            {
                // With a null stream, no loading picture is shown and no thread starts; the whole
                // layout is hidden, although Init has already run and the node and measurement id
                // have been stored.
                this.tableLayoutPanel1.Visible = false;
            }
        }
        /// <summary>
        /// Returns the stored FFT function type without changing it.
        /// </summary>
        public SpecialFFTFunction GetSpecialFFTFunction
        {
            get
            {
                return m_SpecialFFTFunction;
            }
        }
        /// <summary>
        /// Must be set before ShowLoading is called, because it chooses the layout there.
        /// </summary>
        public bool IsShowedAsWidget
        {
            set
            {
                m_isShowedAsWidget = value;
            }
            get
            {
                return m_isShowedAsWidget;
            }
        }

        /// <summary>
        /// Returns m_fullFFT, which starts as true.
        /// </summary>
        public bool IsFullFTTGraph
        {
            get
            {
                return m_fullFFT;
            }
        }

        /// <summary>
        /// This method does what needing to show the loading effect
        /// </summary>
        public void ShowLoading()
        {
            // The layout chosen here depends only on the widget flag as it stands at this call.
            if (m_isShowedAsWidget)
            {
                ShowAsWidget();
            }
            else
            {
                ShowAsFull();
            }
            // The chart is hidden and the picture shown so that the picture stands in for the
            // chart until StopLoading reverses both.
            this.pesgo1.Visible = false;
            this.ultraPictureBox1.Enabled = true;
            this.ultraPictureBox1.Visible = true;
            // BeginInvoke queues Refresh onto the control's UI thread instead of repainting at
            // once. It needs the window handle to exist, and the IsDisposed check skips posting to
            // a control that is already disposed.
            if (!this.IsDisposed)
            {
                this.BeginInvoke(new MethodInvoker(this.Refresh));
            }
        }

        /// <summary>
        /// This method does what needing to stop showing the loading effect.
        /// </summary>
        public void StopLoading()
        {
            // This is the reverse of ShowLoading's two visibility changes. It sets control
            // properties directly, so like any WinForms control access it has to run on the UI
            // thread.
            this.ultraPictureBox1.Visible = false;
            this.pesgo1.Visible = true;
        }

        
    }
}
