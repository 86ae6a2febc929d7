/*
 * Drives the data-manager import form end to end against the shared database. Each test builds
 * tab-separated import text with Line and hands it to Import, which writes the text to a temporary
 * file and starts the import through the form's own controls. Import then pumps messages until the
 * run ends. The tests then check the form's status label and query the stored nodes and readings
 * with SQL. The Database collection keeps these tests from running in parallel with the others in
 * it, so row counts are compared before and after rather than assumed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.IXVILIO;
using Xunit;

namespace UltraWave_Suite.Tests
{
    [Collection("Database")]
    public class DataManagerTests
    {
        /// <summary>
        /// Runs the import form on the file as the user does (file name, Import) and pumps the
        /// form's messages until the worker has reported; Cancel is clicked once Cancel(form) holds.
        /// </summary>
        private static frmImportDMData Import(string Text, Func<frmImportDMData, bool> Cancel = null)
        {
            // The temporary file is deleted only after the wait loop ends, once the run has
            // stopped or the wait has run out.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, Text);
            frmImportDMData form = new frmImportDMData();
            form.Show();
            // Setting the file name and clicking Import follows the user's path, so the form's own
            // checks and start-up run unchanged.
            StartTests.Field<TextBox>(form, "txtFileName").Text = file;
            StartTests.Field<Button>(form, "btnImport").PerformClick();
            // Bounds the wait at 60 seconds so a run that never reports cannot hang the test; the
            // caller's asserts then see a status other than Completted.
            Stopwatch watch = Stopwatch.StartNew();
            bool cancelled = false;
            // Running: Import stays disabled until a cancel or failure, and the status is set on completion.
            while (!StartTests.Field<Button>(form, "btnImport").Enabled && form.CurrentStatus != BLShared.UIStatus.Completted && watch.ElapsedMilliseconds < 60000)
            {
                // Lets the form process its queued messages, including the run's reports, on this
                // thread; without it neither the status nor the Import button could change.
                Application.DoEvents();
                // Cancel is asked on every pass until it first returns true; the flag stops a
                // second click while the run winds down.
                if (!cancelled && Cancel != null && Cancel(form))
                {
                    StartTests.Field<Button>(form, "btnCancel").PerformClick();
                    cancelled = true;
                }
            }
            File.Delete(file);
            return form;
        }

        /// <summary>
        /// Builds one import row of tab-separated fields: route, order 1, point, sensor id, the
        /// name Sensor, date, time and contact type 0, then MFL only when given, then the value, a
        /// trailing tab and CRLF. For example, Line("R", "P", 18, "1/1/2021", "10:00:00", "1")
        /// gives R 1 P 18 Sensor 1/1/2021 10:00:00 0 1.
        /// </summary>
        private static string Line(string Route, string Point, int SensorID, string Date, string Time, string Value, string MFL = null)
        {
            return string.Join("\t", Route, "1", Point, SensorID.ToString(), "Sensor", Date, Time, "0") + (MFL == null ? "" : "\t" + MFL) + "\t" + Value + "\t\r\n";
        }

        private static long Count(string Table)
        {
            // count(*) comes back as a 64-bit integer, hence the unboxing to long; the table name
            // is pasted into the SQL text.
            return (long)TestDatabase.Sql("select count(*) from " + Table);
        }

        [Fact]
        public void ImportCreatesRoutesPointsAndReadingsShownInTree()
        {
            // Has a header line; P2 appears under both routes, dates are month/day/year, and times
            // come in both 12-hour and 24-hour form.
            string text = "Route\tOrder\tPointID\tSensorID\tSensorName\tDate\tTime\tContactType\tValue\t\r\n"
                + Line("North", "P1", 18, "10/11/2012", "10:15:30 AM", "23.46")
                + Line("North", "P1", 19, "10/11/2012", "10:16:00 AM", "41.2")
                + Line("North", "P2", 18, "10/12/2012", "09:00:00", "30")
                + Line("South", "P2", 18, "1/2/2013", "14:00:00", "12")
                + Line("South", "P2", 18, "1/3/2013", "14:00:00", "13");
            using (frmImportDMData form = Import(text))
            {
                Assert.Equal(BLShared.UIStatus.Completted, form.CurrentStatus);
                Assert.EndsWith("Measurements - 5", StartTests.Field<Label>(form, "lblStatus").Text);
            }
            // Takes the highest id among the branch nodes under the current database, so this
            // run's branch when earlier imports left others.
            int branch = Convert.ToInt32(TestDatabase.Sql("select max(node_id) from tbl_mast_nodes where node_name=@p0 and node_parentid=@p1", BLShared.DMBranchNodeName, BLShared.CurrentDatabaseID.Value));
            // Nodes: date folder, routes, points (a point ID repeated in the next route is that route's own), measurement points named from the sensor.
            Assert.Equal("North/P1,North/P2,South/P2", TestDatabase.Sql("select string_agg(r.node_name || '/' || p.node_name, ',' order by r.node_id, p.node_id) from tbl_mast_nodes d join tbl_mast_nodes r on r.node_parentid=d.node_id join tbl_mast_nodes p on p.node_parentid=r.node_id where d.node_parentid=@p0", branch));
            // The four sensor-18 rows come back in file order: 23.46 reads back as 23.5, 1/2/2013
            // as 2013-01-02 and 10:15:30 AM as 10:15:30. The node_id filter keeps to the most
            // recently numbered nodes.
            Assert.Equal("0x0209:23.5:2012-10-11 10:15:30,0x0209:30:2012-10-12 09:00:00,0x0209:12:2013-01-02 14:00:00,0x0209:13:2013-01-03 14:00:00",
                TestDatabase.Sql("select string_agg(mes_softid || ':' || mes_rms || ':' || to_char(mes_datetime, 'YYYY-MM-DD HH24:MI:SS'), ',' order by mes_id) from tbl_tran_measur_ultrabasic m join tbl_mast_categorydetail c on c.node_id=m.node_id where c.soft_id='0x0209' and m.mes_datetime < '2014-01-01' and m.node_id > (select max(node_id) - 10 from tbl_mast_nodes) and m.mes_flag=B'1'"));
            // The sensor-19 row produced a point with soft id 0x0901, expected under P1.
            int temperaturePoint = Convert.ToInt32(TestDatabase.Sql("select max(node_id) from tbl_mast_categorydetail where soft_id='0x0901'"));
            Assert.Equal("P1", TestDatabase.Sql("select p.node_name from tbl_mast_nodes c join tbl_mast_nodes p on p.node_id=c.node_parentid where c.node_id=@p0", temperaturePoint));

            using (MainForm main = new MainForm())
            {
                UltraTree tree = StartTests.Field<UltraTree>(main, "utMainTree");
                // Tree nodes are keyed by the node id as a string.
                UltraTreeNode point = tree.GetNodeByKey(temperaturePoint.ToString());
                Assert.Equal("Temperature 0x0901", point.Text);
                // Parent is the point P1, so Parent.Parent is its route.
                Assert.Equal("North", point.Parent.Parent.Text);
                StartTests.Click(tree, point);
                UltraGrid grid = StartTests.Field<UltraGrid>(main, "ugMeasurementList");
                // Selecting the node fills the measurement grid; row 0 holds the 41.2 read by
                // sensor 19.
                Assert.Equal(41.2, Convert.ToDouble(grid.Rows[0].Cells["Reading"].Value));
            }
        }

        [Fact]
        public void ParsingRules()
        {
            // No header; the MFL column names the mass-flow sensor, with or without its number.
            string text = Line("R", "P", 17, "12/31/2020", "23:59:59", "1.04", "LP5K")
                + Line("R", "P", 17, "12/31/2020", "23:59:59", "2", "HP1K")
                + Line("R", "P", 17, "12/31/2020", "23:59:59", "3", "7");
            // A file without a header line is accepted as well.
            using (frmImportDMData form = Import(text))
                Assert.Equal(BLShared.UIStatus.Completted, form.CurrentStatus);
            // The sensor-17 rows land in the mass-flow table with soft ids 0x0A03, 0x0A05 and
            // 0x0A02 for LP5K, HP1K and 7, in file order; 1.04 reads back as 1.
            Assert.Equal("0x0A03:1,0x0A05:2,0x0A02:3", TestDatabase.Sql("select string_agg(c.soft_id || ':' || m.mes_rms, ',' order by m.mes_id) from tbl_tran_measur_massflowbasic m join tbl_mast_categorydetail c on c.node_id=m.node_id where m.mes_datetime='2020-12-31 23:59:59'"));
        }

        [Fact]
        public void FailedOrCancelledImportLeavesDatabaseUnchanged()
        {
            long nodes = Count("tbl_mast_nodes");
            // An unknown sensor id on the last line stops the import after the first readings.
            string text = Line("R", "P", 18, "1/1/2021", "10:00:00", "1") + Line("R", "P", 99, "1/1/2021", "10:00:00", "1");
            // The first row is valid and the second has sensor 99, so the import fails part-way.
            using (frmImportDMData form = Import(text))
            {
                Assert.NotEqual(BLShared.UIStatus.Completted, form.CurrentStatus);
                Assert.Contains("could not be read", StartTests.Field<Label>(form, "lblStatus").Text);
            }
            // The node count is unchanged, so the route and point from the valid first row were
            // not kept.
            Assert.Equal(nodes, Count("tbl_mast_nodes"));

            long readings = Count("tbl_tran_measur_ultrabasic");
            // 20,000 rows keep the import running long enough for Cancel to land after the
            // progress bar has moved.
            StringBuilder big = new StringBuilder();
            for (int i = 0; i < 20000; i++)
                big.Append(Line("R", "P", 18, "1/1/2021", "10:00:00", "1"));
            using (frmImportDMData form = Import(big.ToString(), f => StartTests.Field<ProgressBar>(f, "pbImport").Value > 0))
            {
                Assert.NotEqual(BLShared.UIStatus.Completted, form.CurrentStatus);
                Assert.Equal("The import was cancelled.", StartTests.Field<Label>(form, "lblStatus").Text);
            }
            // Neither the nodes nor the readings from rows handled before the cancel remain.
            Assert.Equal(nodes, Count("tbl_mast_nodes"));
            Assert.Equal(readings, Count("tbl_tran_measur_ultrabasic"));
        }
    }
}
