using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using UltraWave_Suite.Database;
using UltraWave_Suite.Device.Synchronisation;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Sensor;
using System.Collections.Generic;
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
        public void OperatorsAndSensorsCopiedIntoTheHandheldFileUnderTheirIds()
        {
            // Read on the PC database, before the handheld's file is registered, as the upload does.
            Operator.Operator pcDefault = new OperatorBusinessLogic().RetrieveDefaultOperator();
            List<SensorGroup> groups = new SensorBusinessLogic().RetrieveAllSensorGroupsWithSensors();
            Sensor.Sensor temperature = new SensorBusinessLogic().RetrieveSensor("0x0901");
            Assert.Empty(new OperatorBusinessLogic().RetrieveAttachedOperators(BLShared.CurrentDatabaseID.Value, true));
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            IDatabase device = DatabaseFactory.GetDatabase("SQLite", "Data Source=" + file + ";Version=3;New=True;Compress=True;");
            device.BeginTransaction();
            IDbCommand create = device.GetCommand();
            create.CommandText = "CREATE TABLE tbl_mast_operators(op_id INTEGER PRIMARY KEY AUTOINCREMENT, op_name varchar(30));"
                + "CREATE TABLE tbl_mast_sensortypes(st_id integer PRIMARY KEY AUTOINCREMENT, st_name varchar(50) NOT NULL, st_unit varchar(10) NOT NULL, st_key smallint NOT NULL);"
                + "CREATE TABLE tbl_mast_sensors (sen_id integer PRIMARY KEY AUTOINCREMENT, st_id integer NOT NULL, sen_name varchar(100) NOT NULL, soft_id varchar(6) NOT NULL, hard_id varchar(15) NOT NULL);";
            create.ExecuteNonQuery();
            device.CommitTransaction();
            try
            {
                DAShared.RegisterDatabase(device, true);
                pcDefault.OperatorID += 40;
                Assert.True(new OperatorBusinessLogic().SaveOperatorOnly(pcDefault, true));
                Operator.Operator added = new Operator.Operator { OperatorName = "John" };
                Assert.True(new OperatorBusinessLogic().SaveOperatorOnly(added, false));
                Assert.Equal(pcDefault.OperatorID + 1, added.OperatorID);
                Assert.Equal(pcDefault.OperatorID, new OperatorBusinessLogic().RetrieveDefaultOperator().OperatorID);
                Assert.Equal("John", new OperatorBusinessLogic().RetrieveOperator(added.OperatorID.Value, false).OperatorName);

                SensorBusinessLogic sensors = new SensorBusinessLogic();
                int counted = 0;
                sensors.SensorCounterDelegate += c => counted = c;
                Assert.True(sensors.SaveSensorsWithGroups(groups, true));
                Assert.Equal(groups.Sum(g => g.Sensors.Count), counted);
                IDbCommand read = device.GetCommand();
                read.Connection.Open();
                read.CommandText = "select count(*) || ':' || (select s.sen_id || '/' || t.st_key from tbl_mast_sensors s join tbl_mast_sensortypes t on t.st_id=s.st_id where s.soft_id='0x0901') from tbl_mast_sensors;";
                Assert.Equal(counted + ":" + temperature.SensorID + "/" + (int)SensorBusinessLogic.SensorGroups.Tempreture, read.ExecuteScalar());
                read.Connection.Close();

                DAShared.RegisterOriginalDatabase();
                Assert.Null(new OperatorBusinessLogic().RetrieveOperator(added.OperatorID.Value, false));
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
