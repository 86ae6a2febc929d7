using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SurveyList
{
    /// <summary>
    /// Creates a new, empty survey list of the given kind in the current database; the caller
    /// then adds its entries under LastSavedListID.
    /// </summary>
    public partial class frmSurveyList : Form
    {
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.SurveyList.SurveyListStrings", Assembly.GetExecutingAssembly());
        private SurveyListBusinessLogic _SurveyListBL;

        public frmSurveyList(SurveyListBusinessLogic.SurveyListTypes SurveyListType)
        {
            InitializeComponent();
            _SurveyListBL = new SurveyListBusinessLogic(SurveyListType);
            CurrentStatus = BLShared.UIStatus.None;
        }

        /// <summary>
        /// Completted once the list is saved.
        /// </summary>
        public BLShared.UIStatus CurrentStatus { get; private set; }

        /// <summary>
        /// The id of the list saved, null until then.
        /// </summary>
        public int? LastSavedListID { get; private set; }

        /// <summary>
        /// Saves the list under the name typed; an empty name or one another list has is refused
        /// and the dialog stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                errSurveyName.SetError(txtSurveyName, string.Empty);
                if (!_SurveyListBL.ValidateSurveyName(txtSurveyName.Text))
                {
                    string key = string.IsNullOrWhiteSpace(txtSurveyName.Text) ? "String1" : "String2";
                    errSurveyName.SetError(txtSurveyName, _ResManager.GetString(key, BLShared.CurrentUICulture));
                    return;
                }
                LastSavedListID = _SurveyListBL.SaveSurveyList(txtSurveyName.Text);
                CurrentStatus = BLShared.UIStatus.Completted;
                Close();
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "frmSurveyList", "btnSave_Click(object sender, EventArgs e)");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
