using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// The handheld's SQLite file, through Microsoft.Data.Sqlite. Of the connection string as the
    /// program writes it ("Data Source=...;Version=3;New=True;Compress=True;") the file is used,
    /// created when missing. One connection is shared; it stays open while a transaction runs.
    /// </summary>
    public class SQLiteDatabase : IDatabase
    {
        private readonly SqliteConnection _Connection;
        private SqliteTransaction _Transaction;

        public SQLiteDatabase(string ConnectionString)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = given["Data Source"].ToString();
            builder.Mode = SqliteOpenMode.ReadWriteCreate;
            _Connection = new SqliteConnection(builder.ToString());
        }

        public DAShared.DbTypes DbType
        {
            get { return DAShared.DbTypes.SQLite; }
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
            SqliteCommand cmd = _Connection.CreateCommand();
            cmd.Transaction = _Transaction;
            return cmd;
        }

        public IDataParameter GetParameter()
        {
            return new SqliteParameter();
        }

        public string FormatParameterName(string Name)
        {
            return "@" + Name;
        }

        /// <summary>
        /// SQLite keeps no sequences: the rowid of the connection's last insert.
        /// </summary>
        public string LastInsertID(string SequenceName)
        {
            return "select last_insert_rowid();";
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
