// Stand-in for System.Data.SQLite, whose native part exists for Windows only: a facade that hands
// on to Microsoft.Data.Sqlite, which the program's SQLite database (DatabaseFactory "SQLite") uses.
namespace System.Data.SQLite
{
    /// <summary>A connection to an SQLite file.</summary>
    public class SQLiteConnection
    {
        /// <summary>Closes the pooled connections, which release their files.</summary>
        public static void ClearAllPools()
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        }
    }
}
