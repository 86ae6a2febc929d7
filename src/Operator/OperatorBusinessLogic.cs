using System;
using System.Collections.Generic;
using System.Data;

namespace UltraWave_Suite.Operator
{
    /// <summary>
    /// The operators of tbl_mast_operators, on the database registered when the object is made
    /// (the PC database or the handheld's file). The seeded operator "Default" takes the readings
    /// whose operator is unknown.
    /// </summary>
    public class OperatorBusinessLogic
    {
        public const string DefaultOperatorName = "Default";

        private OperatorDataAccess _DataAccess = new OperatorDataAccess();

        /// <summary>
        /// Every operator by id; without the default one when ExcludeDefault.
        /// </summary>
        public List<Operator> RetrieveOperators(bool ExcludeDefault, bool PreserveConnection)
        {
            try
            {
                List<Operator> operators = new List<Operator>();
                foreach (DataRow row in _DataAccess.RetrieveOperatorRows().Rows)
                {
                    Operator item = new Operator { OperatorID = Convert.ToInt32(row["op_id"]), OperatorName = row["op_name"].ToString() };
                    if (!ExcludeDefault || item.OperatorName != DefaultOperatorName)
                        operators.Add(item);
                }
                return operators;
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "OperatorBusinessLogic", "RetrieveOperators(bool ExcludeDefault, bool PreserveConnection)");
            }
        }

        /// <summary>
        /// The operators the database's readings came from: the PC keeps one list of operators
        /// for all its databases, so these are its operators but the default one.
        /// </summary>
        public List<Operator> RetrieveAttachedOperators(int DatabaseID, bool PreserveConnection)
        {
            return RetrieveOperators(true, PreserveConnection);
        }

        /// <summary>
        /// The operator with the id; null when there is none.
        /// </summary>
        public Operator RetrieveOperator(int OperatorID, bool PreserveConnection)
        {
            return RetrieveOperators(false, PreserveConnection).Find(o => o.OperatorID == OperatorID);
        }

        public Operator RetrieveDefaultOperator()
        {
            return RetrieveOperators(false, false).Find(o => o.OperatorName == DefaultOperatorName);
        }

        /// <summary>
        /// Saves the operator; with PreserveID under its own id (a copy into the handheld's
        /// database), else under a new one, which the operator then carries.
        /// </summary>
        public bool SaveOperatorOnly(Operator Item, bool PreserveID)
        {
            try
            {
                if (PreserveID)
                    return _DataAccess.InsertOperator(Item.OperatorID, Item.OperatorName) != null;
                Item.OperatorID = _DataAccess.InsertOperator(null, Item.OperatorName);
                return Item.OperatorID != null;
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "OperatorBusinessLogic", "SaveOperatorOnly(Operator Item, bool PreserveID)");
            }
        }
    }

    internal class OperatorDataAccess : Database.DataAccess
    {
        public DataTable RetrieveOperatorRows()
        {
            return ExecuteTable("select op_id, op_name from tbl_mast_operators order by op_id;");
        }

        /// <summary>
        /// Adds the operator, under the given id when there is one, and gives its id.
        /// </summary>
        public int? InsertOperator(int? OperatorID, string OperatorName)
        {
            if (OperatorID.HasValue)
            {
                ExecuteSQL("insert into tbl_mast_operators (op_id, op_name) values (@op_id, @op_name);", Parameter("op_id", OperatorID), Parameter("op_name", OperatorName));
                return OperatorID;
            }
            object id = ExecuteScalar("insert into tbl_mast_operators (op_name) values (@op_name) returning op_id;", Parameter("op_name", OperatorName));
            return id == null ? (int?)null : Convert.ToInt32(id);
        }
    }
}
