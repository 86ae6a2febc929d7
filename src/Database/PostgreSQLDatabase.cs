using System.Data;
using Npgsql;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// The PC database on PostgreSQL, through Npgsql. One connection is shared by every data
    /// access class that works on this database; it stays open while a transaction runs.
    /// </summary>
    public class PostgreSQLDatabase : IDatabase
    {
        private readonly NpgsqlConnection _Connection;
        private NpgsqlTransaction _Transaction;

        public PostgreSQLDatabase(string ConnectionString)
        {
            _Connection = new NpgsqlConnection(ConnectionString);
        }

        public DAShared.DbTypes DbType
        {
            get { return DAShared.DbTypes.PostgreSQL; }
        }

        private bool _ScopeEnabled;

        public bool TransactionScopeEnabled
        {
            get { return _Transaction != null || _ScopeEnabled; }
            set { _ScopeEnabled = value; }
        }

        public IDbTransaction CurrentTransaction
        {
            get { return _Transaction; }
        }

        public IDbConnection GetConnection()
        {
            return _Connection;
        }

        public IDbCommand GetCommand()
        {
            NpgsqlCommand cmd = _Connection.CreateCommand();
            cmd.Transaction = _Transaction;
            return cmd;
        }

        public IDataParameter GetParameter()
        {
            return new NullableParameter();
        }

        /// <summary>
        /// A parameter that sends a null value as SQL NULL (Npgsql refuses a parameter left null),
        /// as the data access classes set nullable values straight from their entities.
        /// </summary>
        private class NullableParameter : NpgsqlParameter
        {
            public override object Value
            {
                get { return base.Value; }
                set { base.Value = value ?? System.DBNull.Value; }
            }
        }

        public string FormatParameterName(string Name)
        {
            return "@" + Name;
        }

        public string LastInsertID(string SequenceName)
        {
            if (string.IsNullOrEmpty(SequenceName))
                return "select lastval();";
            return "select currval('" + SequenceName + "');";
        }

        public void OpenConnection()
        {
            if (_Connection.State == ConnectionState.Closed)
                _Connection.Open();
        }

        public void CloseConnection()
        {
            if (_Transaction == null && !_ScopeEnabled && _Connection.State != ConnectionState.Closed)
                _Connection.Close();
        }

        public IDbTransaction BeginTransaction()
        {
            OpenConnection();
            _Transaction = _Connection.BeginTransaction();
            return _Transaction;
        }

        public void CommitTransaction()
        {
            if (_Transaction == null)
                return;
            _Transaction.Commit();
            _Transaction = null;
            CloseConnection();
        }

        public void RollBackTransaction()
        {
            if (_Transaction == null)
                return;
            _Transaction.Rollback();
            _Transaction = null;
            CloseConnection();
        }
    }
}
