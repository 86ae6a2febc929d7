/*
 * Copies a tree node by node into either the handheld's SQLite file or the PC database. Nodes can
 * keep a given id, so parents keep their ids and the children written after them can point to
 * them. The settings insert chooses its columns by database type. The same named parameter list is
 * filtered down to just the columns used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Writing a whole tree into a database (the handheld's file or the PC database).
    /// </summary>
    public partial class NodeDataAccess
    {
        public object RetrieveRootParentID()
        {
            // Returns the largest node_parentid among the database nodes.
            return ExecuteScalar("select max(node_parentid) from tbl_mast_nodes where node_key=@node_key;",
                Parameter("node_key", (int)NodeBusinessLogic.NodeTypes.Database));
        }

        /// <summary>
        /// Adds a node, under NodeID when given; returns its id.
        /// </summary>
        public int InsertNode(int? NodeID, string NodeName, int? ParentID, NodeBusinessLogic.NodeTypes NodeType, int NodeOrder)
        {
            // When NodeID is given, the row keeps that id and the statement selects it back.
            // Otherwise the generated id is read by the statement text from
            // _Database.LastInsertID. node_id is passed as a parameter in both cases, even when
            // the SQL does not use it.
            return Convert.ToInt32(ExecuteScalar("insert into tbl_mast_nodes (" + (NodeID.HasValue ? "node_id, " : string.Empty)
                + "node_name, node_parentid, node_key, node_order) values (" + (NodeID.HasValue ? "@node_id, " : string.Empty)
                + "@node_name, @node_parentid, @node_key, @node_order); " + (NodeID.HasValue ? "select @node_id;" : _Database.LastInsertID(null)),
                Parameter("node_id", NodeID), Parameter("node_name", NodeName), Parameter("node_parentid", ParentID),
                Parameter("node_key", (int)NodeType), Parameter("node_order", NodeOrder)));
        }

        /// <summary>
        /// Adds the point's settings. The handheld's file has one filter and mixer column: the
        /// values for the connected handheld's kind go there.
        /// </summary>
        public bool InsertCategoryDetail(int CategoryID, CategoryDetail Detail)
        {
            // A SQLite target is taken to be the handheld's file, which has the single filter and
            // mixer columns.
            bool device = _Database.DbType == DAShared.DbTypes.SQLite;
            bool mk1 = Base_Classes.BLShared.DeviceTypeConnected == Base_Classes.BLShared.DeviceType.SDT270_mk1;
            string columns = "node_id, cat_intervel, intervel_type, soft_id, emissivity, "
                + (device ? "filter, mixer, " : "filter_mk1, mixer_mk1, filter_mk2, mixer_mk2, ")
                + "recordtime, samplerate, sensivity, volume, grease_id, max_grease_qty, max_grease_shot, bearing_id, bearing_rotating_speed, "
                + "replenishment, nb_shot_step1, nb_shot_step2, nb_shot_other_step, churning_time, greasegun_id";
            List<IDataParameter> parameters = new List<IDataParameter>(DetailParameters(Detail));
            parameters.Add(Parameter("node_id", CategoryID));
            // Both filter and mixer are always added. With an mk1 device connected they take the
            // mk1 values, otherwise the mk2 values.
            parameters.Add(Parameter("filter", mk1 ? Detail.Filter_mk1 : Detail.Filter_mk2));
            parameters.Add(Parameter("mixer", mk1 ? Detail.Mixer_mk1 : Detail.Mixer_mk2));
            List<string> names = new List<string>(columns.Split(new[] { ", " }, StringSplitOptions.None));
            // Only the parameters whose names, with any '@', ':' or '$' prefix removed, appear in
            // columns are sent. On SQLite the four _mk columns are dropped; on the PC database
            // filter and mixer are dropped.
            return ExecuteSQL("insert into tbl_mast_categorydetail (" + columns + ") values (" + ParameterList(columns) + ");",
                parameters.FindAll(p => names.Contains(p.ParameterName.TrimStart('@', ':', '$'))).ToArray());
        }
    }
}
