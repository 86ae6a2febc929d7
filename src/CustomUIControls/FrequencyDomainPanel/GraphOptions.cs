/*
 * A dialog that lists the other measurements stored under a measurement node so the user can tick
 * ones to overlay. On load it reads the node's full path and its measurements. It then fills the
 * list with ultrasound columns for an extended ultrasonic node and vibration columns otherwise,
 * leaving out the measurement whose ID was given. Apply or Enter copies the ticked rows' IDs into
 * SelectedMeasurementIdList and OverlayIDs, records the new-window choice and closes. Escape, or
 * any other way of closing, leaves both lists empty. Callers read GetCurrentStatus, IsNewWindow
 * and the ID lists after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;


namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public partial class GraphOptions : Form
    {
        /// <summary>
        /// Supplies the localized message and caption shown when too many rows are ticked.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.customUIControls.FrequencyDomainPanel.FrequencyDomainPanelStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private Node.MeasurementNode _MainCategory;
        /// <summary>
        /// Holds the nodes to pre-tick in fillLstOverlay. Only the first constructor sets it.
        /// </summary>
        private List<Node.MeasurementNode> _OverlayCategories;
        private Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
        private UltraWave_Suite.Base_Classes.BLShared.UIStatus _CurrentStatus;
        private List<Node.MeasurementNode> _CategoryList;
        private List<string> _OverlayIDs = new List<string>();
        private bool _NewWindow;
        private bool m_hasLube;
        private bool m_hasUS;
        private bool m_hasVib;
        private bool m_hasHum;

        /// <summary>
        /// Leaves m_measurementId at 0, so the only measurement left out of the list is one whose
        /// ID is 0.
        /// </summary>
        public GraphOptions(Node.MeasurementNode MainCategory, List<Node.MeasurementNode> OverlayCategories)
        {
            _MainCategory = MainCategory;
            _OverlayCategories = OverlayCategories;
            this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;

            InitializeComponent();
        }

        /// <summary>
        /// The given measurement ID is the one dropped from the list. The overlay categories stay
        /// null.
        /// </summary>
        public GraphOptions(UltraWave_Suite.Node.MeasurementNode MainCategory, int measurementId)
        {
            _MainCategory = MainCategory;
            this.m_measurementId = measurementId;
            this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;

            InitializeComponent();
        }

        public UltraWave_Suite.Base_Classes.BLShared.UIStatus GetCurrentStatus
        {
            get { return _CurrentStatus; }
        }

        /// <summary>
        /// Filled only by ApplySettings. The getters hand out these live lists, not copies.
        /// </summary>
        private List<int> m_selectedMeasurementIdList = new List<int>();

        public System.Collections.Generic.List<int> SelectedMeasurementIdList
        {
            get { return m_selectedMeasurementIdList; }
        }

        public bool IsNewWindow
        {
            get { return _NewWindow; }
        }

        public List<string> OverlayIDs
        {
            get { return _OverlayIDs; }
        }

        private void GraphOptions_Load(object sender, EventArgs e)
        {
            // The path box is read-only. The first plot entry is preselected because a drop-down
            // list box otherwise starts with nothing selected.
            txtMainCategory.Text = Node.NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_MainCategory.NodeID), true);
            cmdPlot.SelectedIndex = 0;


            // The measurements are fetched once per load and kept in m_measurementList for
            // whichever binding method runs.
            UltraWave_Suite.Measurement.MeasurementBusinessLogic bl = new Measurement.MeasurementBusinessLogic(Convert.ToInt32(_MainCategory.NodeID));
            m_measurementList = bl.RetrieveMeasurements(false, false, false, false);

            // Only a node that is both extended and ultrasonic gets the ultrasound layout. Every
            // other node takes the vibration layout, whose cast needs each measurement to be an
            // AcceleroDynamicMeasurement.
            if ((_MainCategory.IsExtended && _MainCategory.IsUltraSonic))
            {
                BindListForDynamicUltrasoundMeasurement();
            }
            else
            {
                BindListForDynamicVibrationMeasurement();
            }

            // The second pass sets the final widths from the header size and replaces the
            // content-based widths of the first pass.
            lstOverlay.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            lstOverlay.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// Adds six detail columns and one row per measurement, in list order. The cells must
        /// follow the column order: RMS from MeasuredPrimeValue, MaxRMS from MeasuredPeakValue,
        /// Peak from RealPeakValue, Length from RecordTime. Each listed measurement must be an
        /// ExtendedMeasurement, or the cast throws. Values use "0.#", so 12.34 shows as "12.3" and
        /// 12.0 as "12".
        /// </summary>
        private void BindListForDynamicUltrasoundMeasurement()
        {
            lstOverlay.Columns.Add("Date");
            lstOverlay.Columns.Add("Time");
            lstOverlay.Columns.Add("RMS");
            lstOverlay.Columns.Add("MaxRMS");
            lstOverlay.Columns.Add("Peak");
            lstOverlay.Columns.Add("Length");

            for (int i = 0; i < m_measurementList.Count; i++)
            {
                if (m_measurementList[i].MeasurementID != m_measurementId)
                {
                    UltraWave_Suite.Measurement.ExtendedMeasurement measure = (UltraWave_Suite.Measurement.ExtendedMeasurement)m_measurementList[i];

                    // Date and time use the short patterns of PCCulture, not the UI culture.
                    string tmpDate = string.Format(UltraWave_Suite.Base_Classes.BLShared.PCCulture, "{0:d}", m_measurementList[i].MeasuredDateTime);
                    string tmpTime = string.Format(UltraWave_Suite.Base_Classes.BLShared.PCCulture, "{0:t}", m_measurementList[i].MeasuredDateTime);
                    string tmpRMS = Convert.ToDouble(((UltraWave_Suite.Measurement.ExtendedMeasurement)m_measurementList[i]).MeasuredPrimeValue).ToString("0.#");
                    string tmpPeak = Convert.ToDouble(((UltraWave_Suite.Measurement.ExtendedMeasurement)m_measurementList[i]).RealPeakValue).ToString("0.#");
                    string tmpMaxRMS = Convert.ToDouble(((UltraWave_Suite.Measurement.ExtendedMeasurement)m_measurementList[i]).MeasuredPeakValue).ToString("0.#");
                    string tmpDuration = Convert.ToInt32(((UltraWave_Suite.Measurement.ExtendedMeasurement)m_measurementList[i]).RecordTime).ToString();

                    ListViewItem item = new ListViewItem(new string[] { tmpDate, tmpTime, tmpRMS, tmpMaxRMS, tmpPeak, tmpDuration });

                    // The Tag holds the measurement ID as an int. ApplySettings reads the IDs back
                    // from here.
                    item.Tag = m_measurementList[i].MeasurementID;




                    lstOverlay.Items.Add(item);
                }
            }

            // Details view is set after the columns exist. The designer's List view would show
            // only the first cell of each row.
            lstOverlay.View = View.Details;
        }

        List<UltraWave_Suite.Measurement.MeasurementBase> m_measurementList;

        int m_measurementId = 0;

        /// <summary>
        /// Uses the same layout as the ultrasound list but with vibration columns. The array order
        /// tmpRMS, tmpPeak, tmpMaxRMS lines up with Acceleration RMS, Acceleration Peak and
        /// Velocity RMS, so tmpMaxRMS carries Speed here.
        /// </summary>
        private void BindListForDynamicVibrationMeasurement()
        {
            lstOverlay.Columns.Add("Date");
            lstOverlay.Columns.Add("Time");
            lstOverlay.Columns.Add("Acceleration RMS");
            lstOverlay.Columns.Add("Acceleration Peak");
            lstOverlay.Columns.Add("Velocity RMS");
            lstOverlay.Columns.Add("Length");

            for (int i = 0; i < m_measurementList.Count; i++)
            {
                if (m_measurementList[i].MeasurementID != m_measurementId)
                {
                    UltraWave_Suite.Measurement.AcceleroDynamicMeasurement measure = (UltraWave_Suite.Measurement.AcceleroDynamicMeasurement)m_measurementList[i];

                    string tmpDate = string.Format(UltraWave_Suite.Base_Classes.BLShared.PCCulture, "{0:d}", m_measurementList[i].MeasuredDateTime);
                    string tmpTime = string.Format(UltraWave_Suite.Base_Classes.BLShared.PCCulture, "{0:t}", m_measurementList[i].MeasuredDateTime);
                    string tmpRMS = Convert.ToDouble(((UltraWave_Suite.Measurement.AcceleroDynamicMeasurement)m_measurementList[i]).MeasuredPrimeValue).ToString("0.#");
                    string tmpPeak = Convert.ToDouble(((UltraWave_Suite.Measurement.AcceleroDynamicMeasurement)m_measurementList[i]).RealPeakValue).ToString("0.#");
                    string tmpMaxRMS = Convert.ToDouble(((UltraWave_Suite.Measurement.AcceleroDynamicMeasurement)m_measurementList[i]).Speed).ToString("0.#");
                    string tmpDuration = Convert.ToInt32(((UltraWave_Suite.Measurement.AcceleroDynamicMeasurement)m_measurementList[i]).RecordTime).ToString();

                    ListViewItem item = new ListViewItem(new string[] { tmpDate, tmpTime, tmpRMS, tmpPeak, tmpMaxRMS, tmpDuration });

                    item.Tag = m_measurementList[i].MeasurementID;




                    lstOverlay.Items.Add(item);
                }
            }

            lstOverlay.View = View.Details;
        }

        /// <summary>
        /// With more than three ticked rows, this shows a message and returns, leaving the form
        /// open, the lists empty and the status None. Otherwise each ticked row's Tag is stored as
        /// a string in OverlayIDs and as an int in the selected list. Convert.ToInt32 also parses
        /// the string Tag that fillLstOverlay writes, and throws if that string is not numeric.
        /// </summary>
        private void ApplySettings()
        {

            try
            {
                if (lstOverlay.CheckedItems.Count > 3)
                {
                    MessageBox.Show(_ResManager.GetString("String23", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String15", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Copied before closing, because IsNewWindow reports this field and not the
                // checkbox.
                _NewWindow = chkNewWindow.Checked;
                for (int i = 0; i < lstOverlay.CheckedItems.Count; i++)
                {
                    _OverlayIDs.Add(lstOverlay.CheckedItems[i].Tag.ToString());
                    m_selectedMeasurementIdList.Add(Convert.ToInt32(lstOverlay.CheckedItems[i].Tag));
                }
                // Status is set to Completted only on this path (Apply or Enter); closing any
                // other way leaves it None.
                this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.Completted;
                this.Close();

            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GraphOptions", "ApplySettings()");
            }
        }

        private void cmdApplySetting_Click(object sender, EventArgs e)
        {
            try
            {
                // The same path as Enter.
                ApplySettings();
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GraphOptions", "cmdApplySetting_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Rebuilds the list from _CategoryList, which must be set, along with _OverlayCategories,
        /// before this runs. A node is listed when it is not the main node, is not extended, and
        /// its full path contains every filter keyword as a case-sensitive substring. With no
        /// keywords, every such node passes. For the keywords "Pump" and "Motor", a path containing
        /// "Pump" but not "Motor" is dropped. Rows whose node is among the overlay categories start
        /// ticked.
        /// </summary>
        private void fillLstOverlay(string textFilter)
        {
            lstOverlay.Items.Clear();
            List<string> listFilterWords = UltraWave_Suite.Base_Classes.BLShared.GetFilterKeywords(textFilter);
            for (int i = 0; i < _CategoryList.Count; i++)
            {
                if (_CategoryList[i].NodeID != _MainCategory.NodeID && !_CategoryList[i].IsExtended)
                {
                    bool isValid = true;
                    if (listFilterWords.Count > 0)
                    {
                        for (int j = 0; j < listFilterWords.Count; j++)
                        {
                            // The full path is looked up again for every keyword, and once more
                            // for the row text.
                            if (Node.NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_CategoryList[i].NodeID), true).Contains(listFilterWords[j]) == false)
                            {
                                isValid = false;
                                break;
                            }
                        }
                    }
                    if (isValid)
                    {
                        ListViewItem item = new ListViewItem();

                        item.Text = Node.NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_CategoryList[i].NodeID), true);

                        item.Tag = _CategoryList[i].NodeID.ToString();

                        for (int k = 0; k < _OverlayCategories.Count; k++)
                        {
                            if (_OverlayCategories[k].NodeID == _CategoryList[i].NodeID)
                            {
                                item.Checked = true;
                            }
                        }

                        lstOverlay.Items.Add(item);
                    }
                }
            }
        }


        private void textBoxFilter_TextChanged(object sender, EventArgs e)
        {

        }

        private void tabOptions_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void chkOnlyLoaded_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The designer turns KeyPreview on, so these keys reach the form even while a child
        /// control has focus. Escape closes without applying, leaving the status None.
        /// </summary>
        private void GraphOptions_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    ApplySettings();
                }

            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "GraphOptions", "GraphOptions_KeyPress(object sender, KeyPressEventArgs e)");
            }
        }

        /// <summary>
        /// The row ticked most recently. lstOverlay_ItemCheck uses it to keep only one row ticked
        /// at a time.
        /// </summary>
        private ListViewItem lastItemChecked;

        /// <summary>
        /// Runs before the new check state applies. Ticking a different row unticks the previous
        /// one, which raises this handler again for that row. In that nested call the row equals
        /// lastItemChecked, so nothing more is cleared. Unticking the current row leaves it as
        /// lastItemChecked.
        /// </summary>
        private void lstOverlay_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (lastItemChecked != null && lastItemChecked.Checked && lastItemChecked != lstOverlay.Items[e.Index])
                lastItemChecked.Checked = false;

            lastItemChecked = lstOverlay.Items[e.Index];
        }

    }
}
