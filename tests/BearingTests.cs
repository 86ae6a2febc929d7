/*
 * Tests the bearing list window and the BearingBusinessLogic calls used by restore and merge. The
 * UI tests cover listing, search, add, edit, delete, and import from a file or the clipboard.
 * Every modal dialog an action opens is answered through Answering, which watches for new modal
 * forms while the action's modal loop runs. Each answer is a small action built by Edit, Message
 * or Import. Results are checked both in tbl_mast_bearing through TestDatabase and in the items
 * the list view shows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Bearing;
using UltraWave_Suite.Database;
using Xunit;

namespace UltraWave_Suite.Tests
{
    /// <summary>
    /// In the "Database" collection so that xUnit runs these tests apart from the other database
    /// tests, which share the same tables.
    /// </summary>
    [Collection("Database")]
    public class BearingTests
    {
        /// <summary>
        /// Runs the action and answers the modal dialogs (forms, message boxes, file dialogs) it
        /// opens, in order; each answer closes its dialog.
        /// </summary>
        internal static void Answering(Action Action, params Action<Form>[] Answers)
        {
            // Index of the next answer to use; it is compared at the end with the number of
            // answers given.
            int next = 0;
            // Dialogs already handled; a dialog still visible while it closes, or one kept open on
            // purpose, is never answered twice.
            HashSet<Form> seen = new HashSet<Form>();
            // A failed answer closes its dialog and fails the test: the modal loop would swallow it.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo failure = null;
            // A Windows Forms timer ticks on the test thread. Its ticks still fire while a
            // dialog's modal loop pumps messages inside Action, which is how dialogs get answered
            // at all.
            using (Timer timer = new Timer())
            {
                timer.Interval = 20;
                timer.Tick += delegate
                {
                    // The transfer window closes itself once its copies have run: it is no dialog to answer.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f) && !(f is Device.Synchronisation.TransferForm));
                    if (dialog == null)
                        return;
                    seen.Add(dialog);
                    // Dialogs beyond the given answers are cancelled instead of hanging the test;
                    // only a missing dialog fails it, through the count check below.
                    if (next < Answers.Length)
                        try { Answers[next++](dialog); }
                        catch (Exception e)
                        {
                            // Only the first failure is kept, and cancelling the dialog lets
                            // Action return so the failure can be thrown.
                            failure = failure ?? System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e);
                            dialog.DialogResult = DialogResult.Cancel;
                        }
                    else
                        dialog.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                Action();
            }
            // The timer is disposed before this point, so no further tick runs; Throw keeps the
            // original stack trace.
            failure?.Throw();
            Assert.Equal(Answers.Length, next);
        }

        /// <summary>
        /// Fills the bearing dialog and presses OK.
        /// </summary>
        private static Action<Form> Edit(string Name, double Outer, double Inner, double Width)
        {
            return dialog =>
            {
                // A different dialog appearing in this place fails the test instead of being
                // filled in.
                Assert.IsType<frmBearingEdit>(dialog);
                StartTests.Field<TextBox>(dialog, "txtBearingName").Text = Name;
                StartTests.Field<UltraNumericEditor>(dialog, "txtBearingOuterDiameter").Value = Outer;
                StartTests.Field<UltraNumericEditor>(dialog, "txtBearingInnerDiameter").Value = Inner;
                StartTests.Field<UltraNumericEditor>(dialog, "txtBearingWidth").Value = Width;
                // closeBtn is the editor's confirming button; the dialog closes only if the editor
                // accepts the values.
                StartTests.Field<Button>(dialog, "closeBtn").PerformClick();
            };
        }

        /// <summary>
        /// Closes a message box of the caption with the result.
        /// </summary>
        private static Action<Form> Message(string Caption, DialogResult Result)
        {
            return dialog =>
            {
                Assert.Equal(Caption, dialog.Text);
                // Setting DialogResult on a modal form closes it, and the caller sees this result.
                dialog.DialogResult = Result;
            };
        }

        private static int BearingID(string Name)
        {
            // The name is passed as a parameter; the scalar is converted to int for comparison
            // with the ids the form reports.
            return Convert.ToInt32(TestDatabase.Sql("select bearing_id from tbl_mast_bearing where bearing_name=@p0", Name));
        }

        private static IEnumerable<Button> Buttons(Control Parent)
        {
            // Walks the control tree depth first, so buttons nested in panels are found as well as
            // direct children.
            return Parent.Controls.Cast<Control>().SelectMany(c => (c is Button ? new[] { (Button)c } : new Button[0]).Concat(Buttons(c)));
        }

        private static string[] Shown(UltraListView List)
        {
            // Search hides items rather than removing them, so only visible items count as shown.
            return List.Items.Where(i => i.Visible).Select(i => i.Text).ToArray();
        }

        [Fact]
        public void ListShowsBundledBearingsSearchesAndSelects()
        {
            using (frmBearing form = new frmBearing())
            {
                UltraListView list = StartTests.Field<UltraListView>(form, "listViewBearings");
                // Seeded once from the bundled list, although the start's update step seeds again.
                Assert.Equal(1L, TestDatabase.Sql("select count(*) from tbl_mast_bearing where bearing_name='6204'"));
                UltraListViewItem item = list.Items.First(i => i.Text == "6204");
                // Sub-items 0 to 3 hold the outer diameter, inner diameter, width and description
                // as text.
                Assert.Equal(new[] { "47", "20", "14", "Deep groove ball bearing" }, Enumerable.Range(0, 4).Select(i => (string)item.SubItems[i].Value));

                StartTests.Field<CrystalDecisions.Windows.Forms.CRToolStripTextBox>(form, "crToolStripTextBoxSearch").Text = "620";
                // Ordered before comparing, because the assertion is about which bearings match
                // and not about their order in the list.
                Assert.Equal(new[] { "6200", "6202", "6204" }, Shown(list).OrderBy(n => n));
                StartTests.Field<CrystalDecisions.Windows.Forms.CRToolStripTextBox>(form, "crToolStripTextBoxSearch").Text = "";
                // Clearing the search makes every item visible again.
                Assert.Equal(list.Items.Count, Shown(list).Length);

                form.SelectBearing(BearingID("6204"));
                Assert.Equal("6204", form.SelectedBearing().BearingName);
                // Bundled bearings load with status bsInternal, which sets them apart from ones
                // the user added.
                Assert.Equal(Bearing.Bearing.BearingStatusEnum.bsInternal, form.SelectedBearing().BearingStatus);
            }
        }

        [Fact]
        public void AddEditAndDeleteFromTheDialog()
        {
            using (frmBearing form = new frmBearing())
            {
                form.Show();
                UltraListView list = StartTests.Field<UltraListView>(form, "listViewBearings");
                ToolStripButton add = StartTests.Field<ToolStripButton>(form, "toolStripButtonAdd");
                // After an add, the new bearing is expected to be the selected one.
                Answering(add.PerformClick, Edit("Test A", 40, 15, 12));
                Assert.Equal(BearingID("Test A"), form.SelectedBearing().BearingID);
                Answering(add.PerformClick, Edit("Test B", 50, 20, 14));
                Assert.Equal(BearingID("Test B"), form.SelectedBearing().BearingID);
                // A name already in the list is refused.
                Answering(add.PerformClick, Edit("Test A", 1, 1, 1), Message("Bearings", DialogResult.OK));
                // The refused duplicate leaves exactly one row named Test A.
                Assert.Equal(1L, TestDatabase.Sql("select count(*) from tbl_mast_bearing where bearing_name='Test A'"));

                form.SelectBearing(BearingID("Test A"));
                // Renaming through the editor changes the row in place: the new outer diameter is
                // read by the new name.
                Answering(StartTests.Field<ToolStripButton>(form, "toolStripButtonEdit").PerformClick, Edit("Test A2", 41, 15, 12));
                Assert.Equal(41.0, TestDatabase.Sql("select bearing_outer_diameter from tbl_mast_bearing where bearing_name='Test A2'"));
                Assert.Contains("Test A2", Shown(list));

                int b = BearingID("Test B");
                form.SelectBearing(b);
                ToolStripButton delete = StartTests.Field<ToolStripButton>(form, "toolStripButtonDel");
                // Cancelling the confirmation keeps the row; OK on the same caption then deletes
                // it.
                Answering(delete.PerformClick, Message("Bearings", DialogResult.Cancel));
                Assert.Equal(1L, TestDatabase.Sql("select count(*) from tbl_mast_bearing where bearing_id=@p0", b));
                Answering(delete.PerformClick, Message("Bearings", DialogResult.OK));
                Assert.Equal(0L, TestDatabase.Sql("select count(*) from tbl_mast_bearing where bearing_id=@p0", b));
                Assert.DoesNotContain("Test B", Shown(list));
                // FindBearing must also forget the deleted bearing, not only the table.
                Assert.Null(BearingBusinessLogic.FindBearing("Test B"));
            }
        }

        [Fact]
        public void EmptyNameRefusedByTheEditorThatStaysOpen()
        {
            using (frmBearing form = new frmBearing())
            {
                form.Show();
                bool open = false;
                // Pressed once the answering tick is over, so that the message it opens is answered.
                Answering(StartTests.Field<ToolStripButton>(form, "toolStripButtonAdd").PerformClick, dialog => dialog.BeginInvoke((Action)(() =>
                {
                    Edit("", 40, 15, 12)(dialog);
                    open = dialog.Visible;
                    // Cancelling closes the editor that stayed open, so the action can return.
                    StartTests.Field<Button>(dialog, "cancelBtn").PerformClick();
                })), Message("Error", DialogResult.OK));
                // Visible right after the refused OK shows the editor did not close on the error.
                Assert.True(open);
                // Nothing is saved under an empty name.
                Assert.Equal(0L, TestDatabase.Sql("select count(*) from tbl_mast_bearing where bearing_name=''"));
            }
        }

        [Fact]
        public void DeleteRefusedForUsedAndBundledBearings()
        {
            // A user bearing (status 1) inserted straight into the table; the statement returns
            // its new id.
            int used = Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_bearing (bearing_name, bearing_outer_diameter, bearing_inner_diameter, bearing_width, bearing_status) values ('Used', 30, 10, 9, 1) returning bearing_id"));
            int point = TestDatabase.AddPoint("Motor DE", BLShared.CurrentDatabaseID.Value, "0x0201");
            // Linking the point's category detail to the bearing is what makes it count as used.
            TestDatabase.Sql("update tbl_mast_categorydetail set bearing_id=@p0 where node_id=@p1", used, point);
            // The direct insert bypasses the logic layer, so the cache is refreshed for the window
            // to see the row.
            BearingBusinessLogic.RefreshBearingListCache();
            using (frmBearing form = new frmBearing())
            {
                form.Show();
                ToolStripButton delete = StartTests.Field<ToolStripButton>(form, "toolStripButtonDel");
                // One bearing in use and one bundled bearing; each delete attempt must raise an
                // Error message and leave the row.
                foreach (int id in new[] { used, BearingID("6000") })
                {
                    form.SelectBearing(id);
                    Answering(delete.PerformClick, Message("Error", DialogResult.OK));
                    Assert.Equal(1L, TestDatabase.Sql("select count(*) from tbl_mast_bearing where bearing_id=@p0", id));
                }
            }
        }

        /// <summary>
        /// In the import dialog: the separator, header and unit, the column roles from the header
        /// menu, then Import and Close.
        /// </summary>
        private static Action<Form> Import(int Separator, bool Header, int Unit, params string[] Roles)
        {
            return dialog =>
            {
                // The tests use index 1 with a comma file and 0 with semicolons, and unit index 1
                // with inch values, 0 with millimetres.
                StartTests.Field<ComboBox>(dialog, "cbSeparator").SelectedIndex = Separator;
                StartTests.Field<CheckBox>(dialog, "headerBtn").Checked = Header;
                StartTests.Field<UltraComboEditor>(dialog, "cmbBearingUnits").SelectedIndex = Unit;
                ListView view = StartTests.Field<ListView>(dialog, "listView");
                for (int i = 0; i < Roles.Length; i++)
                {
                    // Clicking column i opens the role menu for that column; the named menu item
                    // then gives the column its role.
                    typeof(frmBearingImport).GetMethod("ListView_ColumnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(dialog, new object[] { view, new ColumnClickEventArgs(i) });
                    StartTests.Field<ToolStripMenuItem>(dialog, Roles[i]).PerformClick();
                }
                StartTests.Field<Button>(dialog, "ImportBtn").PerformClick();
                // Import saves the rows; cancelBtn then closes the dialog so Answering can finish.
                StartTests.Field<Button>(dialog, "cancelBtn").PerformClick();
            };
        }

        /// <summary>
        /// Opens the file from the bearing list's open button and imports it with the dialog's choices.
        /// </summary>
        private static void ImportFile(frmBearing Form, string Text, Action<Form> Choices)
        {
            // A unique temporary name keeps runs from clashing; the file is deleted in the finally
            // block even when the import fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(file, Text);
            try
            {
                // The open dialog starts with this file name, so pressing its Open button picks
                // the file.
                StartTests.Field<OpenFileDialog>(Form, "openFileDialog").FileName = file;
                // Two dialogs in order: the file dialog, answered by pressing the button whose
                // text reads Open once its access-key ampersand is removed, then the import dialog
                // with the given choices.
                Answering(StartTests.Field<ToolStripButton>(Form, "toolStripButtonOpen").PerformClick, dialog => Buttons(dialog).First(b => b.Text.Replace("&", "") == "Open").PerformClick(), Choices);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ImportCsvInInchesThenUpdateByName()
        {
            using (frmBearing form = new frmBearing())
            {
                form.Show();
                UltraListView list = StartTests.Field<UltraListView>(form, "listViewBearings");
                ImportFile(form, "Name,Outer,Inner,Width\nImp 1,2,1,0.5\nImp 2,4,2,1\nImp 3,1,0.5,0.25\n",
                    Import(1, true, 1, "toolStripMenuItemBearingName", "toolStripMenuItemBearingOD", "toolStripMenuItemBearingID", "toolStripMenuItemBearingWidth"));
                // Inches become millimetres: 2, 1 and 0.5 become 50.8, 25.4 and 12.7. Rounding to
                // six places absorbs floating-point error.
                Assert.Equal(new[] { 50.8, 25.4, 12.7 }, new[] { "outer_diameter", "inner_diameter", "width" }
                    .Select(c => Math.Round(Convert.ToDouble(TestDatabase.Sql("select bearing_" + c + " from tbl_mast_bearing where bearing_name='Imp 1'")), 6)));
                // With the header option on, the header line is not imported as a bearing.
                Assert.Equal(0L, TestDatabase.Sql("select count(*) from tbl_mast_bearing where bearing_name='Name'"));
                Assert.Contains("Imp 3", Shown(list));

                // Semicolons, no header, mm: the known name is updated, not added again.
                ImportFile(form, "Imp 1;10;5;3\n",
                    Import(0, false, 0, "toolStripMenuItemBearingName", "toolStripMenuItemBearingOD", "toolStripMenuItemBearingID", "toolStripMenuItemBearingWidth"));
                // Imp 1 is matched by name and updated, so there is still one row, now with the
                // outer diameter 10.
                Assert.Equal(1L, TestDatabase.Sql("select count(*) from tbl_mast_bearing where bearing_name='Imp 1'"));
                Assert.Equal(10.0, TestDatabase.Sql("select bearing_outer_diameter from tbl_mast_bearing where bearing_name='Imp 1'"));
                // The list item is refreshed too: its first sub-item shows the new outer diameter
                // as text.
                Assert.Equal("10", list.Items.First(i => i.Text == "Imp 1").SubItems[0].Value);

                // Text pasted with Windows line ends: one row a line, and every one is imported.
                Clipboard.SetText("Imp 4;1;2;3\r\nImp 5;4;5;6\r\n");
                Answering(StartTests.Field<ToolStripButton>(form, "toolStripButtonPaste").PerformClick, dialog =>
                {
                    // Two CRLF lines give two rows, and the final line end adds no empty row.
                    Assert.Equal(2, StartTests.Field<ListView>(dialog, "listView").Items.Count);
                    Import(0, false, 0, "toolStripMenuItemBearingName", "toolStripMenuItemBearingOD", "toolStripMenuItemBearingID", "toolStripMenuItemBearingWidth")(dialog);
                });
                Assert.Equal(4.0, TestDatabase.Sql("select bearing_outer_diameter from tbl_mast_bearing where bearing_name='Imp 5'"));
            }
        }

        /// <summary>
        /// The calls the handheld restore and merge use: backup ids map to the bearing of the same
        /// name or to a newly saved one, and a bearing keeps its id when asked to.
        /// </summary>
        [Fact]
        public void RestoreMapsBackupIdsAndSavesNewBearings()
        {
            BearingBusinessLogic manager = new BearingBusinessLogic();
            // A bundled bearing has no order; it reads back as no order.
            Assert.Null(manager.RetrieveBearingNonCached("6202").BearingOrder);

            // Filled by RestoreBearings with backup id mapped to database id.
            Hashtable ids = new Hashtable();
            Statistics counter = new Statistics();
            List<Bearing.Bearing> backup = new List<Bearing.Bearing>
            {
                new Bearing.Bearing { BearingID = 9001, BearingName = "6202" },
                new Bearing.Bearing { BearingID = 9002, BearingName = "Restored", BearingOuterDiameter = 60, BearingInnerDiameter = 25, BearingWidth = 18 }
            };
            IDatabase database = DAShared.GetDatabase();
            System.Data.IDbTransaction transaction = database.BeginTransaction();
            // 6202 already exists and maps to its id; Restored is new, so it is saved and counted
            // in NewBearingTypes.
            Assert.True(manager.RestoreBearings(backup, ids, transaction, counter));
            // Saved in the same transaction; the id is returned straight away, before the commit.
            int? merged = manager.SaveBearingAndGetID(new Bearing.Bearing { BearingName = "Merged", BearingOrder = 3 }, transaction);
            database.CommitTransaction();
            // Saved after the commit and outside the transaction; true asks that id 9100 be kept.
            Assert.True(manager.SaveBearing(new Bearing.Bearing { BearingID = 9100, BearingName = "Kept id", BearingOrder = 4, BearingOuterDiameter = 1, BearingInnerDiameter = 1, BearingWidth = 1, BearingDescription = "" }, true));

            Assert.Equal(BearingID("6202"), ids[9001]);
            Assert.Equal(BearingID("Restored"), ids[9002]);
            Assert.Equal(1, counter.NewBearingTypes);
            Assert.Equal(merged, BearingID("Merged"));
            Assert.Equal(60.0, manager.RetrieveBearingNonCached("Restored").BearingOuterDiameter);
            Assert.Equal(9100, BearingBusinessLogic.FindBearing("Kept id").BearingID);
        }
    }
}
