/*
 * Reads the tree of tbl_mast_nodes into view objects for the tree views. RetrieveDatabases lists
 * the roots, and RetrieveTree turns one database's subtree into NodeView objects, with a
 * CategoryView and its sensor for each measurement point. RetrieveTree also replaces the static
 * TreeNodes index that other code reads by node id. Each instance holds its own NodeDataAccess.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// The tree of databases, branch nodes and measurement points.
    /// </summary>
    public partial class NodeBusinessLogic
    {
        /// <summary>
        /// The unit of a point's reading interval.
        /// </summary>
        public enum CategoryIntervels
        {
            /// <summary>
            /// Values run from 0 to 3 in this order, and they are stored as intervel_type.
            /// frmCategoryIntervel uses Month's value of 3 as a combo index, so reordering these
            /// entries changes that form's default.
            /// </summary>
            Hour,
            Day,
            Week,
            Month
        }

        /// <summary>
        /// The kind of a node, stored in node_key.
        /// </summary>
        public enum NodeTypes
        {
            /// <summary>
            /// These explicit numbers are what node_key holds in the table, so changing them would
            /// misread rows that are already stored.
            /// </summary>
            Database = 0,
            Node = 1,
            Category = 2
        }

        /// <summary>
        /// This is used by the instance methods only; RetrieveIDs creates its own instance.
        /// </summary>
        private NodeDataAccess _DataAccess = new NodeDataAccess();

        /// <summary>
        /// The nodes of the tree shown last, by node id.
        /// </summary>
        public static Dictionary<int, NodeView> TreeNodes = new Dictionary<int, NodeView>();

        public List<DatabaseNode> RetrieveDatabases()
        {
            List<DatabaseNode> databases = new List<DatabaseNode>();
            foreach (DataRow row in _DataAccess.RetrieveDatabaseRows().Rows)
            {
                DatabaseNode database = new DatabaseNode();
                database.NodeID = Convert.ToInt32(row["node_id"]);
                database.NodeName = row["node_name"].ToString();
                // A null node_order stays null here, unlike in RetrieveTree, which turns it into
                // 0.
                database.NodeOrder = row["node_order"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["node_order"]);
                databases.Add(database);
            }
            return databases;
        }

        /// <summary>
        /// The database's tree, parents before children, kept in TreeNodes.
        /// </summary>
        public List<NodeView> RetrieveTree(int DatabaseID)
        {
            // RetrieveSensor is called once for each measurement point row, with that row's
            // soft_id from the left join.
            SensorBusinessLogic sensors = new SensorBusinessLogic();
            List<NodeView> nodes = new List<NodeView>();
            // The tree is built into a fresh dictionary and published only at the end. If a row
            // fails to convert, TreeNodes keeps the previous tree rather than a half-filled one.
            Dictionary<int, NodeView> treeNodes = new Dictionary<int, NodeView>();
            // The rows start with the database node itself at depth 0 and are ordered by depth, so
            // every parent is added to the list before its children.
            foreach (DataRow row in _DataAccess.RetrieveSubTreeRows(DatabaseID).Rows)
            {
                NodeTypes nodeType = (NodeTypes)Convert.ToInt32(row["node_key"]);
                NodeView node = nodeType == NodeTypes.Category
                    ? new CategoryView { CategorySensor = sensors.RetrieveSensor(row["soft_id"].ToString()) }
                    : new NodeView();
                node.NodeID = Convert.ToInt32(row["node_id"]);
                node.NodeName = row["node_name"].ToString();
                node.ParentID = row["node_parentid"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["node_parentid"]);
                node.NodeOrder = row["node_order"] == DBNull.Value ? 0 : Convert.ToInt32(row["node_order"]);
                node.NodeType = nodeType;
                nodes.Add(node);
                // The indexer is used rather than Add, so a repeated node id replaces the earlier
                // entry instead of throwing.
                treeNodes[node.NodeID] = node;
            }
            TreeNodes = treeNodes;
            return nodes;
        }
    }
}
