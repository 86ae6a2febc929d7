using System.Data;
using Npgsql;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// The PC database on PostgreSQL, through Npgsql.
    /// </summary>
    public class PostgreSQLDatabase : SharedConnectionDatabase
    {
        public PostgreSQLDatabase(string ConnectionString)
            : base(new NpgsqlConnection(ConnectionString))
        {
        }

        public override DAShared.DbTypes DbType
        {
            get { return DAShared.DbTypes.PostgreSQL; }
        }

        public override IDataParameter GetParameter()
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

        public override string LastInsertID(string SequenceName)
        {
            if (string.IsNullOrEmpty(SequenceName))
                return "select lastval();";
            return "select currval('" + SequenceName + "');";
        }
    }
}
