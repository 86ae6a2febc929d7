/*
 * Tests of the measurement point dialog (frmCategory) and of the dialog that sets one interval for
 * several points, mostly driven through the main form's tree. Each test adds a machine node to the
 * test database, selects it in the tree, and calls the private context menu handler by reflection.
 * The dialogs this opens are answered by Action<Form> callbacks, given in the order the test
 * expects them. Later defers work on a dialog to its message loop and keeps the first failure in
 * the shared _Failure, which FromTree rethrows afterwards. The stored rows are then read back with
 * SQL and compared as comma-joined text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Grease;
using UltraWave_Suite.GreaseGun;
using UltraWave_Suite.Login;
using UltraWave_Suite.Node;
using Xunit;

namespace UltraWave_Suite.Tests
{
    /// <summary>
    /// xUnit runs the tests of one named collection one after another, so these tests don't change
    /// the shared database at the same time as the others in "Database".
    /// </summary>
    [Collection("Database")]
    public class CategoryTests
    {
        /// <summary>
        /// Finds a non-public instance method by name and invokes it. A misspelt name makes
        /// GetMethod return null, giving a NullReferenceException, and an overloaded name throws
        /// AmbiguousMatchException. An exception thrown inside the method arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        internal static object Call(object Target, string Method, params object[] Args)
        {
            return Target.GetType().GetMethod(Method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Target, Args);
        }

        private static T F<T>(Form Form, string Name)
        {
            return StartTests.Field<T>(Form, Name);
        }

        /// <summary>
        /// Inserts a node under the current database node and gets its id back through the insert's
        /// returning clause. It is stored with node_key 1; the point created under it later is
        /// found by node_key 2.
        /// </summary>
        private static int AddMachine(string Name)
        {
            return Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values (@p0, @p1, 1, 5) returning node_id;",
                Name, BLShared.CurrentDatabaseID.Value));
        }

        /// <summary>
        /// Static, so all tests of this class share it; FromTree clears it before each run so a
        /// failure from an earlier test is not reported again.
        /// </summary>
        private static Exception _Failure;

        /// <summary>
        /// Opens the tree's context menu item on the node, answering the dialogs it opens.
        /// </summary>
        private static void FromTree(MainForm Main, int NodeID, string Item, params Action<Form>[] Answers)
        {
            // The node is clicked first because the menu handler acts on the tree's selection.
            // Nodes are keyed by their id as a string.
            UltraTree tree = StartTests.Field<UltraTree>(Main, "utMainTree");
            StartTests.Click(tree, tree.GetNodeByKey(NodeID.ToString()));
            _Failure = null;
            // The handler is called as the menu item's click would be, with the main form as
            // sender.
            BearingTests.Answering(() => Call(Main, Item + "_Click", Main, EventArgs.Empty), Answers);
            // A failure inside a deferred answer runs on the dialog's message loop, where it
            // cannot fail the test directly. It is kept and rethrown here as the inner exception
            // once the dialogs are closed.
            if (_Failure != null)
                throw new Exception("Dialog answer failed", _Failure);
        }

        /// <summary>
        /// Works on the dialog once the answering timer's tick is over, so the dialogs this opens
        /// are answered too; a failure closes the dialog and fails the test.
        /// </summary>
        private static Action<Form> Later(Action<Form> Work)
        {
            // BeginInvoke queues the work on the dialog's message loop, so the call that showed
            // the dialog has returned to the loop before Work runs.
            return dialog => dialog.BeginInvoke((Action)(() =>
            {
                try { Work(dialog); }
                catch (Exception ex) { _Failure = _Failure ?? ex; dialog.DialogResult = DialogResult.Cancel; }
            }));
        }

        /// <summary>
        /// An answer that insists the dialog is a frmCategory, lets Fill set its controls, then
        /// calls the save handler as a click on Save would.
        /// </summary>
        private static Action<Form> Save(Action<frmCategory> Fill)
        {
            return Later(dialog =>
            {
                frmCategory form = Assert.IsType<frmCategory>(dialog);
                Fill(form);
                Call(form, "cmdSave_Click", form, EventArgs.Empty);
            });
        }

        /// <summary>
        /// An answer for a message dialog that runs at once, not deferred: it checks the caption
        /// and closes the dialog with Result, which is what its caller then sees.
        /// </summary>
        private static Action<Form> Message(string Caption, DialogResult Result)
        {
            return dialog =>
            {
                Assert.Equal(Caption, dialog.Text);
                dialog.DialogResult = Result;
            };
        }

        private static string Detail(int Point, string Columns)
        {
            // PostgreSQL's concat_ws joins the listed columns with commas and skips nulls.
            // Convert.ToString of a null scalar gives an empty string when the point has no detail
            // row.
            return Convert.ToString(TestDatabase.Sql("select concat_ws(',', " + Columns + ") from tbl_mast_categorydetail where node_id=@p0;", Point));
        }

        [Fact]
        public void NewStaticPointFromTreeThenEditInterval()
        {
            int machine = AddMachine("Fan");
            using (MainForm main = new MainForm())
            {
                FromTree(main, machine, "tsmiNewCategory", Save(form =>
                {
                    // A new point starts on sensor 0x0201, with the mode list closed.
                    Assert.Equal("0x0201", F<UltraCombo>(form, "ucSensorList").Value);
                    Assert.False(F<UltraComboEditor>(form, "ucMode").Enabled);
                    F<UltraNumericEditor>(form, "txtIntervel").Value = 2;
                    F<UltraComboEditor>(form, "cmbIntervelType").Value = (int)NodeBusinessLogic.CategoryIntervels.Day;
                }));
                int point = Convert.ToInt32(TestDatabase.Sql("select node_id from tbl_mast_nodes where node_parentid=@p0 and node_key=2;", machine));
                // intervel_type holds the chosen CategoryIntervels value as a number: Day reads
                // back as 1 here, Week as 2 below and Hour as 0 in the last test.
                Assert.Equal("2,1,0x0201,1", Detail(point, "cat_intervel, intervel_type, soft_id, recordtime"));
                UltraTree tree = StartTests.Field<UltraTree>(main, "utMainTree");
                // The saved point is placed under the machine in the tree and becomes the active
                // node.
                Assert.Equal(machine.ToString(), ((UltraTreeNode)tree.GetNodeByKey(point.ToString()).Parent).Key);
                Assert.Equal(point.ToString(), tree.ActiveNode.Key);

                FromTree(main, point, "tsmiEditCategory", Save(form =>
                {
                    // The edit dialog is loaded with the stored interval of 2.
                    Assert.Equal(2, F<UltraNumericEditor>(form, "txtIntervel").Value);
                    F<UltraNumericEditor>(form, "txtIntervel").Value = 3;
                    F<UltraComboEditor>(form, "cmbIntervelType").Value = (int)NodeBusinessLogic.CategoryIntervels.Week;
                }));
                Assert.Equal("3,2,0x0201", Detail(point, "cat_intervel, intervel_type, soft_id"));
                Assert.Equal("Ultrasound 0x0201(ST-Ht)", tree.GetNodeByKey(point.ToString()).Text);
            }
        }

        /// <summary>
        /// The names of the shown controls that lie outside their parent, or labels too low for their text.
        /// </summary>
        private static string[] Cut(Control Parent)
        {
            return Parent.Controls.Cast<Control>().Where(c => c.Visible).SelectMany(c =>
                (Parent.ClientRectangle.Contains(c.Bounds) && !(c is Label && c.Height < ((Label)c).PreferredHeight) ? new string[0] : new[] { c.Name }).Concat(Cut(c))).ToArray();
        }

        [Fact]
        public void PointDialogShowsEveryControlInsideItsWindow()
        {
            int machine = AddMachine("Mixer");
            using (MainForm main = new MainForm())
            {
                FromTree(main, machine, "tsmiNewCategory",
                    Later(form =>
                    {
                        // A static ultrasound point's form, then a LubeSense point's with its copy and paste.
                        Assert.Empty(Cut(form));
                        // Choosing LubeSense sensor 0x0222 shows further controls, such as the
                        // copy button, so the layout is checked a second time.
                        F<UltraCombo>(form, "ucSensorList").Value = "0x0222";
                        Assert.True(F<Infragistics.Win.Misc.UltraButton>(form, "cmdCopySettings").Visible);
                        Assert.Empty(Cut(form));
                        // Closing with a pending change opens the "Unsaved Changes" question; Yes
                        // lets the dialog close.
                        form.Close();
                    }),
                    Message("Unsaved Changes", DialogResult.Yes));
            }
        }

        [Fact]
        public void DynamicUltrasoundPointSavedWithItsSampleRate()
        {
            int machine = AddMachine("Conveyor");
            using (MainForm main = new MainForm())
            {
                // The mode is set directly: the licence gate keeps it closed to the user.
                FromTree(main, machine, "tsmiNewCategory", Save(form =>
                {
                    F<UltraComboEditor>(form, "ucMode").Value = (int)frmCategory.MeasurementMode.Dynamic;
                    F<UltraNumericEditor>(form, "txtIntervel").Value = 1;
                }));
                int point = Convert.ToInt32(TestDatabase.Sql("select node_id from tbl_mast_nodes where node_parentid=@p0;", machine));
                // Dynamic mode turns the 0x0201 sensor into soft id 0x0301, and the point is
                // stored with a sample rate of 8.
                Assert.Equal("0x0301,8", Detail(point, "soft_id, samplerate"));
            }
        }

        [Fact]
        public void SaveWithoutSensorOrLubeSenseGreaseIsRefused()
        {
            int machine = AddMachine("Compressor");
            using (MainForm main = new MainForm())
            {
                // A user owning no basic sensor has none to choose: the dialog's own message; closing
                // then asks about the pending edit, and No keeps the dialog open.
                new LoginUserManager().SaveUserOwnedSoftIDs(BLShared.CurrentUser.UserID.Value, new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string> { "0x0301" });
                // The finally block empties the owned sensors again, so the tests that follow see
                // a user with none recorded.
                try
                {
                    FromTree(main, machine, "tsmiNewCategory",
                        Later(dialog =>
                        {
                            Assert.Null(F<UltraCombo>(dialog, "ucSensorList").Value);
                            F<UltraNumericEditor>(dialog, "txtIntervel").Value = 4;
                            // With no sensor chosen, saving gives the "No Sensor" message,
                            // answered with OK. The first close is then answered No and leaves the
                            // dialog shown; the second is answered Yes and closes it.
                            Call(dialog, "cmdSave_Click", dialog, EventArgs.Empty);
                            dialog.Close();
                            Assert.True(dialog.Visible);
                            dialog.Close();
                        }),
                        Message("No Sensor", DialogResult.OK),
                        Message("Unsaved Changes", DialogResult.No),
                        Message("Unsaved Changes", DialogResult.Yes));
                }
                finally
                {
                    TestDatabase.Sql("delete from tbl_mast_userownedsensors;");
                }
                // The dynamic LubeSense point (0x0322, behind the licence gate) is validated as the static one.
                FromTree(main, machine, "tsmiNewCategory",
                    Later(form =>
                    {
                        F<UltraCombo>(form, "ucSensorList").Value = "0x0222";
                        F<UltraComboEditor>(form, "ucMode").Value = (int)frmCategory.MeasurementMode.Dynamic;
                        Assert.Equal("0x0322", Call(form, "GetSoftID"));
                        Call(form, "cmdSave_Click", form, EventArgs.Empty);
                        form.Close();
                    }),
                    Message("No Grease Type", DialogResult.OK),
                    Message("Unsaved Changes", DialogResult.Yes));
                // Neither refused save stored a point. count(*) comes back as a bigint, hence the
                // long 0L.
                Assert.Equal(0L, TestDatabase.Sql("select count(*) from tbl_mast_nodes where node_parentid=@p0;", machine));
            }
        }

        [Fact]
        public void LubeSensePointWithGunEditedInDialogSavesComputedQuantities()
        {
            int machine = AddMachine("Motor");
            int grease = Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_grease (grease_type, grease_order) values ('EP2', 9) returning grease_id;"));
            int gun = Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_greasegun (greasegun_name, greasegun_order, amount_of_grease_half_stroke, greasegun_status) values ('G7', 9, 2, 0) returning greasegun_id;"));
            // The caches are refreshed so that the dialog's grease and gun lists include the rows
            // just inserted.
            GreaseBusinessLogic.RefreshGreaseListCache();
            GreaseGunBusinessLogic.RefreshGreaseGunListCache();
            int bearing = Bearing.BearingBusinessLogic.FindBearing("22208").BearingID.Value;
            // Clearing the copied settings makes the later paste depend only on the copy made in
            // this test.
            CategoryDetail.CategoryDetailCopy = null;
            using (MainForm main = new MainForm())
            {
                frmCategory first = null;
                FromTree(main, machine, "tsmiNewCategory",
                    Save(form =>
                    {
                        first = form;
                        F<UltraCombo>(form, "ucSensorList").Value = "0x0222";
                        F<UltraNumericEditor>(form, "txtIntervel").Value = 1;
                        F<UltraComboEditor>(form, "cmbGreaseType").Value = grease;
                        F<UltraComboEditor>(form, "cmbGreaseGunType").Value = gun;
                        F<UltraComboEditor>(form, "cmbBearing").Value = bearing;
                        F<UltraNumericEditor>(form, "txtBearingRotatingSpeed").Value = 1000;
                        // 80 x 23 mm x 0.005 = 9.2 g: 4 shots of 2 g, 8 g.
                        Assert.Equal(8d, F<UltraNumericEditor>(form, "txtGreaseQty").Value);
                        // Raising the gun combo's first right button opens the grease gun dialog,
                        // answered by the second callback. That answer changes the gun's half
                        // stroke to 0.5 g before this point is saved.
                        Call(form, "cmbGreaseGunType_EditorButtonClick", form, new EditorButtonEventArgs(F<UltraComboEditor>(form, "cmbGreaseGunType").ButtonsRight[0]));
                        F<UltraNumericEditor>(form, "txtAcquisitionTime").Value = 7;
                        Call(form, "cmdCopySettings_Click", form, EventArgs.Empty);
                    }),
                    Later(dialog =>
                    {
                        // On a system with a decimal comma too.
                        StartTests.DecimalComma(() =>
                        {
                            // The amount is set and saved while the decimal separator is a comma;
                            // the assertion below shows 0.5 stored, not 5.
                            F<UltraNumericEditor>(dialog, "txtAmount").Value = 0.5;
                            Call(dialog, "cmdSave_Click", dialog, EventArgs.Empty);
                        });
                    }));
                // 4.5, 2.7 and 1.8 shots are stored below as 4, 2 and 1, so fractions of a shot
                // are dropped. The quantity follows the gun edited in the dialog: 9 g, where the
                // original 2 g gun gave 8 g.
                Assert.Equal(0.5, GreaseGunBusinessLogic.FindGreaseGun(gun).AmountOfGreaseHalfStroke);
                int point = Convert.ToInt32(TestDatabase.Sql("select node_id from tbl_mast_nodes where node_parentid=@p0;", machine));
                // 18 shots of 0.5 g: 9 g; steps 25 %, 15 %, 10 % of it; (80 + 40) / 2 x 1000 rpm = 60000: 12 s churning.
                Assert.Equal(string.Join(",", "0x0222", grease, gun, bearing, 1000, 0, 9, 18, 4, 2, 1, 12, 7),
                    Detail(point, "soft_id, grease_id, greasegun_id, bearing_id, bearing_rotating_speed, replenishment, max_grease_qty, max_grease_shot, nb_shot_step1, nb_shot_step2, nb_shot_other_step, churning_time, recordtime"));

                // The copied settings pasted into the next LubeSense point.
                FromTree(main, machine, "tsmiNewCategory", Save(form =>
                {
                    F<UltraCombo>(form, "ucSensorList").Value = "0x0222";
                    Call(form, "cmdPasteSettings_Click", form, EventArgs.Empty);
                    // Pasting carries the bearing and the acquisition time of 7 over from the
                    // copied point.
                    Assert.Equal(bearing, F<UltraComboEditor>(form, "cmbBearing").Value);
                    Assert.Equal(7, F<UltraNumericEditor>(form, "txtAcquisitionTime").Value);
                }));
                // Both points, the first and the one filled by pasting, are stored with the 9 g
                // maximum and the same gun.
                Assert.Equal(2L, TestDatabase.Sql("select count(*) from tbl_mast_categorydetail d join tbl_mast_nodes n on n.node_id=d.node_id where n.node_parentid=@p0 and d.max_grease_qty=9 and d.greasegun_id=@p1;", machine, gun));
            }
        }

        [Fact]
        public void SetAcquisitionTimeAndChurningTimeFollowSpeed()
        {
            // The dialog is opened directly, without the tree, and shown so that its controls
            // react to the values set.
            using (frmCategory form = new frmCategory(BLShared.UIModes.NewEntry, BLShared.CurrentDatabaseID.Value))
            {
                form.Show();
                F<UltraCombo>(form, "ucSensorList").Value = "0x0222";
                F<UltraComboEditor>(form, "cmbBearing").Value = Bearing.BearingBusinessLogic.FindBearing("6000").BearingID;
                // (26 + 10) / 2 x 5 rpm = 90 < 46000: 18 s; at 5 rpm 84 s for seven turns, capped at the recommended 80 s.
                F<UltraNumericEditor>(form, "txtBearingRotatingSpeed").Value = 5;
                Assert.Equal(18, F<UltraNumericEditor>(form, "txtChurningTime").Value);
                // The acquisition list holds two items, read through their Value property: the
                // minimum, then the recommended time.
                Assert.Equal(new[] { 80, 80 }, F<ComboBox>(form, "cbAcquisitionTime").Items.Cast<object>().Select(i => (int)i.GetType().GetProperty("Value").GetValue(i)));
                // 3000 rpm: 54000 < 58000: 14 s; minimum 0.14 s raised to 2, recommended 5.
                F<UltraNumericEditor>(form, "txtBearingRotatingSpeed").Value = 3000;
                Assert.Equal(14, F<UltraNumericEditor>(form, "txtChurningTime").Value);
                Assert.Equal(new[] { 2, 5 }, F<ComboBox>(form, "cbAcquisitionTime").Items.Cast<object>().Select(i => (int)i.GetType().GetProperty("Value").GetValue(i)));
                // 76000 is the last speed of 8 s; above it 7 s.
                F<UltraNumericEditor>(form, "txtBearingRotatingSpeed").Value = 4222;
                Assert.Equal(8, F<UltraNumericEditor>(form, "txtChurningTime").Value);
                F<UltraNumericEditor>(form, "txtBearingRotatingSpeed").Value = 4223;
                Assert.Equal(7, F<UltraNumericEditor>(form, "txtChurningTime").Value);
                form.Hide();
            }
        }

        [Fact]
        public void GetSoftIDFromSensorModeAndBandAndBackOnEdit()
        {
            int machine = AddMachine("Gearbox");
            int accelero = TestDatabase.AddPoint("Accelero", machine, "0x0C02");
            using (frmCategory form = new frmCategory(BLShared.UIModes.NewEntry, machine))
            {
                form.Show();
                F<UltraCombo>(form, "ucSensorList").Value = "0x0201";
                F<UltraComboEditor>(form, "ucMode").Value = (int)frmCategory.MeasurementMode.Dynamic;
                // Dynamic mode turns 0x0201 into 0x0301, as the saved point of the dynamic test
                // also shows.
                Assert.Equal("0x0301", Call(form, "GetSoftID"));
                F<UltraCombo>(form, "ucSensorList").Value = "0x0C01";
                Assert.Equal("0x0C01", Call(form, "GetSoftID"));
                F<UltraComboEditor>(form, "ucOutputBandAccelero").SelectedIndex = 1;
                // The second output band of 0x0C01 gives 0x0C02.
                Assert.Equal("0x0C02", Call(form, "GetSoftID"));
                F<UltraComboEditor>(form, "ucMode").Value = (int)frmCategory.MeasurementMode.Dynamic;
                Assert.True(F<RadioButton>(form, "radRaw").Checked);
                // For this sensor, dynamic mode checks the raw radio button and gives 0x0E02.
                Assert.Equal("0x0E02", Call(form, "GetSoftID"));
                form.Hide();
            }
            // A stored 0x0C02 point shows the legacy 0x0C01 entry with the second band, and keeps its SoftID.
            using (frmCategory form = new frmCategory(BLShared.UIModes.EditEntry, machine, accelero))
            {
                form.Show();
                Assert.Equal("0x0C01", F<UltraCombo>(form, "ucSensorList").Value);
                Assert.Equal(1, F<UltraComboEditor>(form, "ucOutputBandAccelero").SelectedIndex);
                Assert.Equal("0x0C02", Call(form, "GetSoftID"));
                form.Hide();
            }
        }

        [Fact]
        public void OwnedSensorsListedFirstOthersDisabled()
        {
            int user = BLShared.CurrentUser.UserID.Value;
            // The owned sensors appear in the list in the order given here.
            new LoginUserManager().SaveUserOwnedSoftIDs(user, new System.Collections.Generic.List<string> { "0x0901", "0x0202" }, new System.Collections.Generic.List<string>());
            try
            {
                using (frmCategory form = new frmCategory(BLShared.UIModes.NewEntry, BLShared.CurrentDatabaseID.Value))
                {
                    form.Show();
                    UltraCombo sensors = F<UltraCombo>(form, "ucSensorList");
                    Assert.Equal(new[] { "0x0901", "0x0202" }, sensors.Rows.Take(2).Select(r => r.Cells["SoftID"].Value));
                    // The first owned sensor becomes the choice, and for 0x0901 the emissivity
                    // panel is shown.
                    Assert.Equal("0x0901", sensors.Value);
                    Assert.True(F<Panel>(form, "panelEmissivity").Visible);
                    // Every row after the owned ones is disabled.
                    Assert.All(sensors.Rows.Skip(2), r => Assert.Equal(Activation.Disabled, r.Activation));
                    form.Hide();
                }
            }
            finally
            {
                TestDatabase.Sql("delete from tbl_mast_userownedsensors;");
            }
        }

        [Fact]
        public void IntervalOfSeveralPointsSet()
        {
            int machine = AddMachine("Blower");
            int one = TestDatabase.AddPoint("One", machine, "0x0201");
            int two = TestDatabase.AddPoint("Two", machine, "0x0201");
            int other = TestDatabase.AddPoint("Other", machine, "0x0201");
            using (frmCategoryIntervel form = new frmCategoryIntervel())
            {
                form.Show();
                F<UltraNumericEditor>(form, "txtIntervel").Value = 6;
                F<UltraComboEditor>(form, "cmbIntervelType").Value = (int)NodeBusinessLogic.CategoryIntervels.Hour;
                Call(form, "cmdSave_Click", form, EventArgs.Empty);
                // Saving leaves the dialog with status Completted and the entered values in
                // CurrentCategoryDetail. The test then applies those values to two of the three
                // points itself.
                Assert.Equal(BLShared.UIStatus.Completted, form.CurrentStatus);
                new NodeBusinessLogic().UpdateCategoryIntervels(form.CurrentCategoryDetail.CategoryIntervel.Value, form.CurrentCategoryDetail.IntervelType,
                    new System.Collections.Generic.List<string> { one.ToString(), two.ToString() });
            }
            Assert.Equal("6,0", Detail(one, "cat_intervel, intervel_type"));
            Assert.Equal("6,0", Detail(two, "cat_intervel, intervel_type"));
            // The point left out keeps the values it was added with, which read back as 1,1.
            Assert.Equal("1,1", Detail(other, "cat_intervel, intervel_type"));
        }
    }
}
