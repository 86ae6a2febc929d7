/*
 * Drives the main window's bottom pane buttons against a test database and checks what each one
 * does: which dialog opens, how the measurement grid changes, and what is written to the database.
 * Helpers build machines, points and readings, show a tree node to fill the grid, and select grid
 * rows by point name. A test then presses a button through Press, which answers each modal dialog
 * from an Application.Idle handler while the click is still running. Tests that change shared
 * state, such as the current user or the measurement limit, put it back in a finally block so
 * later tests start from the defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.TimeDomainPanel;
using UltraWave_Suite.MeasurementParameter;
using UltraWave_Suite.Node;
using Xunit;

namespace UltraWave_Suite.Tests
{
    /// <summary>
    /// Belonging to the Database collection makes xUnit run these tests one after another with the
    /// other classes in that collection, so they don't change the shared database, user or limit
    /// settings under each other.
    /// </summary>
    [Collection("Database")]
    public class BottomPaneTests
    {
        /// <summary>
        /// Presses the bottom pane's item on the shown main window; each dialog it opens is handed
        /// to Answer (by default closed). Gives "type:caption" of each dialog opened.
        /// </summary>
        internal static List<string> Press(MainForm Main, string Key, Action<Form> Answer = null)
        {
            // Entries go in the order the dialogs were found, so a test can assert on a nested or
            // second dialog too; an empty list means the button opened no modal dialog.
            List<string> opened = new List<string>();
            // Idle fires many times while a dialog is up, and this list keeps each form from being
            // answered more than once.
            List<Form> seen = new List<Form>();
            // Only the first exception from an answer is kept and rethrown after the click
            // returns, because an exception thrown inside the dialog's message loop would not
            // reach the test as is.
            Exception failure = null;
            // PerformClick below blocks inside the dialog's ShowDialog loop, and that loop raises
            // Application.Idle, so this handler is how the test gets to act on a modal form before
            // the click returns.
            EventHandler idle = (s, e) =>
            {
                // ToList takes a snapshot because closing a form inside the loop changes
                // Application.OpenForms, which must not change while it is being enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !seen.Contains(f)).ToList())
                {
                    seen.Add(form);
                    opened.Add(form.GetType().Name + ":" + form.Text);
                    try
                    {
                        (Answer ?? (f => f.Close()))(form);
                    }
                    catch (Exception ex)
                    {
                        // The failing form is still closed so its modal loop ends and the pressed
                        // button's handler can unwind instead of hanging the test.
                        failure = failure ?? ex;
                        form.Close();
                    }
                }
            };
            // Subscribing before the click is required; a dialog shown by the click would
            // otherwise block with nobody to close it.
            Application.Idle += idle;
            try
            {
                // The window is shown first so the pane's handlers and the dialogs they parent run
                // on a visible form.
                if (!Main.Visible)
                    Main.Show();
                // Single throws when the pane has no button with that name or more than one, so a
                // wrong key fails loudly.
                StartTests.Field<UltraExplorerBar>(Main, "ueBottomPaneGroup").Controls.OfType<Button>().Single(b => b.Name == Key).PerformClick();
            }
            finally
            {
                // Unsubscribing in finally keeps this handler from answering dialogs in later
                // tests, even when the click throws.
                Application.Idle -= idle;
            }
            if (failure != null)
                throw failure;
            return opened;
        }

        /// <summary>
        /// A machine with ultrasound points named as given, each with readings on the days given
        /// (January 2026, the reading's value is its day); gives the points.
        /// </summary>
        internal static int[] AddPoints(string Machine, string[] Points, params int[] Days)
        {
            // With no Days given, the points are created with no readings at all.
            int machine = SurveyListTests.AddMachine(Machine);
            return Points.Select(name =>
            {
                // Each point is created under the new machine with the same sensor id used for the
                // readings below, so the readings match the point's own table.
                int point = TestDatabase.AddPoint(name, machine, "0x0201");
                foreach (int day in Days)
                    TestDatabase.Sql("insert into tbl_tran_measur_ultrabasic (node_id, mes_softid, mes_rms, mes_datetime) values (@p0, '0x0201', @p1, @p2);", point, (double)day, new DateTime(2026, 1, day, 10, 0, 0));
                // The ids come back in the same order as Points, so points[0] is the first name
                // given.
                return point;
            }).ToArray();
        }

        /// <summary>
        /// Clicks the tree node keyed by the node id, which fills the measurement grid with the
        /// readings of that node and the nodes under it.
        /// </summary>
        internal static void Show(MainForm Main, int NodeID)
        {
            if (!Main.Visible)
                Main.Show();
            UltraTree tree = StartTests.Field<UltraTree>(Main, "utMainTree");
            // Showing the same node again reloads the grid, which some tests use to check what a
            // fresh load looks like.
            StartTests.Click(tree, tree.GetNodeByKey(NodeID.ToString()));
        }

        internal static UltraGrid Grid(MainForm Main)
        {
            return StartTests.Field<UltraGrid>(Main, "ugMeasurementList");
        }

        /// <summary>
        /// Sets Selected on every row, so rows selected earlier and not named here end up
        /// unselected; with no names, nothing stays selected.
        /// </summary>
        internal static void Select(MainForm Main, params string[] Points)
        {
            foreach (UltraGridRow row in Grid(Main).Rows)
                row.Selected = Points.Contains(row.Cells["Point"].Value.ToString());
        }

        /// <summary>
        /// Presses a dialog button found by its field name, not by its caption.
        /// </summary>
        private static void Click(Form Dialog, string Button)
        {
            StartTests.Field<Button>(Dialog, Button).PerformClick();
        }

        /// <summary>
        /// Finds the single top-level list node with that exact name and returns its child texts in
        /// tree order; Single throws if the list is missing or appears twice.
        /// </summary>
        private static string[] ListItems(MainForm Main, string Tree, string ListName)
        {
            return ((TreeView)StartTests.Field<UltraTree>(Main, Tree)).Nodes.Cast<TreeNode>().Single(n => n.Text == ListName).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void NoRowSelectedShowsMessage()
        {
            // No node is shown, so the grid has no rows to select and each of these buttons
            // refuses with a single message box.
            using (MainForm main = new MainForm())
            {
                foreach (string key in new[] { "kAttachwithExisting", "kAttachwithNew", "kDetachAll", "kAttachwithExistingList", "k170AddExistingSurvey", "kAttachwithNewList", "k170AddtoNewSurvey", "kSetInterval" })
                    Assert.Equal(new[] { "MessageBoxForm:No Measurement Point Selected" }, Press(main, key));
            }
        }

        [Fact]
        public void FilterHidesRowsThatActionsThenSkip()
        {
            // The two points get different sensor ids, so the filter is checked across sensor
            // types.
            int machine = SurveyListTests.AddMachine("Filter machine");
            TestDatabase.AddPoint("Alpha pump", machine, "0x0201");
            TestDatabase.AddPoint("Beta fan", machine, "0x0901");
            using (MainForm main = new MainForm())
            {
                Show(main, machine);
                Assert.Empty(Press(main, "kFilter"));
                Assert.True(StartTests.Field<Panel>(main, "pDavFilter").Visible);
                // The filter matches regardless of case: "ALPHA" keeps "Alpha pump" shown and
                // hides "Beta fan", which gives false then true once the rows are sorted by name.
                StartTests.Field<UltraTextEditor>(main, "txtDavFilter").Text = "ALPHA";
                Assert.Equal(new[] { false, true }, Grid(main).Rows.OrderBy(r => r.Cells["Point"].Text).Select(r => r.Hidden));

                // Rows loaded while the filter is typed in are filtered too.
                Show(main, machine);
                Assert.Equal(1, Grid(main).Rows.Count(r => !r.Hidden));

                // Both rows are selected, but only the visible one is added to the new list, which
                // shows that the hidden row is skipped.
                Select(main, "Alpha pump", "Beta fan");
                Press(main, "kAttachwithNewList", f => { StartTests.Field<UltraTextEditor>(f, "txtSurveyName").Text = "Filtered"; Click(f, "btnSave"); });
                Assert.Equal(new[] { "Alpha pump" }, ListItems(main, "utSDT270", "Filtered"));

                // Clearing the text shows every row again.
                StartTests.Field<UltraTextEditor>(main, "txtDavFilter").Text = "";
                Assert.All(Grid(main).Rows, r => Assert.False(r.Hidden));
            }
        }

        [Fact]
        public void SurveyListItemsAddPointsOrTheirParents()
        {
            int[] points = AddPoints("Survey machine", new[] { "S1", "S2", "S3" });
            // The machine id is read back from the first point's parent so the grid can be shown
            // for all three points at once.
            int machine = Convert.ToInt32(TestDatabase.Sql("select node_parentid from tbl_mast_nodes where node_id=@p0", points[0]));
            using (MainForm main = new MainForm())
            {
                Show(main, machine);
                Select(main, "S1", "S2");
                Assert.Equal(new[] { "frmSurveyList:New survey list" },
                    Press(main, "kAttachwithNewList", f => { StartTests.Field<UltraTextEditor>(f, "txtSurveyName").Text = "Pane route"; Click(f, "btnSave"); }));
                Select(main, "S3");
                Press(main, "kAttachwithExistingList", f => { StartTests.Field<UltraComboEditor>(f, "cmbSurveyLists").Text = "Pane route"; Click(f, "btnAdd"); });
                Assert.Equal(new[] { "S1", "S2", "S3" }, ListItems(main, "utSDT270", "Pane route"));
                // A new list also appears in the main window's menu, without a restart.
                Assert.Contains("Pane route", StartTests.Field<ToolStripMenuItem>(main, "tsmiAddToSDT270List").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

                Select(main, "S1", "S2");
                // The other list type takes the selected points' parent, so S1, S2 and S3, which
                // share one machine, yield one entry named after the machine.
                Press(main, "k170AddtoNewSurvey", f => { StartTests.Field<UltraTextEditor>(f, "txtSurveyName").Text = "Pane IX"; Click(f, "btnSave"); });
                Select(main, "S3");
                Assert.Equal(new[] { "frmSurveyLists:Add to survey list" },
                    Press(main, "k170AddExistingSurvey", f => { StartTests.Field<UltraComboEditor>(f, "cmbSurveyLists").Text = "Pane IX"; Click(f, "btnAdd"); }));
                Assert.Equal(new[] { "Survey machine" }, ListItems(main, "utIXVILIO", "Pane IX"));
                Assert.Contains("Pane IX", StartTests.Field<ToolStripMenuItem>(main, "tsmiAddToIXVILIOList").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void ReadOnlyUserIsRefusedTheWriteActions()
        {
            int[] points = AddPoints("Read-only machine", new[] { "R1" }, 1);
            // The signed-in user is kept and restored in finally, so the tests after this one
            // still run with full rights.
            User.User admin = BLShared.CurrentUser;
            try
            {
                using (MainForm main = new MainForm())
                {
                    Show(main, points[0]);
                    // A row is selected before the user changes, so an empty result below means
                    // the action was refused for lack of rights and not for lack of a selection.
                    Grid(main).Rows[0].Selected = true;
                    BLShared.CurrentUser = new User.User { UserName = "reader", Rights = Login.LoginUserManager.UserRights.Read };
                    // Each write action shows no dialog at all for a read-only user, not even a
                    // message box.
                    foreach (string key in new[] { "kParameters", "kPointsonAlarm", "kAttachwithExisting", "kAttachwithNew", "kDetachAll", "kAttachwithExistingList", "k170AddExistingSurvey", "kAttachwithNewList", "k170AddtoNewSurvey", "kSetInterval" })
                        Assert.Empty(Press(main, key));
                    // Filtering is not a write, so it still works for this user.
                    Press(main, "kFilter");
                    Assert.True(StartTests.Field<Panel>(main, "pDavFilter").Visible);
                }
            }
            finally
            {
                BLShared.CurrentUser = admin;
            }
        }

        /// <summary>
        /// Reads the stored text of one limit setting; Single throws if the setting row is missing.
        /// </summary>
        private static string LimitSetting(SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults Key)
        {
            return new SystemConfig.SysConfigBusinessLogic().RetrieveSettings(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults).Single(c => c.ConfigKey == (int)Key).ConfigValue;
        }

        [Fact]
        public void ParametersLimitTheGridToTheMostRecentReadings()
        {
            // Each point gets readings on days 1, 2 and 3 whose value is the day, so the Reading
            // column shows which days are kept.
            int[] points = AddPoints("Limit machine", new[] { "L1", "L2" }, 1, 2, 3);
            try
            {
                using (MainForm main = new MainForm())
                {
                    Show(main, points[0]);
                    Assert.Equal(3, Grid(main).Rows.Count);
                    Assert.Equal(new[] { "frmMesParameter:Measurement parameters" }, Press(main, "kParameters", f =>
                    {
                        StartTests.Field<RadioButton>(f, "rbRecent").Checked = true;
                        StartTests.Field<NumericUpDown>(f, "numRecent").Value = 2;
                        Click(f, "btnOK");
                    }));
                    // Keeping the 2 most recent readings leaves days 3 and 2, listed newest first.
                    Assert.Equal(new[] { 3.0, 2.0 }, Grid(main).Rows.Select(r => Convert.ToDouble(r.Cells["Reading"].Value)));
                    Show(main, points[1]);
                    // The limit applies to every point, not only the one shown when it was set,
                    // because it is stored as a global setting.
                    Assert.Equal(2, Grid(main).Rows.Count);
                    Assert.Equal("2", LimitSetting(SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent));
                    // Saving the recent limit stores "2" under its key and clears the all-readings
                    // key, leaving one kind in force.
                    Assert.Equal("", LimitSetting(SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All));

                    // The dialog opens on the limit in force; Cancel changes nothing.
                    decimal shown = 0;
                    Press(main, "kParameters", f =>
                    {
                        // -1 stands for the recent option not being checked when the dialog opens,
                        // so the assertion below fails clearly in that case.
                        shown = StartTests.Field<RadioButton>(f, "rbRecent").Checked ? StartTests.Field<NumericUpDown>(f, "numRecent").Value : -1;
                        StartTests.Field<RadioButton>(f, "rbAll").Checked = true;
                        Click(f, "btnCancel");
                    });
                    Assert.Equal(2, shown);
                    Show(main, points[0]);
                    // After Cancel the grid still holds 2 rows, so switching the option to all
                    // without OK changed nothing.
                    Assert.Equal(2, Grid(main).Rows.Count);
                }
            }
            finally
            {
                // The limit is reset to all readings so other tests see full grids.
                new MesParaBusinessLogic().SaveMeasurementLimit(MesParaBusinessLogic.MeasurementLimits.All, "");
            }
        }

        [Fact]
        public void LimitRulesAndRefusedInputs()
        {
            MesParaBusinessLogic bl = new MesParaBusinessLogic();
            // Readings 5 to 1, each dated on its own day at 10:00, listed newest first.
            List<Measurement.MeasurementBase> readings = new[] { 5, 4, 3, 2, 1 }.Select(d => new Measurement.MeasurementBase { MeasurementID = d, MeasuredDateTime = new DateTime(2026, 1, d, 10, 0, 0) }).ToList();
            Func<int[]> kept = () => bl.ApplyMeasurementLimit(readings).Select(m => m.MeasurementID.Value).ToArray();
            try
            {
                // A date range keeps both end days whole, whatever the hours given.
                bl.SaveMeasurementLimit(MesParaBusinessLogic.MeasurementLimits.Date_Range, MesParaBusinessLogic.DateRangeValue(new DateTime(2026, 1, 2, 23, 0, 0), new DateTime(2026, 1, 4, 0, 0, 0)));
                // The range runs from day 2 at 23:00 to day 4 at 00:00, yet the 10:00 readings of
                // days 2 and 4 are both kept, since the range is widened to whole days.
                Assert.Equal(new[] { 4, 3, 2 }, kept());
                // Of several kinds holding a value, the first in the order all, recent, range, event counts.
                TestDatabase.Sql("update tbl_mast_sysconfig set cfg_value='1' where cfg_type=@p0 and cfg_key=@p1;", (int)SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, (int)SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent);
                // Recent is set to 1 directly while the date range still holds its value; only
                // reading 5 is kept, so recent comes before range.
                Assert.Equal(new[] { 5 }, kept());
                bl.SaveMeasurementLimit(MesParaBusinessLogic.MeasurementLimits.Most_Recent, "none");
                // A recent value that is not a number keeps no readings.
                Assert.Empty(kept());

                frmMesParameter form = new frmMesParameter();
                form.Show();
                StartTests.Field<RadioButton>(form, "rbDateRange").Checked = true;
                StartTests.Field<DateTimePicker>(form, "dtpFrom").Value = new DateTime(2026, 1, 5);
                // The From date is after the To date, so OK must refuse with an error on the To
                // picker.
                StartTests.Field<DateTimePicker>(form, "dtpTo").Value = new DateTime(2026, 1, 4);
                Click(form, "btnOK");
                Assert.NotEmpty(StartTests.Field<ErrorProvider>(form, "errMesParameter").GetError(StartTests.Field<DateTimePicker>(form, "dtpTo")));
                StartTests.Field<RadioButton>(form, "rbFromEvent").Checked = true;
                StartTests.Field<UltraComboEditor>(form, "cmbEvents").Value = null;
                Click(form, "btnOK");
                Assert.NotEmpty(StartTests.Field<ErrorProvider>(form, "errMesParameter").GetError(StartTests.Field<UltraComboEditor>(form, "cmbEvents")));
                // After both refusals the status is unchanged, the form stays open and the stored
                // setting is still "none", so refused input saves nothing.
                Assert.Equal(BLShared.UIStatus.None, form.CurrentStatus);
                Assert.True(form.Visible);
                Assert.Equal("none", LimitSetting(SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent));

                // From an event: the readings after the event's day.
                new Event.EventBusinessLogic().SaveEvent(BLShared.CurrentDatabaseID.Value, new DateTime(2026, 1, 3, 8, 0, 0), "Pane greased");
                // The event is saved before a new form is shown, and its entry is then picked from
                // that form's list by its text.
                form.Close();
                form = new frmMesParameter();
                form.Show();
                StartTests.Field<RadioButton>(form, "rbFromEvent").Checked = true;
                UltraComboEditor events = StartTests.Field<UltraComboEditor>(form, "cmbEvents");
                events.SelectedItem = ((ComboBox)events).Items.Cast<Infragistics.Win.ValueListItem>().Single(i => i.DisplayText.Contains("Pane greased"));
                Click(form, "btnOK");
                Assert.Equal(BLShared.UIStatus.Completted, form.CurrentStatus);
                // The event is on day 3 at 08:00, yet the day 3 reading at 10:00 is left out; only
                // days 4 and 5 remain, since the limit starts after the event's whole day.
                Assert.Equal(new[] { 5, 4 }, kept());
            }
            finally
            {
                // Putting the limit back to all readings keeps later tests independent of this
                // one.
                bl.SaveMeasurementLimit(MesParaBusinessLogic.MeasurementLimits.All, "");
            }
        }

        private static void Yes(Form MessageBox)
        {
            // Ampersands are removed before comparing because they mark keyboard mnemonics in
            // button text.
            MessageBox.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == "Yes").PerformClick();
        }

        private static string[] AlarmLevels(MainForm Main, params int[] Points)
        {
            // Rows are matched on the CategoryID cell, and the levels come back in the order the
            // ids are given; Single throws if a point is not in the grid exactly once.
            return Points.Select(p => Grid(Main).Rows.Single(r => Convert.ToInt32(r.Cells["CategoryID"].Value) == p).Cells["AlarmLevel"].Text).ToArray();
        }

        [Fact]
        public void AlarmItemsOpenTheirDialogsOnTheSelectedRows()
        {
            int machine = SurveyListTests.AddMachine("Alarm pane machine");
            int hot = TestDatabase.AddPoint("Hot motor", machine, "0x0901"), cool = TestDatabase.AddPoint("Cool motor", machine, "0x0901"), dynamic = TestDatabase.AddPoint("Dynamic motor", machine, "0x0301");
            // The hot point's reading of 95 is above the 80 threshold set below and the cool
            // point's 40 is not; the third point has a different sensor and no readings.
            TestDatabase.Sql("insert into tbl_tran_measur_tempbasic (node_id, mes_softid, mes_rms, mes_datetime) values (@p0, '0x0901', 95, '2026-01-02'), (@p1, '0x0901', 40, '2026-01-02');", hot, cool);
            using (MainForm main = new MainForm())
            {
                Show(main, machine);
                Select(main, "Hot motor");
                // The expected caption is read from the alarm string resources, so the test
                // follows that text rather than a copy of it.
                Assert.Equal(new[] { "frmAlarm:" + new System.Resources.ResourceManager("UltraWave_Suite.Alarm.AlarmStrings", typeof(MainForm).Assembly).GetString("AttachNew_cap") },
                    Press(main, "kAttachwithNew", f =>
                    {
                        StartTests.Field<TextBox>(f, "txtAlarmName").Text = "Pane hot";
                        StartTests.Field<CheckBox>(f, "chkAbsolute").Checked = true;
                        StartTests.Field<DataGridView>(f, "dgvAbsoluteLevels").Rows.Add("One", "80", "Danger");
                        Click(f, "btnOK");
                    }));
                // The tree and grid come back on the whole database.
                Assert.Equal("Database", StartTests.Field<UltraTree>(main, "utMainTree").Nodes[0].Text);
                // Only the hot point crosses 80, so it shows the level given to the threshold
                // while the cool one stays Normal.
                Assert.Equal(new[] { "Danger", "Normal" }, AlarmLevels(main, hot, cool));

                Select(main, "Cool motor");
                Press(main, "kAttachwithExisting", f =>
                {
                    ComboBox alarms = StartTests.Field<ComboBox>(f, "cmbAlarms");
                    alarms.SelectedItem = alarms.Items.Cast<Alarm.Alarm>().First(a => a.AlarmName == "Pane hot");
                    Click(f, "btnOK");
                });
                // The alarm saved in the first dialog is offered in the existing-alarm list by its
                // name and ends up as the only alarm on the cool point.
                Assert.Equal("Pane hot", NodeBusinessLogic.RetrieveAlarmCategory(cool).AttachedAlarms.Single().AlarmName);

                // Points on alarm takes every visible row, selected or not.
                Show(main, machine);
                int listed = -1;
                // After a fresh Show nothing is selected, yet the dialog still lists the one point
                // on alarm.
                Press(main, "kPointsonAlarm", f => { listed = StartTests.Field<DataGridView>(f, "dgvPointsOnAlarm").Rows.Count; f.Close(); });
                Assert.Equal(1, listed);

                // An extended sensor refuses the attach with the warning, captioned as such.
                Select(main, "Dynamic motor");
                // Only the warning opens; the alarm dialog itself is never shown for this point.
                Assert.Equal(new[] { "MessageBoxForm:Attach Alarm" }, Press(main, "kAttachwithExisting"));

                Show(main, machine);
                Select(main, "Hot motor", "Cool motor");
                // DetachAll asks for confirmation first, and Yes answers that message box.
                Press(main, "kDetachAll", Yes);
                Assert.Empty(NodeBusinessLogic.RetrieveAlarmCategory(hot).AttachedAlarms);
                Assert.Empty(NodeBusinessLogic.RetrieveAlarmCategory(cool).AttachedAlarms);
                // With no alarm left, both points are back to Normal in the grid.
                Assert.Equal(new[] { "Normal", "Normal" }, AlarmLevels(main, hot, cool));
            }
        }

        /// <summary>
        /// The dashboard's tab shown once its graph panels are drawn.
        /// </summary>
        private static string DashboardTab(MainForm Main)
        {
            // The chart threads of both graph panels are waited for, so the tab read afterwards is
            // the one left once drawing is done.
            foreach (Control panel in new Control[] { StartTests.Field<TimeDomainPanel>(Main.LiveTileViewForm, "timeDomainPanel"), StartTests.Field<FrequencyDomainPanel>(Main.LiveTileViewForm, "frequencyDomainPanel") })
            {
                // A panel that was never created gives no thread and is skipped.
                System.Threading.Thread thread = panel == null ? null : StartTests.Field<System.Threading.Thread>(panel, "m_CreateChartThread");
                // Messages are pumped while waiting instead of blocking on the thread, so the UI
                // thread keeps serving its message queue while the chart is built.
                while (thread != null && thread.IsAlive)
                    Application.DoEvents();
            }
            return StartTests.Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(Main.LiveTileViewForm, "ultraTabControl1").SelectedTab.Key;
        }

        [Fact]
        public void GraphItemsOpenTheDashboardOnTheSelectedReading()
        {
            int[] sine = GraphTests.SinePoint("Pane sine");
            using (MainForm main = new MainForm())
            {
                Show(main, sine[0]);
                Press(main, "kTimeDomain");
                // With no reading selected the time domain button opens no dashboard.
                Assert.Null(main.LiveTileViewForm);

                Grid(main).Rows[0].Selected = true;
                // The active row is set as well as the selection, since the graph items work on
                // the reading in that row.
                Grid(main).ActiveRow = Grid(main).Rows[0];
                Press(main, "kBasicTrending");
                Assert.NotNull(StartTests.Field<CustomUIControls.MatrixPanel.MatrixPanel>(main.LiveTileViewForm, "matrixPanel"));
                Press(main, "kTimeDomain");
                Assert.Equal("TimeDomain", DashboardTab(main));
                // The dashboard loads the wave of the selected reading, which is the second id
                // returned by SinePoint.
                Assert.Equal(sine[1], main.LiveTileViewForm.WaveFile_P.MeasurementID);
                Press(main, "kFrequencyDomain");
                Assert.Equal("FrequencyDomain", DashboardTab(main));
                Assert.Equal(sine[1], main.LiveTileViewForm.WaveFile_P.MeasurementID);
                // The dashboard is closed so it does not outlive the main window that is disposed
                // below.
                main.LiveTileViewForm.Close();
            }
        }

        [Fact]
        public void SetIntervalWritesTheIntervalOfTheSelectedPoints()
        {
            int[] points = AddPoints("Interval machine", new[] { "I1", "I2", "I3" });
            using (MainForm main = new MainForm())
            {
                Show(main, Convert.ToInt32(TestDatabase.Sql("select node_parentid from tbl_mast_nodes where node_id=@p0", points[0])));
                Select(main, "I1", "I3");
                // Only I1 and I3 are selected, so I2 in between must keep its interval.
                Press(main, "kSetInterval", f =>
                {
                    StartTests.Field<UltraNumericEditor>(f, "txtIntervel").Value = 3;
                    StartTests.Field<UltraComboEditor>(f, "cmbIntervelType").Value = (int)NodeBusinessLogic.CategoryIntervels.Week;
                    Click(f, "cmdSave");
                });
                // Each point's interval and type joined by "/", in node id order; I2 keeps the 1/1
                // it already had while I1 and I3 get 3 weeks.
                Assert.Equal("3/2,1/1,3/2", TestDatabase.Sql("select string_agg(cat_intervel || '/' || intervel_type, ',' order by node_id) from tbl_mast_categorydetail where node_id = any(@p0)", points));
            }
        }
    }
}
