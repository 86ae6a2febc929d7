/*
 * Holds helpers the other test classes share (reflection access to the main window's private
 * controls, a simulated tree click and a decimal-comma culture switch) and two start-up tests: the
 * schema, seed rows and administrator login, and how the main tree and measurement grid reflect
 * rows inserted with TestDatabase.
 */
using System;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Login;
using Xunit;

namespace UltraWave_Suite.Tests
{
    [Collection("Database")]
    public class StartTests
    {
        internal static T Field<T>(object Form, string Name)
        {
            // Reads a private instance field by its exact name; a wrong name makes GetField return
            // null and the call throw, and a wrong T fails the cast.
            return (T)Form.GetType().GetField(Name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>
        /// A click on a tree node: it becomes the active and the selected node.
        /// </summary>
        internal static void Click(UltraTree Tree, UltraTreeNode Node)
        {
            // The tests rely on this pair of assignments to make the main window refill its
            // measurement grid for the chosen node.
            Tree.ActiveNode = Node;
            Node.Selected = true;
        }

        /// <summary>
        /// Runs the step as on a system whose numbers take a decimal comma.
        /// </summary>
        internal static void DecimalComma(Action Step)
        {
            // Saves the current culture and restores it in finally, so a failing step can't leave
            // fr-FR, where 0.5 formats as "0,5", on the test thread.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            try { Step(); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void StartCreatesSchemaAndLogsInAdministrator()
        {
            // After start-up the current user is admin with write rights, and a wrong password
            // makes Login return null.
            Assert.Equal("admin", BLShared.CurrentUser.UserName);
            Assert.True(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write));
            Assert.Null(new LoginUserManager().Login("admin", "wrong"));
            // The root node is the one with node_key 0, and its id is the current database id.
            Assert.Equal(BLShared.CurrentDatabaseID, Convert.ToInt32(TestDatabase.Sql("select node_id from tbl_mast_nodes where node_key=0")));
            Assert.True(Convert.ToInt32(TestDatabase.Sql("select count(*) from tbl_mast_sensors")) > 0);
            // string_agg joins every gun name, so this passes only when AUTO is the single gun.
            Assert.Equal("AUTO", TestDatabase.Sql("select string_agg(greasegun_name, ',') from tbl_mast_greasegun"));
            // A second start on the same schema creates nothing again.
            Assert.True(Program.Start());
            // Still one root after the second Program.Start.
            Assert.Equal(1L, TestDatabase.Sql("select count(*) from tbl_mast_nodes where node_key=0"));
        }

        [Fact]
        public void TreeAndGridFilledFromDatabase()
        {
            int root = BLShared.CurrentDatabaseID.Value;
            // Pump gets two points; only Bearing DE gets readings, two of them with values 12.5
            // and 20.5.
            int machine = Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('Pump', @p0, 1, 0) returning node_id;", root));
            int point = TestDatabase.AddPoint("Bearing DE", machine, "0x0201");
            int empty = TestDatabase.AddPoint("Bearing NDE", machine, "0x0201");
            TestDatabase.Sql("insert into tbl_tran_measur_ultrabasic (node_id, mes_softid, mes_rms, mes_datetime) values (@p0, '0x0201', 12.5, '2026-01-01 10:00'), (@p0, '0x0201', 20.5, '2026-02-01 10:00');", point);

            using (MainForm form = new MainForm())
            {
                UltraTree tree = Field<UltraTree>(form, "utMainTree");
                UltraGrid grid = Field<UltraGrid>(form, "ugMeasurementList");
                Assert.Equal("Database", tree.Nodes[0].Text);
                UltraTreeNode pointNode = tree.GetNodeByKey(point.ToString());
                Assert.Equal("Pump", pointNode.Parent.Text);

                Click(tree, pointNode);
                Assert.Equal(2, grid.Rows.Count);
                // Rows come newest first: 20.5 is the later reading, and the second row is the
                // 12.5 one, carrying the point's id.
                Assert.Equal(20.5, Convert.ToDouble(grid.Rows[0].Cells["Reading"].Value));
                Assert.Equal(point, Convert.ToInt32(grid.Rows[1].Cells["CategoryID"].Value));
                Assert.NotNull(grid.Rows[1].Cells["MeasurementID"].Value);

                Click(tree, tree.GetNodeByKey(empty.ToString()));
                // A point without readings empties the grid.
                Assert.Equal(0, grid.Rows.Count);

                Click(tree, tree.GetNodeByKey(machine.ToString()));
                // On the machine the grid lists one row per point, including the point without
                // readings, so the ids are compared after sorting.
                Assert.Equal(new[] { point, empty }, grid.Rows.Cast<UltraGridRow>().Select(r => Convert.ToInt32(r.Cells["CategoryID"].Value)).OrderBy(i => i));
            }
        }
    }
}
