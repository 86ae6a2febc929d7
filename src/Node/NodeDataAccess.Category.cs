/*
 * Saves and loads measurement points as two rows: one in tbl_mast_nodes and one in
 * tbl_mast_categorydetail keyed by the same node_id. DetailColumns and DetailParameters must use
 * the same names, because ParameterList and UpdateCategory turn each column name into a parameter
 * named after it. Saving inserts both rows in one statement. Updating writes both tables in one
 * call. Reading returns null unless both the node and its settings exist.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Writing and reading measurement points: a node of tbl_mast_nodes (node_key Category) and
    /// its row of tbl_mast_categorydetail.
    /// </summary>
    public partial class NodeDataAccess
    {
        /// <summary>
        /// Columns are separated by exactly ", ". ParameterList and UpdateCategory split on that
        /// separator, so a different spacing would yield wrong parameter names.
        /// </summary>
        private const string DetailColumns = "cat_intervel, intervel_type, soft_id, emissivity, filter_mk1, mixer_mk1, filter_mk2, mixer_mk2, "
            + "recordtime, samplerate, sensivity, volume, grease_id, max_grease_qty, max_grease_shot, bearing_id, bearing_rotating_speed, "
            + "replenishment, nb_shot_step1, nb_shot_step2, nb_shot_other_step, churning_time, greasegun_id";

        /// <summary>
        /// Every parameter is named after its column. intervel_type is written as null whenever
        /// CategoryIntervel has no value, so a unit is never stored without an interval.
        /// </summary>
        private IDataParameter[] DetailParameters(CategoryDetail Detail)
        {
            return new IDataParameter[] {
                Parameter("cat_intervel", Detail.CategoryIntervel),
                Parameter("intervel_type", Detail.CategoryIntervel.HasValue ? (object)(int)Detail.IntervelType : null),
                Parameter("soft_id", Detail.CategorySensor.SoftID), Parameter("emissivity", Detail.Emissivity),
                Parameter("filter_mk1", Detail.Filter_mk1), Parameter("mixer_mk1", Detail.Mixer_mk1),
                Parameter("filter_mk2", Detail.Filter_mk2), Parameter("mixer_mk2", Detail.Mixer_mk2),
                Parameter("recordtime", Detail.Recordtime), Parameter("samplerate", Detail.Samplerate),
                Parameter("sensivity", Detail.Sensivity), Parameter("volume", Detail.Volume),
                Parameter("grease_id", Detail.GreaseId), Parameter("max_grease_qty", Detail.MaxGreaseQty),
                Parameter("max_grease_shot", Detail.MaxGreaseShot), Parameter("bearing_id", Detail.BearingID),
                Parameter("bearing_rotating_speed", Detail.BearingRotatingSpeed), Parameter("replenishment", Detail.Replenishment),
                Parameter("nb_shot_step1", Detail.NbShotStep1), Parameter("nb_shot_step2", Detail.NbShotStep2),
                Parameter("nb_shot_other_step", Detail.NbShotOtherStep), Parameter("churning_time", Detail.ChurningTime),
                Parameter("greasegun_id", Detail.GreaseGunId) };
        }

        private static string ParameterList(string Columns)
        {
            return "@" + Columns.Replace(", ", ", @");
        }

        /// <summary>
        /// Adds the point as the last child of its parent; returns its node id.
        /// </summary>
        public int SaveCategory(string CategoryName, int ParentID, CategoryDetail Detail)
        {
            // The detail parameters come first, and the node's own values are added after them in
            // the same array.
            List<IDataParameter> parameters = new List<IDataParameter>(DetailParameters(Detail));
            parameters.Add(Parameter("node_name", CategoryName));
            parameters.Add(Parameter("node_parentid", ParentID));
            parameters.Add(Parameter("node_key", (int)NodeBusinessLogic.NodeTypes.Category));
            // The node insert's returning node_id feeds the detail insert through the with clause,
            // so both rows share one id. node_order is one past the parent's highest order. The
            // aggregate gives null when the parent has no children, so coalesce makes the first
            // child 0. If the highest order is 4, the new point gets 5.
            return Convert.ToInt32(ExecuteScalar("with n as (insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) "
                + "values (@node_name, @node_parentid, @node_key, (select coalesce(max(node_order) + 1, 0) from tbl_mast_nodes where node_parentid=@node_parentid)) "
                + "returning node_id), d as (insert into tbl_mast_categorydetail (node_id, " + DetailColumns + ") select node_id, "
                + ParameterList(DetailColumns) + " from n) select node_id from n;", parameters.ToArray()));
        }

        /// <summary>
        /// Writes the point's name, place and settings.
        /// </summary>
        public bool UpdateCategory(string CategoryName, int ParentID, int CategoryOrder, CategoryDetail Detail)
        {
            List<IDataParameter> parameters = new List<IDataParameter>(DetailParameters(Detail));
            parameters.Add(Parameter("node_id", Detail.CategoryID));
            parameters.Add(Parameter("node_name", CategoryName));
            parameters.Add(Parameter("node_parentid", ParentID));
            parameters.Add(Parameter("node_order", CategoryOrder));
            // Builds "cat_intervel=@cat_intervel, intervel_type=@intervel_type, …" from
            // DetailColumns, so a column added there is updated automatically.
            string set = string.Empty;
            foreach (string column in DetailColumns.Split(new[] { ", " }, StringSplitOptions.None))
                set += (set.Length == 0 ? string.Empty : ", ") + column + "=@" + column;
            // The node row is written before the settings row, and both statements match on the
            // same node_id.
            return ExecuteSQL("update tbl_mast_nodes set node_name=@node_name, node_parentid=@node_parentid, node_order=@node_order where node_id=@node_id; "
                + "update tbl_mast_categorydetail set " + set + " where node_id=@node_id;", parameters.ToArray());
        }

        /// <summary>
        /// Sets one reading interval on every given point.
        /// </summary>
        public bool UpdateCategoryIntervels(int Intervel, NodeBusinessLogic.CategoryIntervels IntervelType, List<int> CategoryIDs)
        {
            // The whole list is passed as one array parameter and matched with any(). An empty
            // list updates no rows.
            return ExecuteSQL("update tbl_mast_categorydetail set cat_intervel=@cat_intervel, intervel_type=@intervel_type where node_id = any(@node_ids);",
                Parameter("cat_intervel", Intervel), Parameter("intervel_type", (int)IntervelType), Parameter("node_ids", CategoryIDs.ToArray()));
        }

        /// <summary>
        /// The point with its settings, or null when the node is
        /// no measurement point.
        /// </summary>
        public MeasurementNode RetrieveCategory(int CategoryID)
        {
            DataTable rows = ExecuteTable("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_id=@node_id;",
                Parameter("node_id", CategoryID));
            // GetCategoryDetail is only called when the node exists. A missing node and a node
            // without settings both end in null.
            CategoryDetail detail = rows.Rows.Count == 0 ? null : GetCategoryDetail(CategoryID);
            if (detail == null)
                return null;
            DataRow row = rows.Rows[0];
            MeasurementNode node = new MeasurementNode();
            node.NodeID = Convert.ToInt32(row["node_id"]);
            node.NodeName = row["node_name"].ToString();
            node.ParentID = row["node_parentid"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["node_parentid"]);
            // A null node_order stays null here, unlike in RetrieveTree, which uses 0.
            node.NodeOrder = row["node_order"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["node_order"]);
            node.CategoryDetail = detail;
            return node;
        }
    }
}
