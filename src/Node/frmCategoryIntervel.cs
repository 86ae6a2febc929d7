/*
 * A fixed-size dialog that collects an interval number and a unit for the selected points. The
 * caller reads CurrentStatus and CurrentCategoryDetail after it closes. Save checks the number,
 * builds a CategoryDetail holding only the interval fields and marks the status completed. Escape
 * closes the dialog with no change to either value.
 */
using System;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Asks for one reading interval (a number and its unit) for the selected measurement points.
    /// </summary>
    public partial class frmCategoryIntervel : Form
    {
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Stays None unless Save succeeds, so closing with Escape or the window button reads as
        /// cancelled.
        /// </summary>
        private BLShared.UIStatus _CurrentStatus = BLShared.UIStatus.None;
        /// <summary>
        /// Stays null until a valid save.
        /// </summary>
        private CategoryDetail _CurrentCategoryDetail;
        private Label lblIntervel;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtIntervel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbIntervelType;
        private Infragistics.Win.Misc.UltraButton cmdSave;

        public frmCategoryIntervel()
        {
            InitializeComponent();
            // Items in enum order, so the value of each is its CategoryIntervels value.
            cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Hour.GetHashCode(), _ResManager.GetString("String77", BLShared.CurrentUICulture));
            // An enum's GetHashCode returns its underlying value, so these values are 0 to 3 and
            // match the item indexes.
            cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Day.GetHashCode(), _ResManager.GetString("String78", BLShared.CurrentUICulture));
            cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Week.GetHashCode(), _ResManager.GetString("String79", BLShared.CurrentUICulture));
            cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Month.GetHashCode(), _ResManager.GetString("String80", BLShared.CurrentUICulture));
            // Index 3 is Month, so Month is the default unit.
            cmbIntervelType.SelectedIndex = NodeBusinessLogic.CategoryIntervels.Month.GetHashCode();
        }

        private void InitializeComponent()
        {
            lblIntervel = new Label { Text = _ResManager.GetString("String111", BLShared.CurrentUICulture), Left = 12, Top = 15, Width = 80 };
            txtIntervel = new Infragistics.Win.UltraWinEditors.UltraNumericEditor { Name = "txtIntervel", Left = 95, Top = 12, Width = 60, MinValue = 1, MaxValue = 9999, Nullable = true };
            cmbIntervelType = new Infragistics.Win.UltraWinEditors.UltraComboEditor { Name = "cmbIntervelType", Left = 160, Top = 12, Width = 90 };
            cmdSave = new Infragistics.Win.Misc.UltraButton { Name = "cmdSave", Text = _ResManager.GetString("String107", BLShared.CurrentUICulture), Left = 175, Top = 45, Width = 75 };
            cmdSave.Click += new EventHandler(cmdSave_Click);
            Controls.AddRange(new Control[] { lblIntervel, txtIntervel, cmbIntervelType, cmdSave });
            Text = _ResManager.GetString("String112", BLShared.CurrentUICulture);
            ClientSize = new System.Drawing.Size(262, 80);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        public BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        /// <summary>
        /// The interval and its unit, once saved.
        /// </summary>
        public CategoryDetail CurrentCategoryDetail
        {
            get { return _CurrentCategoryDetail; }
        }

        /// <summary>
        /// An interval of at least 1 is required.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // The editor allows an empty value and reports it as null or DBNull. Both, and
            // anything under 1, show a warning and leave the dialog open.
            if (txtIntervel.Value == null || txtIntervel.Value is DBNull || Convert.ToInt32(txtIntervel.Value) < 1)
            {
                MessageBox.Show(_ResManager.GetString("String113", BLShared.CurrentUICulture), _ResManager.GetString("String112", BLShared.CurrentUICulture),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _CurrentCategoryDetail = new CategoryDetail();
            _CurrentCategoryDetail.CategoryIntervel = Convert.ToInt32(txtIntervel.Value);
            // The combo's value is the enum's number, so it casts straight back to
            // CategoryIntervels.
            _CurrentCategoryDetail.IntervelType = (NodeBusinessLogic.CategoryIntervels)Convert.ToInt32(cmbIntervelType.Value);
            _CurrentStatus = BLShared.UIStatus.Completted;
            Close();
        }
    }
}
