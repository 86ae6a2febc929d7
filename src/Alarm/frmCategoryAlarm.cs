using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.ReadingsMatrix;
using UltraWave_Suite.ReadingsMatrix.Model;

namespace UltraWave_Suite.Alarm
{
    /// <summary>
    /// Points on alarm: of the given measurement points, those whose newest reading is in
    /// Warning or Danger, with the level and the reading that set it.
    /// </summary>
    public partial class frmCategoryAlarm : Form
    {
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Alarm.AlarmStrings", Assembly.GetExecutingAssembly());
        private string[] _CategoryIDs;
        private MainForm _MainForm;

        public frmCategoryAlarm(string[] CategoryIDs, MainForm MainForm)
        {
            InitializeComponent();
            _CategoryIDs = CategoryIDs;
            _MainForm = MainForm;
            this.Text = _ResManager.GetString("PointsOnAlarm_cap", BLShared.CurrentUICulture);
            colPoint.HeaderText = _ResManager.GetString("Point_txt", BLShared.CurrentUICulture);
            colLevel.HeaderText = _ResManager.GetString("Level_txt", BLShared.CurrentUICulture);
            colReading.HeaderText = _ResManager.GetString("Reading_txt", BLShared.CurrentUICulture);
            LoadPointsOnAlarm();
        }

        /// <summary>
        /// Grades the newest reading of each point and lists those in Warning or Danger.
        /// </summary>
        private void LoadPointsOnAlarm()
        {
            try
            {
                dgvPointsOnAlarm.Rows.Clear();
                List<MeasurementNode> categories = new List<MeasurementNode>();
                foreach (string categoryID in _CategoryIDs)
                    categories.Add(NodeBusinessLogic.RetrieveAlarmCategory(Convert.ToInt32(categoryID)));
                int listed = -1;
                foreach (MatrixLine line in ReadingsMatrixBusinessLogic.GetMatrixLinesWithAlarmLevels(categories))
                {
                    // A single point gives its newest readings, newest first: the first is graded.
                    if (line.Measurement.NodeID == listed)
                        continue;
                    listed = line.Measurement.NodeID.Value;
                    AlarmLevel level = line.GetMatrixLineLevel();
                    if (level == null || level.LevelID < (int)AlarmBusinessLogic.AlarmLevels.Warning)
                        continue;
                    IndicatorMatrix indicator = HighestIndicator(line);
                    dgvPointsOnAlarm.Rows.Add(line.Measurement.NodeID, line.Measurement.NodeName, level.LevelName,
                        indicator.IndicatorValueFormatted + " " + indicator.IndicatorUnit);
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("frmCategoryAlarm.LoadPointsOnAlarm: " + ex, Log.Level.Error);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The first indicator of the line at the line's highest level.
        /// </summary>
        private static IndicatorMatrix HighestIndicator(MatrixLine Line)
        {
            IndicatorMatrix highest = null;
            foreach (IndicatorMatrix indicator in new IndicatorMatrix[] { Line.Indicator1, Line.Indicator2, Line.Indicator3, Line.Indicator4, Line.Indicator5 })
                if (indicator != null && indicator.IndicatorAlarmLevel != null
                    && (highest == null || indicator.IndicatorAlarmLevel.GetHashCode() > highest.IndicatorAlarmLevel.GetHashCode()))
                    highest = indicator;
            return highest;
        }

        /// <summary>
        /// A double-click on a point opens its dashboard in the main window.
        /// </summary>
        private void dgvPointsOnAlarm_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || _MainForm == null)
                return;
            _MainForm.LoadGraph(Convert.ToInt32(dgvPointsOnAlarm.Rows[e.RowIndex].Cells[colCategoryID.Index].Value), DomainGraphs.DomainGraphBusinessLogic.DomainGraphs.None, DomainGraphs.frmDynamicTrending.SpecialFFTFunction.None);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
