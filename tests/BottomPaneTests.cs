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
using UltraWave_Suite.SurveyList;
using Xunit;

namespace UltraWave_Suite.Tests
{
    [Collection("Database")]
    public class BottomPaneTests
    {
        private static void Click(Form Dialog, string Button)
        {
            StartTests.Field<Button>(Dialog, Button).PerformClick();
        }

        private static string LimitSetting(SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults Key)
        {
            return new SystemConfig.SysConfigBusinessLogic().RetrieveSettings(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults).Single(c => c.ConfigKey == (int)Key).ConfigValue;
        }

        [Fact]
        public void LimitRulesAndRefusedInputs()
        {
            MesParaBusinessLogic bl = new MesParaBusinessLogic();
            List<Measurement.MeasurementBase> readings = new[] { 5, 4, 3, 2, 1 }.Select(d => new Measurement.MeasurementBase { MeasurementID = d, MeasuredDateTime = new DateTime(2026, 1, d, 10, 0, 0) }).ToList();
            Func<int[]> kept = () => bl.ApplyMeasurementLimit(readings).Select(m => m.MeasurementID.Value).ToArray();
            try
            {
                // A date range keeps both end days whole, whatever the hours given.
                bl.SaveMeasurementLimit(MesParaBusinessLogic.MeasurementLimits.Date_Range, MesParaBusinessLogic.DateRangeValue(new DateTime(2026, 1, 2, 23, 0, 0), new DateTime(2026, 1, 4, 0, 0, 0)));
                Assert.Equal(new[] { 4, 3, 2 }, kept());
                // Of several kinds holding a value, the first in the order all, recent, range, event counts.
                TestDatabase.Sql("update tbl_mast_sysconfig set cfg_value='1' where cfg_type=@p0 and cfg_key=@p1;", (int)SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, (int)SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent);
                Assert.Equal(new[] { 5 }, kept());
                bl.SaveMeasurementLimit(MesParaBusinessLogic.MeasurementLimits.Most_Recent, "none");
                Assert.Empty(kept());

                frmMesParameter form = new frmMesParameter();
                form.Show();
                StartTests.Field<RadioButton>(form, "rbDateRange").Checked = true;
                StartTests.Field<DateTimePicker>(form, "dtpFrom").Value = new DateTime(2026, 1, 5);
                StartTests.Field<DateTimePicker>(form, "dtpTo").Value = new DateTime(2026, 1, 4);
                Click(form, "btnOK");
                Assert.NotEmpty(StartTests.Field<ErrorProvider>(form, "errMesParameter").GetError(StartTests.Field<DateTimePicker>(form, "dtpTo")));
                StartTests.Field<RadioButton>(form, "rbFromEvent").Checked = true;
                StartTests.Field<UltraComboEditor>(form, "cmbEvents").Value = null;
                Click(form, "btnOK");
                Assert.NotEmpty(StartTests.Field<ErrorProvider>(form, "errMesParameter").GetError(StartTests.Field<UltraComboEditor>(form, "cmbEvents")));
                Assert.Equal(BLShared.UIStatus.None, form.CurrentStatus);
                Assert.True(form.Visible);
                Assert.Equal("none", LimitSetting(SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent));

                // From an event: the readings after the event's day.
                new Event.EventBusinessLogic().SaveEvent(BLShared.CurrentDatabaseID.Value, new DateTime(2026, 1, 3, 8, 0, 0), "Pane greased");
                form.Close();
                form = new frmMesParameter();
                form.Show();
                StartTests.Field<RadioButton>(form, "rbFromEvent").Checked = true;
                UltraComboEditor events = StartTests.Field<UltraComboEditor>(form, "cmbEvents");
                events.SelectedItem = events.Items.Single(i => i.DisplayText.Contains("Pane greased"));
                Click(form, "btnOK");
                Assert.Equal(BLShared.UIStatus.Completted, form.CurrentStatus);
                Assert.Equal(new[] { 5, 4 }, kept());
            }
            finally
            {
                bl.SaveMeasurementLimit(MesParaBusinessLogic.MeasurementLimits.All, "");
            }
        }
    }
}
