using System.Data;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Reading the tree of tbl_mast_nodes.
    /// </summary>
    public partial class NodeDataAccess : UltraWave_Suite.Database.DataAccess
    {
        /// <summary>
        /// The database roots, ordered.
        /// </summary>
        public DataTable RetrieveDatabaseRows()
        {
            return ExecuteTable("select node_id, node_name, node_order from tbl_mast_nodes where node_key=@node_key order by node_order, node_id;",
                Parameter("node_key", (int)NodeBusinessLogic.NodeTypes.Database));
        }

        /// <summary>
        /// The node and every node below it, parents before children, with the SoftID of the
        /// measurement points.
        /// </summary>
        public DataTable RetrieveSubTreeRows(int NodeID)
        {
            return ExecuteTable("with recursive tree as (select node_id, 0 as depth from tbl_mast_nodes where node_id=@node_id "
                + "union all select n.node_id, t.depth + 1 from tbl_mast_nodes n join tree t on n.node_parentid=t.node_id) "
                + "select n.node_id, n.node_name, n.node_parentid, n.node_key, n.node_order, d.soft_id from tree t join tbl_mast_nodes n on n.node_id=t.node_id "
                + "left join tbl_mast_categorydetail d on d.node_id=n.node_id order by t.depth, n.node_order, n.node_id;",
                Parameter("node_id", NodeID));
        }

        /// <summary>
        /// The SoftID of the point's sensor, or null when the node is no measurement point.
        /// </summary>
        public object RetrieveCategorySoftID(int CategoryID)
        {
            return ExecuteScalar("select soft_id from tbl_mast_categorydetail where node_id=@node_id;", Parameter("node_id", CategoryID));
        }
    }
}
