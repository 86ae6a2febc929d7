using System.Data;
using System.Data.Common;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// The connection and transaction handling both database kinds share: one connection for every
    /// data access class on the database, kept open while a transaction (or a caller's
    /// TransactionScope) runs.
    /// </summary>
    public abstract class SharedConnectionDatabase : IDatabase
    {
        private readonly DbConnection _Connection;
        private DbTransaction _Transaction;
        private bool _ScopeEnabled;

        protected SharedConnectionDatabase(DbConnection Connection)
        {
            _Connection = Connection;
        }

        public abstract DAShared.DbTypes DbType { get; }
        public abstract IDataParameter GetParameter();
        public abstract string LastInsertID(string SequenceName);

        public bool TransactionScopeEnabled
        {
            // Reads true while a transaction is open, even when the flag is false, so callers see
            // a scope for the transaction's whole life.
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
            DbCommand cmd = _Connection.CreateCommand();
            // Every command joins the open transaction, or none when it is null.
            cmd.Transaction = _Transaction;
            return cmd;
        }

        public string FormatParameterName(string Name)
        {
            return "@" + Name;
        }

        public void OpenConnection()
        {
            if (_Connection.State == ConnectionState.Closed)
                _Connection.Open();
        }

        public void CloseConnection()
        {
            // The close is skipped while a transaction or scope is active, so the one shared
            // connection stays open for every data access class working inside it.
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
            // Cleared before CloseConnection, which would otherwise skip the close. If Commit
            // throws, the transaction stays set and the connection stays open.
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
