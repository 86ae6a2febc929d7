using System.Data;
using System.Data.SQLite;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// The handheld's SQLite file, through System.Data.SQLite, on the connection string as the
    /// program writes it ("Data Source=...;Version=3;New=True;Compress=True;").
    /// </summary>
    public class SQLiteDatabase : SharedConnectionDatabase
    {
        public SQLiteDatabase(string ConnectionString)
            : base(new SQLiteConnection(ConnectionString))
        {
        }

        public override DAShared.DbTypes DbType
        {
            get { return DAShared.DbTypes.SQLite; }
        }

        public override IDataParameter GetParameter()
        {
            return new SQLiteParameter();
        }

        /// <summary>
        /// SQLite keeps no sequences: the rowid of the connection's last insert.
        /// </summary>
        public override string LastInsertID(string SequenceName)
        {
            return "select last_insert_rowid();";
        }
    }
}
