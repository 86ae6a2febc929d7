/*
 * Shows the waveform of a dynamic reading and the tools around it. LoadTimeDomain stops any
 * earlier build and any playback, resets the cursor state, reads the sensitivity and manual flag
 * of the reading, shows the indicators, and starts CreateChart on a background thread. The cursors
 * are vertical line annotations of the graph. CursorLine hands out annotation slots in first-use
 * order, and each placement snaps to the nearest sample before SaveCursors stores the cursors with
 * the reading. LoadSavedCursors sets a flag that blocks this saving while it replays the stored
 * cursors. Playback runs through NAudio, and its stop event restores the play button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using AudioOutput;
using Gigasoft.ProEssentials.Enums;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.FFT;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    /// <summary>
    /// The waveform of a dynamic reading: its samples scaled to the sensor's unit, the highest
    /// peaks, the markers, delta and periodic cursors (saved with the reading), the indicators,
    /// the playback of the sound and the switch to the spectrum.
    /// </summary>
    public partial class TimeDomainPanel
    {
        #region Fields

        /// <summary>
        /// Looks up the menu texts for BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.customUIControls.TimeDomainPanel.TimeDomainPanelStrings", Assembly.GetExecutingAssembly());
        private LiveTileViewForm m_lifeTileViewForm;
        private WaveFile m_WaveFile;
        private MeasurementNode m_dynamicMeasurementNode;
        /// <summary>
        /// The sensor sensitivity that RetrieveSensitivity gives for this reading; the value can be
        /// null.
        /// </summary>
        private double? m_amplification;
        private bool m_isManual;
        /// <summary>
        /// Set by ShowAsWidget and ShowAsFull. The constructor calls ShowAsWidget, so the panel
        /// starts as a widget.
        /// </summary>
        private bool m_isShowedAsWidget = true;

        // The wave header and the scale of its samples.
        private BinaryReader r;
        private string chunk_id, format, chunkName;
        private int chunkLength, compressionCode, numberOfchannels, sampleRate, byteRate, blockAlign, bitsPerSample;
        /// <summary>
        /// pointsec is used as the time between samples. NearestSampleTime divides a time by it,
        /// and CursorReposition divides played seconds by it only when it is above zero.
        /// </summary>
        private double length, avgbytes, secs, pointsec;
        /// <summary>
        /// The sample values and their times as parallel arrays, exposed through WaveformY and
        /// WaveformX. Both are null until a waveform has been built.
        /// </summary>
        private float[] MyYData;
        private double[] MyXData;

        /// <summary>
        /// The ten highest peaks among all samples and among the positive samples, each as a time
        /// and value pair.
        /// </summary>
        private PointF[] m_highestPeaksInAllSamplesArray = new PointF[10];
        private PointF[] m_highestPeaksInPositiveSamplesArray = new PointF[10];
        /// <summary>
        /// Starts empty so that HighestPeaks is never null. ShowHighestPeakValues points it at one
        /// of the two arrays above.
        /// </summary>
        private PointF[] m_highestPeaksArray = new PointF[0];

        // The cursors: vertical line annotations, by name ("M1".."M3", "D1", "D2", "P1".."P6").
        private Dictionary<string, int> m_cursorLines = new Dictionary<string, int>();
        /// <summary>
        /// The next free vertical line slot. Slots are never freed, and LoadTimeDomain resets this
        /// to 0.
        /// </summary>
        private int m_vertLinesCounter;
        private int m_highestPeakIndex;
        /// <summary>
        /// -1 until the delta cursors exist. After that it is D1's slot, and D2 is always the next
        /// slot because both are allocated together.
        /// </summary>
        private int m_deltaOneIndex = -1;
        /// <summary>
        /// -1 until the periodic cursors exist. After that it is P1's slot, and P2 to P6 take the
        /// five slots after it.
        /// </summary>
        private int m_periodicOneIndex = -1;
        /// <summary>
        /// The time in seconds between consecutive periodic cursors; it is saved as the "Gap"
        /// cursor.
        /// </summary>
        private float m_periodicGap;
        private double m_cursorTextBoxValue;
        private bool m_periodicCursorShowed;
        private bool m_addingPeriodicCursor;
        private int m_panelMarkersHeigth = 98;
        private int m_panelDeltaCursorsHeigth = 111;
        private int m_panelPeriodicCursorsHeigth = 213;
        private double? m_indicator1Value, m_indicator2Value, m_indicator3Value, m_indicator4Value;

        // Playback.
        private bool isPlayingSong;
        /// <summary>
        /// Played seconds times the sample rate. For example, 1.5 s at 44100 Hz gives 66150.
        /// </summary>
        private double nbSamplesPlayed;
        private Stream m_streamProcessed;
        private AudioOutputDevice waveOut;
        private IOutputDevicePlugin SelectedOutputDevicePlugin = new StandInOutputDevicePlugin();
        private Action<float> setVolumeDelegate;
        private CursorRepositionDelegate m_CursorRepositionDelegate;

        /// <summary>
        /// Runs CreateChart. IsLoading reports whether it is still alive, and
        /// StopThread_CreateChart ends it.
        /// </summary>
        private Thread m_CreateChartThread;

        #endregion

        /// <summary>
        /// The delegate is passed by ref because += creates a new delegate instance; without ref,
        /// the caller's variable would never reach LoadTimeDomain.
        /// </summary>
        public TimeDomainPanel(ref WavFileSelectedDelegate wavFileSelectedDelegate, LiveTileViewForm liveTileViewForm)
        {
            InitializeComponent();
            wavFileSelectedDelegate += new WavFileSelectedDelegate(LoadTimeDomain);
            m_lifeTileViewForm = liveTileViewForm;
            HookEvents();
            ShowAsWidget();
        }

        /// <summary>
        /// Wires every control's handlers exactly once, from the constructor.
        /// </summary>
        private void HookEvents()
        {
            textBox_marker1_valueX.Enter += textBox_marker1_value_Enter; textBox_marker1_valueX.Leave += textBox_marker1_value_Leave; textBox_marker1_valueX.KeyUp += textBox_marker1_value_KeyUp;
            textBox_marker2_valueX.Enter += textBox_marker2_value_Enter; textBox_marker2_valueX.Leave += textBox_marker2_value_Leave; textBox_marker2_valueX.KeyUp += textBox_marker2_value_KeyUp;
            textBox_marker3_valueX.Enter += textBox_marker3_value_Enter; textBox_marker3_valueX.Leave += textBox_marker3_value_Leave; textBox_marker3_valueX.KeyUp += textBox_marker3_value_KeyUp;
            textBox_delta1_valueX.Enter += textBox_delta1_value_Enter; textBox_delta1_valueX.Leave += textBox_delta1_value_Leave; textBox_delta1_valueX.KeyUp += textBox_delta1_value_KeyUp;
            textBox_deltaCursor_deltaT_value.Enter += textBox_deltaCursor_deltaT_value_Enter; textBox_deltaCursor_deltaT_value.Leave += textBox_deltaCursor_deltaT_value_Leave; textBox_deltaCursor_deltaT_value.KeyUp += textBox_deltaCursor_deltaT_value_KeyUp;
            textBox_periodicCursor1_valueX.Enter += textBox_periodicCursor1_value_Enter; textBox_periodicCursor1_valueX.Leave += textBox_periodicCursor1_value_Leave; textBox_periodicCursor1_valueX.KeyUp += textBox_periodicCursor1_value_KeyUp;
            textBox_periodicCursor_deltaT_value.Enter += textBox_periodicCursor_deltaT_value_Enter; textBox_periodicCursor_deltaT_value.Leave += textBox_periodicCursor_deltaT_value_Leave; textBox_periodicCursor_deltaT_value.KeyUp += textBox_periodicCursor_deltaT_value_KeyUp;
            ultraExpandableGroupBox_markers.ExpandedStateChanged += ultraExpandableGroupBox_markers_ExpandedStateChanged;
            ultraExpandableGroupBox_DeltaCursors.ExpandedStateChanged += ultraExpandableGroupBox_DeltaCursors_ExpandedStateChanged;
            ultraExpandableGroupBox_PeriodicCursors.ExpandedStateChanged += ultraExpandableGroupBox_PeriodicCursors_ExpandedStateChanged;
            btn_addPeriodicCursor.Click += btn_addPeriodicCursor_Click;
            // Checked is set before CheckedChanged is attached, so this first setting does not
            // call ShowHighestPeakValues.
            radbtn_allValues.Checked = true;
            radbtn_allValues.CheckedChanged += (sender, e) => { ShowHighestPeakValues(radbtn_allValues.Checked); };
            tsbtn_BackToLiveTileView.Click += (sender, e) => { m_lifeTileViewForm.BackToLiveTileView(); };
            tsbtn_FreqDomainFromTimeDomain.Click += FreqDomainFromTimeDomain_Click;
            tsbtn_PlayOrStop.Click += (sender, e) => { PlayOrStop(); };
            tsbtn_AddMarker.Click += (sender, e) => { AddMarker(); };
            tsbtn_AddDeltaCursor.Click += (sender, e) => { AddDeltaCursors(); };
            // The order matters here. AddPeriodicCursors does nothing unless
            // m_addingPeriodicCursor is true, so the button handler runs first.
            tsbtn_AddPeriodicCursor.Click += (sender, e) => { btn_addPeriodicCursor_Click(sender, e); AddPeriodicCursors(); };
            this.Resize += TimeDomainPanel_Resize;
        }

        #region Properties

        public MeasurementNode MeasurementNode_P
        {
            get { return m_dynamicMeasurementNode; }
        }

        /// <summary>
        /// The waveform shown: times (s) and values.
        /// </summary>
        public double[] WaveformX
        {
            get { return MyXData; }
        }

        public float[] WaveformY
        {
            get { return MyYData; }
        }

        public PointF[] HighestPeaks
        {
            get { return m_highestPeaksArray; }
        }

        public bool IsPlaying
        {
            get { return isPlayingSong; }
        }

        #endregion

        #region Load

        /// <summary>
        /// Shows the wave file of the dynamic reading: its indicators at once, the waveform on a
        /// thread of its own.
        /// </summary>
        private void LoadTimeDomain(WaveFile waveFile, MeasurementNode dynamicMeasurementNode)
        {
            // Ends an earlier build (waiting up to two seconds, then aborting it) and stops any
            // playback before the reading is replaced.
            StopThread_CreateChart();
            StopPlayback();
            m_WaveFile = waveFile;
            m_dynamicMeasurementNode = dynamicMeasurementNode;
            // A new reading starts with no cursors. Slots restart at 0, and the -1 values make the
            // next delta and periodic placements allocate their lines again.
            m_cursorLines = new Dictionary<string, int>();
            m_vertLinesCounter = 0;
            m_deltaOneIndex = -1;
            m_periodicOneIndex = -1;
            m_periodicCursorShowed = false;
            // With no file, node or stream, the panel keeps only the cleared cursor state; the
            // indicators and chart are left as they were.
            if (waveFile == null || dynamicMeasurementNode == null || waveFile.WaveFileStream == null)
                return;
            MeasurementBusinessLogic handler = new MeasurementBusinessLogic(dynamicMeasurementNode);
            m_amplification = handler.RetrieveSensitivity(Convert.ToInt32(waveFile.MeasurementID));
            m_isManual = handler.IsManualMeasurement(Convert.ToInt32(waveFile.MeasurementID));
            ShowIndicatorValues();
            ultraPictureBox1.Visible = true;
            // The lambda captures the arguments rather than the fields, so the thread builds the
            // reading it was started for.
            m_CreateChartThread = new Thread(() => CreateChart(waveFile, dynamicMeasurementNode, false));
            // A background thread does not keep the process alive when the application exits.
            m_CreateChartThread.IsBackground = true;
            m_CreateChartThread.Start();
        }

        /// <summary>
        /// True while the waveform is still being built.
        /// </summary>
        public bool IsLoading
        {
            get { return m_CreateChartThread != null && m_CreateChartThread.IsAlive; }
        }

        public void StopThread_CreateChart()
        {
            // Join(2000) waits up to two seconds; the thread is aborted only if it is still
            // running after that.
            if (m_CreateChartThread != null && m_CreateChartThread.IsAlive && !m_CreateChartThread.Join(2000))
                m_CreateChartThread.Abort();
            StopPlayback();
        }

        private void HideLoading()
        {
            ultraPictureBox1.Visible = false;
            pesgo1.Visible = true;
        }

        private void CreateSimpleSGraph()
        {
            pesgo1.PePlot.Method = SGraphPlottingMethod.Line;
            pesgo1.PeGrid.LineControl = GridLineControl.Both;
            pesgo1.PeGrid.Style = GridStyle.Dot;
            pesgo1.PeString.MainTitle = "";
            pesgo1.PeString.XAxisLabel = "s";
            pesgo1.PeColor.SubsetColors[0] = Color.DodgerBlue;
        }

        /// <summary>
        /// The chart's context menu: the Y limits (symmetric about zero).
        /// </summary>
        private void AddCustomMenu()
        {
            // The menu is built only once; later calls keep the existing menu.
            if (pesgo1.ContextMenuStrip != null)
                return;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(_ResManager.GetString("YAxisValues_txt", BLShared.CurrentUICulture), null, (sender, e) =>
            {
                using (frmYValues form = new frmYValues(DynamicMode.Amplitude))
                {
                    form.MinValue = pesgo1.PeGrid.Configure.ManualMinY;
                    form.MaxValue = pesgo1.PeGrid.Configure.ManualMaxY;
                    form.ShowDialog();
                    // When the dialog reports no change, the Y limits stay as they were.
                    if (!form.bChanged)
                        return;
                    pesgo1.PeGrid.Configure.ManualMinY = form.MinValue;
                    pesgo1.PeGrid.Configure.ManualMaxY = form.MaxValue;
                    // Redraws the graph with the new manual limits.
                    pesgo1.PeFunction.ReinitializeResetImage();
                }
            });
            // Controls must be changed on the thread that owns them, so off that thread the
            // assignment goes through Invoke.
            if (pesgo1.InvokeRequired)
                pesgo1.Invoke(new MethodInvoker(() => pesgo1.ContextMenuStrip = menu));
            else
                pesgo1.ContextMenuStrip = menu;
        }

        public void ShowAsWidget()
        {
            m_isShowedAsWidget = true;
            SetFullControlsVisible(false);
        }

        public void ShowAsFull()
        {
            m_isShowedAsWidget = false;
            SetFullControlsVisible(true);
        }

        private void SetFullControlsVisible(bool Visible)
        {
            foreach (Control control in Controls)
                if (control is ToolStrip)
                    control.Visible = Visible;
            flowLayoutPanel1.Visible = Visible;
            tableLayoutPanel1.ColumnStyles[1].Width = Visible ? 240 : 0;
        }

        #endregion

        #region Peaks

        /// <summary>
        /// The highest peaks of all samples (or of the positive ones) in their labels.
        /// </summary>
        private void ShowHighestPeakValues(bool AllValues)
        {
            // Without a handle, Invoke cannot run, so the method then goes on in the calling
            // thread.
            if (InvokeRequired && IsHandleCreated)
            {
                Invoke(new MethodInvoker(() => ShowHighestPeakValues(AllValues)));
                return;
            }
            // The chosen array also becomes the array that HighestPeaks returns.
            m_highestPeaksArray = AllValues ? m_highestPeaksInAllSamplesArray : m_highestPeaksInPositiveSamplesArray;
            Control[] xLabels = { label_highPeak1_valueX, label_highPeak2_valueX, label_highPeak3_valueX, label_highPeak4_valueX, label_highPeak5_valueX, label_highPeak6_valueX, label_highPeak7_valueX, label_highPeak8_valueX, label_highPeak9_valueX, label_highPeak10_valueX };
            Control[] yLabels = { label_highPeak1_valueY, label_highPeak2_valueY, label_highPeak3_valueY, label_highPeak4_valueY, label_highPeak5_valueY, label_highPeak6_valueY, label_highPeak7_valueY, label_highPeak8_valueY, label_highPeak9_valueY, label_highPeak10_valueY };
            // Both lengths bound the loop, so with fewer than ten peaks the remaining labels keep
            // their old text.
            for (int i = 0; i < xLabels.Length && i < m_highestPeaksArray.Length; i++)
            {
                xLabels[i].Text = m_highestPeaksArray[i].X.ToString("0.#####");
                yLabels[i].Text = m_highestPeaksArray[i].Y.ToString("0.###");
            }
        }

        private void DrawHighPeakAnnotation(string Text, float X, float Y, int Index)
        {
            pesgo1.PeAnnotation.Graph.X[Index] = X;
            pesgo1.PeAnnotation.Graph.Y[Index] = Y;
            pesgo1.PeAnnotation.Graph.Text[Index] = Text;
            pesgo1.PeAnnotation.Graph.Color[Index] = Color.DarkRed;
        }

        #endregion

        #region Cursors

        /// <summary>
        /// The sample time nearest the text's time, or null when the text is no number or there
        /// is no waveform.
        /// </summary>
        private double? NearestSampleTime(string Text)
        {
            double x;
            // A null result tells the callers to leave the cursor where it is; double.TryParse
            // uses the current culture.
            if (MyXData == null || MyXData.Length == 0 || !double.TryParse(Text, out x))
                return null;
            // For example, with pointsec 0.001 the text "0.5" gives round(500) - 1 = 499, so the
            // result is MyXData[499]. Times past either end are clamped to the first or last
            // sample.
            int index = (int)Math.Round(x / pointsec) - 1;
            index = Math.Max(0, Math.Min(MyXData.Length - 1, index));
            return MyXData[index];
        }

        /// <summary>
        /// The line annotation of the cursor, added at the end of the vertical lines the first time.
        /// </summary>
        private int CursorLine(string Name)
        {
            int index;
            // The first use of a name takes the next slot. For example, M1 gets 0, and then D1 and
            // D2 get 1 and 2.
            if (!m_cursorLines.TryGetValue(Name, out index))
            {
                index = m_vertLinesCounter++;
                m_cursorLines[Name] = index;
            }
            return index;
        }

        /// <summary>
        /// Puts the marker on the sample nearest the given time; gives the time it is at.
        /// </summary>
        private string SetMarkerPositionX(string Name, string Text)
        {
            double? x = NearestSampleTime(Text);
            // For text that is not a number, the box gets m_cursorTextBoxValue back, and no line
            // is moved or saved.
            if (!x.HasValue)
                return m_cursorTextBoxValue.ToString("0.###");
            // Both CursorLine calls return the same slot, because the first call registers it.
            pesgo1.PeAnnotation.Line.XAxis[CursorLine(Name)] = x.Value;
            pesgo1.PeAnnotation.Line.XAxisColor[CursorLine(Name)] = Color.Green;
            SaveCursors();
            return x.Value.ToString("0.#####");
        }

        /// <summary>
        /// Puts D1 or D2 on the sample nearest the given time and shows the time between them.
        /// </summary>
        private string SetDeltaCursorPositionX(string Name, string Text)
        {
            double? x = NearestSampleTime(Text);
            if (!x.HasValue)
                return m_cursorTextBoxValue.ToString("0.###");
            // The first delta placement allocates D1 and D2 together and puts D2 at the same time,
            // so the difference starts at zero rather than being measured against a line that has
            // not been placed.
            if (m_deltaOneIndex < 0)
            {
                m_deltaOneIndex = CursorLine("D1");
                CursorLine("D2");
                pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] = x.Value;
            }
            // Any name other than "D1" moves D2.
            int index = Name == "D1" ? m_deltaOneIndex : m_deltaOneIndex + 1;
            pesgo1.PeAnnotation.Line.XAxis[index] = x.Value;
            pesgo1.PeAnnotation.Line.XAxisColor[index] = Color.Blue;
            textBox_delta2_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1].ToString("0.#####");
            textBox_deltaCursor_deltaT_value.Text = (pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]).ToString("0.#####");
            SaveCursors();
            return x.Value.ToString("0.#####");
        }

        /// <summary>
        /// Puts the first periodic cursor on the sample nearest the given time; the others follow
        /// at the periodic gap.
        /// </summary>
        private string SetPeriodicCursor1PositionX(string Name, string Text)
        {
            double? x = NearestSampleTime(Text);
            if (!x.HasValue)
                return m_cursorTextBoxValue.ToString("0.###");
            // The first placement allocates P1 to P6 in a row, which lets MovePeriodicCursors
            // reach them as P1's slot plus 1 to 5.
            if (m_periodicOneIndex < 0)
            {
                m_periodicOneIndex = CursorLine("P1");
                for (int i = 2; i <= 6; i++)
                    CursorLine("P" + i);
                m_periodicCursorShowed = true;
            }
            pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = x.Value;
            MovePeriodicCursors();
            return x.Value.ToString("0.#####");
        }

        /// <summary>
        /// Places the periodic cursors 2 to 6 at whole gaps after the first.
        /// </summary>
        private void MovePeriodicCursors()
        {
            if (m_periodicOneIndex < 0)
                return;
            Control[] labels = { label_periodicCursor2_valueX, label_periodicCursor3_valueX, label_periodicCursor4_valueX, label_periodicCursor5_valueX, label_periodicCursor6_valueX };
            double first = pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex];
            pesgo1.PeAnnotation.Line.XAxisColor[m_periodicOneIndex] = Color.Orange;
            for (int i = 1; i <= 5; i++)
            {
                // For example, with the first cursor at 0.1 and a gap of 0.05, P2 to P6 land at
                // 0.15, 0.2, 0.25, 0.3 and 0.35.
                pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + i] = first + i * m_periodicGap;
                pesgo1.PeAnnotation.Line.XAxisColor[m_periodicOneIndex + i] = Color.Orange;
                labels[i - 1].Text = (first + i * m_periodicGap).ToString("0.#####");
            }
            textBox_periodicCursor_deltaT_value.Text = m_periodicGap.ToString("0.#####");
            SaveCursors();
        }

        private double SampleTimeAt(double Fraction)
        {
            // Maps a fraction of the waveform to a sample time: 0 gives the first sample and 1 the
            // last. For example, 1001 samples and 0.25 give index 250. With no waveform the result
            // is 0.
            return MyXData == null || MyXData.Length == 0 ? 0 : MyXData[(int)((MyXData.Length - 1) * Fraction)];
        }

        private void AddMarker()
        {
            // Places the first free marker among M1 to M3 at 1/4, 2/4 or 3/4 of the waveform. When
            // all three exist, nothing happens.
            for (int i = 1; i <= 3; i++)
                if (!m_cursorLines.ContainsKey("M" + i))
                {
                    TextBox[] boxes = { textBox_marker1_valueX, textBox_marker2_valueX, textBox_marker3_valueX };
                    // The sample time is formatted and then parsed again by NearestSampleTime;
                    // both steps use the current culture.
                    boxes[i - 1].Text = SetMarkerPositionX("M" + i, SampleTimeAt(i / 4.0).ToString());
                    return;
                }
        }

        private void AddDeltaCursors()
        {
            // D2 is placed first, so the D1 call then computes the difference with D2 already in
            // place. The result is D1 at one third, D2 at two thirds, and a positive difference.
            SetDeltaCursorPositionX("D2", SampleTimeAt(2 / 3.0).ToString());
            textBox_delta1_valueX.Text = SetDeltaCursorPositionX("D1", SampleTimeAt(1 / 3.0).ToString());
        }

        private void AddPeriodicCursors()
        {
            if (!m_addingPeriodicCursor)
                return;
            // The flag is cleared, so each later addition needs the button handler to set it
            // again.
            m_addingPeriodicCursor = false;
            // The gap is the time spanned by the first tenth of the waveform. For example, with
            // 10001 samples at i × 0.001 s, index 1000 gives a gap of 1.0 s, so P1 lands at 1.0 s
            // and P2 to P6 at 2 s to 6 s.
            m_periodicGap = (float)(SampleTimeAt(0.1) - SampleTimeAt(0));
            textBox_periodicCursor1_valueX.Text = SetPeriodicCursor1PositionX("P1", SampleTimeAt(0.1).ToString());
        }

        /// <summary>
        /// Saves the cursors shown with the reading (markers, delta cursors, first periodic cursor
        /// and its gap).
        /// </summary>
        private void SaveCursors()
        {
            // Saving is skipped without a reading, and also while LoadSavedCursors replays the
            // stored cursors, so the replay does not write each step back.
            if (m_dynamicMeasurementNode == null || m_WaveFile == null || m_loadingCursors)
                return;
            List<GraphCursor> cursors = new List<GraphCursor>();
            foreach (KeyValuePair<string, int> line in m_cursorLines)
            {
                // The cursor type comes from the first letter of the cursor's name.
                DomainGraphBusinessLogic.CursorTypes type = line.Key.StartsWith("M") ? DomainGraphBusinessLogic.CursorTypes.Marker
                    : line.Key.StartsWith("D") ? DomainGraphBusinessLogic.CursorTypes.Delta : DomainGraphBusinessLogic.CursorTypes.Periodic;
                // Only P1 is stored, because P2 to P6 always follow from P1 and the gap.
                if (type == DomainGraphBusinessLogic.CursorTypes.Periodic && line.Key != "P1")
                    continue;
                cursors.Add(new GraphCursor(type) { CursorComment = line.Key, CursorTimeValue = pesgo1.PeAnnotation.Line.XAxis[line.Value] });
            }
            // The gap is stored as an extra periodic cursor named "Gap".
            if (m_periodicOneIndex >= 0)
                cursors.Add(new GraphCursor(DomainGraphBusinessLogic.CursorTypes.Periodic) { CursorComment = "Gap", CursorTimeValue = m_periodicGap });
            new DomainGraphBusinessLogic().SaveCursors(Convert.ToInt32(m_dynamicMeasurementNode.NodeID), Convert.ToInt32(m_WaveFile.MeasurementID), cursors);
        }

        private bool m_loadingCursors;

        /// <summary>
        /// Puts back the cursors saved with the reading.
        /// </summary>
        private void LoadSavedCursors()
        {
            // The flag is cleared in finally, so saving is enabled again even when loading fails.
            m_loadingCursors = true;
            try
            {
                List<GraphCursor> cursors = new DomainGraphBusinessLogic().RetrieveCursors(Convert.ToInt32(m_dynamicMeasurementNode.NodeID), Convert.ToInt32(m_WaveFile.MeasurementID));
                // The gap is read before the loop, so placing P1 lays out P2 to P6 with the saved
                // gap.
                GraphCursor gap = cursors.Find(c => c.CursorComment == "Gap");
                if (gap != null)
                    m_periodicGap = (float)gap.CursorTimeValue.GetValueOrDefault();
                TextBox[] markers = { textBox_marker1_valueX, textBox_marker2_valueX, textBox_marker3_valueX };
                foreach (GraphCursor cursor in cursors)
                {
                    string time = cursor.CursorTimeValue.GetValueOrDefault().ToString();
                    if (cursor.CursorType == DomainGraphBusinessLogic.CursorTypes.Marker)
                        markers[Convert.ToInt32(cursor.CursorComment.Substring(1)) - 1].Text = SetMarkerPositionX(cursor.CursorComment, time);
                    else if (cursor.CursorType == DomainGraphBusinessLogic.CursorTypes.Delta)
                    {
                        string text = SetDeltaCursorPositionX(cursor.CursorComment, time);
                        // D2's time goes only to the label that SetDeltaCursorPositionX updates
                        // itself.
                        if (cursor.CursorComment == "D1")
                            textBox_delta1_valueX.Text = text;
                    }
                    else if (cursor.CursorComment == "P1")
                        textBox_periodicCursor1_valueX.Text = SetPeriodicCursor1PositionX("P1", time);
                }
            }
            finally
            {
                m_loadingCursors = false;
            }
        }

        /// <summary>
        /// The cursors shown, by name, at their times.
        /// </summary>
        public Dictionary<string, double> CursorTimes
        {
            get
            {
                // A new dictionary is built on each read from the current annotation positions, so
                // changing it moves no cursor.
                Dictionary<string, double> times = new Dictionary<string, double>();
                foreach (KeyValuePair<string, int> line in m_cursorLines)
                    times[line.Key] = pesgo1.PeAnnotation.Line.XAxis[line.Value];
                return times;
            }
        }

        #endregion

        #region Playback

        private void CreateWaveOut()
        {
            waveOut = SelectedOutputDevicePlugin.CreateDevice(300);
            // The device raises PlaybackStopped when the sound ends, and OnPlaybackStopped then
            // restores the play button.
            waveOut.PlaybackStopped += OnPlaybackStopped;
        }

        /// <summary>
        /// The samples of the wave stream to play, with their volume.
        /// </summary>
        private ISampleProvider CreateInputStream(Stream WaveStream, string FileName)
        {
            // The stream is rewound so the reader starts at the wave header even if the stream was
            // read before.
            WaveStream.Position = 0;
            SampleChannel sampleChannel = new SampleChannel(new WaveFileReader(WaveStream), true);
            // The volume setter is bound to this sample channel, so later volume changes apply to
            // the stream just opened.
            setVolumeDelegate = volume => sampleChannel.Volume = volume;
            return sampleChannel;
        }

        /// <summary>
        /// The play cursor follows the sound played.
        /// </summary>
        private void CursorReposition(double PlayedSeconds)
        {
            nbSamplesPlayed = PlayedSeconds * sampleRate;
            if (IsHandleCreated && !IsDisposed && pointsec > 0)
                BeginInvoke(new MethodInvoker(() => pesgo1.PeUserInterface.Cursor.Point = (int)(PlayedSeconds / pointsec)));
        }

        private void OnPlaybackStopped(object sender, StoppedEventArgs e)
        {
            // The flag is cleared at once, and the button changes are queued for the UI thread.
            isPlayingSong = false;
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new MethodInvoker(() =>
                {
                    // The table cell returns to the green "Play" text, and horizontal zooming is
                    // allowed again.
                    pesgo1.PeAnnotation.Table.Text[0, 0] = "      Play";
                    pesgo1.PeAnnotation.Table.Color[0, 0] = Color.FromArgb(255, 50, 205, 50);
                    pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
                }));
        }

        private void StopPlayback()
        {
            if (waveOut != null)
            {
                // The handler is detached before Stop, so this stop does not run
                // OnPlaybackStopped; this method clears isPlayingSong itself.
                waveOut.PlaybackStopped -= OnPlaybackStopped;
                waveOut.Stop();
                waveOut.Dispose();
                waveOut = null;
            }
            isPlayingSong = false;
        }

        #endregion
    }
}
