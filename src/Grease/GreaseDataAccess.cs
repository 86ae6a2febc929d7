using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.Grease
{
    /// <summary>
    /// Data access for the lubricant list in tbl_mast_grease: insert, read, update, delete,
    /// reference check and order numbering.
    /// </summary>
    public class GreaseDataAccess : DataAccess
    {
        private const string Columns = "grease_id, grease_type, grease_order";

        /// <summary>
        /// Saves the grease and returns its new id, which is also set on the grease.
        /// </summary>
        public int? SaveGrease(Grease grease)
        {
            int? id = Convert.ToInt32(ExecuteScalar("insert into tbl_mast_grease (grease_type, grease_order) values (@grease_type, @grease_order) returning grease_id;",
                Parameter("grease_type", grease.GreaseType), Parameter("grease_order", grease.GreaseOrder)));
            grease.GreaseID = id;
            return id;
        }

        /// <summary>
        /// Saves the grease inside the caller's transaction and returns its new id.
        /// </summary>
        public int? SaveGrease(Grease grease, IDbTransaction Trans)
        {
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = "insert into tbl_mast_grease (grease_type, grease_order) values (@grease_type, @grease_order);" + _Database.LastInsertID("tbl_mast_grease_grease_id_seq");
            cmd.Connection = _Database.GetConnection();
            cmd.Transaction = Trans;
            cmd.Parameters.Add(Parameter("grease_type", grease.GreaseType));
            cmd.Parameters.Add(Parameter("grease_order", grease.GreaseOrder));
            object id = cmd.ExecuteScalar();
            grease.GreaseID = id == null || id is DBNull ? (int?)null : Convert.ToInt32(id);
            return grease.GreaseID;
        }

        /// <summary>
        /// Saves the grease; with preserveId under its own id (a copy into the handheld's database).
        /// </summary>
        public bool SaveGrease(Grease grease, bool preserveId)
        {
            if (preserveId)
                return ExecuteSQL("insert into tbl_mast_grease (grease_id, grease_type, grease_order) values (@grease_id, @grease_type, @grease_order);",
                    Parameter("grease_id", grease.GreaseID), Parameter("grease_type", grease.GreaseType), Parameter("grease_order", grease.GreaseOrder));
            return ExecuteSQL("insert into tbl_mast_grease (grease_type, grease_order) values (@grease_type, @grease_order);",
                Parameter("grease_type", grease.GreaseType), Parameter("grease_order", grease.GreaseOrder));
        }

        public bool UpdateGrease(int greaseID, string greaseType, int greaseOrder)
        {
            return ExecuteSQL("update tbl_mast_grease set grease_type=@grease_type, grease_order=@grease_order where grease_id=@grease_id;",
                Parameter("grease_id", greaseID), Parameter("grease_type", greaseType), Parameter("grease_order", greaseOrder));
        }

        public bool DeleteGrease(int greaseID)
        {
            return ExecuteSQL("delete from tbl_mast_grease where grease_id=@grease_id;", Parameter("grease_id", greaseID));
        }

        /// <summary>
        /// True when a measurement point uses the grease.
        /// </summary>
        public bool IsGreaseReferenced(int greaseID)
        {
            return ExecuteScalar("select node_id from tbl_mast_categorydetail where grease_id=@grease_id limit 1;", Parameter("grease_id", greaseID)) != null;
        }

        /// <summary>
        /// The greases in list order.
        /// </summary>
        public List<Grease> GetGreaseList()
        {
            List<Grease> greases = new List<Grease>();
            foreach (DataRow row in ExecuteTable("select " + Columns + " from tbl_mast_grease order by grease_order, grease_id;").Rows)
                greases.Add(new Grease(Convert.ToInt32(row["grease_id"]), row["grease_type"].ToString(),
                    row["grease_order"] == DBNull.Value ? 0 : Convert.ToInt32(row["grease_order"])));
            return greases;
        }

        /// <summary>
        /// The next free place at the end of the list.
        /// </summary>
        public int GetNextGreaseOrderNumber()
        {
            return Convert.ToInt32(ExecuteScalar("select coalesce(max(grease_order) + 1, 0) from tbl_mast_grease;"));
        }
    }
}
