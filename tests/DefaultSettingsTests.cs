using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using UltraWave_Suite.SystemConfig;
using Xunit;

namespace UltraWave_Suite.Tests
{
    [Collection("Database")]
    public class DefaultSettingsTests
    {
        [Fact]
        public void VelocityUnitAndFFTPointsSavedFromMenu()
        {
            Exception failure = null;
            using (MainForm main = new MainForm())
            {
                BearingTests.Answering(() => CategoryTests.Call(main, "tsmiDefaultSettings_Click", main, EventArgs.Empty),
                    dialog => dialog.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            Assert.IsType<frmDefaultSettings>(dialog);
                            StartTests.Field<UltraComboEditor>(dialog, "cmbVelocityUnits").Value = (int)Sensor.SensorBusinessLogic.VelocityUnits.InchPerSecond;
                            StartTests.Field<UltraCombo>(dialog, "cmbNoOfSamples").Value = 2048;
                            CategoryTests.Call(dialog, "cmdSave_Click", dialog, EventArgs.Empty);
                        }
                        catch (Exception ex) { failure = ex; dialog.Dispose(); }
                    })));
            }
            Assert.Null(failure);
            Assert.Equal("1", new SysConfigBusinessLogic().RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit));
            // Reopened, the dialog shows what was kept; the grid shows velocities in inch/s.
            int point = TestDatabase.AddPoint("Accelero DE", Base_Classes.BLShared.CurrentDatabaseID.Value, "0x0C01");
            TestDatabase.Sql("insert into tbl_tran_measur_accelerobasic (node_id, mes_softid, mes_rms, mes_speed, mes_datetime) values (@p0, '0x0C01', 1.5, 25.4, '2026-03-01 10:00');", point);
            using (MainForm main = new MainForm())
            {
                BearingTests.Answering(() => CategoryTests.Call(main, "tsmiDefaultSettings_Click", main, EventArgs.Empty),
                    dialog => dialog.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            Assert.Equal(1, Convert.ToInt32(StartTests.Field<UltraComboEditor>(dialog, "cmbVelocityUnits").Value));
                            Assert.Equal(2048, Convert.ToInt32(StartTests.Field<UltraCombo>(dialog, "cmbNoOfSamples").Value));
                        }
                        catch (Exception ex) { failure = ex; }
                        dialog.Close();
                    })));
                Assert.Null(failure);
                Infragistics.Win.UltraWinTree.UltraTree tree = StartTests.Field<Infragistics.Win.UltraWinTree.UltraTree>(main, "utMainTree");
                StartTests.Click(tree, tree.GetNodeByKey(point.ToString()));
                Assert.Equal(1.0, Convert.ToDouble(StartTests.Field<UltraGrid>(main, "ugMeasurementList").Rows[0].Cells["Velocity"].Value), 6);
            }
            Assert.Equal("2048", new SysConfigBusinessLogic().RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FFTSampleNumber));
            TestDatabase.Sql("update tbl_mast_sysconfig set cfg_value='0' where cfg_type=0 and cfg_key=8; update tbl_mast_sysconfig set cfg_value='1024' where cfg_type=0 and cfg_key=4; delete from tbl_mast_userownedsensors;");
        }

        [Fact]
        public void GreaseGunAddedEditedAndOwnedSensorUncheckedSaved()
        {
            Exception failure = null;
            string unchecked_ = null;
            using (MainForm main = new MainForm())
            {
                BearingTests.Answering(() => CategoryTests.Call(main, "tsmiDefaultSettings_Click", main, EventArgs.Empty),
                    dialog => dialog.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            StartTests.Field<TextBox>(dialog, "tbAddGrease").Text = "LGWA2";
                            CategoryTests.Call(dialog, "btnAddGrease_Click", dialog, EventArgs.Empty);
                            StartTests.Field<TextBox>(dialog, "tbGreaseGunName").Text = "G9";
                            StartTests.Field<UltraNumericEditor>(dialog, "tfAmountGreaseHalfStrokeForGun").Value = 1.5;
                            CategoryTests.Call(dialog, "btn_addGreaseGun_Click", dialog, EventArgs.Empty);
                            ListView guns = StartTests.Field<ListView>(dialog, "listViewGreaseGun");
                            IntPtr handle = guns.Handle;
                            guns.Items[guns.Items.Count - 1].Selected = true;
                            StartTests.Field<UltraNumericEditor>(dialog, "tfAmountGreaseHalfStrokeForGun").Value = 2;
                            CategoryTests.Call(dialog, "btn_editGreaseGun_Click", dialog, EventArgs.Empty);
                            Infragistics.Win.UltraWinTree.UltraTree basic = StartTests.Field<Infragistics.Win.UltraWinTree.UltraTree>(dialog, "utBasic");
                            unchecked_ = basic.Nodes[0].Key;
                            basic.Nodes[0].CheckedState = CheckState.Unchecked;
                            CategoryTests.Call(dialog, "cmdSave_Click", dialog, EventArgs.Empty);
                        }
                        catch (Exception ex) { failure = ex; dialog.Dispose(); }
                    })));
            }
            Assert.Null(failure);
            Assert.Equal(1L, TestDatabase.Sql("select count(*) from tbl_mast_grease where grease_type='LGWA2';"));
            Assert.Equal("2", Convert.ToString(TestDatabase.Sql("select string_agg(amount_of_grease_half_stroke::text, ',') from tbl_mast_greasegun where greasegun_name='G9';")));
            Assert.Equal(0L, TestDatabase.Sql("select count(*) from tbl_mast_userownedsensors where soft_id=@p0;", unchecked_));
            Assert.True(Convert.ToInt64(TestDatabase.Sql("select count(*) from tbl_mast_userownedsensors where not is_extended;")) > 0);
            TestDatabase.Sql("delete from tbl_mast_userownedsensors;");
        }

        [Fact]
        public void UncheckingEveryBasicSensorRefused()
        {
            Exception failure = null;
            TestDatabase.Sql("delete from tbl_mast_userownedsensors;");
            using (MainForm main = new MainForm())
            {
                BearingTests.Answering(() => CategoryTests.Call(main, "tsmiDefaultSettings_Click", main, EventArgs.Empty),
                    dialog => dialog.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in StartTests.Field<Infragistics.Win.UltraWinTree.UltraTree>(dialog, "utBasic").Nodes)
                                node.CheckedState = CheckState.Unchecked;
                            CategoryTests.Call(dialog, "cmdSave_Click", dialog, EventArgs.Empty);
                            Assert.True(dialog.Visible);
                            dialog.Close();
                        }
                        catch (Exception ex) { failure = ex; dialog.Dispose(); }
                    })),
                    dialog => { Assert.Equal("Sensors", dialog.Text); dialog.DialogResult = DialogResult.OK; });
            }
            Assert.Null(failure);
            Assert.Equal(0L, TestDatabase.Sql("select count(*) from tbl_mast_userownedsensors;"));
        }
    }
}