/*
 * Dialog for creating or editing a bearing: its name, type text, outer and inner diameter, and
 * width. Both constructors set the unit labels from SensorBusinessLogic; one starts with a new
 * Bearing, the other loads a given one. GetBearing writes the control values back into that
 * object. Closing goes through FormClosing, which checks the fields only when _closeReason is not
 * None: OK sets UserClosing and then DialogResult, while Cancel sets None and closes.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Bearing
{
    public partial class frmBearingEdit : Form
    {
        /// <summary>
        /// GetBearing updates the object passed to the constructor in place rather than building a
        /// new one.
        /// </summary>
        Bearing _Bearing;
        System.Resources.ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Bearing.BearingStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Starts as CloseReason.None, so closing from the title bar before either button is
        /// pressed skips the checks. After a failed OK it stays UserClosing, so later title-bar
        /// closes are checked too.
        /// </summary>
        CloseReason _closeReason;

        public frmBearingEdit()
        {
            InitializeComponent();

            labelBearingODUnit.Text = SensorBusinessLogic.BearingMeasureUnit();
            labelBearingIDUnit.Text = SensorBusinessLogic.BearingMeasureUnit();
            labelBearingWidthUnit.Text = SensorBusinessLogic.BearingMeasureUnit();

            _Bearing = new Bearing();
        }

        public frmBearingEdit(Bearing bearing)
        {
            InitializeComponent();

            labelBearingODUnit.Text = SensorBusinessLogic.BearingMeasureUnit();
            labelBearingIDUnit.Text = SensorBusinessLogic.BearingMeasureUnit();
            labelBearingWidthUnit.Text = SensorBusinessLogic.BearingMeasureUnit();

            _Bearing = bearing;
            txtBearingName.Text = bearing.BearingName;
            // The editors show the ToShow values, and GetBearing stores them back through
            // ConvertBearingValue with true, so these two conversions must stay matched.
            txtBearingOuterDiameter.Value = bearing.BearingOuterDiameterToShow;
            txtBearingInnerDiameter.Value = bearing.BearingInnerDiameterToShow;
            txtBearingWidth.Value = bearing.BearingWidthToShow;
            txtBearingType.Text = bearing.BearingDescription;
        }

        public Bearing GetBearing()
        {
            if (null == _Bearing)
            {
                _Bearing = new Bearing();
            }

            _Bearing.BearingName = txtBearingName.Text;
            _Bearing.BearingOuterDiameter = MeasurementBusinessLogic.ConvertBearingValue(Convert.ToDouble(txtBearingOuterDiameter.Value), true);
            _Bearing.BearingInnerDiameter = MeasurementBusinessLogic.ConvertBearingValue(Convert.ToDouble(txtBearingInnerDiameter.Value), true);
            _Bearing.BearingWidth = MeasurementBusinessLogic.ConvertBearingValue(Convert.ToDouble(txtBearingWidth.Value), true);
            _Bearing.BearingDescription = txtBearingType.Text;
            
            return _Bearing;
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            _closeReason = CloseReason.UserClosing;
            // The result is set here, after _closeReason, and closes the dialog through the checks:
            // as the button's DialogResult, Mono would close it before this handler runs.
            this.DialogResult = DialogResult.OK;
        }

        private void frmBearingEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This is the Cancel or untouched path: the form closes with no checks and no
            // messages.
            if (_closeReason == CloseReason.None)
            {
                e.Cancel = false;
                return;
            }

            // Checks run in this order: name, outer diameter, inner diameter, width. The first
            // failure shows its message, focuses that control and cancels the close, so only one
            // error appears per attempt. A name made only of spaces passes.
            if (txtBearingName.Text == string.Empty)
            {
                MessageBox.Show(_ResManager.GetString("String14", BLShared.CurrentUICulture), _ResManager.GetString("String11", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtBearingName.Focus();
                e.Cancel = true;
                return;
            }

            if (txtBearingOuterDiameter.Value == null)
            {
                MessageBox.Show(_ResManager.GetString("String15", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtBearingOuterDiameter.Focus();
                e.Cancel = true;
                return;
            }

            if (txtBearingInnerDiameter.Value == null)
            {
                MessageBox.Show(_ResManager.GetString("String16", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtBearingInnerDiameter.Focus();
                e.Cancel = true;
                return;
            }

            if (txtBearingWidth.Value == null)
            {
                MessageBox.Show(_ResManager.GetString("String17", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtBearingWidth.Focus();
                e.Cancel = true;
                return;
            }

            e.Cancel = false;
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // Cancel sets None so that FormClosing lets the modal form close without checks.
            _closeReason = CloseReason.None;
            this.Close();
        }
    }
}
