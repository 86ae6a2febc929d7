/*
 * A dialog that edits a GreaseGun object the caller passes in. The amount is converted from grams
 * into the display unit when the dialog opens and back into grams when it is saved. A gun that
 * already has an id is updated in the database and the gun cache is refreshed. A gun without an id
 * is changed only in memory and returns DialogResult.OK, so the caller must store it.
 */
using System;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.GreaseGun
{
    /// <summary>
    /// Edits the given grease gun in place: its name and the grease one half stroke delivers,
    /// shown in the grease unit of the default settings and stored in grams.
    /// </summary>
    public partial class frmGreaseGun : Form
    {
        /// <summary>
        /// The captions are read from the Node string resources, not from a resource file for
        /// grease guns.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private GreaseGun _GreaseGun;
        private Label lblName;
        private Label lblAmount;
        private Label lblUnit;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtName;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtAmount;
        private Infragistics.Win.Misc.UltraButton cmdSave;
        private Infragistics.Win.Misc.UltraButton cmdCancel;

        public frmGreaseGun(GreaseGun greaseGun)
        {
            _GreaseGun = greaseGun;
            InitializeComponent();
            txtName.Text = greaseGun.GreaseGunName;
            txtAmount.Value = MeasurementBusinessLogic.ConvertGreaseValue(Convert.ToDouble(greaseGun.AmountOfGreaseHalfStroke), false);
            lblUnit.Text = SensorBusinessLogic.GreaseMeasureUnit();
        }

        /// <summary>
        /// Builds the controls in code. The name takes at most five characters and the amount 0 to
        /// 9999.99 in the display unit. Enter saves and Esc cancels; cancelling leaves the gun
        /// unchanged.
        /// </summary>
        private void InitializeComponent()
        {
            lblName = new Label { Text = _ResManager.GetString("String105", BLShared.CurrentUICulture), Left = 12, Top = 15, Width = 120 };
            txtName = new Infragistics.Win.UltraWinEditors.UltraTextEditor { Name = "txtName", Left = 140, Top = 12, Width = 120, MaxLength = 5 };
            lblAmount = new Label { Text = _ResManager.GetString("String106", BLShared.CurrentUICulture), Left = 12, Top = 45, Width = 120 };
            txtAmount = new Infragistics.Win.UltraWinEditors.UltraNumericEditor { Name = "txtAmount", Left = 140, Top = 42, Width = 80, NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double, MinValue = 0, MaxValue = 9999.99D };
            lblUnit = new Label { Left = 225, Top = 45, Width = 40 };
            cmdSave = new Infragistics.Win.Misc.UltraButton { Name = "cmdSave", Text = _ResManager.GetString("String107", BLShared.CurrentUICulture), Left = 104, Top = 80, Width = 75 };
            cmdCancel = new Infragistics.Win.Misc.UltraButton { Name = "cmdCancel", Text = _ResManager.GetString("String108", BLShared.CurrentUICulture), Left = 185, Top = 80, Width = 75, DialogResult = DialogResult.Cancel };
            cmdSave.Click += new EventHandler(cmdSave_Click);
            Controls.AddRange(new Control[] { lblName, txtName, lblAmount, txtAmount, lblUnit, cmdSave, cmdCancel });
            Text = _ResManager.GetString("String68", BLShared.CurrentUICulture);
            ClientSize = new System.Drawing.Size(275, 115);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = cmdSave;
            CancelButton = cmdCancel;
        }

        /// <summary>
        /// Writes the name and the amount (in grams) to the gun and the database; a gun without a
        /// name or with no grease per half stroke is refused.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                double amount = Convert.ToDouble(txtAmount.Value);
                // MinValue is 0, so in practice the amount check rejects only 0; a name made only
                // of spaces is also rejected.
                if (txtName.Text.Trim() == string.Empty || amount <= 0)
                {
                    MessageBox.Show(_ResManager.GetString("String109", BLShared.CurrentUICulture), _ResManager.GetString("String68", BLShared.CurrentUICulture),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                _GreaseGun.GreaseGunName = txtName.Text.Trim();
                // The value is converted back to grams before it is stored, so the gun and the
                // database always hold grams.
                _GreaseGun.AmountOfGreaseHalfStroke = MeasurementBusinessLogic.ConvertGreaseValue(amount, true);
                if (_GreaseGun.GreaseGunID.HasValue)
                {
                    new GreaseGunBusinessLogic().UpdateGreaseGun(_GreaseGun.GreaseGunID.Value, _GreaseGun.GreaseGunName, _GreaseGun.GreaseGunOrder,
                        Convert.ToDouble(_GreaseGun.AmountOfGreaseHalfStroke));
                    // The cache is refreshed so that FindGreaseGun and GreaseGunList return the
                    // edited name and amount.
                    GreaseGunBusinessLogic.RefreshGreaseGunListCache();
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "frmGreaseGun", "cmdSave_Click(object sender, EventArgs e)");
            }
        }
    }
}
