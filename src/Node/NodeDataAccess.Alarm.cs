/*
 * Lists every node id that has a measurement point settings row, in ascending order.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess
    {
        /// <summary>
        /// The node ids of every measurement point.
        /// </summary>
        public List<int> RetrieveAllCategoryIDs()
        {
            List<int> ids = new List<int>();
            foreach (DataRow row in ExecuteTable("select node_id from tbl_mast_categorydetail order by node_id;").Rows)
                ids.Add(Convert.ToInt32(row["node_id"]));
            return ids;
        }
    }
}
