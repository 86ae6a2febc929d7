/*
 * Dispatches clicks on the bottom explorer-bar pane to filter, measurement-parameter, alarm,
 * survey-list, interval and trending actions for the measurement grid. Each case first checks the
 * current user's rights through LoginUserManager. Most cases then gather CategoryID values from
 * rows of ugMeasurementList into one string list and open a modal form, going on only when that
 * form reports UIStatus.Completted. After alarm changes, static refresh methods in
 * MeasurementBusinessLogic and NodeBusinessLogic run once per category, and then the database tree
 * is redrawn; survey actions instead refill a survey tree. Any exception raised during the
 * dispatch goes to DisplayException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.Login;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.MeasurementParameter;
using UltraWave_Suite.Node;
using UltraWave_Suite.SurveyList;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs when an item of the bottom pane group is clicked, and e.Item.Key picks the action.
        /// A failed rights check ends the click with return, while other stops use break; both
        /// leave the handler without further work, because nothing follows the switch except the
        /// catch block.
        /// </summary>
        private void ueBottomPaneGroup_ItemClick(object sender, ItemEventArgs e)
        {
            // Wraps the whole dispatch so that a failed integer conversion, a missing cell or a
            // business-logic error is reported through DisplayException instead of leaving the
            // event handler.
            try
            {
                // Every action depends on an active tree node, so nothing runs without one.
                if (utMainTree.ActiveNode == null)
                    return;

                // Holds category IDs as strings and starts empty on each click. Each case fills it
                // in its own way: every visible row, only visible selected rows, or distinct
                // parent IDs. A click whose key matches no case leaves it unused.
                List<string> lstCategoryIDs = new List<string>();

                string sClickedItemKey = e.Item.Key;

                switch (sClickedItemKey)
                {
                    #region Filter Measurement

                    // This case needs only Read rights because it changes no data; it shows the
                    // filter panel and moves keyboard focus to its text box.
                    case "kFilter":

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read))
                            return;

                        pDavFilter.Visible = true;
                        txtDavFilter.Focus();
                        break;

                    #endregion Filter Measurement

                    #region Measurement parameters

                    // The dialog is shown modally, so LoadMeasurements runs only after it closes.
                    // A dialog that ends with any status other than Completted leaves the grid as
                    // it is.
                    case "kParameters":

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write)) //Delete, Edit and Update Functions.--
                            return;

                        frmMesParameter oFrm = new frmMesParameter();
                        oFrm.ShowDialog();

                        if (oFrm.CurrentStatus != BLShared.UIStatus.Completted)
                            break;

                        LoadMeasurements();
                        break;

                    #endregion Measurement parameters

                    #region Alarms

                    // This case takes every row that is not hidden, whether selected or not, so
                    // the category alarm form receives all categories currently shown in the grid.
                    // When no row is visible, no form opens and no warning appears.
                    case "kPointsonAlarm":

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write)) //Delete, Edit and Update Functions.--
                            return;

                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden)
                            {
                                // The cell value is turned into a string before it is stored. A
                                // null CategoryID value would throw here and be reported by the
                                // catch block.
                                lstCategoryIDs.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                            }
                        }
                        if (lstCategoryIDs.Count > 0)
                        {
                            // The form receives the collected IDs as an array and this main form
                            // as its second argument.
                            frmCategoryAlarm oForm = new frmCategoryAlarm(lstCategoryIDs.ToArray(), this);
                            oForm.ShowDialog();
                        }
                        break;

                    #endregion Alarms

                    #region Attach Alarm

                    // Attaches an existing alarm to the visible, selected rows. The steps run in
                    // this order: all categories must pass CategoriesAttachWithSameSensor, none
                    // may have an extended sensor, the alarm form opens in AttachAlarm mode, and
                    // only a completed form leads to the refresh.
                    case "kAttachwithExisting":

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                            {
                                lstCategoryIDs.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                            }
                        }
                        if (lstCategoryIDs.Count > 0)
                        {
                            NodeBusinessLogic oBL = new NodeBusinessLogic();
                            // When the same-sensor check returns false, the action ends here. This
                            // handler shows no message of its own in that case.
                            if (!oBL.CategoriesAttachWithSameSensor(lstCategoryIDs.ToArray()))
                                break;

                            bool isExtedned = false;
                            // Looks up each ID in NodeBusinessLogic.TreeNodes and stops at the
                            // first category whose sensor has IsExtended set. One such category
                            // among, for example, three selected rows is enough to block the
                            // attach for all three.
                            for (int n = 0; n < lstCategoryIDs.Count; n++)
                            {
                                if ((NodeBusinessLogic.TreeNodes[Convert.ToInt32(lstCategoryIDs[n])] as CategoryView).CategorySensor.IsExtended)
                                {
                                    isExtedned = true;
                                    break;
                                }
                            }

                            // The warning is shown and the case ends before the alarm form opens,
                            // so no alarm is attached to any of the selected categories.
                            if (isExtedned)
                            {
                                string capExtNotAllAlrmCpHeader = _ResManager.GetString("String1", BLShared.CurrentUICulture);
                                string msgExtNotAllAlrmCpMessage = _ResManager.GetString("String2", BLShared.CurrentUICulture);
                                // The message text is read from resource "String2" and the caption
                                // from "String1".
                                MessageBox.Show(msgExtNotAllAlrmCpMessage, capExtNotAllAlrmCpHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }

                            //-// Get current database key
                            var iDataBaseKey = Convert.ToInt32(BLShared.CurrentDatabaseID);

                            // The database key was read before this dialog opens. That same key is
                            // later passed to DisplayDefaultDatabaseTree.
                            frmAlarm oForm = new frmAlarm(lstCategoryIDs.ToArray(), AlarmBusinessLogic.AlarmUIModes.AttachAlarm);
                            oForm.ShowDialog();

                            // A cancelled or unfinished form ends the case here and skips every
                            // refresh below.
                            if (oForm.CurrentStatus != BLShared.UIStatus.Completted)
                                break;

                            //-// Refresh grids
                            for (int rCount = 0; rCount < lstCategoryIDs.Count; rCount++)
                            {
                                // For each affected category, the measurement views, the alarm
                                // level and the node alarm are refreshed in that order, all by the
                                // integer category ID. The whole tree is redrawn only once, after
                                // the loop.
                                MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(lstCategoryIDs[rCount]));
                                MeasurementBusinessLogic.RefreshAlarmLevel(Convert.ToInt32(lstCategoryIDs[rCount]));
                                NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(lstCategoryIDs[rCount]));
                            }
                            DisplayDefaultDatabaseTree(iDataBaseKey);                            
                        }
                        else
                        {
                            // Reached when no visible row is selected. The message and caption
                            // come from resource keys, read in the current UI culture.
                            string msgNoMeasureSelect = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                            string capNoMeasureSelect = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);
                            MessageBox.Show(msgNoMeasureSelect, capNoMeasureSelect, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;

                    // Runs the same checks, warning and refresh as the kAttachwithExisting case,
                    // line for line. The only change is that the alarm form opens in AttachWithNew
                    // mode, so a change to this sequence has to be made in both cases to keep them
                    // alike.
                    case "kAttachwithNew":

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                            {
                                lstCategoryIDs.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                            }
                        }
                        if (lstCategoryIDs.Count > 0)
                        {
                            NodeBusinessLogic oBL = new NodeBusinessLogic();
                            // As in the existing-alarm case, a failed same-sensor check ends the
                            // action without a message from this handler.
                            if (!oBL.CategoriesAttachWithSameSensor(lstCategoryIDs.ToArray()))
                                break;

                            bool isExtedned = false;
                            // Stops at the first extended sensor. A single extended category
                            // blocks the whole selection.
                            for (int n = 0; n < lstCategoryIDs.Count; n++)
                            {
                                if ((NodeBusinessLogic.TreeNodes[Convert.ToInt32(lstCategoryIDs[n])] as CategoryView).CategorySensor.IsExtended)
                                {
                                    isExtedned = true;
                                    break;
                                }
                            }

                            if (isExtedned)
                            {
                                string capExtNotAllAlrmCpHeader = _ResManager.GetString("String1", BLShared.CurrentUICulture);
                                string msgExtNotAllAlrmCpMessage = _ResManager.GetString("String2", BLShared.CurrentUICulture);
                                MessageBox.Show(msgExtNotAllAlrmCpMessage, capExtNotAllAlrmCpHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }

                            //-// Get current database key
                            var iDataBaseKey = Convert.ToInt32(BLShared.CurrentDatabaseID);

                            // AttachWithNew is the only difference from the existing-alarm case in
                            // what the alarm form receives.
                            frmAlarm oForm = new frmAlarm(lstCategoryIDs.ToArray(), AlarmBusinessLogic.AlarmUIModes.AttachWithNew);
                            oForm.ShowDialog();

                            // A form that does not complete skips the per-category refresh and the
                            // tree redraw.
                            if (oForm.CurrentStatus != BLShared.UIStatus.Completted)
                                break;


                            //-// Refresh grids
                            for (int rCount = 0; rCount < lstCategoryIDs.Count; rCount++)
                            {
                                // Each category's views, alarm level and node alarm are refreshed
                                // before the tree is redrawn once below.
                                MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(lstCategoryIDs[rCount]));
                                MeasurementBusinessLogic.RefreshAlarmLevel(Convert.ToInt32(lstCategoryIDs[rCount]));
                                NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(lstCategoryIDs[rCount]));
                            }
                            DisplayDefaultDatabaseTree(iDataBaseKey);

                        }
                        else
                        {
                            string msgNoMeasureSelect = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                            string capNoMeasureSelect = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);
                            MessageBox.Show(msgNoMeasureSelect, capNoMeasureSelect, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;

                    #endregion Attach Alarm

                    #region Detch Alarm

                    // Removes all alarms from each visible, selected category. It acts only after
                    // the user answers Yes to a confirmation; any other answer leaves everything
                    // unchanged.
                    case "kDetachAll":

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                            {
                                lstCategoryIDs.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                            }
                        }
                        if (lstCategoryIDs.Count > 0)
                        {
                            NodeBusinessLogic oBL = new NodeBusinessLogic();

                            string msgDetachAlrms = _ResManager.GetString("z_msgdetachalarms", BLShared.CurrentUICulture);
                            string capDetachAlrm = _ResManager.GetString("z_capdetachalarms", BLShared.CurrentUICulture);
                            // The confirmation comes after the selection check, so the user is
                            // asked only when there is at least one category to detach.
                            if (MessageBox.Show(msgDetachAlrms, capDetachAlrm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                break;

                            //-// Get current database key
                            var iDataBaseKey = Convert.ToInt32(BLShared.CurrentDatabaseID);

                            // One AlarmBusinessLogic instance serves the whole loop below.
                            AlarmBusinessLogic oAlarmBL = new AlarmBusinessLogic();

                            for (int rCount = 0; rCount < lstCategoryIDs.Count; rCount++)
                            {
                                // Each category is detached on its own. Views are refreshed only
                                // where DetachAllAlarms returned true, and a false result for one
                                // category does not stop the loop, so the remaining categories are
                                // still processed.
                                if (oAlarmBL.DetachAllAlarms(Convert.ToInt32(lstCategoryIDs[rCount])))
                                {
                                    MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(lstCategoryIDs[rCount]));
                                    MeasurementBusinessLogic.RefreshAlarmLevel(Convert.ToInt32(lstCategoryIDs[rCount]));
                                    NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(lstCategoryIDs[rCount]));
                                }
                            }

                            // The tree is redrawn once after the loop, even if no detach
                            // succeeded.
                            DisplayDefaultDatabaseTree(iDataBaseKey);
                        }
                        else
                        {
                            string msgNoMeasureSelect = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                            string capNoMeasureSelect = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);
                            MessageBox.Show(msgNoMeasureSelect, capNoMeasureSelect, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;

                    #endregion Detch Alarm

                    #region SDT 270 Survey

                    // Adds the visible, selected categories to an existing list of type
                    // Survey_SDT270. When CurrentDatabaseID has no value, the case ends before any
                    // row is read and shows no message.
                    case "kAttachwithExistingList":

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        if (!BLShared.CurrentDatabaseID.HasValue)
                            break;

                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                            {
                                lstCategoryIDs.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                            }
                        }
                        if (lstCategoryIDs.Count > 0)
                        {
                            // The selected category IDs themselves go to frmSurveyLists, together
                            // with the list type.
                            frmSurveyLists oSurveyLists = new frmSurveyLists(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270,
                                                                             lstCategoryIDs.ToArray());

                            oSurveyLists.ShowDialog();
                            // utSDT270 is refilled only when the list form reports Completted.
                            if (oSurveyLists.CurrentStatus != BLShared.UIStatus.Completted)
                                break;

                            FillSurveyList(utSDT270);
                        }
                        else
                        {
                            string msgNoMeasureSelect = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                            string capNoMeasureSelect = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);
                            MessageBox.Show(msgNoMeasureSelect, capNoMeasureSelect, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;

                    // Follows the same flow as the kAttachwithExistingList case, for the
                    // Survey_IXVILIO list type. It collects distinct parent category IDs instead
                    // of the selected rows' own IDs.
                    case "k170AddExistingSurvey":

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        if (!BLShared.CurrentDatabaseID.HasValue)
                            break;

                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                            {
                                // Looks up the row's tree node by its CategoryID. The as-cast
                                // gives null when that node is not a CategoryView.
                                CategoryView oCategory =
                                    NodeBusinessLogic.TreeNodes[
                                        Convert.ToInt32(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString())] as
                                    CategoryView;

                                //-// Attach parent category ID.
                                if (oCategory != null)
                                {
                                    // The IXVILIO lists take the parent category of each selected
                                    // row, not the row's own category. Several rows under one
                                    // parent therefore add that parent only once; for example,
                                    // rows 12 and 13 under parent 5 give the list {"5"}. Rows
                                    // whose tree node is not a CategoryView are skipped.
                                    if (lstCategoryIDs.IndexOf(oCategory.ParentID.ToString()) < 0)
                                        lstCategoryIDs.Add(oCategory.ParentID.ToString());
                                }
                            }
                        }
                        // Reaching this check requires at least one selected row whose node is a
                        // CategoryView. Selected rows of any other node type add nothing, so with
                        // no CategoryView row the warning is shown.
                        if (lstCategoryIDs.Count > 0)
                        {
                            frmSurveyLists oSurveyLists = new frmSurveyLists(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO,
                                                                        lstCategoryIDs.ToArray());

                            oSurveyLists.ShowDialog();
                            if (oSurveyLists.CurrentStatus != BLShared.UIStatus.Completted)
                                break;

                            // The IXVILIO tree is refilled, not the SDT270 tree refreshed in the
                            // earlier survey case.
                            FillSurveyList(utIXVILIO);
                        }
                        else
                        {

                            string msgNoMeasureSelect = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                            string capNoMeasureSelect = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);
                            MessageBox.Show(msgNoMeasureSelect, capNoMeasureSelect, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;

                    // Creates a new Survey_SDT270 list and fills it with the selected categories.
                    // frmSurveyList creates the list. The items are written afterwards by
                    // SaveSurveyListItemsForSurvey270 under the form's LastSavedListID, so that
                    // form must complete before the save is attempted.
                    case "kAttachwithNewList":

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        if (!BLShared.CurrentDatabaseID.HasValue)
                            break;

                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                            {
                                lstCategoryIDs.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                            }
                        }
                        if (lstCategoryIDs.Count > 0)
                        {
                            frmSurveyList oFrmSurveyList = new frmSurveyList(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270);
                            // The business-logic object is created before the dialog but is used
                            // only after the form completes.
                            SurveyListBusinessLogic oSurveyListBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270);

                            oFrmSurveyList.ShowDialog();
                            if (oFrmSurveyList.CurrentStatus != BLShared.UIStatus.Completted)
                                break;

                            // LastSavedListID is converted to int for the save. If the save
                            // returns false, neither the survey tree nor the add-to-list menu is
                            // refreshed.
                            if (!oSurveyListBL.SaveSurveyListItemsForSurvey270(Convert.ToInt32(oFrmSurveyList.LastSavedListID), lstCategoryIDs.ToArray()))
                                break;

                            FillSurveyList(utSDT270);
                            // The add-to-list menu is rebuilt after a new list is created. The
                            // existing-list cases above refill only the survey tree.
                            LoadAndCreate_AddToListMeanu();
                        }
                        else
                        {
                            string msgNoMeasureSelect = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                            string capNoMeasureSelect = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);
                            MessageBox.Show(msgNoMeasureSelect, capNoMeasureSelect, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;

                    // Counterpart of the kAttachwithNewList case for Survey_IXVILIO. It collects
                    // distinct parent IDs, creates a new list through frmSurveyList, and then
                    // stores those parents with SaveSurveyListItemsForSurvey170 under
                    // LastSavedListID.
                    case "k170AddtoNewSurvey":

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        if (!BLShared.CurrentDatabaseID.HasValue)
                            break;

                        // The loop and the parent lookup match the k170AddExistingSurvey case.
                        // Only rows whose node is a CategoryView add a parent ID.
                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                            {
                                CategoryView oCategory =
                                    NodeBusinessLogic.TreeNodes[
                                        Convert.ToInt32(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString())] as
                                    CategoryView;

                                //-// Attach parent category ID.
                                if (oCategory != null)
                                {
                                    // As in the existing-list case, only distinct parent category
                                    // IDs are collected. The IXVILIO save below receives parents,
                                    // while the SDT270 save receives the selected categories
                                    // themselves.
                                    if (lstCategoryIDs.IndexOf(oCategory.ParentID.ToString()) < 0)
                                        lstCategoryIDs.Add(oCategory.ParentID.ToString());
                                }
                            }
                        }
                        if (lstCategoryIDs.Count > 0)
                        {
                            frmSurveyList oFrmSurveyList = new frmSurveyList(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                            SurveyListBusinessLogic oSurveyListBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);

                            // The dialog has to complete before LastSavedListID is read for the
                            // save below.
                            oFrmSurveyList.ShowDialog();
                            if (oFrmSurveyList.CurrentStatus != BLShared.UIStatus.Completted)
                                break;

                            // A false save result ends the case before the IXVILIO tree and the
                            // add-to-list menu are refreshed.
                            if (!oSurveyListBL.SaveSurveyListItemsForSurvey170(Convert.ToInt32(oFrmSurveyList.LastSavedListID), lstCategoryIDs.ToArray()))
                                break;

                            FillSurveyList(utIXVILIO);
                            LoadAndCreate_AddToListMeanu();
                        }
                        else
                        {
                            string msgNoMeasureSelect = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                            string capNoMeasureSelect = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);
                            MessageBox.Show(msgNoMeasureSelect, capNoMeasureSelect, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;

                        #endregion SDT 270 Survey

                    #region Others

                    // Sets one interval for every visible, selected category. The interval form
                    // supplies the value and its type through CurrentCategoryDetail.
                    case "kSetInterval":

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                            {
                                lstCategoryIDs.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                            }
                        }
                        if (lstCategoryIDs.Count > 0)
                        {
                            frmCategoryIntervel oForm = new frmCategoryIntervel();
                            oForm.ShowDialog();

                            // A cancelled interval form ends the case before any update.
                            if (oForm.CurrentStatus != BLShared.UIStatus.Completted)
                                break;

                            NodeBusinessLogic oBL = new NodeBusinessLogic();
                            // The interval is converted to int and applied to the whole ID list in
                            // one call. This case refreshes no grid or tree afterwards.
                            oBL.UpdateCategoryIntervels(Convert.ToInt32(oForm.CurrentCategoryDetail.CategoryIntervel),
                                                        oForm.CurrentCategoryDetail.IntervelType,
                                                        lstCategoryIDs);
                        }
                        else
                        {
                            string msgNoMeasureSelect = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                            string capNoMeasureSelect = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);
                            MessageBox.Show(msgNoMeasureSelect, capNoMeasureSelect, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;

                    #endregion Others

                    #region Basic trending

                    // Opens the trend graph for exactly one selected row, with no domain graph and
                    // no special FFT function.
                    case "kBasicTrending":

                        if (utMainTree.ActiveNode == null) //-// No measurements selected
                            return;

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read)) //-// Don't have right to see trending
                            return;

                        // With zero or several selected rows the click does nothing and shows no
                        // message.
                        if (ugMeasurementList.Selected.Rows.Count != 1) //-// Only allow for the single selection
                            break;

                        LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()), DomainGraphBusinessLogic.DomainGraphs.None, frmDynamicTrending.SpecialFFTFunction.None);
                        break;

                    #endregion Basic trending

                    #region wav, flac trending

                    // Opens the time-domain graph for exactly one selected row. The row's band
                    // decides which LoadGraph overload runs.
                    case "kTimeDomain":

                        if (utMainTree.ActiveNode == null) //-// No measurements selected
                            return;

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read)) //-// Don't have right to see trending
                            return;

                        if (ugMeasurementList.Selected.Rows.Count != 1) //-// Only allow for the single selection
                            break;

                        // Rows of the ExtMeasureViewList or AcceleroDynamicMeasureViewList bands
                        // use the LoadGraph overload that also takes a MeasurementID; rows of
                        // other bands pass only the category ID.
                        if (ugMeasurementList.Selected.Rows[0].Band.Key == "ExtMeasureViewList" ||
                            ugMeasurementList.Selected.Rows[0].Band.Key == "AcceleroDynamicMeasureViewList")
                        {
                            // The category ID is read from the selected row, while the
                            // MeasurementID is read from the grid's ActiveRow.
                            LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()),
                                Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString()), DomainGraphBusinessLogic.DomainGraphs.TimeDomain, frmDynamicTrending.SpecialFFTFunction.None);
                        }
                        else
                        {
                            LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()), DomainGraphBusinessLogic.DomainGraphs.TimeDomain, frmDynamicTrending.SpecialFFTFunction.None);
                        }
                        break;

                    // Works like the kTimeDomain case but asks for FreqDomain. Here the
                    // single-selection test wraps the branch instead of breaking early, with the
                    // same result: any other selection count does nothing.
                    case "kFrequencyDomain":

                        if (utMainTree.ActiveNode == null) //-// No measurements selected
                            return;

                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read)) //-// Don't have right to see trending
                            return;

                        if (ugMeasurementList.Selected.Rows.Count == 1)
                        {
                            if (ugMeasurementList.Selected.Rows[0].Band.Key == "ExtMeasureViewList" ||
                                ugMeasurementList.Selected.Rows[0].Band.Key == "AcceleroDynamicMeasureViewList")
                            {
                                // As in the time-domain case, the MeasurementID comes from
                                // ActiveRow and the category ID from the selected row.
                                LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()),
                                    Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString()), DomainGraphBusinessLogic.DomainGraphs.FreqDomain, frmDynamicTrending.SpecialFFTFunction.None);
                            }
                            else
                            {
                                LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()), DomainGraphBusinessLogic.DomainGraphs.FreqDomain, frmDynamicTrending.SpecialFFTFunction.None);
                            }
                        }
                        break;

                    #endregion wav, flac trending
                }
            }
            catch (Exception ex)
            {
                // The second argument names this handler, so the reported exception identifies the
                // click handler where it arose.
                DisplayException(ex, "ueBottomPaneGroup_ItemClick(object sender, ItemEventArgs e)");
            }
        }
    }
}
