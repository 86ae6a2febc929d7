using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Nodes as the trends name them.
    /// </summary>
    public partial class NodeBusinessLogic
    {
        /// <summary>
        /// The ids of the node and of every node below it.
        /// </summary>
        public static List<string> RetrieveIDs(int NodeID)
        {
            List<string> ids = new List<string>();
            foreach (DataRow row in new NodeDataAccess().RetrieveSubTreeRows(NodeID).Rows)
                ids.Add(row["node_id"].ToString());
            return ids;
        }

        /// <summary>
        /// The names from the database root down to the node, joined by "\".
        /// </summary>
        public string RetrieveNodeFullPath(int NodeID)
        {
            List<string> names = new List<string>();
            foreach (DataRow row in _DataAccess.RetrieveAncestorRows(NodeID).Rows)
                names.Add(row["node_name"].ToString());
            return string.Join("\\", names.ToArray());
        }

        /// <summary>
        /// The node; null when it is not in the database.
        /// </summary>
        public NodeView RetrieveNode(int NodeID)
        {
            DataTable rows = _DataAccess.RetrieveAncestorRows(NodeID);
            if (rows.Rows.Count == 0)
                return null;
            DataRow row = rows.Rows[rows.Rows.Count - 1];
            NodeView node = new NodeView();
            node.NodeID = NodeID;
            node.NodeName = row["node_name"].ToString();
            node.ParentID = row["node_parentid"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["node_parentid"]);
            node.NodeOrder = row["node_order"] == DBNull.Value ? 0 : Convert.ToInt32(row["node_order"]);
            node.NodeType = (NodeTypes)Convert.ToInt32(row["node_key"]);
            return node;
        }
    }
}
