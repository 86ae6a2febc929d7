/*
 * Drives the main window's upload and download menu items against a SQLite copy of the handheld's
 * database under the configured device folder, then checks both that file and the PC database; it
 * also calls the grease, grease-gun and node merge methods directly. The first test builds a
 * machine, two points, an alarm, a survey list and a gun, uploads them, writes readings, a wave
 * file and a list straight into the device file with DeviceSql, downloads, and checks what the PC
 * stores and shows. Click hands a menu item's PerformClick and a series of Answer handlers to
 * BearingTests.Answering. The second test fills Hashtables mapping handheld ids to PC ids and
 * shares them, with one Statistics counter, across the restore and merge calls.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using UltraWave_Suite.Database;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Sensor;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Grease;
using UltraWave_Suite.GreaseGun;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.SurveyList;
using Xunit;

namespace UltraWave_Suite.Tests
{
    /// <summary>
    /// Upload to and download from the handheld through the main window's Tools menu, and the
    /// download's merge rules.
    /// </summary>
    [Collection("Database")]
    public class HandheldTransferTests
    {
        /// <summary>
        /// Folder the handheld's files are read from and written to: the appSettings value
        /// handheldFolder combined with the test run's base directory, so a relative setting lands
        /// beside the test binaries.
        /// </summary>
        private static string DeviceFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["handheldFolder"]); }
        }

        /// <summary>
        /// The handheld's copy of its file (setting handheldDevice: SDT270MK2).
        /// </summary>
        private static string HandheldFile
        {
            get { return Path.Combine(DeviceFolder, "home", "predmain_sdt270_mk2.db"); }
        }

        /// <summary>
        /// Runs the statement on the handheld's file, as the handheld writes it; gives the first value.
        /// </summary>
        private static object DeviceSql(string SQL)
        {
            // Opens a fresh SQLite connection for each call; the tests pass several statements
            // separated by semicolons in one call, as the inserts below do.
            IDatabase device = DatabaseFactory.GetDatabase("SQLite", "Data Source=" + HandheldFile + ";Version=3;");
            IDbCommand command = device.GetCommand();
            command.Connection = device.GetConnection();
            command.Connection.Open();
            try
            {
                command.CommandText = SQL;
                // ExecuteScalar yields the first column of the first row; SQLite integers come
                // back as long and reals as double, which is why the asserts compare with 1L and
                // 0.5.
                return command.ExecuteScalar();
            }
            finally
            {
                command.Connection.Close();
                // Clearing the pools after closing releases pooled connections, so no handle stays
                // open on the file when the test deletes it before the next upload or the
                // application writes it.
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
            }
        }

        /// <summary>
        /// Builds a dialog handler: a null caption skips the title check, otherwise the dialog's
        /// Text must match; Answer("Existing Measurements", DialogResult.No) asserts that question
        /// and answers No.
        /// </summary>
        private static Action<Form> Answer(string Caption, DialogResult Result)
        {
            return dialog =>
            {
                if (Caption != null)
                    Assert.Equal(Caption, dialog.Text);
                dialog.DialogResult = Result;
            };
        }

        private static void Click(MainForm Form, string Item, params Action<Form>[] Answers)
        {
            // Looks up the private menu item by its field name and passes its PerformClick, with
            // the answers in the order given, to BearingTests.Answering.
            BearingTests.Answering(StartTests.Field<ToolStripMenuItem>(Form, Item).PerformClick, Answers);
        }

        /// <summary>
        /// A wave file of n 16-bit mono samples at 8 kHz.
        /// </summary>
        private static byte[] Wave(int Samples)
        {
            // Builds a canonical 44-byte PCM header followed by the samples, all little-endian as
            // BinaryWriter writes them.
            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            // The RIFF size counts everything after its own field: 36 header bytes plus 2 bytes
            // per sample, so 64 samples give 36 + 128 = 164.
            w.Write(System.Text.Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + Samples * 2); w.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
            // fmt chunk: length 16, format 1 (PCM), one channel, 8000 samples per second, byte
            // rate 8000 × 2 = 16000, block align 2, 16 bits per sample.
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
            w.Write(System.Text.Encoding.ASCII.GetBytes("data")); w.Write(Samples * 2);
            // Sample i is i × 100, so the 64 samples used here run from 0 to 6300 and stay within
            // a short; the fixed pattern lets the download test compare the stored wave byte for
            // byte.
            for (int i = 0; i < Samples; i++) w.Write((short)(i * 100));
            return stream.ToArray();
        }

        [Fact]
        public void UploadWritesTheHandheldFileAndDownloadBringsItsReadingsBack()
        {
            // The database root node; the machine goes directly under it and both points under the
            // machine.
            int root = BLShared.CurrentDatabaseID.Value;
            int machine = Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('HH machine', @p0, 1, 0) returning node_id;", root));
            int lube = TestDatabase.AddPoint("HH lube", machine, "0x0222");
            int dynamic = TestDatabase.AddPoint("HH dynamic", machine, "0x0301");
            // The alarm watches the sensor's USRMS field with a safe range of 0 to 40 and a
            // relative reference value of 60, so the 42.5 reading written on the handheld later
            // lies above the safe upper limit.
            Alarm.Alarm alarm = new Alarm.Alarm { AlarmName = "HH rule", TriggerField = AlarmBusinessLogic.FieldsOnTrigger.USRMS, AlarmSensor = new SensorBusinessLogic().RetrieveSensor("0x0222"),
                SafeModeAlarm = new SafeAlarm { LowerLimit = 0, UpperLimit = 40 },
                RelativeModeAlarm = new RelativeAlarm { Mode = AlarmBusinessLogic.RelativeModes.ReferenceValue, Reference = new RelativeReference { ReferenceValue = 60 } } };
            // SaveAlarm returns the new id, which AttachAlarm then links to the lube point; the
            // upload must carry that link and the reference value 60 to the device.
            int alarmID = new AlarmBusinessLogic().SaveAlarm(alarm, false);
            new AlarmBusinessLogic().AttachAlarm(alarmID, new[] { lube.ToString() });
            SurveyList.SurveyList round = new SurveyList.SurveyList { ListName = "HH round", RootID = root, ListOrder = 1 };
            round.SurveyListItems.Add(new SurveyListItem { TreeNodeID = lube, ItemOrder = 1 });
            round.SurveyListItems.Add(new SurveyListItem { TreeNodeID = dynamic, ItemOrder = 2 });
            // Saved as a list of the handheld's list type so the upload includes it, with both
            // points in order.
            new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270).SaveEntireSurveyList(round);
            GreaseGun.GreaseGun gun = new GreaseGun.GreaseGun(null, "HHG", 1, 0.5);
            new GreaseGunBusinessLogic().SaveGreaseGun(gun);
            // Refreshes the grease gun cache after the save so code reading from it sees the new
            // gun.
            GreaseGunBusinessLogic.RefreshGreaseGunListCache();
            Directory.CreateDirectory(DeviceFolder);
            // Starting without a device file makes the asserts check what this upload writes, not
            // a file left by an earlier run.
            File.Delete(HandheldFile);

            using (MainForm form = new MainForm())
            {
                // One dialog is expected after the upload; it is closed with OK whatever its
                // caption.
                Click(form, "tsmiUploadToHandheld", Answer(null, DialogResult.OK));
                // The point's parent, name and sensor soft id are joined into one string, so a
                // single scalar checks that the node keeps its PC id, its parent and its category
                // detail on the device.
                Assert.Equal(machine + "/HH lube/0x0222", DeviceSql("select n.node_parentid || '/' || n.node_name || '/' || d.soft_id from tbl_mast_nodes n join tbl_mast_categorydetail d on d.node_id=n.node_id where n.node_id=" + lube));
                Assert.Equal("HH dynamic", DeviceSql("select node_name from tbl_mast_nodes where node_id=" + dynamic));
                // Counts come back from SQLite as long, hence 1L.
                Assert.Equal(1L, DeviceSql("select count(*) from tbl_mast_alarminnode where ah_id=" + alarmID + " and node_id=" + lube));
                // The relative alarm's reference value travels as the latest value for that alarm
                // and point.
                Assert.Equal(60.0, DeviceSql("select latest_value from tbl_mast_relative_values where ah_id=" + alarmID + " and node_id=" + lube));
                Assert.Equal(2L, DeviceSql("select count(*) from tbl_mast_listnodes i join tbl_mast_lists l on l.lst_id=i.lst_id where l.lst_name='HH round'"));
                Assert.Equal(0.5, DeviceSql("select amount_of_grease_half_stroke from tbl_mast_greasegun where greasegun_id=" + gun.GreaseGunID));
                // Expects exactly one operator on the device, which relies on the merge test
                // deleting the operator it adds.
                Assert.Equal(1L, DeviceSql("select count(*) from tbl_mast_operators"));
                // The device must carry as many sensors as the PC database holds.
                Assert.Equal(TestDatabase.Sql("select count(*) from tbl_mast_sensors"), DeviceSql("select count(*) from tbl_mast_sensors"));

                // The handheld takes two readings (the lube one with a grease and the gun it knows)
                // and a wave file.
                DeviceSql("insert into tbl_mast_grease (grease_id, grease_type, grease_order) values (99, 'HH grease', 9);"
                    + "insert into tbl_tran_measur_ultrabasic (node_id, mes_softid, mes_rms, mes_datetime, mes_grease_id, mes_greasegun_id) values ("
                    + lube + ", '0x0222', 42.5, '2026-03-01 10:00:00', 99, " + gun.GreaseGunID + ");"
                    + "insert into tbl_tran_measur_ultraextended (mes_id, node_id, mes_softid, mes_rms, mes_datetime) values (5, " + dynamic + ", '0x0301', 30.5, '2026-03-01 10:05:00');"
                    + "insert into tbl_trans_wavefiles (mes_id, node_id, wave_name, sample_rate, noof_samples, bits_persample) values (5, " + dynamic + ", '/home/wav/m5.wav', 8000, 64, 16);");
                // The wave row's name points at /home/wav/m5.wav, so the file is written under the
                // device folder's home/wav, where that path leads.
                Directory.CreateDirectory(Path.Combine(DeviceFolder, "home", "wav"));
                File.WriteAllBytes(Path.Combine(DeviceFolder, "home", "wav", "m5.wav"), Wave(64));
                // ... and a list of its own.
                DeviceSql("insert into tbl_mast_lists (lst_name, df_id, lst_order, para_one) select 'HH new', df_id, 2, para_one from tbl_mast_lists where lst_name='HH round';"
                    + "insert into tbl_mast_listnodes (lst_id, node_id, ln_order) select lst_id, " + lube + ", 1 from tbl_mast_lists where lst_name='HH new';");
                Infragistics.Win.UltraWinTree.UltraTree tree = StartTests.Field<Infragistics.Win.UltraWinTree.UltraTree>(form, "utMainTree");
                StartTests.Click(tree, tree.GetNodeByKey(root.ToString()));
                // Selecting the root before the download shows an empty level for the lube point,
                // so the later assert proves the downloaded reading set it.
                Assert.Equal("", Convert.ToString(AlarmTests.GridLevel(form, lube)));

                // No readings exist on the PC yet, so only the closing dialog appears and no
                // Existing Measurements question is answered.
                Click(form, "tsmiDownloadFromHandheld", Answer(null, DialogResult.OK));
                // The main window shows the new level, list and menu item at once.
                StartTests.Click(tree, tree.GetNodeByKey(root.ToString()));
                // Re-selecting the root refreshes the grid; the lube point must now show the
                // Danger level, with the downloaded 42.5 above the safe limit of 40.
                Assert.Equal(new AlarmBusinessLogic().RetrieveAlarmLevel((int)AlarmBusinessLogic.AlarmLevels.Danger).ToString(), Convert.ToString(AlarmTests.GridLevel(form, lube)));
                // The list made on the handheld must appear in both the list tree and the
                // add-to-list menu without reopening the form.
                Assert.Contains(((TreeView)StartTests.Field<Infragistics.Win.UltraWinTree.UltraTree>(form, "utSDT270")).Nodes.Cast<TreeNode>(), n => n.Text == "HH new");
                Assert.Contains(StartTests.Field<ToolStripMenuItem>(form, "tsmiAddToSDT270List").DropDownItems.Cast<ToolStripItem>(), i => i.Text == "HH new");
                // Single fails unless exactly one reading reached the point.
                MeasurementBase reading = new MeasurementBusinessLogic(lube).RetrieveMeasurements(false, false, false, false).Single();
                Assert.Equal(42.5, reading.MeasuredPrimeValue);
                Grease.Grease grease = ((BasicMeasurement)reading).Grease;
                // Device grease id 99 is not kept: the grease is added on the PC under a new id
                // but with the same type name.
                Assert.NotEqual(99, grease.GreaseID);
                Assert.Equal("HH grease", GreaseBusinessLogic.FindGrease(grease.GreaseID.Value).GreaseType);
                // The gun keeps its PC id, since the upload sent it and the download matched it
                // back.
                Assert.Equal(gun.GreaseGunID, ((BasicMeasurement)reading).GreaseGun.GreaseGunID);
                ExtendedMeasurement dyn = (ExtendedMeasurement)new MeasurementBusinessLogic(dynamic).RetrieveMeasurements(false, true, false, false).Single();
                // The wave file is fetched by the PC id of the downloaded reading, not by the
                // device's mes_id 5.
                WaveFile wave = new MeasurementBusinessLogic(dynamic).RetrieveMeasurementWaveFile(dyn.MeasurementID.Value, true);
                // Header values taken from the device row: 8000 Hz, 64 samples, 16 bits.
                Assert.Equal(new object[] { 8000, 64, 16 }, new object[] { wave.SampleRate, wave.NumberOfSamples, wave.BitsPerSample });
                // The stored stream must equal the bytes written to m5.wav, so the file content
                // arrives unchanged.
                Assert.Equal(Wave(64), ((MemoryStream)wave.WaveFileStream).ToArray());
                StartTests.Click(tree, tree.GetNodeByKey(lube.ToString()));
                // Selecting the point itself lists its readings; the first row shows the
                // downloaded value.
                Assert.Equal(42.5, Convert.ToDouble(StartTests.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(form, "ugMeasurementList").Rows[0].Cells["Reading"].Value));

                // The same readings again: the question comes first; No keeps the PC's readings,
                // Yes replaces them.
                Click(form, "tsmiDownloadFromHandheld", Answer("Existing Measurements", DialogResult.No), Answer(null, DialogResult.OK));
                // Answering No leaves the PC's reading in place, so its id is unchanged and no
                // copy is added.
                Assert.Equal(reading.MeasurementID, new MeasurementBusinessLogic(lube).RetrieveMeasurements(false, false, false, false).Single().MeasurementID);
                Click(form, "tsmiDownloadFromHandheld", Answer("Existing Measurements", DialogResult.Yes), Answer(null, DialogResult.OK));
                // Yes replaces it: still one reading, but under a new id.
                Assert.NotEqual(reading.MeasurementID, new MeasurementBusinessLogic(lube).RetrieveMeasurements(false, false, false, false).Single().MeasurementID);
                // The replacement doesn't duplicate the extended reading or its wave row.
                Assert.Equal(1L, TestDatabase.Sql("select count(*) from tbl_tran_measur_ultraextended where node_id=@p0", dynamic));
                Assert.Equal(1L, TestDatabase.Sql("select count(*) from tbl_trans_wavefiles where node_id=@p0", dynamic));
                // A handheld reading at the time of a PC one, with another value, is a reading of its own.
                DeviceSql("update tbl_tran_measur_ultrabasic set mes_rms=43.5 where node_id=" + lube);
                Click(form, "tsmiDownloadFromHandheld", Answer("Existing Measurements", DialogResult.No), Answer(null, DialogResult.OK));
                // Same time but value 43.5 instead of 42.5: not a duplicate, so even with No the
                // point ends with two readings.
                Assert.Equal(2, new MeasurementBusinessLogic(lube).RetrieveMeasurements(false, false, false, false).Count());

                // Uploading again after the downloads writes the handheld's file anew.
                File.Delete(HandheldFile);
                // The PC database now holds downloaded rows, and the upload must still rewrite the
                // device file from them.
                Click(form, "tsmiUploadToHandheld", Answer(null, DialogResult.OK));
                Assert.Equal("HH dynamic", DeviceSql("select node_name from tbl_mast_nodes where node_id=" + dynamic));

                // On a system with a decimal comma, the gun's amount and the Fahrenheit factors are
                // written as numbers.
                TestDatabase.Sql("update tbl_mast_sysconfig set cfg_value='1' where cfg_type=0 and cfg_key=7;");
                // The configuration row is set to '1' for this upload only and put back to '0'
                // right after, before any assert can fail and leave it changed.
                File.Delete(HandheldFile);
                // Under fr-FR a double formats as "0,5"; the asserts below read the values back as
                // doubles, which holds only if they were stored as numbers and not as comma text.
                StartTests.DecimalComma(() => Click(form, "tsmiUploadToHandheld", Answer(null, DialogResult.OK)));
                TestDatabase.Sql("update tbl_mast_sysconfig set cfg_value='0' where cfg_type=0 and cfg_key=7;");
                Assert.Equal("HH dynamic", DeviceSql("select node_name from tbl_mast_nodes where node_id=" + dynamic));
                Assert.Equal(0.5, DeviceSql("select amount_of_grease_half_stroke from tbl_mast_greasegun where greasegun_id=" + gun.GreaseGunID));
                // 1.8 is the Celsius-to-Fahrenheit factor, a value whose comma form would show the
                // formatting problem.
                Assert.Equal(1.8, DeviceSql("select unit_factor_a from tbl_mast_unit where unit_text='°F'"));
            }
        }

        [Fact]
        public void MergeMapsTheHandheldsNodesOperatorsGreasesAndGunsOntoThePcs()
        {
            // A second machine and point whose names match the handheld nodes below, so the merge
            // finds them.
            int machine = Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('HM machine', @p0, 1, 0) returning node_id;", BLShared.CurrentDatabaseID.Value));
            int point = TestDatabase.AddPoint("HM point", machine, "0x0222");
            Grease.Grease pcGrease = new Grease.Grease(null, "HM grease", 1);
            new GreaseBusinessLogic().SaveGrease(pcGrease);
            GreaseGun.GreaseGun pcGun = new GreaseGun.GreaseGun(null, "HMG", 1, 0.5);
            new GreaseGunBusinessLogic().SaveGreaseGun(pcGun);

            // Greases and guns match the PC's of the same name; the others are added (ids of the PC).
            Hashtable greases = new Hashtable(), guns = new Hashtable(), nodes = new Hashtable(), operators = new Hashtable();
            // One counter collects the new greases, guns, categories and operators across all
            // restore and merge calls.
            Statistics counter = new Statistics();
            // Refreshing both caches first lets the restore calls match by name against the grease
            // and gun just saved.
            GreaseBusinessLogic.RefreshGreaseListCache();
            GreaseGunBusinessLogic.RefreshGreaseGunListCache();
            // In the PC transaction, as the download merges.
            IDatabase pc = DAShared.GetDatabase();
            pc.BeginTransaction();
            // Handheld ids 500 and 501 key the greases table: 500 shares the PC grease's name and
            // maps to its id; 501 has no match, is added, and maps to the new PC id.
            new GreaseBusinessLogic().RestoreGreases(new List<Grease.Grease> { new Grease.Grease(500, "HM grease", 1), new Grease.Grease(501, "HM grease 2", 2) }, greases, pc.CurrentTransaction, counter);
            new GreaseGunBusinessLogic().RestoreGreaseGuns(new List<GreaseGun.GreaseGun> { new GreaseGun.GreaseGun(600, "HMG", 1, 0.5), new GreaseGun.GreaseGun(601, "HMG2", 2, 0.7) }, guns, pc.CurrentTransaction, counter);
            pc.CommitTransaction();
            // Keys here are ints, while the nodes table below is keyed by id strings.
            Assert.Equal(pcGrease.GreaseID, greases[500]);
            Assert.Equal("HM grease 2", TestDatabase.Sql("select grease_type from tbl_mast_grease where grease_id=@p0", greases[501]));
            Assert.Equal(pcGun.GreaseGunID, guns[600]);
            Assert.Equal("HMG2", TestDatabase.Sql("select greasegun_name from tbl_mast_greasegun where greasegun_id=@p0", guns[601]));
            // Only the unmatched grease and gun count as new.
            Assert.Equal(new[] { 1, 1 }, new[] { counter.NewGreaseTypes, counter.NewGreaseGunTypes });

            // Nodes match by kind and name under the matched parent; a new point is added with its
            // grease and gun mapped; a node whose parent didn't come is left out. Operators match
            // by name or are added.
            Views.TreeView.NodeView Node(int Id, string Name, int Parent, NodeBusinessLogic.NodeTypes Type)
            {
                // Local helper building a handheld node; Category is the type given to the points
                // below.
                return new Views.TreeView.NodeView { NodeID = Id, NodeName = Name, ParentID = Parent, NodeType = Type };
            }
            // Handheld root 900 holds machine 901 with points 902 (already on the PC) and 903
            // (new); 904's parent 999 is absent. Only 903 has category detail, with device grease
            // 501 and gun 601.
            DatabaseNode device = new DatabaseNode { NodeID = 900, NodeName = "Handheld",
                Nodes = new List<Views.TreeView.NodeView> { Node(901, "HM machine", 900, NodeBusinessLogic.NodeTypes.Node), Node(902, "HM point", 901, NodeBusinessLogic.NodeTypes.Category),
                    Node(903, "HM new point", 901, NodeBusinessLogic.NodeTypes.Category), Node(904, "HM lost", 999, NodeBusinessLogic.NodeTypes.Node) },
                Categories = new List<MeasurementNode> { new MeasurementNode { NodeID = 903, CategoryDetail = new CategoryDetail {
                    CategorySensor = new SensorBusinessLogic().RetrieveSensor("0x0222"), GreaseId = 501, GreaseGunId = 601 } } },
                Operators = new List<Operator.Operator> { new Operator.Operator { OperatorID = 70, OperatorName = OperatorBusinessLogic.DefaultOperatorName },
                    new Operator.Operator { OperatorID = 71, OperatorName = "HM Bob" } } };
            // The greases and guns tables from the restores translate the new point's ids; nodes
            // and operators start empty and this call fills them.
            Assert.True(new NodeBusinessLogic().MergeEntireDatabase(device, nodes, operators, greases, guns, null, counter, new List<string>()));
            // The device root maps to the current database root, and 901 and 902 map to the PC
            // nodes of the same names under it.
            Assert.Equal(new object[] { BLShared.CurrentDatabaseID.Value, machine, point }, new[] { nodes["900"], nodes["901"], nodes["902"] });
            // With no mapping for parent 999, node 904 is skipped rather than added.
            Assert.False(nodes.ContainsKey("904"));
            // The new point sits under the PC machine and carries the mapped grease and gun ids,
            // not 501 and 601.
            Assert.Equal(machine + "/" + greases[501] + "/" + guns[601], TestDatabase.Sql("select n.node_parentid || '/' || d.grease_id || '/' || d.greasegun_id from tbl_mast_nodes n "
                + "join tbl_mast_categorydetail d on d.node_id=n.node_id where n.node_id=@p0 and n.node_name='HM new point'", nodes["903"]));
            // The device operator with the default name maps to the PC's default operator.
            Assert.Equal(new OperatorBusinessLogic().RetrieveDefaultOperator().OperatorID, operators[70]);
            Assert.Equal("HM Bob", new OperatorBusinessLogic().RetrieveOperator((int)operators[71], false).OperatorName);
            // One new point and one new operator; the existing machine, point and default operator
            // don't count.
            Assert.Equal(new[] { 1, 1 }, new[] { counter.NewCategories, counter.NewOperators });
            // The other tests find the default operator alone.
            TestDatabase.Sql("delete from tbl_mast_operators where op_name='HM Bob'");
        }
    }
}
