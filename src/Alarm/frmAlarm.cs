/*
 * Lets the user attach one alarm to a set of measurement-point categories, using the sensor of the
 * first category ID. The constructor looks that sensor up and calls FillControls. FillControls
 * shows either the panel listing the sensor's saved alarms or the panel for defining a new one,
 * depending on the UI mode. On OK, btnOK_Click takes the selected alarm, or in the new mode builds
 * one with BuildAlarm and saves it, then attaches it to every category ID and closes.
 * CurrentStatus reports Completted only after a successful attach, so callers read it once the
 * dialog has closed.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.Alarm
{
    /// <summary>
    /// Attaches an alarm to measurement points that share one sensor: one of the alarms defined
    /// for the sensor (AttachAlarm), or a new one defined here (AttachWithNew).
    /// </summary>
    public partial class frmAlarm : Form
    {
        /// <summary>
        /// Localized captions and warning texts all come from this resource set, looked up in
        /// BLShared.CurrentUICulture; BuildAlarm records only a resource key for its message and
        /// resolves it at the end.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Alarm.AlarmStrings", Assembly.GetExecutingAssembly());
        private string[] _CategoryIDs;
        private AlarmBusinessLogic.AlarmUIModes _UIMode;
        /// <summary>
        /// Sensor of the first category. The list of existing alarms and the trigger fields offered
        /// for a new alarm both come from it, and a new alarm is bound to it.
        /// </summary>
        private Sensor.Sensor _AlarmSensor;
        private AlarmBusinessLogic _AlarmBL = new AlarmBusinessLogic();
        /// <summary>
        /// Stays None on cancel, after a validation stop or when AttachAlarm returns false; only
        /// btnOK_Click sets it to Completted.
        /// </summary>
        private BLShared.UIStatus _CurrentStatus = BLShared.UIStatus.None;

        public frmAlarm(string[] CategoryIDs, AlarmBusinessLogic.AlarmUIModes UIMode)
        {
            InitializeComponent();
            _CategoryIDs = CategoryIDs;
            _UIMode = UIMode;
            // Only CategoryIDs[0] is read, so the array must hold at least one numeric ID and the
            // other categories are taken to share its sensor. This must run before FillControls,
            // which reads _AlarmSensor.
            _AlarmSensor = NodeBusinessLogic.RetrieveAlarmCategory(Convert.ToInt32(CategoryIDs[0])).CategoryDetail.CategorySensor;
            FillControls();
        }

        /// <summary>
        /// Completted when an alarm was attached to at least one point.
        /// </summary>
        public BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        #region Fill

        private void FillControls()
        {
            this.Text = _ResManager.GetString(_UIMode == AlarmBusinessLogic.AlarmUIModes.AttachAlarm ? "AttachExisting_cap" : "AttachNew_cap", BLShared.CurrentUICulture);
            lblSensor.Text = _ResManager.GetString("Sensor_txt", BLShared.CurrentUICulture) + " " + _AlarmSensor.SensorName;
            bool existing = _UIMode == AlarmBusinessLogic.AlarmUIModes.AttachAlarm;
            pExisting.Visible = existing;
            pNew.Visible = !existing;
            // In the existing mode the early return leaves the new-alarm combos and grid columns
            // empty, since their panel is hidden.
            if (existing)
            {
                foreach (Alarm alarm in _AlarmBL.RetrieveAlarms(_AlarmSensor.SoftID))
                    cmbAlarms.Items.Add(alarm);
                // Preselects the first alarm so OK works without a choice; with no alarms nothing
                // is selected and btnOK_Click warns with z_msgnoalarm.
                if (cmbAlarms.Items.Count > 0)
                    cmbAlarms.SelectedIndex = 0;
                return;
            }
            foreach (AlarmBusinessLogic.FieldsOnTrigger field in AlarmBusinessLogic.TriggerFields(_AlarmSensor))
                cmbTriggerField.Items.Add(field);
            if (cmbTriggerField.Items.Count > 0)
                cmbTriggerField.SelectedIndex = 0;
            foreach (AlarmBusinessLogic.RelativeModes mode in Enum.GetValues(typeof(AlarmBusinessLogic.RelativeModes)))
                cmbRelativeMode.Items.Add(mode);
            // Forcing a selection gives the cast of cmbRelativeMode.SelectedItem in BuildAlarm a
            // value to read.
            cmbRelativeMode.SelectedIndex = 0;
            // Grid cells hold enum names as text, and BuildAlarm turns them back with Enum.Parse,
            // so these lists must use the same names as the enums.
            colValidOn.Items.AddRange(Enum.GetNames(typeof(AlarmBusinessLogic.ValidOn)));
            // Only Warning and Danger are offered as absolute levels.
            colLevel.Items.AddRange(AlarmBusinessLogic.AlarmLevels.Warning.ToString(), AlarmBusinessLogic.AlarmLevels.Danger.ToString());
            colLevelType.Items.AddRange(Enum.GetNames(typeof(AlarmBusinessLogic.RelativeLevelTypes)));
        }

        #endregion

        #region New alarm

        /// <summary>
        /// The alarm as the controls define it; null (with the reason shown) when it is incomplete.
        /// </summary>
        private Alarm BuildAlarm()
        {
            string message = null;
            Alarm alarm = new Alarm();
            alarm.AlarmName = txtAlarmName.Text.Trim();
            alarm.AlarmSensor = _AlarmSensor;
            // Checks run in order and the first failure wins: name, then trigger field, then at
            // least one mode. Problems found later, while reading values, also set message, and
            // the alarm is returned only if message is still null at the end.
            if (alarm.AlarmName == string.Empty)
                message = "z_msgnoname";
            else if (cmbTriggerField.SelectedItem == null)
                message = "z_msgnotrigger";
            else if (!chkSafe.Checked && !chkAbsolute.Checked && !chkRelative.Checked)
                message = "z_msgnomode";
            else
            {
                // An empty grid cell becomes an empty string through Convert.ToString. On that
                // string double.Parse throws FormatException and Enum.Parse throws
                // ArgumentException, and both end as z_msgbadvalue instead of reaching
                // btnOK_Click.
                try
                {
                    alarm.TriggerField = (AlarmBusinessLogic.FieldsOnTrigger)cmbTriggerField.SelectedItem;
                    if (chkSafe.Checked)
                    {
                        alarm.SafeModeAlarm = new SafeAlarm();
                        // Both limits must parse, so a blank box here stops the build with
                        // z_msgbadvalue.
                        alarm.SafeModeAlarm.LowerLimit = ParseValue(txtLowerLimit.Text);
                        alarm.SafeModeAlarm.UpperLimit = ParseValue(txtUpperLimit.Text);
                        alarm.SafeModeAlarm.IncludeLowerLimit = chkIncludeLower.Checked;
                        alarm.SafeModeAlarm.IncludeUpperLimit = chkIncludeUpper.Checked;
                    }
                    if (chkAbsolute.Checked)
                    {
                        alarm.AbsoluteModeAlarm = new AbsoluteAlarm();
                        foreach (DataGridViewRow row in dgvAbsoluteLevels.Rows)
                        {
                            // The grid's empty row for adding entries is skipped so it is not read
                            // as a level.
                            if (row.IsNewRow)
                                continue;
                            AbsoluteLevel level = new AbsoluteLevel();
                            level.ValidOn = (AlarmBusinessLogic.ValidOn)Enum.Parse(typeof(AlarmBusinessLogic.ValidOn), Convert.ToString(row.Cells[colValidOn.Index].Value));
                            level.ThresholdValue = ParseValue(Convert.ToString(row.Cells[colThreshold.Index].Value));
                            // The level name is parsed to AlarmLevels, and its numeric value is
                            // passed to RetrieveAlarmLevel as the level ID.
                            level.AbsoluteAlarmLevel = _AlarmBL.RetrieveAlarmLevel((int)Enum.Parse(typeof(AlarmBusinessLogic.AlarmLevels), Convert.ToString(row.Cells[colLevel.Index].Value)));
                            alarm.AbsoluteModeAlarm.AbsoluteLevels.Add(level);
                        }
                        // A checked mode with no rows is refused. z_msgnolevel is kept unless a
                        // later parse error replaces it with z_msgbadvalue.
                        if (alarm.AbsoluteModeAlarm.AbsoluteLevels.Count == 0)
                            message = "z_msgnolevel";
                    }
                    if (chkRelative.Checked)
                    {
                        alarm.RelativeModeAlarm = new RelativeAlarm();
                        alarm.RelativeModeAlarm.Mode = (AlarmBusinessLogic.RelativeModes)cmbRelativeMode.SelectedItem;
                        // The reference value is read only in ReferenceValue mode; in other modes
                        // txtReferenceValue is disabled and ignored.
                        if (alarm.RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
                            alarm.RelativeModeAlarm.Reference = new RelativeReference { ReferenceValue = ParseValue(txtReferenceValue.Text) };
                        foreach (DataGridViewRow row in dgvRelativeLevels.Rows)
                        {
                            if (row.IsNewRow)
                                continue;
                            RelativeLevel level = new RelativeLevel();
                            level.LevelType = (AlarmBusinessLogic.RelativeLevelTypes)Enum.Parse(typeof(AlarmBusinessLogic.RelativeLevelTypes), Convert.ToString(row.Cells[colLevelType.Index].Value));
                            level.WarningDifference = ParseValue(Convert.ToString(row.Cells[colWarning.Index].Value));
                            level.DangerDifference = ParseValue(Convert.ToString(row.Cells[colDanger.Index].Value));
                            alarm.RelativeModeAlarm.RelativeLevels.Add(level);
                        }
                        if (alarm.RelativeModeAlarm.RelativeLevels.Count == 0)
                            message = "z_msgnolevel";
                    }
                }
                catch (FormatException)
                {
                    message = "z_msgbadvalue";
                }
                catch (ArgumentException)
                {
                    message = "z_msgbadvalue";
                }
            }
            if (message == null)
                return alarm;
            // Shows the recorded message key as a warning and returns null, which btnOK_Click
            // takes as a reason to keep the dialog open.
            MessageBox.Show(_ResManager.GetString(message, BLShared.CurrentUICulture), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
        }

        /// <summary>
        /// Parses in the current culture with NumberStyles.Float, which allows a sign, a decimal
        /// point, an exponent and surrounding spaces but not group separators. In en-US, "1.5e3"
        /// gives 1500 while "1,500" throws FormatException.
        /// </summary>
        private static double ParseValue(string Text)
        {
            return double.Parse(Text, NumberStyles.Float, CultureInfo.CurrentCulture);
        }

        #endregion

        #region Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Alarm alarm;
                // In the existing mode nothing is saved; the chosen alarm is attached as it
                // stands.
                if (_UIMode == AlarmBusinessLogic.AlarmUIModes.AttachAlarm)
                {
                    alarm = cmbAlarms.SelectedItem as Alarm;
                    if (alarm == null)
                    {
                        MessageBox.Show(_ResManager.GetString("z_msgnoalarm", BLShared.CurrentUICulture), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    alarm = BuildAlarm();
                    if (alarm == null)
                        return;
                    // Saved before attaching, since AttachAlarm takes the alarm's ID.
                    _AlarmBL.SaveAlarm(alarm, false);
                }
                // AlarmID is read through Value, so an alarm without an ID throws here and is
                // reported by the catch below. A false result still closes the dialog and leaves
                // CurrentStatus at None.
                if (_AlarmBL.AttachAlarm(alarm.AlarmID.Value, _CategoryIDs))
                    _CurrentStatus = BLShared.UIStatus.Completted;
                this.Close();
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, but the form stays open so the user can retry or
                // cancel.
                Log.Instance.LogMsg("frmAlarm.btnOK_Click: " + ex, Log.Level.Error);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void chkMode_CheckedChanged(object sender, EventArgs e)
        {
            gbSafe.Enabled = chkSafe.Checked;
            gbAbsolute.Enabled = chkAbsolute.Checked;
            gbRelative.Enabled = chkRelative.Checked;
        }

        private void cmbRelativeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The type check handles a null SelectedItem, when nothing is selected, before the
            // cast is made.
            txtReferenceValue.Enabled = cmbRelativeMode.SelectedItem is AlarmBusinessLogic.RelativeModes && (AlarmBusinessLogic.RelativeModes)cmbRelativeMode.SelectedItem == AlarmBusinessLogic.RelativeModes.ReferenceValue;
        }

        #endregion
    }
}
