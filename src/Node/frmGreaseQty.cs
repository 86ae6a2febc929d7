/*
 * A small OK/Cancel dialog for editing a grease quantity. The constructor shows the starting value
 * next to the unit name from SensorBusinessLogic. The caller reads the result in grams through
 * GetGreaseQtyInGram. Both buttons set DialogResult, so the form closes without click handlers.
 */
using System;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Asks for a grease quantity by hand, in the grease unit of the default settings.
    /// </summary>
    public partial class frmGreaseQty : Form
    {
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private Label lblQty;
        private Label lblUnit;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtQty;
        private Infragistics.Win.Misc.UltraButton cmdOK;
        private Infragistics.Win.Misc.UltraButton cmdCancel;

        public frmGreaseQty(double GreaseQty)
        {
            InitializeComponent();
            // The editor accepts 0 to 9999.99.
            txtQty.Value = GreaseQty;
            lblUnit.Text = SensorBusinessLogic.GreaseMeasureUnit();
        }

        private void InitializeComponent()
        {
            lblQty = new Label { Text = _ResManager.GetString("String110", BLShared.CurrentUICulture), Left = 12, Top = 15, Width = 110 };
            txtQty = new Infragistics.Win.UltraWinEditors.UltraNumericEditor { Name = "txtQty", Left = 125, Top = 12, Width = 80, NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double, MinValue = 0, MaxValue = 9999.99D };
            lblUnit = new Label { Left = 210, Top = 15, Width = 40 };
            cmdOK = new Infragistics.Win.Misc.UltraButton { Name = "cmdOK", Text = _ResManager.GetString("String107", BLShared.CurrentUICulture), Left = 94, Top = 50, Width = 75, DialogResult = DialogResult.OK };
            cmdCancel = new Infragistics.Win.Misc.UltraButton { Name = "cmdCancel", Text = _ResManager.GetString("String108", BLShared.CurrentUICulture), Left = 175, Top = 50, Width = 75, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblQty, txtQty, lblUnit, cmdOK, cmdCancel });
            Text = _ResManager.GetString("String110", BLShared.CurrentUICulture);
            ClientSize = new System.Drawing.Size(262, 85);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
        }

        /// <summary>
        /// The quantity entered, in grams.
        /// </summary>
        public double GetGreaseQtyInGram()
        {
            // Converts the value shown in the dialog's unit before returning it. This should be
            // read only after OK, because the method does not check which button closed the form.
            return MeasurementBusinessLogic.ConvertGreaseValue(Convert.ToDouble(txtQty.Value), true);
        }
    }
}
