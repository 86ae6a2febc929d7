using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using UltraWave_Suite.Database;
using UltraWave_Suite.Device.Synchronisation;
using UltraWave_Suite.Node;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model;
using Xunit;

namespace UltraWave_Suite.Tests
{
    [Collection("Database")]
    public class HandheldTests
    {
        private static string DeviceFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["handheldFolder"]); }
        }

        [Fact]
        public void DefaultNarrativesCreatedAtStart()
        {
            PersistenceFacade.GetInstance.ClearCache();
            Narrative[] narratives = PersistenceFacade.GetInstance.Get(Narrative.className).Cast<Narrative>().ToArray();
            Assert.Equal(19, narratives.Length);
            Assert.Equal("Lubrication needed", narratives[0].m_message);
            Assert.Equal(Enumerable.Range(1, 19), narratives.Select(n => n.m_order));
        }

        [Fact]
        public void SQLiteDatabaseRegisteredInPlaceOfThePCDatabase()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            IDatabase device = DatabaseFactory.GetDatabase("SQLite", "Data Source=" + file + ";Version=3;New=True;Compress=True;");
            IDbCommand create = device.GetCommand();
            device.BeginTransaction();
            create = device.GetCommand();
            create.CommandText = "CREATE TABLE tbl_mast_categorydetail (det_id INTEGER PRIMARY KEY AUTOINCREMENT, node_id integer, soft_id varchar(6)); "
                + "insert into tbl_mast_categorydetail (node_id, soft_id) values (424242, '0x0901');";
            create.ExecuteNonQuery();
            device.CommitTransaction();
            try
            {
                DAShared.RegisterDatabase(device, true);
                Assert.Equal("0x0901", new NodeDataAccess().RetrieveCategorySoftID(424242));
                DAShared.RegisterOriginalDatabase();
                Assert.Null(new NodeDataAccess().RetrieveCategorySoftID(424242));
            }
            finally
            {
                DAShared.RegisterOriginalDatabase();
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                File.Delete(file);
            }
        }

        [Fact]
        public void TransferFormCopiesToAndFromTheHandheldAndStopsAtAFailure()
        {
            Directory.CreateDirectory(Path.Combine(DeviceFolder, "var", "lock"));
            File.WriteAllText(Path.Combine(DeviceFolder, "var", "lock", "info.xml"), "<info/>");
            File.Delete(Path.Combine(DeviceFolder, "commands.log"));
            string local = Path.GetTempFileName(), upload = Path.GetTempFileName();
            File.WriteAllText(upload, "data");
            int progress = 0;
            using (TransferForm form = new TransferForm(ConfigurationManager.AppSettings["handheldAddress"], true, null, (s, d, done, total, m) => progress = done, null))
            {
                form.AddDownloadScpFile(local, "/var/lock/info.xml");
                form.AddUploadScpFile(upload, "/home/predmain.db");
                form.AddSystemCommandScp("/sbin/reboot", false);
                form.ShowDialog();
                Assert.True(form.p_result);
                Assert.Equal("<info/>", File.ReadAllText(local));
                Assert.Equal("data", File.ReadAllText(Path.Combine(DeviceFolder, "home", "predmain.db")));
                Assert.Equal(4, progress);
                Assert.Equal("/sbin/reboot", File.ReadAllText(Path.Combine(DeviceFolder, "commands.log")).Trim());

                // A file the handheld lacks fails the run; the tasks after it don't run.
                form.ClearFiles();
                form.AddDownloadScpFile(local, "/var/lock/missing.xml");
                form.AddSystemCommandScp("/sbin/poweroff", false);
                form.ShowDialog();
                Assert.False(form.p_result);
                Assert.DoesNotContain("poweroff", File.ReadAllText(Path.Combine(DeviceFolder, "commands.log")));
            }
        }
    }
}
