/*
 * Walks upward from a node through node_parentid. Depth 0 is the node itself, and each step adds
 * one. Sorting by depth descending puts the root first: for node 7 under 3 under 1, the rows are
 * 1, 3, 7. An unknown id gives an empty table, which RetrieveNode turns into null.
 */
using System.Data;

namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess
    {
        /// <summary>
        /// The node and its ancestors, the root first.
        /// </summary>
        public DataTable RetrieveAncestorRows(int NodeID)
        {
            return ExecuteTable("with recursive path as (select node_id, node_name, node_parentid, node_key, node_order, 0 as depth from tbl_mast_nodes where node_id=@node_id "
                + "union all select n.node_id, n.node_name, n.node_parentid, n.node_key, n.node_order, p.depth + 1 from tbl_mast_nodes n join path p on n.node_id=p.node_parentid) "
                + "select node_id, node_name, node_parentid, node_key, node_order from path order by depth desc;",
                Parameter("node_id", NodeID));
        }
    }
}
