using System.Collections.Generic;

namespace UltraWave_Suite.SurveyList
{
    /// <summary>
    /// A survey list of a database (tbl_mast_lists): its name, the database root it belongs to
    /// (df_id), its kind and the tree nodes it visits in order.
    /// </summary>
    public class SurveyList
    {
        public SurveyList()
        {
            SurveyListItems = new List<SurveyListItem>();
        }

        public int? ListID { get; set; }
        public string ListName { get; set; }
        public int RootID { get; set; }
        public int ListOrder { get; set; }
        public SurveyListBusinessLogic.SurveyListTypes ListType { get; set; }
        public List<SurveyListItem> SurveyListItems { get; set; }
    }

    /// <summary>
    /// One entry of a survey list (tbl_mast_listnodes): a measurement point of an SDT270 list,
    /// a parent node of an IXVILIO list.
    /// </summary>
    public class SurveyListItem
    {
        public int? ItemID { get; set; }
        public int TreeNodeID { get; set; }
        public int ItemOrder { get; set; }
    }
}
