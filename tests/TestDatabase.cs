using System;
using System.Data;
using Npgsql;
using UltraWave_Suite.Database;
using Xunit;

namespace UltraWave_Suite.Tests
{
    /// <summary>
    /// Starts the program once per test run on a fresh PostgreSQL schema, as Program.Start does,
    /// and gives the tests plain SQL on it for their own rows.
    /// </summary>
    public class TestDatabase : IDisposable
    {
        public TestDatabase()
        {
            DAShared.SessionSchema = "test_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Assert.True(Program.Start());
        }

        /// <summary>
        /// Runs SQL on the session schema and gives the first value it returns.
        /// </summary>
        public static object Sql(string SQL, params object[] Values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(DAShared.ConnectionString))
            {
                connection.Open();
                NpgsqlCommand command = new NpgsqlCommand(SQL, connection);
                for (int i = 0; i < Values.Length; i++)
                    command.Parameters.AddWithValue("p" + i, Values[i] ?? DBNull.Value);
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Adds a measurement point with the sensor under the parent node; gives its node id.
        /// </summary>
        public static int AddPoint(string Name, int ParentID, string SoftID)
        {
            int id = Convert.ToInt32(Sql("insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values (@p0, @p1, 2, 0) returning node_id;", Name, ParentID));
            Sql("insert into tbl_mast_categorydetail (node_id, soft_id, cat_intervel, intervel_type) values (@p0, @p1, 1, 1);", id, SoftID);
            return id;
        }

        public void Dispose()
        {
            Sql("drop schema \"" + DAShared.SessionSchema + "\" cascade;");
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<TestDatabase>
    {
    }
}
