using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Resources;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SurveyList
{
    /// <summary>
    /// Survey lists of one kind: SDT270 lists visit measurement points, IXVILIO lists visit the
    /// parent nodes of measurement points. The handheld code reads and writes whole lists.
    /// </summary>
    public partial class SurveyListBusinessLogic
    {
        /// <summary>
        /// The kind of a list, stored in para_one of tbl_mast_lists.
        /// </summary>
        public enum SurveyListTypes
        {
            Survey_SDT270 = 0,
            Survey_IXVILIO = 1
        }

        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.SurveyList.SurveyListStrings", Assembly.GetExecutingAssembly());
        private SurveyListDataAccess _DataAccess = new SurveyListDataAccess();
        private SurveyListTypes _SurveyListType;

        public SurveyListBusinessLogic(SurveyListTypes SurveyListType)
        {
            _SurveyListType = SurveyListType;
        }

        #region Lists of the current database

        /// <summary>
        /// True when the name can be given to a new list: not empty and not used by another list
        /// of this kind in the current database.
        /// </summary>
        public bool ValidateSurveyName(string SurveyName)
        {
            if (string.IsNullOrWhiteSpace(SurveyName) || !BLShared.CurrentDatabaseID.HasValue)
                return false;
            return !_DataAccess.RetrieveListID(BLShared.CurrentDatabaseID.Value, (int)_SurveyListType, SurveyName.Trim()).HasValue;
        }

        /// <summary>
        /// Checks the names of lists about to be written: each filled in and used once; throws
        /// otherwise.
        /// </summary>
        public void ValidateSurveyName(List<SurveyList> Surveys)
        {
            List<string> names = new List<string>();
            foreach (SurveyList survey in Surveys)
            {
                if (string.IsNullOrWhiteSpace(survey.ListName) || names.Contains(survey.ListName))
                    throw new SDTException(_ResManager.GetString("String3", BLShared.CurrentUICulture) + survey.ListName,
                        "SurveyListBusinessLogic", "ValidateSurveyName(List<SurveyList> Surveys)");
                names.Add(survey.ListName);
            }
        }

        /// <summary>
        /// Saves a new, empty list of this kind in the current database, last in order; gives its id.
        /// </summary>
        public int SaveSurveyList(string SurveyName)
        {
            int root = BLShared.CurrentDatabaseID.Value;
            return _DataAccess.SaveList(SurveyName.Trim(), root, _DataAccess.NextListOrder(root, (int)_SurveyListType), (int)_SurveyListType);
        }

        /// <summary>
        /// Adds the measurement points to the end of the SDT270 list.
        /// </summary>
        public bool SaveSurveyListItemsForSurvey270(int ListID, string[] CategoryIDs)
        {
            return SaveSurveyListItems(ListID, CategoryIDs);
        }

        /// <summary>
        /// Adds the parent nodes of measurement points to the end of the IXVILIO list.
        /// </summary>
        public bool SaveSurveyListItemsForSurvey170(int ListID, string[] ParentIDs)
        {
            return SaveSurveyListItems(ListID, ParentIDs);
        }

        /// <summary>
        /// Appends the nodes in the given order; a node the list already holds is not added again.
        /// </summary>
        private bool SaveSurveyListItems(int ListID, string[] NodeIDs)
        {
            try
            {
                List<int> existing = new List<int>();
                foreach (DataRow row in _DataAccess.RetrieveListNodes(ListID).Rows)
                    existing.Add(Convert.ToInt32(row["node_id"]));
                int order = _DataAccess.NextListNodeOrder(ListID);
                foreach (string id in NodeIDs)
                {
                    int nodeID = Convert.ToInt32(id);
                    if (existing.Contains(nodeID))
                        continue;
                    _DataAccess.SaveListNode(ListID, nodeID, order++);
                    existing.Add(nodeID);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "SurveyListBusinessLogic", "SaveSurveyListItems(int ListID, string[] NodeIDs)");
            }
        }

        #endregion

        #region Whole lists (handheld)

        /// <summary>
        /// Every list of this kind in the current database, with its entries.
        /// </summary>
        public List<SurveyList> RetriveEntireSurveyList()
        {
            return RetriveEntireSurveyList(Convert.ToInt32(BLShared.CurrentDatabaseID));
        }

        /// <summary>
        /// Every list of this kind under the database root, with its entries.
        /// </summary>
        public List<SurveyList> RetriveEntireSurveyList(int RootID)
        {
            List<SurveyList> surveys = new List<SurveyList>();
            foreach (DataRow row in _DataAccess.RetrieveLists(RootID, (int)_SurveyListType).Rows)
            {
                SurveyList survey = new SurveyList();
                survey.ListID = Convert.ToInt32(row["lst_id"]);
                survey.ListName = row["lst_name"].ToString();
                survey.RootID = Convert.ToInt32(row["df_id"]);
                survey.ListOrder = Convert.ToInt32(row["lst_order"]);
                survey.ListType = _SurveyListType;
                foreach (DataRow item in _DataAccess.RetrieveListNodes(survey.ListID.Value).Rows)
                    survey.SurveyListItems.Add(new SurveyListItem
                    {
                        ItemID = Convert.ToInt32(item["ln_id"]),
                        TreeNodeID = Convert.ToInt32(item["node_id"]),
                        ItemOrder = Convert.ToInt32(item["ln_order"])
                    });
                surveys.Add(survey);
            }
            return surveys;
        }

        /// <summary>
        /// Writes the list and its entries as new rows; the list gets its new id.
        /// </summary>
        public bool SaveEntireSurveyList(SurveyList Survey)
        {
            Survey.ListID = _DataAccess.SaveList(Survey.ListName, Survey.RootID, Survey.ListOrder, (int)_SurveyListType);
            foreach (SurveyListItem item in Survey.SurveyListItems)
                _DataAccess.SaveListNode(Survey.ListID.Value, item.TreeNodeID, item.ItemOrder);
            return true;
        }

        #endregion
    }
}
