using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Login;
using UltraWave_Suite.Node;
using UltraWave_Suite.SurveyList;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite
{
    /// <summary>
    /// The survey lists of the main window: the SDT270 and IXVILIO list trees and the "add to
    /// list" menu of the measurement grid.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Fills the tree with the current database's lists of the tree's kind (utIXVILIO: IXVILIO
        /// lists, utSDT270: SDT270 lists), each with the names of the nodes it holds, in order.
        /// </summary>
        public void FillSurveyList(UltraTree SurveyTree)
        {
            try
            {
                SurveyTree.Nodes.Clear();
                if (!BLShared.CurrentDatabaseID.HasValue)
                    return;

                SurveyListBusinessLogic oSurveyListBL = new SurveyListBusinessLogic(SurveyTreeType(SurveyTree));
                foreach (SurveyList.SurveyList survey in oSurveyListBL.RetriveEntireSurveyList())
                {
                    UltraTreeNode listNode = SurveyTree.Nodes.Add("L" + survey.ListID, survey.ListName);
                    foreach (SurveyListItem item in survey.SurveyListItems)
                    {
                        NodeView node;
                        if (NodeBusinessLogic.TreeNodes.TryGetValue(item.TreeNodeID, out node))
                            listNode.Nodes.Add("I" + item.ItemID, node.NodeName);
                    }
                }
                SurveyTree.ExpandAll();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "FillSurveyList(UltraTree SurveyTree)");
            }
        }

        /// <summary>
        /// Builds the grid's "add to list" menu from the current database's SDT270 and IXVILIO
        /// lists; each item adds the selected rows to its list.
        /// </summary>
        public void LoadAndCreate_AddToListMeanu()
        {
            try
            {
                FillAddToListMenu(tsmiAddToSDT270List, SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270);
                FillAddToListMenu(tsmiAddToIXVILIOList, SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "LoadAndCreate_AddToListMeanu()");
            }
        }

        private void FillAddToListMenu(ToolStripMenuItem Menu, SurveyListBusinessLogic.SurveyListTypes SurveyListType)
        {
            Menu.DropDownItems.Clear();
            if (BLShared.CurrentDatabaseID.HasValue)
            {
                foreach (SurveyList.SurveyList survey in new SurveyListBusinessLogic(SurveyListType).RetriveEntireSurveyList())
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(survey.ListName);
                    item.Tag = survey;
                    item.Click += new EventHandler(tsmiSurveyList_Click);
                    Menu.DropDownItems.Add(item);
                }
            }
            Menu.Enabled = Menu.DropDownItems.Count > 0;
        }

        /// <summary>
        /// Adds the selected rows to the list of the menu item: the measurement points to an
        /// SDT270 list, their parents (each once) to an IXVILIO list.
        /// </summary>
        private void tsmiSurveyList_Click(object sender, EventArgs e)
        {
            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;

                SurveyList.SurveyList survey = (SurveyList.SurveyList)((ToolStripItem)sender).Tag;
                List<string> lstNodeIDs = SelectedSurveyNodeIDs(survey.ListType);
                if (lstNodeIDs.Count == 0)
                {
                    string msgNoMeasureSelect = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                    string capNoMeasureSelect = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);
                    MessageBox.Show(msgNoMeasureSelect, capNoMeasureSelect, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                SurveyListBusinessLogic oSurveyListBL = new SurveyListBusinessLogic(survey.ListType);
                if (survey.ListType == SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO)
                {
                    if (oSurveyListBL.SaveSurveyListItemsForSurvey170(survey.ListID.Value, lstNodeIDs.ToArray()))
                        FillSurveyList(utIXVILIO);
                }
                else if (oSurveyListBL.SaveSurveyListItemsForSurvey270(survey.ListID.Value, lstNodeIDs.ToArray()))
                    FillSurveyList(utSDT270);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "tsmiSurveyList_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// The CategoryIDs of the visible selected rows, or for IXVILIO the distinct parents of
        /// their measurement points, as the bottom pane collects them.
        /// </summary>
        private List<string> SelectedSurveyNodeIDs(SurveyListBusinessLogic.SurveyListTypes SurveyListType)
        {
            List<string> lstNodeIDs = new List<string>();
            for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
            {
                if (ugMeasurementList.Rows[i].Hidden || !ugMeasurementList.Rows[i].Selected)
                    continue;
                string sCategoryID = ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString();
                if (SurveyListType == SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270)
                {
                    lstNodeIDs.Add(sCategoryID);
                    continue;
                }
                CategoryView oCategory = NodeBusinessLogic.TreeNodes[Convert.ToInt32(sCategoryID)] as CategoryView;
                if (oCategory != null && lstNodeIDs.IndexOf(oCategory.ParentID.ToString()) < 0)
                    lstNodeIDs.Add(oCategory.ParentID.ToString());
            }
            return lstNodeIDs;
        }

        private SurveyListBusinessLogic.SurveyListTypes SurveyTreeType(UltraTree SurveyTree)
        {
            return SurveyTree == utIXVILIO ? SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO : SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270;
        }
    }
}
