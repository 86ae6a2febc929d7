/*
 * Opens the dashboard for a point and checks its tiles: the matrix of latest values with alarm
 * colours, the trend chart with its event and threshold lines, the switch of indicator when a
 * matrix cell is clicked, tile expansion, and the extra panels shown for a lubrication point.
 * Private event handlers are run by reflection with the same event arguments a real click or tile
 * change would supply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gigasoft.ProEssentials;
using Infragistics.Win.UltraWinGrid;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.CustomUIControls.LubeBaseLineTrendPanel;
using UltraWave_Suite.CustomUIControls.MatrixPanel;
using UltraWave_Suite.CustomUIControls.StaticTrendPanel;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.LiveTileView;
using Xunit;

namespace UltraWave_Suite.Tests
{
    [Collection("Database")]
    public class DashboardTests
    {
        /// <summary>
        /// Runs the matrix's private cell-click handler by reflection with the grid as sender and
        /// that cell's event arguments, which has the same effect as a user clicking the cell;
        /// GetMethod gives null if the handler is renamed, which makes the call throw.
        /// </summary>
        private static void Click(MatrixPanel Matrix, int Row, int Column)
        {
            UltraGrid grid = StartTests.Field<UltraGrid>(Matrix, "ultraGrid1");
            Matrix.GetType().GetMethod("ultraGrid1_ClickCell", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(Matrix, new object[] { grid, new ClickCellEventArgs(grid.Rows[Row].Cells[Column]) });
        }

        [Fact]
        public void DashboardShowsMatrixWithAlarmColoursTrendEventsAndSwitchesIndicatorOnClick()
        {
            int machine = TrendTests.Machine("Blower");
            int point = TestDatabase.AddPoint("Blower bearing", machine, "0x0C01");
            // The readings are inserted out of date order (days 2, 1, 3), so the checks below show
            // sorting by date rather than by insertion; the RMS, peak and speed values are 1, 3
            // and 5 times the day.
            foreach (int day in new[] { 2, 1, 3 })
                TestDatabase.Sql("insert into tbl_tran_measur_accelerobasic (node_id, mes_softid, mes_rms, mes_realpeak, mes_speed, mes_datetime) values (@p0, '0x0C01', @p1, @p2, @p3, @p4);",
                    point, 1.0 * day, 3.0 * day, 5.0 * day, new DateTime(2026, 1, day, 9, 0, 0));
            new Event.EventBusinessLogic().SaveEvent(machine, new DateTime(2026, 1, 2, 12, 0, 0), "Cleaned");
            Alarm.Alarm alarm = new Alarm.Alarm { AlarmName = "Vibration", TriggerField = AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration, AlarmSensor = new Sensor.SensorBusinessLogic().RetrieveSensor("0x0C01"),
                AbsoluteModeAlarm = new AbsoluteAlarm { AbsoluteLevels = { new AbsoluteLevel { ThresholdValue = 2.5, ValidOn = AlarmBusinessLogic.ValidOn.One, AbsoluteAlarmLevel = new AlarmBusinessLogic().RetrieveAlarmLevel(3) } } } };
            // The saved alarm is attached to the point by its id given as text.
            new AlarmBusinessLogic().AttachAlarm(new AlarmBusinessLogic().SaveAlarm(alarm, false), new[] { point.ToString() });

            using (MainForm main = new MainForm())
            {
                main.Show();
                main.LoadGraph(point, DomainGraphBusinessLogic.DomainGraphs.None, frmDynamicTrending.SpecialFFTFunction.None);
                LiveTileViewForm dashboard = main.LiveTileViewForm;
                MatrixPanel matrix = StartTests.Field<MatrixPanel>(dashboard, "matrixPanel");
                UltraGrid grid = StartTests.Field<UltraGrid>(matrix, "ultraGrid1");
                // The newest readings first; the newest RMS is past the danger threshold.
                Assert.StartsWith("<font color = \"Red\" size =\"14pt\"><b>3</b>", grid.Rows[0].Cells[1].Value.ToString());
                Assert.StartsWith("<font color = \"Green\" size =\"14pt\"><b>2</b>", grid.Rows[1].Cells[1].Value.ToString());
                // The grid shows the text of the markup.
                Assert.Equal(new[] { "3 g ", "RMS", "", "" }, ((string)((System.Windows.Forms.DataGridView)grid).Rows[0].Cells[1].FormattedValue).Split(new[] { Environment.NewLine }, StringSplitOptions.None));
                // An ordinary sensor point gets no lube trend panel.
                Assert.Null(StartTests.Field<LubeBaseLineTrendPanel>(dashboard, "lubeBaseLineTrendPanel"));

                StaticTrendPanel trend = StartTests.Field<StaticTrendPanel>(dashboard, "staticTrendPanel");
                Pesgo chart = StartTests.Field<Pesgo>(trend, "pesgo1");
                Assert.Equal(AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration, trend.BusinessLogic.CurveList.Single().Indicator);
                // The chart lists points oldest first, RMS 1, 2, 3, the reverse of the matrix,
                // with X values being the reading times as OLE automation dates.
                Assert.Equal(new double[] { 1, 2, 3 }, Enumerable.Range(0, 3).Select(p => chart.PeData.Y[0, p]));
                Assert.Equal(new[] { 1, 2, 3 }.Select(d => new DateTime(2026, 1, d, 9, 0, 0).ToOADate()), Enumerable.Range(0, 3).Select(p => chart.PeData.X[0, p]));
                // The event saved on day 2 at noon becomes a vertical line at that time, and the
                // alarm threshold a horizontal line at 2.5.
                Assert.Equal(new DateTime(2026, 1, 2, 12, 0, 0).ToOADate(), chart.PeAnnotation.Line.XAxis[0]);
                Assert.Equal(2.5, chart.PeAnnotation.Line.YAxis[0]);

                // A click on the velocity value shows the velocity curve.
                Click(matrix, 0, 3);
                Assert.Equal(AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed, trend.BusinessLogic.CurveList.Single().Indicator);
                // Column 3 holds the speed value, so the curve switches to speed and shows 5, 10,
                // 15, that is 5 times each day.
                Assert.Equal(new double[] { 5, 10, 15 }, Enumerable.Range(0, 3).Select(p => chart.PeData.Y[0, p]));

                // The trend tile expands to its full view and comes back.
                Infragistics.Win.Misc.UltraTile tile = StartTests.Field<Infragistics.Win.Misc.UltraTile>(dashboard, "staticTrendTile");
                // The tile state change handler is run with a null sender, which moves the trend
                // panel out of its tile into the full view.
                dashboard.GetType().GetMethod("ultraTilePanel1_TileStateChanging", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(dashboard, new object[] { null, new Infragistics.Win.Misc.TileStateChangingEventArgs(tile) });
                Assert.NotSame(tile, trend.Parent);
                dashboard.BackToLiveTileView();
                // BackToLiveTileView puts the same panel instance back into its tile.
                Assert.Same(trend, tile.Control);

                dashboard.Close();
                // Closing the dashboard clears the main window's reference to it.
                Assert.Null(main.LiveTileViewForm);
            }
        }

        [Fact]
        public void DashboardOfALubeSensePointShowsItsInitialAndFinalReadings()
        {
            // The helper gives the point an initial reading of 40 and a final one of 35, with the
            // other arguments as shown.
            int point = TrendTests.LubePoint(TrendTests.Machine("Gearbox"), 40.0, 5, 35.0, 0);
            // The final reading's 3 shots of the AUTO gun (1 per half stroke).
            TestDatabase.Sql("update tbl_tran_measur_ultrabasic set mes_nb_grease_shot=3, mes_greasegun_id=(select greasegun_id from tbl_mast_greasegun where greasegun_name='AUTO') where node_id=@p0 and mes_rms=35;", point);
            using (MainForm main = new MainForm())
            {
                main.Show();
                main.LoadGraph(point, DomainGraphBusinessLogic.DomainGraphs.None, frmDynamicTrending.SpecialFFTFunction.None);
                LubeBaseLineTrendPanel lube = StartTests.Field<LubeBaseLineTrendPanel>(main.LiveTileViewForm, "lubeBaseLineTrendPanel");
                // The lube panel shows two curves with one value each: the initial reading, then
                // the final one.
                Assert.Equal(new[] { new float[] { 40 }, new float[] { 35 } }, lube.BusinessLogic.CurveList.Select(c => c.YData.ToArray()));
                UltraGrid grid = StartTests.Field<UltraGrid>(StartTests.Field<MatrixPanel>(main.LiveTileViewForm, "matrixPanel"), "ultraGrid1");
                // Cell 5 of the first row shows the 3 grease shots set above.
                Assert.StartsWith("<font size=\"14pt\"><b>3</b></font> g", grid.Rows[0].Cells[5].Value.ToString());
                // This dashboard has no time domain panel.
                Assert.Null(StartTests.Field<object>(main.LiveTileViewForm, "timeDomainPanel"));
                main.LiveTileViewForm.Close();
            }
        }
    }
}
