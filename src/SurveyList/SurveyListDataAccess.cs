using System;
using System.Data;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.SurveyList
{
    /// <summary>
    /// The survey lists (tbl_mast_lists: df_id the database root, para_one the list kind) and
    /// their entries (tbl_mast_listnodes), on the database registered when it was created.
    /// </summary>
    public class SurveyListDataAccess : DataAccess
    {
        /// <summary>
        /// The lists of the kind under the database root, ordered.
        /// </summary>
        public DataTable RetrieveLists(int RootID, int ListType)
        {
            return ExecuteTable("select lst_id, lst_name, df_id, lst_order from tbl_mast_lists where df_id=@df_id and para_one=@para_one order by lst_order, lst_id;",
                Parameter("df_id", RootID), Parameter("para_one", ListType));
        }

        /// <summary>
        /// The entries of the list, ordered.
        /// </summary>
        public DataTable RetrieveListNodes(int ListID)
        {
            return ExecuteTable("select ln_id, node_id, ln_order from tbl_mast_listnodes where lst_id=@lst_id order by ln_order, ln_id;",
                Parameter("lst_id", ListID));
        }

        /// <summary>
        /// The id of the list of the kind under the root with exactly this name, or null.
        /// </summary>
        public int? RetrieveListID(int RootID, int ListType, string ListName)
        {
            object id = ExecuteScalar("select min(lst_id) from tbl_mast_lists where df_id=@df_id and para_one=@para_one and lst_name=@lst_name;",
                Parameter("df_id", RootID), Parameter("para_one", ListType), Parameter("lst_name", ListName));
            return id == null ? (int?)null : Convert.ToInt32(id);
        }

        public int NextListOrder(int RootID, int ListType)
        {
            return Convert.ToInt32(ExecuteScalar("select coalesce(max(lst_order), 0) + 1 from tbl_mast_lists where df_id=@df_id and para_one=@para_one;",
                Parameter("df_id", RootID), Parameter("para_one", ListType)));
        }

        public int NextListNodeOrder(int ListID)
        {
            return Convert.ToInt32(ExecuteScalar("select coalesce(max(ln_order), 0) + 1 from tbl_mast_listnodes where lst_id=@lst_id;",
                Parameter("lst_id", ListID)));
        }

        /// <summary>
        /// Inserts the list and gives its new id.
        /// </summary>
        public int SaveList(string ListName, int RootID, int ListOrder, int ListType)
        {
            return Convert.ToInt32(ExecuteScalar("insert into tbl_mast_lists (lst_name, df_id, lst_order, para_one) values (@lst_name, @df_id, @lst_order, @para_one) returning lst_id;",
                Parameter("lst_name", ListName), Parameter("df_id", RootID), Parameter("lst_order", ListOrder), Parameter("para_one", ListType)));
        }

        public bool SaveListNode(int ListID, int NodeID, int ListNodeOrder)
        {
            return ExecuteSQL("insert into tbl_mast_listnodes (lst_id, node_id, ln_order) values (@lst_id, @node_id, @ln_order);",
                Parameter("lst_id", ListID), Parameter("node_id", NodeID), Parameter("ln_order", ListNodeOrder));
        }

        public bool DeleteListNodes(int ListID)
        {
            return ExecuteSQL("delete from tbl_mast_listnodes where lst_id=@lst_id;", Parameter("lst_id", ListID));
        }
    }
}
