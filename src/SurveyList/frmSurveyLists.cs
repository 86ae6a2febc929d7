/*
 * Fills a combo with the survey lists of the given kind, keyed by list id and showing names, and
 * preselects the first. On Add it checks that a list is chosen, then passes the node ids given at
 * construction to the save method matching the kind: the 170 method for Survey_IXVILIO, the 270
 * method for any other kind. CurrentStatus becomes Completted only when that save reports success,
 * and errors are rethrown as SDTException.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SurveyList
{
    /// <summary>
    /// Adds the given nodes to an existing survey list of the given kind, chosen from the lists of
    /// the current database: measurement points to an SDT270 list, parent nodes to an IXVILIO list.
    /// </summary>
    public partial class frmSurveyLists : Form
    {
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.SurveyList.SurveyListStrings", Assembly.GetExecutingAssembly());
        private SurveyListBusinessLogic.SurveyListTypes _SurveyListType;
        private SurveyListBusinessLogic _SurveyListBL;
        private string[] _NodeIDs;

        public frmSurveyLists(SurveyListBusinessLogic.SurveyListTypes SurveyListType, string[] NodeIDs)
        {
            InitializeComponent();
            _SurveyListType = SurveyListType;
            _SurveyListBL = new SurveyListBusinessLogic(SurveyListType);
            _NodeIDs = NodeIDs;
            CurrentStatus = BLShared.UIStatus.None;

            // Each item's value is the list id, which btnAdd_Click converts back to an int; the
            // name is the text shown.
            foreach (SurveyList survey in _SurveyListBL.RetriveEntireSurveyList())
                cmbSurveyLists.Items.Add(survey.ListID, survey.ListName);
            // With no lists the combo stays unselected, so Value is null and Add shows the String4
            // error.
            if (cmbSurveyLists.Items.Count > 0)
                cmbSurveyLists.SelectedIndex = 0;
        }

        /// <summary>
        /// Completted once the nodes are added to the list chosen.
        /// </summary>
        public BLShared.UIStatus CurrentStatus { get; private set; }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the error from an earlier attempt so only the current check's message
                // shows.
                errSurveyLists.SetError(cmbSurveyLists, string.Empty);
                if (cmbSurveyLists.Value == null)
                {
                    errSurveyLists.SetError(cmbSurveyLists, _ResManager.GetString("String4", BLShared.CurrentUICulture));
                    return;
                }

                int listID = Convert.ToInt32(cmbSurveyLists.Value);
                bool saved = _SurveyListType == SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO
                    ? _SurveyListBL.SaveSurveyListItemsForSurvey170(listID, _NodeIDs)
                    : _SurveyListBL.SaveSurveyListItemsForSurvey270(listID, _NodeIDs);
                if (saved)
                    CurrentStatus = BLShared.UIStatus.Completted;
                // Closes even when the save returned false; the caller then sees CurrentStatus
                // still None.
                Close();
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "frmSurveyLists", "btnAdd_Click(object sender, EventArgs e)");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
