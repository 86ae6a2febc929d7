/*
 * Adds plain nodes and bare measurement point rows to the tree tables, and checks whether a node
 * id exists. InsertNode places the new node after its siblings, and InsertCategoryDetail adds a
 * settings row that holds only the sensor's SoftID.
 */
using System;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Adding nodes and measurement points to tbl_mast_nodes.
    /// </summary>
    public partial class NodeDataAccess : UltraWave_Suite.Database.DataAccess
    {
        public object RetrieveNodeID(int NodeID)
        {
            return ExecuteScalar("select node_id from tbl_mast_nodes where node_id=@node_id;", Parameter("node_id", NodeID));
        }

        /// <summary>
        /// Adds the node after its parent's last child and gives its id.
        /// </summary>
        public Nullable<int> InsertNode(int ParentID, string NodeName, string NodeNameMapped, NodeBusinessLogic.NodeTypes NodeType)
        {
            // The max aggregate returns one row even when the parent has no children, so the
            // insert always happens. In that case coalesce gives order 0; after siblings ordered 0
            // to 2, the new node gets order 3.
            object id = ExecuteScalar("insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order, node_name_mapped) "
                + "select @node_name, @parent_id, @node_key, coalesce(max(node_order) + 1, 0), @node_name_mapped from tbl_mast_nodes where node_parentid=@parent_id returning node_id;",
                Parameter("node_name", NodeName), Parameter("parent_id", ParentID), Parameter("node_key", (int)NodeType), Parameter("node_name_mapped", NodeNameMapped));
            return id == null ? (int?)null : Convert.ToInt32(id);
        }

        public Nullable<int> InsertCategoryDetail(int CategoryID, string SoftID)
        {
            // The value returned is det_id, the settings row's own key, not the node_id that was
            // passed in.
            object id = ExecuteScalar("insert into tbl_mast_categorydetail (node_id, soft_id) values (@node_id, @soft_id) returning det_id;",
                Parameter("node_id", CategoryID), Parameter("soft_id", SoftID));
            return id == null ? (int?)null : Convert.ToInt32(id);
        }
    }
}
