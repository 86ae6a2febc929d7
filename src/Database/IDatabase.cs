using System.Data;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// One database connection of a given kind (PostgreSQL for the PC database, SQLite for the
    /// handheld's file): its connection, commands, parameters and the current transaction.
    /// </summary>
    public interface IDatabase
    {
        DAShared.DbTypes DbType { get; }

        /// <summary>
        /// True while a transaction is open on this database, or while set by a caller whose
        /// writes run in a TransactionScope; the data access classes then leave the connection
        /// open.
        /// </summary>
        bool TransactionScopeEnabled { get; set; }

        IDbTransaction CurrentTransaction { get; }

        IDbConnection GetConnection();
        IDbCommand GetCommand();
        IDataParameter GetParameter();

        /// <summary>
        /// The parameter name as the database's SQL writes it, e.g. "@name".
        /// </summary>
        string FormatParameterName(string Name);

        /// <summary>
        /// The statement that reads the id of the row inserted last, from the given sequence
        /// where one is named.
        /// </summary>
        string LastInsertID(string SequenceName);

        void OpenConnection();
        void CloseConnection();

        IDbTransaction BeginTransaction();
        void CommitTransaction();
        void RollBackTransaction();
    }
}
