using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// The handheld's SQLite file, through Microsoft.Data.Sqlite. Of the connection string as the
    /// program writes it ("Data Source=...;Version=3;New=True;Compress=True;") the file is used,
    /// created when missing.
    /// </summary>
    public class SQLiteDatabase : SharedConnectionDatabase
    {
        public SQLiteDatabase(string ConnectionString)
            : base(new SqliteConnection(FileConnectionString(ConnectionString)))
        {
        }

        private static string FileConnectionString(string ConnectionString)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = given["Data Source"].ToString();
            builder.Mode = SqliteOpenMode.ReadWriteCreate;
            return builder.ToString();
        }

        public override DAShared.DbTypes DbType
        {
            get { return DAShared.DbTypes.SQLite; }
        }

        public override IDataParameter GetParameter()
        {
            return new SqliteParameter();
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
