/*
 * Exercises the Default Settings dialog, opened from the main window's Tools menu, against the
 * shared database. FromMenu opens the dialog and runs a test's actions inside it. Message answers
 * the boxes a save or delete raises by checking their caption and closing them with OK. F, Tab,
 * Items and Save are shorthands over the dialog's private controls. Each test checks what was
 * written through SQL or SysConfigBusinessLogic, and some reopen the dialog to see the saved
 * values read back. Restore resets the shared rows, the grease caches and the layout for later
 * tests in the Database collection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.SystemConfig;
using Xunit;

namespace UltraWave_Suite.Tests
{
    [Collection("Database")]
    public class DefaultSettingsTests
    {
        /// <summary>
        /// Opens Tools > Default settings in the main window and hands the dialog to Settings,
        /// which answers the message boxes it opens itself.
        /// </summary>
        private static void FromMenu(MainForm Main, Action<frmDefaultSettings> Settings)
        {
            // The item is found by its field name and checked to sit in the Tools drop-down, so
            // moving the menu entry fails the test.
            ToolStripMenuItem item = StartTests.Field<ToolStripMenuItem>(Main, "tsmiDefaultSettings");
            Assert.Contains(item, StartTests.Field<ToolStripMenuItem>(Main, "tsmiTools").DropDownItems.Cast<ToolStripItem>());
            // The form the click opens reaches the handler as a Form and is cast, so this works
            // only while the item opens frmDefaultSettings.
            BearingTests.Answering(item.PerformClick, dialog => Settings((frmDefaultSettings)dialog));
        }

        private static Action<Form> Message(string Caption)
        {
            // The handler fails the test when a box with another caption turns up; setting
            // DialogResult to OK closes that modal box.
            return dialog =>
            {
                Assert.Equal(Caption, dialog.Text);
                dialog.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// Reads the dialog's field of the given name as type T.
        /// </summary>
        private static T F<T>(frmDefaultSettings Form, string Name) where T : class
        {
            return StartTests.Field<T>(Form, Name);
        }

        private static string[] Items(frmDefaultSettings Form, string ListView)
        {
            // Gives the text of every row of the named list, in list order.
            return F<ListView>(Form, ListView).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        private static void Tab(frmDefaultSettings Form, string Key)
        {
            Infragistics.Win.UltraWinTabControl.UltraTabControl tabs = F<Infragistics.Win.UltraWinTabControl.UltraTabControl>(Form, "utabDefaults");
            // Tabs are chosen by key; later steps switch tabs before using that tab's controls.
            tabs.SelectedTab = tabs.Tabs[Key];
        }

        private static void Save(frmDefaultSettings Form)
        {
            F<UltraButton>(Form, "cmdSave").PerformClick();
        }

        /// <summary>
        /// Puts back what the tests change in the shared database: the seeded units and FFT points,
        /// the database icon, the user's sensors, the added greases and guns, the layout.
        /// </summary>
        private static void Restore()
        {
            // Among the type-0 settings, sets cfg_key 4 back to '1024' and keys 7 and 8 to '0',
            // and removes key 2. It also deletes all user-owned sensors and the grease and guns
            // the tests add by name.
            TestDatabase.Sql("update tbl_mast_sysconfig set cfg_value=case cfg_key when 4 then '1024' else '0' end where cfg_type=0 and cfg_key in (4, 7, 8); delete from tbl_mast_sysconfig where cfg_type=0 and cfg_key=2;"
                + "delete from tbl_mast_userownedsensors; delete from tbl_mast_grease where grease_type='Lith X'; delete from tbl_mast_greasegun where greasegun_name in ('Gun X', 'GunB');");
            // Reloads the grease and gun caches after the deletes, so the next dialog reads the
            // rows now in the tables.
            Grease.GreaseBusinessLogic.RefreshGreaseListCache();
            GreaseGun.GreaseGunBusinessLogic.RefreshGreaseGunListCache();
            // Clears the layout settings held on BLShared.
            BLShared.LayoutSettings = null;
        }

        /// <summary>
        /// Convert.ToInt64 accepts both the bigint from count(*) and the integer from
        /// character_maximum_length.
        /// </summary>
        private static long Count(string Sql, params object[] Values)
        {
            return Convert.ToInt64(TestDatabase.Sql(Sql, Values));
        }

        [Fact]
        public void SavedFromMenuKeptOnReopenAndGridShowsNewVelocityUnit()
        {
            // A machine, a point with soft id 0x0C01 and one accelerometer reading with speed 25.4
            // give the grid a Velocity value to convert.
            int machine = SurveyListTests.AddMachine("Fan");
            int point = TestDatabase.AddPoint("Fan DE", machine, "0x0C01");
            TestDatabase.Sql("insert into tbl_tran_measur_accelerobasic (node_id, mes_softid, mes_rms, mes_realpeak, mes_speed, mes_datetime) values (@p0, '0x0C01', 1.0, 1.5, 25.4, @p1);", point, new DateTime(2026, 1, 5));
            int userID = BLShared.CurrentUser.UserID.Value;
            using (MainForm main = new MainForm())
            {
                UltraTree tree = StartTests.Field<UltraTree>(main, "utMainTree");
                UltraGrid grid = StartTests.Field<UltraGrid>(main, "ugMeasurementList");
                StartTests.Click(tree, tree.GetNodeByKey(point.ToString()));
                // Shows the stored 25.4 in mm/s; 25.4 mm/s is 1 inch per second, so after the
                // switch to inch/s the same row should read 1.0.
                Assert.Equal(25.4, Convert.ToDouble(grid.Rows[0].Cells["Velocity"].Value), 6);

                FromMenu(main, form =>
                {
                    // The gun AUTO heads the gun list.
                    Assert.Equal("AUTO", Items(form, "listViewGreaseGun")[0]);
                    // The name boxes take no more than their columns hold.
                    Assert.Equal(Count("select character_maximum_length from information_schema.columns where table_schema=current_schema() and column_name='grease_type' and table_name='tbl_mast_grease'"), F<TextBox>(form, "tbAddGrease").MaxLength);
                    // The edit box takes the same limit as the add box.
                    Assert.Equal(F<TextBox>(form, "tbAddGrease").MaxLength, F<TextBox>(form, "tbEditGrease").MaxLength);
                    // The gun name column is matched by column name alone within the current
                    // schema.
                    Assert.Equal(Count("select character_maximum_length from information_schema.columns where table_schema=current_schema() and column_name='greasegun_name'"), F<TextBox>(form, "tbGreaseGunName").MaxLength);
                    // The combo holds the enum's number; the assert after the save expects it
                    // stored as the text "1".
                    F<UltraComboEditor>(form, "cmbVelocityUnits").Value = (int)Sensor.SensorBusinessLogic.VelocityUnits.InchPerSecond;
                    F<UltraCombo>(form, "cmbNoOfSamples").Value = 2048;
                    Tab(form, "kLubricants");
                    F<TextBox>(form, "tbAddGrease").Text = "Lith X";
                    F<Button>(form, "btnAddGrease").PerformClick();
                    Tab(form, "kGreaseguns");
                    F<TextBox>(form, "tbGreaseGunName").Text = "Gun X";
                    F<UltraNumericEditor>(form, "tfAmountGreaseHalfStrokeForGun").Value = 2.5;
                    F<Button>(form, "btn_addGreaseGun").PerformClick();
                    // Unchecking 0x0201 is saved as removing it from the user's sensors, while
                    // 0x0202 stays owned.
                    F<UltraTree>(form, "utBasic").Nodes["0x0201"].CheckedState = CheckState.Unchecked;
                    Tab(form, "tpGeneral");
                    // The icon picker is a modal form of its own: its second picture is selected
                    // and its OK button pressed.
                    BearingTests.Answering(F<UltraButton>(form, "cmdBrowseDBIcon").PerformClick, images =>
                    {
                        ListView list = images.Controls.OfType<ListView>().Single();
                        list.Items[1].Selected = true;
                        images.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    });
                    F<RadioButton>(form, "rbSolid").Checked = true;
                    F<UltraTextEditor>(form, "txtAddress").Text = "proxy.local";
                    F<UltraNumericEditor>(form, "txtPort").Value = 8080;
                    // The save ends with a box captioned Default Settings, which Message checks
                    // and closes.
                    BearingTests.Answering(() => Save(form), Message("Default Settings"));
                });

                Assert.Equal("1", new SysConfigBusinessLogic().RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit));
                Assert.Equal(1L, Count("select count(*) from tbl_mast_sysconfig where cfg_type=0 and cfg_key=@p0 and cfg_value='2048'", (int)SysConfigBusinessLogic.DefaultSettings.FFTSampleNumber));
                Assert.Equal(1L, Count("select count(*) from tbl_mast_grease where grease_type='Lith X'"));
                Assert.Equal(2.5, Convert.ToDouble(TestDatabase.Sql("select amount_of_grease_half_stroke from tbl_mast_greasegun where greasegun_name='Gun X'")));
                Assert.Equal(0L, Count("select count(*) from tbl_mast_userownedsensors where user_id=@p0 and soft_id='0x0201'", userID));
                Assert.NotEqual(0L, Count("select count(*) from tbl_mast_userownedsensors where user_id=@p0 and soft_id='0x0202'", userID));
                // The picked icon is expected to be the type-0 image with the highest id.
                Assert.Equal(TestDatabase.Sql("select max(img_id) from tbl_mast_sysimages where img_type=0").ToString(), new SysConfigBusinessLogic().RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DatabaseIconID));
                Assert.Equal("proxy.local", new SysConfigBusinessLogic().ProxySetting.Address);
                Assert.Equal("8080", new SysConfigBusinessLogic().ProxySetting.Port);
                // The main tree's connector style changes without reopening the main window.
                Assert.Equal(NodeConnectorStyle.Solid, tree.NodeConnectorStyle);
                // The grid shows the speed in inch/s at once.
                Assert.Equal(1.0, Convert.ToDouble(grid.Rows[0].Cells["Velocity"].Value), 6);

                // Reopening reads the values back from the database, so these checks show the
                // dialog loads what it saved.
                FromMenu(main, form =>
                {
                    // The combo values come back as objects, hence the conversions.
                    Assert.Equal(1, Convert.ToInt32(F<UltraComboEditor>(form, "cmbVelocityUnits").Value));
                    Assert.Equal(2048, Convert.ToInt32(F<UltraCombo>(form, "cmbNoOfSamples").Value));
                    Assert.Contains("Lith X", Items(form, "listViewGrease"));
                    Assert.Contains("Gun X", Items(form, "listViewGreaseGun"));
                    Assert.Equal(CheckState.Unchecked, F<UltraTree>(form, "utBasic").Nodes["0x0201"].CheckedState);
                    Assert.Equal(CheckState.Checked, F<UltraTree>(form, "utBasic").Nodes["0x0202"].CheckedState);
                    Assert.Equal("proxy.local", F<UltraTextEditor>(form, "txtAddress").Text);
                    Assert.True(F<RadioButton>(form, "rbSolid").Checked);
                    // Esc closes without saving.
                    F<UltraComboEditor>(form, "cmbVelocityUnits").Value = (int)Sensor.SensorBusinessLogic.VelocityUnits.MillimeterSecond;
                    // The Esc handler is private, so it is invoked through reflection with the
                    // dialog as sender and an Escape key event, as a key press would be.
                    typeof(frmDefaultSettings).GetMethod("frmDefaultSettings_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(form, new object[] { form, new KeyEventArgs(Keys.Escape) });
                });
                // Still "1": the switch to mm/s made just before Esc was not stored.
                Assert.Equal("1", new SysConfigBusinessLogic().RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit));
            }
            // Runs after the main window is disposed and resets the settings, grease, gun and
            // sensors this test saved.
            Restore();
        }

        [Fact]
        public void UncheckingEveryBasicSensorIsRefusedAndNothingSaved()
        {
            using (MainForm main = new MainForm())
            {
                // Counted before the dialog opens, to compare after the refused save.
                long before = Count("select count(*) from tbl_mast_userownedsensors");
                FromMenu(main, form =>
                {
                    // The test expects checking and then unchecking chkBasic to leave no basic
                    // sensor checked.
                    F<UltraCheckEditor>(form, "chkBasic").Checked = true;
                    F<UltraCheckEditor>(form, "chkBasic").Checked = false;
                    // A changed temperature unit shows whether any part of the refused save was
                    // written.
                    F<UltraComboEditor>(form, "cmbTempUnits").Value = (int)Sensor.SensorBusinessLogic.TemparetureUnits.Fahrenheit;
                    // The refusal comes as a box captioned Sensors, after which the dialog is
                    // still shown.
                    BearingTests.Answering(() => Save(form), Message("Sensors"));
                    Assert.True(form.Visible);
                    // Setting DialogResult closes the still-open modal dialog without a save.
                    form.DialogResult = DialogResult.Cancel;
                });
                Assert.Equal(before, Count("select count(*) from tbl_mast_userownedsensors"));
                // The temperature unit was not written as "1", so nothing from the refused save
                // was stored.
                Assert.NotEqual("1", new SysConfigBusinessLogic().RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit));
            }
        }

        [Fact]
        public void GunEditedInTheSessionItWasAddedIsSavedOnceAndDefaultGunLocked()
        {
            using (MainForm main = new MainForm())
            {
                FromMenu(main, form =>
                {
                    Tab(form, "kGreaseguns");
                    ListView guns = F<ListView>(form, "listViewGreaseGun");
                    // With AUTO, the first gun, selected, edit and delete stay disabled.
                    guns.Items[0].Selected = true;
                    Assert.False(F<Button>(form, "btn_editGreaseGun").Enabled);
                    Assert.False(F<Button>(form, "btn_deleteGreaseGun").Enabled);

                    // GunA is added in this session and has no database id yet.
                    F<TextBox>(form, "tbGreaseGunName").Text = "GunA";
                    F<UltraNumericEditor>(form, "tfAmountGreaseHalfStrokeForGun").Value = 1.5;
                    F<Button>(form, "btn_addGreaseGun").PerformClick();
                    F<TextBox>(form, "tbGreaseGunName").Text = "GunB";
                    F<UltraNumericEditor>(form, "tfAmountGreaseHalfStrokeForGun").Value = 3.0;
                    // The edit renames that pending gun to GunB with 3.0 instead of queuing an
                    // update.
                    F<Button>(form, "btn_editGreaseGun").PerformClick();
                    // A gun added in this session has no id yet: it stays to be saved, not updated.
                    Assert.Empty(F<System.Collections.Generic.List<ListViewItem>>(form, "listGreaseGunToUpdate"));
                    BearingTests.Answering(() => Save(form), Message("Default Settings"));
                });
                // Only the edited values reach the table: no row for GunA, and GunB with 3.0.
                Assert.Equal(0L, Count("select count(*) from tbl_mast_greasegun where greasegun_name='GunA'"));
                Assert.Equal(3.0, Convert.ToDouble(TestDatabase.Sql("select amount_of_grease_half_stroke from tbl_mast_greasegun where greasegun_name='GunB'")));
            }
            Restore();
        }

        [Fact]
        public void LubexpertModeKeptOnReopenAndDefaultDatabaseShownAtStart()
        {
            // Adds a second root node, with no parent, for the dialog to offer as another
            // database.
            int database = Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('Plant B', null, 0, 1) returning node_id;"));
            // The database open now, which start-up is expected to fall back to once the chosen
            // default is gone.
            int first = BLShared.CurrentDatabaseID.Value;
            using (MainForm main = new MainForm())
            {
                FromMenu(main, form =>
                {
                    F<CheckBox>(form, "checkBoxLubexpertMode").CheckState = CheckState.Checked;
                    F<UltraCombo>(form, "cmbDatabase").Value = database;
                    Save(form);
                });
                FromMenu(main, form =>
                {
                    Assert.True(F<CheckBox>(form, "checkBoxLubexpertMode").Checked);
                    // With the mode on, the sensor tree holds only 0x0222 and 0x0903; the names
                    // are sorted so tree order does not matter.
                    Assert.Equal(new[] { "0x0222", "0x0903" }, ((TreeView)F<UltraTree>(form, "utBasic")).Nodes.Cast<TreeNode>().Select(n => n.Name).OrderBy(k => k));
                    form.DialogResult = DialogResult.Cancel;
                });
            }
            // Start-up opens the database saved as the default.
            Assert.True(Program.Start());
            Assert.Equal(database, BLShared.CurrentDatabaseID);
            // A default database deleted since: the first.
            TestDatabase.Sql("delete from tbl_mast_nodes where node_id=@p0; update tbl_mast_sysconfig set cfg_value='0' where cfg_type=0 and cfg_key=@p1;", database, (int)SysConfigBusinessLogic.DefaultSettings.LUBExpertMode);
            Assert.True(Program.Start());
            Assert.Equal(first, BLShared.CurrentDatabaseID);
            Restore();
        }

        [Fact]
        public void GreaseUsedByAPointIsNotDeletedAnUnusedOneIs()
        {
            int used = Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_grease (grease_type, grease_order) values ('Used G', 10) returning grease_id;"));
            int unused = Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_grease (grease_type, grease_order) values ('Unused G', 11) returning grease_id;"));
            // Links a new point's category row to the used grease, which is what the delete below
            // must refuse.
            TestDatabase.Sql("update tbl_mast_categorydetail set grease_id=@p0 where node_id=@p1;", used, TestDatabase.AddPoint("Greased", SurveyListTests.AddMachine("Mixer"), "0x0222"));
            // Reloaded so the dialog lists the two new greases.
            Grease.GreaseBusinessLogic.RefreshGreaseListCache();
            using (MainForm main = new MainForm())
            {
                FromMenu(main, form =>
                {
                    Tab(form, "kLubricants");
                    ListView greases = F<ListView>(form, "listViewGrease");
                    // Items are found by key, which here is the grease name.
                    greases.Items["Used G"].Selected = true;
                    // Deleting a grease a point uses raises a box captioned Error, and the item
                    // stays in the list.
                    BearingTests.Answering(F<Button>(form, "btnDelete").PerformClick, Message("Error"));
                    Assert.Contains("Used G", Items(form, "listViewGrease"));
                    greases.Items["Unused G"].Selected = true;
                    // The unused grease leaves the list at once; the table is checked after the
                    // save.
                    F<Button>(form, "btnDelete").PerformClick();
                    Assert.DoesNotContain("Unused G", Items(form, "listViewGrease"));
                    BearingTests.Answering(() => Save(form), Message("Default Settings"));
                });
            }
            Assert.Equal(1L, Count("select count(*) from tbl_mast_grease where grease_id=@p0", used));
            Assert.Equal(0L, Count("select count(*) from tbl_mast_grease where grease_id=@p0", unused));
        }
    }
}
