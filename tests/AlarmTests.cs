/*
 * Tests alarm definitions end to end against the database. Points get temperature readings through
 * TestDatabase. Alarms are made in frmAlarm by setting its private controls through
 * StartTests.Field and invoking its private OK handler. The results are then read from the
 * database, the main form's measurement grid, the points-on-alarm list and the readings matrix.
 * The grading tests build Alarm objects in memory and attach them only to a freshly retrieved
 * node, so they test the matrix's level computation without saving anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.ReadingsMatrix;
using UltraWave_Suite.ReadingsMatrix.Model;
using Xunit;

namespace UltraWave_Suite.Tests
{
    /// <summary>
    /// Sharing the "Database" collection keeps xUnit from running these tests in parallel with
    /// other classes in that collection, such as BearingTests, which also write through
    /// TestDatabase.
    /// </summary>
    [Collection("Database")]
    public class AlarmTests
    {
        /// <summary>
        /// A temperature point under the database root with readings one day apart, oldest first.
        /// </summary>
        private static int TemperaturePoint(string Name, params double[] Readings)
        {
            // The point and each reading carry the soft id "0x0901", and NewAlarm fetches its
            // sensor by the same id, so the alarms built below apply to these readings.
            int point = TestDatabase.AddPoint(Name, BLShared.CurrentDatabaseID.Value, "0x0901");
            // Reading i is stamped i days after a fixed start day, so the last argument is always
            // the newest: for (50, 60, 70) the newest is 70 and the one before it 60.
            for (int i = 0; i < Readings.Length; i++)
                TestDatabase.Sql("insert into tbl_tran_measur_tempbasic (node_id, mes_softid, mes_rms, mes_datetime) values (@p0, '0x0901', @p1, @p2);", point, Readings[i], new DateTime(2026, 1, 1).AddDays(i));
            return point;
        }

        /// <summary>
        /// Invokes the form's private handler by name with a null sender and empty event args,
        /// skipping the button itself, so a handler that read its sender would get null.
        /// </summary>
        private static void Press(Form Form, string Handler)
        {
            Form.GetType().GetMethod(Handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// The refresh the bottom pane runs after attaching or detaching.
        /// </summary>
        private static void Refresh(int Point)
        {
            // Run after every attach or detach and before levels are read, so that the views, the
            // point's alarm level and the node's alarm all reflect the change.
            MeasurementBusinessLogic.RefershMeasurementViews(Point);
            MeasurementBusinessLogic.RefreshAlarmLevel(Point);
            NodeBusinessLogic.RefreshAlarm(Point);
        }

        internal static object GridLevel(MainForm Form, int Point)
        {
            // The grid is a private field of MainForm, read by reflection; internal so that other
            // test classes can reuse this lookup.
            UltraGrid grid = StartTests.Field<UltraGrid>(Form, "ugMeasurementList");
            // Single throws when the point has no row or more than one, so a duplicated or missing
            // point fails the test here rather than giving a wrong level.
            return grid.Rows.Cast<UltraGridRow>().Single(r => Convert.ToInt32(r.Cells["CategoryID"].Value) == Point).Cells["AlarmLevel"].Value;
        }

        [Fact]
        public void NewAlarmAttachedTurnsPointDangerThenExistingAlarmAndDetachAll()
        {
            // Motor A's newest reading is 95 and Motor B's is 40; only Motor A gets the new alarm.
            int pointA = TemperaturePoint("Motor A", 50, 60, 95);
            int pointB = TemperaturePoint("Motor B", 40);

            frmAlarm newAlarm = new frmAlarm(new[] { pointA.ToString() }, AlarmBusinessLogic.AlarmUIModes.AttachWithNew);
            StartTests.Field<TextBox>(newAlarm, "txtAlarmName").Text = "Motor hot";
            StartTests.Field<CheckBox>(newAlarm, "chkAbsolute").Checked = true;
            // One absolute row: valid on one reading, threshold 80, level Danger, so Motor A's 95
            // must grade Danger while Motor B, with no alarm, stays Normal.
            StartTests.Field<DataGridView>(newAlarm, "dgvAbsoluteLevels").Rows.Add("One", "80", "Danger");
            Press(newAlarm, "btnOK_Click");
            Assert.Equal(BLShared.UIStatus.Completted, newAlarm.CurrentStatus);
            Refresh(pointA);
            // The threshold is looked up through the alarm header by name and soft id, which shows
            // the row was saved under the sensor and not only under the point.
            Assert.Equal(80.0, Convert.ToDouble(TestDatabase.Sql("select a.th_value from tbl_mast_absolutealarm a join tbl_mast_alarmheader h on h.ah_id=a.ah_id where h.ah_name='Motor hot' and h.soft_id='0x0901';")));

            using (MainForm main = new MainForm())
            {
                Assert.Equal("Danger", GridLevel(main, pointA));
                Assert.Equal("Normal", GridLevel(main, pointB));
                // Of the two points given, the test expects only those on alarm to be listed, so
                // Motor B at Normal is left out.
                frmCategoryAlarm onAlarm = new frmCategoryAlarm(new[] { pointA.ToString(), pointB.ToString() }, main);
                DataGridView list = StartTests.Field<DataGridView>(onAlarm, "dgvPointsOnAlarm");
                Assert.Equal(1, list.Rows.Count);
                // The four cells hold the point id, its name, its level and its newest reading
                // formatted with the unit.
                Assert.Equal(new object[] { pointA, "Motor A", "Danger", "95 °C" }, list.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                // A double-click opens the point's dashboard.
                onAlarm.GetType().GetMethod("dgvPointsOnAlarm_CellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(onAlarm, new object[] { list, new DataGridViewCellEventArgs(1, 0) });
                // The dashboard is checked through the first matrix line of the main form's
                // LiveTileViewForm, which must belong to point A.
                Assert.Equal(pointA, StartTests.Field<List<MatrixLine>>(main.LiveTileViewForm, "m_MatrixLineList")[0].Measurement.NodeID);
                main.LiveTileViewForm.Close();
            }

            // The existing alarm of the sensor, attached to the second point; a second time attaches nothing.
            frmAlarm existing = new frmAlarm(new[] { pointB.ToString() }, AlarmBusinessLogic.AlarmUIModes.AttachAlarm);
            // The combo lists the alarms of the point's sensor, so the alarm made for point A is
            // offered for point B, which shares the soft id.
            Assert.Contains("Motor hot", StartTests.Field<ComboBox>(existing, "cmbAlarms").Items.Cast<Alarm.Alarm>().Select(a => a.AlarmName));
            StartTests.Field<ComboBox>(existing, "cmbAlarms").SelectedItem = StartTests.Field<ComboBox>(existing, "cmbAlarms").Items.Cast<Alarm.Alarm>().First(a => a.AlarmName == "Motor hot");
            Press(existing, "btnOK_Click");
            Assert.Equal(BLShared.UIStatus.Completted, existing.CurrentStatus);
            Refresh(pointB);
            Assert.Equal("Motor hot", NodeBusinessLogic.RetrieveAlarmCategory(pointB).AttachedAlarms.Single().AlarmName);
            frmAlarm again = new frmAlarm(new[] { pointB.ToString() }, AlarmBusinessLogic.AlarmUIModes.AttachAlarm);
            StartTests.Field<ComboBox>(again, "cmbAlarms").SelectedItem = StartTests.Field<ComboBox>(again, "cmbAlarms").Items.Cast<Alarm.Alarm>().First(a => a.AlarmName == "Motor hot");
            Press(again, "btnOK_Click");
            // Status None rather than Completted is how the form is expected to report that
            // nothing new was attached.
            Assert.Equal(BLShared.UIStatus.None, again.CurrentStatus);

            Assert.True(new AlarmBusinessLogic().DetachAllAlarms(pointA));
            Refresh(pointA);
            // After detaching, both the attached list and the level are read again through
            // RetrieveAlarmCategory, so the refresh must already have run.
            Assert.Empty(NodeBusinessLogic.RetrieveAlarmCategory(pointA).AttachedAlarms);
            Assert.Equal((int)AlarmBusinessLogic.AlarmLevels.Normal, NodeBusinessLogic.RetrieveAlarmCategory(pointA).AlarmLevel.LevelID);
            // Built with no main form, the window's only grid must be empty because point A is no
            // longer on alarm.
            Assert.Equal(0, new frmCategoryAlarm(new[] { pointA.ToString() }, null).Controls.OfType<DataGridView>().Single().Rows.Count);
        }

        [Fact]
        public void NewAlarmWithSafeAndRelativePartsSavedAsDefined()
        {
            int point = TemperaturePoint("Gear", 70);
            frmAlarm form = new frmAlarm(new[] { point.ToString() }, AlarmBusinessLogic.AlarmUIModes.AttachWithNew);
            StartTests.Field<TextBox>(form, "txtAlarmName").Text = "Gear band";
            // Only the upper limit is marked inclusive; the lower checkbox is left as is, so the
            // saved lower limit must read back as not included.
            StartTests.Field<CheckBox>(form, "chkSafe").Checked = true;
            StartTests.Field<TextBox>(form, "txtLowerLimit").Text = "10";
            StartTests.Field<TextBox>(form, "txtUpperLimit").Text = "90";
            StartTests.Field<CheckBox>(form, "chkIncludeUpper").Checked = true;
            StartTests.Field<CheckBox>(form, "chkRelative").Checked = true;
            StartTests.Field<ComboBox>(form, "cmbRelativeMode").SelectedItem = AlarmBusinessLogic.RelativeModes.ReferenceValue;
            StartTests.Field<TextBox>(form, "txtReferenceValue").Text = "60";
            // One relative row: growing down, warning at a difference of 5 and danger at 15.
            StartTests.Field<DataGridView>(form, "dgvRelativeLevels").Rows.Add("GrowingDown", "5", "15");
            Press(form, "btnOK_Click");

            Alarm.Alarm saved = new AlarmBusinessLogic().RetrieveAttachedAlarms(point).Single();
            // No trigger control is set in the form, yet the saved alarm is expected to trigger on
            // Temperature.
            Assert.Equal(AlarmBusinessLogic.FieldsOnTrigger.Temperature, saved.TriggerField);
            // The absolute checkbox was never ticked, so no absolute part may be saved.
            Assert.Null(saved.AbsoluteModeAlarm);
            Assert.Equal(new object[] { 10.0, 90.0, false, true }, new object[] { saved.SafeModeAlarm.LowerLimit, saved.SafeModeAlarm.UpperLimit, saved.SafeModeAlarm.IncludeLowerLimit, saved.SafeModeAlarm.IncludeUpperLimit });
            Assert.Equal(AlarmBusinessLogic.RelativeModes.ReferenceValue, saved.RelativeModeAlarm.Mode);
            Assert.Equal(60.0, saved.RelativeModeAlarm.Reference.ReferenceValue);
            RelativeLevel level = saved.RelativeModeAlarm.RelativeLevels.Single();
            Assert.Equal(new object[] { AlarmBusinessLogic.RelativeLevelTypes.GrowingDown, 5.0, 15.0 }, new object[] { level.LevelType, level.WarningDifference, level.DangerDifference });
        }

        private static Alarm.Alarm NewAlarm(Action<Alarm.Alarm> Define)
        {
            // An unsaved alarm named "rule" on the temperature field, with the sensor of the test
            // points; Define then adds the mode parts to be graded.
            Alarm.Alarm alarm = new Alarm.Alarm { AlarmName = "rule", TriggerField = AlarmBusinessLogic.FieldsOnTrigger.Temperature, AlarmSensor = new Sensor.SensorBusinessLogic().RetrieveSensor("0x0901") };
            Define(alarm);
            return alarm;
        }

        /// <summary>
        /// The level the readings matrix grades the point's newest reading at under the alarm.
        /// </summary>
        private static AlarmBusinessLogic.AlarmLevels Grade(int Point, Alarm.Alarm Alarm)
        {
            MeasurementNode node = NodeBusinessLogic.RetrieveAlarmCategory(Point);
            // Replacing the attached alarms in memory makes this alarm the only one graded,
            // whatever the database holds for the point.
            node.AttachedAlarms = new List<Alarm.Alarm> { Alarm };
            return (AlarmBusinessLogic.AlarmLevels)ReadingsMatrixBusinessLogic.GetMatrixLinesWithAlarmLevels(new List<MeasurementNode> { node })[0].GetMatrixLineLevel().LevelID;
        }

        private static Alarm.Alarm Safe(double Lower, double Upper, bool IncludeLower, bool IncludeUpper)
        {
            return NewAlarm(a => a.SafeModeAlarm = new SafeAlarm { LowerLimit = Lower, UpperLimit = Upper, IncludeLowerLimit = IncludeLower, IncludeUpperLimit = IncludeUpper });
        }

        private static Alarm.Alarm Absolute(AlarmBusinessLogic.ValidOn ValidOn, params object[] ThresholdsAndLevels)
        {
            // Arguments come in pairs of a threshold and a level id. They are unboxed, so
            // thresholds must be double literals such as 60.0 and ids ints: passing 60 would throw
            // InvalidCastException. The tests treat id 2 as Warning and 3 as Danger.
            return NewAlarm(a =>
            {
                a.AbsoluteModeAlarm = new AbsoluteAlarm();
                for (int i = 0; i < ThresholdsAndLevels.Length; i += 2)
                    a.AbsoluteModeAlarm.AbsoluteLevels.Add(new AbsoluteLevel { ValidOn = ValidOn, ThresholdValue = (double)ThresholdsAndLevels[i], AbsoluteAlarmLevel = new AlarmBusinessLogic().RetrieveAlarmLevel((int)ThresholdsAndLevels[i + 1]) });
            });
        }

        private static Alarm.Alarm Relative(AlarmBusinessLogic.RelativeModes Mode, double? Reference, AlarmBusinessLogic.RelativeLevelTypes Type, double Warning, double Danger)
        {
            return NewAlarm(a =>
            {
                // A null reference value suits the modes that take their reference from the
                // readings rather than from a fixed number.
                a.RelativeModeAlarm = new RelativeAlarm { Mode = Mode, Reference = new RelativeReference { ReferenceValue = Reference } };
                a.RelativeModeAlarm.RelativeLevels.Add(new RelativeLevel { LevelType = Type, WarningDifference = Warning, DangerDifference = Danger });
            });
        }

        [Fact]
        public void SafeBandLimitsInsideOrOutside()
        {
            int atLower = TemperaturePoint("Safe lower", 10);
            int above = TemperaturePoint("Safe above", 101);
            // Readings 10 and 101 against band 10 to 100. A reading of 10 with the lower limit
            // included is Normal, but with it excluded it is Danger; outside the band there is no
            // Warning step.
            Assert.Equal(AlarmBusinessLogic.AlarmLevels.Normal, Grade(atLower, Safe(10, 100, true, true)));
            Assert.Equal(AlarmBusinessLogic.AlarmLevels.Danger, Grade(atLower, Safe(10, 100, false, true)));
            Assert.Equal(AlarmBusinessLogic.AlarmLevels.Danger, Grade(above, Safe(10, 100, true, true)));
            // Widening the upper limit to 101 puts the reading on the limit, so it is Normal only
            // while that limit is included.
            Assert.Equal(AlarmBusinessLogic.AlarmLevels.Normal, Grade(above, Safe(10, 101, true, true)));
            Assert.Equal(AlarmBusinessLogic.AlarmLevels.Danger, Grade(above, Safe(10, 101, true, false)));
        }

        [Fact]
        public void AbsoluteLevelsGradeTheNewestReadingWhateverValidOn()
        {
            // Older readings above the thresholds do not count: only the newest is graded, and
            // ValidOn (one, five or ten readings) leaves the grading as it is.
            int point = TemperaturePoint("Absolute", 99, 99, 99, 99, 99, 99, 99, 99, 99, 70);
            foreach (AlarmBusinessLogic.ValidOn validOn in new[] { AlarmBusinessLogic.ValidOn.One, AlarmBusinessLogic.ValidOn.Five, AlarmBusinessLogic.ValidOn.Ten })
            {
                // The newest reading of 70 passes 60 (Warning) but not 80, so the level is
                // Warning.
                Assert.Equal(AlarmBusinessLogic.AlarmLevels.Warning, Grade(point, Absolute(validOn, 60.0, 2, 80.0, 3)));
                // The reading 70 passes both 60 and 65, so the higher level, Danger, wins.
                Assert.Equal(AlarmBusinessLogic.AlarmLevels.Danger, Grade(point, Absolute(validOn, 60.0, 2, 65.0, 3)));
                // A reading equal to the lowest threshold, 70, stays Normal: a threshold must be
                // exceeded, not just reached.
                Assert.Equal(AlarmBusinessLogic.AlarmLevels.Normal, Grade(point, Absolute(validOn, 70.0, 2, 80.0, 3)));
            }
        }

        [Fact]
        public void RelativeLevelsFromEachReferenceGrowingUpAndDown()
        {
            // Temperature differences are percentages of the reference.
            int point = TemperaturePoint("Relative", 50, 60, 70);
            AlarmBusinessLogic.RelativeLevelTypes up = AlarmBusinessLogic.RelativeLevelTypes.GrowingUp, down = AlarmBusinessLogic.RelativeLevelTypes.GrowingDown;
            // Reference 64: warning above 67.2, danger above 70.4.
            Assert.Equal(AlarmBusinessLogic.AlarmLevels.Warning, Grade(point, Relative(AlarmBusinessLogic.RelativeModes.ReferenceValue, 64, up, 5, 10)));
            // The reading before last (60): danger above 66.
            Assert.Equal(AlarmBusinessLogic.AlarmLevels.Danger, Grade(point, Relative(AlarmBusinessLogic.RelativeModes.OneBeforeLastMeasure, null, up, 5, 10)));
            // The starting value (50): 70 is 40 % up, warning only from 30 %, danger from 50 %.
            Assert.Equal(AlarmBusinessLogic.AlarmLevels.Warning, Grade(point, Relative(AlarmBusinessLogic.RelativeModes.StartingValue, null, up, 30, 50)));
            // Growing down from 50, the reading of 70 is no drop at all, so the level stays
            // Normal.
            Assert.Equal(AlarmBusinessLogic.AlarmLevels.Normal, Grade(point, Relative(AlarmBusinessLogic.RelativeModes.StartingValue, null, down, 30, 50)));
            // Growing down from 100: warning below 90, danger below 65, then below 75.
            Assert.Equal(AlarmBusinessLogic.AlarmLevels.Warning, Grade(point, Relative(AlarmBusinessLogic.RelativeModes.ReferenceValue, 100, down, 10, 35)));
            Assert.Equal(AlarmBusinessLogic.AlarmLevels.Danger, Grade(point, Relative(AlarmBusinessLogic.RelativeModes.ReferenceValue, 100, down, 10, 25)));
        }
    }
}
