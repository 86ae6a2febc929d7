/*
 * Covers survey lists of the SDT270 and IXVILIO kinds. Lists are created through frmSurveyList,
 * and points are added through the business logic, frmSurveyLists and the main window's menus. The
 * tests check the lists appear in that kind's tree and that invalid names are refused. Whole lists
 * are saved and restored for a root node the way handheld synchronisation uses them. The helpers
 * add machines under the current database's root, create a named list by pressing Save, and read a
 * list's entries from a tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.SurveyList;
using Xunit;

namespace UltraWave_Suite.Tests
{
    [Collection("Database")]
    public class SurveyListTests
    {
        /// <summary>
        /// The machine is inserted directly under the current database's node with key 1 and order
        /// 0, and its new node id is returned.
        /// </summary>
        internal static int AddMachine(string Name)
        {
            return Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values (@p0, @p1, 1, 0) returning node_id;", Name, BLShared.CurrentDatabaseID.Value));
        }

        /// <summary>
        /// The form is returned whether or not Save succeeded, so callers check CurrentStatus,
        /// LastSavedListID and Visible themselves.
        /// </summary>
        private static frmSurveyList NewList(SurveyListBusinessLogic.SurveyListTypes Type, string Name)
        {
            frmSurveyList form = new frmSurveyList(Type);
            StartTests.Field<UltraTextEditor>(form, "txtSurveyName").Text = Name;
            form.Show();
            StartTests.Field<Button>(form, "btnSave").PerformClick();
            return form;
        }

        /// <summary>
        /// Single throws unless exactly one top-level node carries the list's name. The entries are
        /// the child texts, in tree order.
        /// </summary>
        private static string[] Items(UltraTree Tree, string ListName)
        {
            return ((TreeView)Tree).Nodes.Cast<TreeNode>().Single(n => n.Text == ListName).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void NewListThenExistingListDialogShowThreePointsInSDT270Tree()
        {
            int machine = AddMachine("Route A machine");
            // Three points under one machine, all with soft id "0x0201".
            int p1 = TestDatabase.AddPoint("RA1", machine, "0x0201"), p2 = TestDatabase.AddPoint("RA2", machine, "0x0201"), p3 = TestDatabase.AddPoint("RA3", machine, "0x0201");
            using (MainForm main = new MainForm())
            {
                frmSurveyList create = NewList(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270, "Route A");
                Assert.Equal(BLShared.UIStatus.Completted, create.CurrentStatus);
                // A successful save hides the form.
                Assert.False(create.Visible);
                // RA1 and RA2 go in through the business logic directly.
                Assert.True(new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270)
                    .SaveSurveyListItemsForSurvey270(create.LastSavedListID.Value, new[] { p1.ToString(), p2.ToString() }));

                // RA3 and the already listed RA1 are offered again. The tree below holds RA1 only
                // once, so the duplicate is not added twice.
                frmSurveyLists add = new frmSurveyLists(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270, new[] { p3.ToString(), p1.ToString() });
                UltraComboEditor lists = StartTests.Field<UltraComboEditor>(add, "cmbSurveyLists");
                // The target list is chosen before Show and Add.
                lists.Value = create.LastSavedListID.Value;
                add.Show();
                StartTests.Field<Button>(add, "btnAdd").PerformClick();
                Assert.Equal(BLShared.UIStatus.Completted, add.CurrentStatus);

                // The tree is refilled so it reflects the saved entries.
                main.FillSurveyList(StartTests.Field<UltraTree>(main, "utSDT270"));
                Assert.Equal(new[] { "RA1", "RA2", "RA3" }, Items(StartTests.Field<UltraTree>(main, "utSDT270"), "Route A"));
                // An SDT270 list must not appear in the IXVILIO tree.
                Assert.DoesNotContain("Route A", ((TreeView)StartTests.Field<UltraTree>(main, "utIXVILIO")).Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
            // The start shows the lists too, and the menu offers the new list.
            using (MainForm main = new MainForm())
            {
                Assert.Equal(new[] { "RA1", "RA2", "RA3" }, Items(StartTests.Field<UltraTree>(main, "utSDT270"), "Route A"));
                // The SDT270 menu must offer the new list as a target.
                ToolStripMenuItem menu = StartTests.Field<ToolStripMenuItem>(main, "tsmiAddToSDT270List");
                Assert.Contains("Route A", menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void EmptyOrTakenNameIsRefusedAndNothingSaved()
        {
            NewList(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270, "Taken");
            // The row count before the attempts, so the final check can show nothing was saved.
            long before = Convert.ToInt64(TestDatabase.Sql("select count(*) from tbl_mast_lists"));
            // Empty, blank and already used names are each refused: no status, no id, the form
            // stays open and the name box shows an error.
            foreach (string name in new[] { "", "   ", "Taken" })
            {
                frmSurveyList form = NewList(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270, name);
                Assert.Equal(BLShared.UIStatus.None, form.CurrentStatus);
                Assert.Null(form.LastSavedListID);
                Assert.True(form.Visible);
                Assert.NotEmpty(StartTests.Field<ErrorProvider>(form, "errSurveyName").GetError(StartTests.Field<UltraTextEditor>(form, "txtSurveyName")));
                form.Close();
            }
            // No list row was written by any refused attempt.
            Assert.Equal(before, Convert.ToInt64(TestDatabase.Sql("select count(*) from tbl_mast_lists")));
            // The name is taken only among lists of the same kind.
            Assert.Equal(BLShared.UIStatus.Completted, NewList(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO, "Taken").CurrentStatus);
        }

        [Fact]
        public void MenuAddsParentsOnceToIXVILIOList()
        {
            int m1 = AddMachine("IX machine 1"), m2 = AddMachine("IX machine 2");
            // m1 has two points (with different soft ids) and m2 has one.
            TestDatabase.AddPoint("IX1", m1, "0x0201"); TestDatabase.AddPoint("IX2", m1, "0x0901"); TestDatabase.AddPoint("IX3", m2, "0x0201");
            int list = NewList(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO, "Route IX").LastSavedListID.Value;
            using (MainForm main = new MainForm())
            {
                // Clicking the first node of the main tree fills the measurement grid.
                StartTests.Click(StartTests.Field<UltraTree>(main, "utMainTree"), StartTests.Field<UltraTree>(main, "utMainTree").Nodes[0]);
                UltraGrid grid = StartTests.Field<UltraGrid>(main, "ugMeasurementList");
                foreach (UltraGridRow row in grid.Rows)
                    row.Selected = new[] { "IX1", "IX2", "IX3" }.Contains(row.Cells["Point"].Value.ToString());
                ToolStripItem item = StartTests.Field<ToolStripMenuItem>(main, "tsmiAddToIXVILIOList").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Route IX");
                item.PerformClick();
                // The same menu item is clicked twice on purpose.
                item.PerformClick();

                // The list holds the points' machines, not the points, each once despite two
                // points on m1 and two clicks.
                Assert.Equal(new[] { "IX machine 1", "IX machine 2" }, Items(StartTests.Field<UltraTree>(main, "utIXVILIO"), "Route IX"));
                // Exactly two rows are stored for the list, one per machine.
                Assert.Equal(2L, TestDatabase.Sql("select count(*) from tbl_mast_listnodes where lst_id=@p0", list));
            }
        }

        [Fact]
        public void WholeListsRoundTripAndNamesValidatedForHandheld()
        {
            // Lists of another root (as read from a handheld): a node id no list of this database uses.
            int root = AddMachine("Handheld root");
            SurveyListBusinessLogic bl = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270);
            SurveyList.SurveyList survey = new SurveyList.SurveyList { ListName = "Handheld", RootID = root, ListOrder = 3 };
            // Items are added out of order: 42 with order 2 before 41 with order 1.
            survey.SurveyListItems.Add(new SurveyListItem { TreeNodeID = 42, ItemOrder = 2 });
            survey.SurveyListItems.Add(new SurveyListItem { TreeNodeID = 41, ItemOrder = 1 });
            Assert.True(bl.SaveEntireSurveyList(survey));

            List<SurveyList.SurveyList> back = bl.RetriveEntireSurveyList(root);
            Assert.Equal("Handheld", back.Single().ListName);
            Assert.Equal(root, back[0].RootID);
            // They come back as 41, 42, not in insertion order.
            Assert.Equal(new[] { 41, 42 }, back[0].SurveyListItems.Select(i => i.TreeNodeID));
            // Lists are kept per kind, so the IXVILIO kind finds none for this root.
            Assert.Empty(new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO).RetriveEntireSurveyList(root));

            // Restoring from a handheld: a list the root has by name takes the entries it brings
            // (unless InsertOnly), any other list is added and counted.
            Statistics counter = new Statistics();
            // Same name as the stored list, carrying only node 43.
            SurveyList.SurveyList changed = new SurveyList.SurveyList { ListName = "Handheld", RootID = root };
            changed.SurveyListItems.Add(new SurveyListItem { TreeNodeID = 43, ItemOrder = 1 });
            SurveyList.SurveyList added = new SurveyList.SurveyList { ListName = "Handheld 2", RootID = root };
            // With the last argument true, the existing list keeps its entries 41 and 42.
            Assert.True(bl.RestoreSurveyLists(new List<SurveyList.SurveyList> { changed }, null, counter, true));
            Assert.Equal(new[] { 41, 42 }, bl.RetriveEntireSurveyList(root)[0].SurveyListItems.Select(i => i.TreeNodeID));
            // With false, "Handheld" takes 43 in place of its entries and "Handheld 2" is added
            // with no entries.
            bl.RestoreSurveyLists(new List<SurveyList.SurveyList> { changed, added }, null, counter, false);
            Assert.Equal(new[] { "Handheld:43", "Handheld 2:" }, bl.RetriveEntireSurveyList(root).Select(l => l.ListName + ":" + string.Join(",", l.SurveyListItems.Select(i => i.TreeNodeID))));
            // Only the added list is counted; neither call counts the existing one.
            Assert.Equal(1, counter.NewSurveys);

            // One list with a valid name passes.
            bl.ValidateSurveyName(back);
            back.Add(new SurveyList.SurveyList { ListName = "Handheld" });
            // A second list with the same name throws SDTException.
            Assert.Throws<SDTException>(() => bl.ValidateSurveyName(back));
            // An empty name throws too.
            Assert.Throws<SDTException>(() => bl.ValidateSurveyName(new List<SurveyList.SurveyList> { new SurveyList.SurveyList { ListName = "" } }));
        }
    }
}
