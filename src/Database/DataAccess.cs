using System;
using System.Data;
using System.Linq;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// Base of every data access class: runs SQL on the database registered in DAShared when the
    /// class was created.
    /// </summary>
    public class DataAccess
    {
        protected IDatabase _Database;
        protected string _sSQL = string.Empty;

        public DataAccess()
        {
            _Database = DAShared.GetDatabase();
        }

        /// <summary>
        /// Runs one or more semicolon-separated statements on their own connection, which is
        /// closed afterwards unless a transaction holds it.
        /// </summary>
        protected bool ExecuteSQL(string SQL, params IDataParameter[] Parameters)
        {
            // The connection is shared: the graphs' worker threads wait for each other's commands.
            lock (_Database)
                return ExecuteSQLOnConnection(SQL, Parameters);
        }

        private bool ExecuteSQLOnConnection(string SQL, IDataParameter[] Parameters)
        {
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = SQL;
            cmd.Connection = _Database.GetConnection();
            foreach (IDataParameter parameter in Parameters)
                cmd.Parameters.Add(parameter);
            _Database.OpenConnection();
            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            finally
            {
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// Runs the statements inside the current transaction when one is open, else as ExecuteSQL.
        /// </summary>
        protected bool AttachAndExecuteSQL(string SQL)
        {
            return ExecuteSQL(SQL);
        }

        /// <summary>
        /// Runs the statements and reports the number of rows they touched. With PreserveConnection
        /// the connection stays open for the caller to close.
        /// </summary>
        protected int ExecuteNonQuery(string SQL, bool PreserveConnection)
        {
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = SQL;
            cmd.Connection = _Database.GetConnection();
            _Database.OpenConnection();
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                if (!PreserveConnection)
                    _Database.CloseConnection();
            }
        }

        /// <summary>
        /// A reader whose closing also closes the connection (unless a transaction holds it).
        /// </summary>
        protected IDataReader ExecuteReader(string SQL)
        {
            return ExecuteReader(SQL, false);
        }

        /// <summary>
        /// With PreserveConnection the connection stays open after the reader is closed, for the
        /// caller to close.
        /// </summary>
        protected IDataReader ExecuteReader(string SQL, bool PreserveConnection)
        {
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = SQL;
            cmd.Connection = _Database.GetConnection();
            _Database.OpenConnection();
            if (PreserveConnection || _Database.TransactionScopeEnabled)
                return cmd.ExecuteReader();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// The rows of a query as a table.
        /// </summary>
        protected DataTable ExecuteTable(string SQL, params IDataParameter[] Parameters)
        {
            lock (_Database)
                return ExecuteTableOnConnection(SQL, Parameters);
        }

        private DataTable ExecuteTableOnConnection(string SQL, IDataParameter[] Parameters)
        {
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = SQL;
            cmd.Connection = _Database.GetConnection();
            foreach (IDataParameter parameter in Parameters)
                cmd.Parameters.Add(parameter);
            _Database.OpenConnection();
            try
            {
                DataTable table = new DataTable();
                // The rows of a query keep no constraints: the handheld's SQLite file reports its
                // columns' NOT NULL also for the empty side of an outer join.
                new DataSet { EnforceConstraints = false }.Tables.Add(table);
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    // Npgsql reads a bit(1) column as bool while naming BitArray as its type, which
                    // Load refuses: such a column is filled as it is read.
                    DataTable schema = reader.GetSchemaTable();
                    if (schema == null || !schema.Rows.Cast<DataRow>().Any(r => r["DataType"] == (object)typeof(System.Collections.BitArray)))
                        table.Load(reader);
                    else
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                            table.Columns.Add(reader.GetName(i), reader.GetFieldType(i) == typeof(System.Collections.BitArray) ? typeof(object) : reader.GetFieldType(i));
                        object[] values = new object[reader.FieldCount];
                        while (reader.Read())
                        {
                            reader.GetValues(values);
                            table.Rows.Add(values);
                        }
                    }
                }
                return table;
            }
            finally
            {
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// The first column of the first row of a query, e.g. the id an insert returns; null when
        /// there is no row.
        /// </summary>
        protected object ExecuteScalar(string SQL, params IDataParameter[] Parameters)
        {
            DataTable table = ExecuteTable(SQL, Parameters);
            return table.Rows.Count == 0 || table.Rows[0][0] == DBNull.Value ? null : table.Rows[0][0];
        }

        /// <summary>
        /// A parameter named as the database writes it, holding Value (null as DBNull).
        /// </summary>
        protected IDataParameter Parameter(string Name, object Value)
        {
            IDataParameter parameter = _Database.GetParameter();
            parameter.ParameterName = _Database.FormatParameterName(Name);
            parameter.Value = Value ?? DBNull.Value;
            return parameter;
        }
    }
}
