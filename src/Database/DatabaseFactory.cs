namespace UltraWave_Suite.Database
{
    public static class DatabaseFactory
    {
        /// <summary>
        /// A database of the named kind, "PostgreSQL" or "SQLite", on the given connection string.
        /// </summary>
        public static IDatabase GetDatabase(string DatabaseType, string ConnectionString)
        {
            switch (DatabaseType)
            {
                case "PostgreSQL":
                    return new PostgreSQLDatabase(ConnectionString);
                case "SQLite":
                    return new SQLiteDatabase(ConnectionString);
                default:
                    throw new System.NotSupportedException(DatabaseType);
            }
        }
    }
}
