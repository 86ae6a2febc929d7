using System.Configuration;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// The database every data access class works on: the PC database opened at the start, or,
    /// while a handheld file is written or read, the database registered in its place.
    /// </summary>
    public static class DAShared
    {
        public enum DbTypes
        {
            PostgreSQL,
            SQLite
        }

        private static IDatabase _OriginalDatabase;
        private static IDatabase _CurrentDatabase;

        /// <summary>
        /// The PostgreSQL schema of this session (appSettings "schema"); the connection's
        /// search_path is set to it.
        /// </summary>
        public static string SessionSchema = ConfigurationManager.AppSettings["schema"] ?? "public";

        /// <summary>
        /// The connection string built from the appSettings host, port, database, user and password.
        /// The PC database joins no TransactionScope: the only one is the handheld file's upload.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                return string.Format("Host={0};Port={1};Database={2};Username={3};Password={4};Search Path={5};Enlist=false",
                    ConfigurationManager.AppSettings["host"], ConfigurationManager.AppSettings["port"],
                    ConfigurationManager.AppSettings["database"], ConfigurationManager.AppSettings["user"],
                    ConfigurationManager.AppSettings["password"], SessionSchema);
            }
        }

        /// <summary>
        /// Makes Database the one every new data access class uses. With IsTemporary the database
        /// registered before stays the original that RegisterOriginalDatabase goes back to.
        /// </summary>
        public static void RegisterDatabase(IDatabase Database, bool IsTemporary)
        {
            if (!IsTemporary || _OriginalDatabase == null)
                _OriginalDatabase = Database;
            _CurrentDatabase = Database;
        }

        public static void RegisterOriginalDatabase()
        {
            _CurrentDatabase = _OriginalDatabase;
        }

        /// <summary>
        /// The database RegisterOriginalDatabase goes back to (the PC database).
        /// </summary>
        public static IDatabase GetOriginalDatabase()
        {
            return _OriginalDatabase;
        }

        public static IDatabase GetDatabase()
        {
            return _CurrentDatabase;
        }
    }
}
