using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Reports how many nodes a whole-tree read or write has handled so far.
    /// </summary>
    public delegate void NodeInsertUpdateCounter(int value);

    /// <summary>
    /// A whole database tree at once: read from one database and written to another (the
    /// handheld's upload), or merged into the PC database (its download).
    /// </summary>
    public partial class NodeBusinessLogic
    {
        public event NodeInsertUpdateCounter NodeCounterDelegate;

        private void CountNode(int Count)
        {
            if (NodeCounterDelegate != null)
                NodeCounterDelegate(Count);
        }

        /// <summary>
        /// The databases; WithOperators adds the operators attached to each.
        /// </summary>
        public List<DatabaseNode> RetrieveDatabases(bool WithOperators)
        {
            List<DatabaseNode> databases = RetrieveDatabases();
            if (WithOperators)
                foreach (DatabaseNode database in databases)
                    database.Operators = new Operator.OperatorBusinessLogic().RetrieveAttachedOperators(database.NodeID.Value, false);
            return databases;
        }

        /// <summary>
        /// The ids of the database's root and of every node below it.
        /// </summary>
        public List<string> RetrieveNodeIDs(int DatabaseID)
        {
            List<string> ids = new List<string>();
            foreach (DataRow row in _DataAccess.RetrieveSubTreeRows(DatabaseID).Rows)
                ids.Add(row["node_id"].ToString());
            return ids;
        }

        /// <summary>
        /// The parent the database roots hang on (none: null).
        /// </summary>
        public int? RootParentID()
        {
            object parent = _DataAccess.RetrieveRootParentID();
            return parent == null ? (int?)null : Convert.ToInt32(parent);
        }

        /// <summary>
        /// The node and the nodes below it, parents before children (the shown tree's TreeNodes
        /// stay as they are).
        /// </summary>
        private List<NodeView> RetrieveSubTree(int NodeID)
        {
            List<NodeView> nodes = new List<NodeView>();
            foreach (DataRow row in _DataAccess.RetrieveSubTreeRows(NodeID).Rows)
            {
                NodeView node = new NodeView();
                node.NodeID = Convert.ToInt32(row["node_id"]);
                node.NodeName = row["node_name"].ToString();
                node.ParentID = row["node_parentid"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["node_parentid"]);
                node.NodeOrder = row["node_order"] == DBNull.Value ? 0 : Convert.ToInt32(row["node_order"]);
                node.NodeType = (NodeTypes)Convert.ToInt32(row["node_key"]);
                nodes.Add(node);
            }
            return nodes;
        }

        public DatabaseNode RetrieveEntireDatabase(int DatabaseID)
        {
            return RetrieveEntireDatabase(DatabaseID, true, false, true, false);
        }

        /// <summary>
        /// The database with its tree. WithCategoryDetails reads the points' settings, WithAlarms
        /// also their attached alarms (read now, from the database registered now); WithOperators
        /// the database's operators; WithCounter reports each node read. Null when there is no
        /// such database.
        /// </summary>
        public DatabaseNode RetrieveEntireDatabase(int DatabaseID, bool WithAlarms, bool WithOperators, bool WithCategoryDetails, bool WithCounter)
        {
            DatabaseNode root = null;
            List<NodeView> nodes = RetrieveSubTree(DatabaseID);
            if (nodes.Count == 0 || nodes[0].NodeType != NodeTypes.Database)
                return null;
            root = new DatabaseNode { NodeID = nodes[0].NodeID, NodeName = nodes[0].NodeName, NodeOrder = nodes[0].NodeOrder };
            root.Nodes = nodes.GetRange(1, nodes.Count - 1);
            root.Categories = new List<MeasurementNode>();
            if (WithOperators)
                root.Operators = new Operator.OperatorBusinessLogic().RetrieveAttachedOperators(DatabaseID, true);
            for (int i = 0; i < root.Nodes.Count; i++)
            {
                if (root.Nodes[i].NodeType == NodeTypes.Category && WithCategoryDetails)
                {
                    MeasurementNode category = _DataAccess.RetrieveCategory(root.Nodes[i].NodeID);
                    if (category != null)
                    {
                        if (WithAlarms)
                            category.AttachedAlarms = new Alarm.AlarmBusinessLogic().RetrieveAttachedAlarms(category.NodeID.Value);
                        root.Categories.Add(category);
                    }
                }
                if (WithCounter)
                    CountNode(i + 1);
            }
            return root;
        }

        public List<MeasurementNode> RetrieveAllCategories(int DatabaseID)
        {
            return RetrieveAllCategories(DatabaseID, true);
        }

        /// <summary>
        /// The database's measurement points with their settings; WithAlarms also reads their
        /// attached alarms.
        /// </summary>
        public List<MeasurementNode> RetrieveAllCategories(int DatabaseID, bool WithAlarms)
        {
            List<MeasurementNode> categories = new List<MeasurementNode>();
            foreach (DataRow row in _DataAccess.RetrieveSubTreeRows(DatabaseID).Rows)
            {
                if (Convert.ToInt32(row["node_key"]) != (int)NodeTypes.Category)
                    continue;
                MeasurementNode category = _DataAccess.RetrieveCategory(Convert.ToInt32(row["node_id"]));
                if (category == null)
                    continue;
                if (WithAlarms)
                    category.AttachedAlarms = new Alarm.AlarmBusinessLogic().RetrieveAttachedAlarms(category.NodeID.Value);
                categories.Add(category);
            }
            return categories;
        }

        /// <summary>
        /// Writes the database with its tree, points and the points' alarms into the database
        /// registered now; with PreserveIDs every node keeps its id (a copy, e.g. the handheld's
        /// file). NewNodes gets the number of nodes written.
        /// </summary>
        public bool SaveEntireDatabase(DatabaseNode Root, bool WithOperators, bool PreserveIDs, ref int NewNodes)
        {
            try
            {
                Dictionary<int, int> ids = new Dictionary<int, int>();
                ids[Root.NodeID.Value] = _DataAccess.InsertNode(PreserveIDs ? Root.NodeID : null, Root.NodeName, null, NodeTypes.Database, Root.NodeOrder ?? 0);
                NewNodes = 0;
                foreach (NodeView node in Root.Nodes)
                {
                    int? parent = node.ParentID.HasValue && ids.ContainsKey(node.ParentID.Value) ? ids[node.ParentID.Value] : node.ParentID;
                    int id = _DataAccess.InsertNode(PreserveIDs ? node.NodeID : (int?)null, node.NodeName, parent, node.NodeType, node.NodeOrder);
                    ids[node.NodeID] = id;
                    MeasurementNode category = Root.Categories.Find(c => c.NodeID == node.NodeID);
                    if (category != null)
                    {
                        _DataAccess.InsertCategoryDetail(id, category.CategoryDetail);
                        foreach (Alarm.Alarm alarm in category.AttachedAlarms)
                            new Alarm.AlarmBusinessLogic().AttachAlarm(alarm.AlarmID.Value, new string[] { id.ToString() });
                    }
                    NewNodes++;
                    CountNode(NewNodes);
                }
                if (WithOperators && Root.Operators != null)
                    foreach (Operator.Operator item in Root.Operators)
                        new Operator.OperatorBusinessLogic().SaveOperatorOnly(item, PreserveIDs);
                return true;
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "NodeBusinessLogic", "SaveEntireDatabase(DatabaseNode Root, bool WithOperators, bool PreserveIDs, ref int NewNodes)");
            }
        }

        /// <summary>
        /// Merges a database read from another database (the handheld's) into the current one of
        /// the database registered now. Its root stands for the current database; a node matches
        /// the node of the same kind and name under the matched parent, else it is added (points
        /// with their settings, grease and gun mapped). NodeIDs gets the other database's node ids
        /// (as text) with the ones they match here, OperatorIDs its operator ids with the ones of
        /// the operators of the same name (added when missing).
        /// </summary>
        public bool MergeEntireDatabase(DatabaseNode Root, Hashtable NodeIDs, Hashtable OperatorIDs, Hashtable GreaseIDs, Hashtable GreaseGunIDs,
            IDbTransaction Trans, Statistics Counter, List<string> CategoryIDs)
        {
            try
            {
                int databaseID = Convert.ToInt32(BLShared.CurrentDatabaseID);
                NodeIDs[Root.NodeID.ToString()] = databaseID;
                Dictionary<int, List<NodeView>> children = new Dictionary<int, List<NodeView>>();
                foreach (NodeView node in RetrieveSubTree(databaseID))
                {
                    if (!node.ParentID.HasValue)
                        continue;
                    if (!children.ContainsKey(node.ParentID.Value))
                        children[node.ParentID.Value] = new List<NodeView>();
                    children[node.ParentID.Value].Add(node);
                }
                int handled = 0;
                foreach (NodeView node in Root.Nodes)
                {
                    if (!node.ParentID.HasValue || !NodeIDs.ContainsKey(node.ParentID.ToString()))
                    {
                        Log.Instance.LogMsg("Node without merged parent left out: " + node.NodeName, Log.Level.Warning);
                        continue;
                    }
                    int parent = Convert.ToInt32(NodeIDs[node.ParentID.ToString()]);
                    NodeView match = children.ContainsKey(parent)
                        ? children[parent].Find(n => n.NodeType == node.NodeType && n.NodeName == node.NodeName) : null;
                    int id;
                    if (match != null)
                        id = match.NodeID;
                    else if (node.NodeType == NodeTypes.Category)
                    {
                        MeasurementNode category = Root.Categories.Find(c => c.NodeID == node.NodeID);
                        if (category == null)
                            continue;
                        CategoryDetail detail = category.CategoryDetail;
                        if (detail.GreaseId.HasValue)
                            detail.GreaseId = GreaseIDs.ContainsKey(detail.GreaseId) ? Convert.ToInt32(GreaseIDs[detail.GreaseId]) : (int?)null;
                        if (detail.GreaseGunId.HasValue)
                            detail.GreaseGunId = GreaseGunIDs.ContainsKey(detail.GreaseGunId) ? Convert.ToInt32(GreaseGunIDs[detail.GreaseGunId]) : (int?)null;
                        id = _DataAccess.SaveCategory(node.NodeName, parent, detail);
                        Counter.NewCategories++;
                    }
                    else
                    {
                        id = _DataAccess.InsertNode(null, node.NodeName, parent, node.NodeType, node.NodeOrder);
                    }
                    NodeIDs[node.NodeID.ToString()] = id;
                    handled++;
                    CountNode(handled);
                }

                Operator.OperatorBusinessLogic operators = new Operator.OperatorBusinessLogic();
                List<Operator.Operator> existing = operators.RetrieveOperators(false, true);
                foreach (Operator.Operator item in Root.Operators ?? new List<Operator.Operator>())
                {
                    int deviceID = item.OperatorID.Value;
                    Operator.Operator match = existing.Find(o => o.OperatorName == item.OperatorName);
                    if (match == null)
                    {
                        operators.SaveOperatorOnly(item, false);
                        existing.Add(item);
                        match = item;
                        Counter.NewOperators++;
                    }
                    OperatorIDs[deviceID] = match.OperatorID.Value;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "NodeBusinessLogic", "MergeEntireDatabase(...)");
            }
        }
    }
}
