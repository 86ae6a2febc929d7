/*
 * Tests the static trend, the lube baseline trend, lube status classification and event storage
 * against the shared test database. Each test inserts its own machine and point rows with plain
 * SQL, builds the business objects from those rows, and checks the curves, row filters and levels
 * they produce. Machine and LubePoint are the helpers the tests share. All tests share one started
 * program and one schema, so rows stay in place between tests, and each test makes a new machine
 * to keep its data apart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.CustomUIControls.LubeBaseLineTrendPanel;
using UltraWave_Suite.CustomUIControls.StaticTrendPanel;
using UltraWave_Suite.Event;
using UltraWave_Suite.Lube;
using UltraWave_Suite.MeasurementParameter;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using Xunit;

namespace UltraWave_Suite.Tests
{
    /// <summary>
    /// Binds the class to the TestDatabase fixture, so the session schema is created and the
    /// program started before the first test here, and these tests do not run in parallel with each
    /// other.
    /// </summary>
    [Collection("Database")]
    public class TrendTests
    {
        /// <summary>
        /// Adds a node with node_key 1 under the current database's node, where AddPoint uses
        /// node_key 2 for points, and returns the node_id given back by the returning clause.
        /// </summary>
        internal static int Machine(string Name)
        {
            return Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values (@p0, @p1, 1, 0) returning node_id;", Name, BLShared.CurrentDatabaseID.Value));
        }

        /// <summary>
        /// A LubeSense point with readings one day apart from 1 Jan 2026, each with its lube status.
        /// </summary>
        internal static int LubePoint(int Parent, params object[] ValuesAndStatuses)
        {
            // The readings below are inserted with the same mes_softid as the sensor given to the
            // point here.
            int point = TestDatabase.AddPoint("Bearing lube", Parent, "0x0222");
            // Values come in pairs of reading and status: (40.0, 5, 35.0, 0) gives 40 on 1 Jan
            // with status 5 and 35 on 2 Jan with status 0. @p1 fills rms, peak and real peak
            // alike, and an odd count fails on the missing status.
            for (int i = 0; i < ValuesAndStatuses.Length; i += 2)
                TestDatabase.Sql("insert into tbl_tran_measur_ultrabasic (node_id, mes_softid, mes_rms, mes_peak, mes_realpeak, mes_datetime, mes_lube_alarm_status) values (@p0, '0x0222', @p1, @p1, @p1, @p2, @p3);",
                    point, ValuesAndStatuses[i], new DateTime(2026, 1, 1 + i / 2, 8, 0, 0), ValuesAndStatuses[i + 1]);
            return point;
        }

        [Fact]
        public void StaticTrendCurveOnePointPerReadingInDateOrderWithAlarmLinesAndEvents()
        {
            int machine = Machine("Fan");
            int point = TestDatabase.AddPoint("Fan motor", machine, "0x0901");
            // Readings go in out of date order (30 on 3 Jan, 10 on 1 Jan, 20 on 2 Jan), so the
            // sorted curve below shows the trend orders them by date.
            foreach (object[] reading in new[] { new object[] { 30.0, 3 }, new object[] { 10.0, 1 }, new object[] { 20.0, 2 } })
                TestDatabase.Sql("insert into tbl_tran_measur_tempbasic (node_id, mes_softid, mes_rms, mes_datetime) values (@p0, '0x0901', @p1, @p2);", point, reading[0], new DateTime(2026, 1, (int)reading[1], 9, 0, 0));
            // The event falls on 5 Jan, after every reading.
            Assert.True(new EventBusinessLogic().SaveEvent(machine, new DateTime(2026, 1, 5, 12, 0, 0), "Motor replaced"));
            MeasurementNode node = NodeBusinessLogic.RetrieveAlarmCategory(point);
            // The alarm is attached only to the in-memory node and has one absolute level at 25,
            // which should show as the single horizontal line.
            node.AttachedAlarms = new List<Alarm.Alarm> { new Alarm.Alarm { AlarmName = "hot", TriggerField = AlarmBusinessLogic.FieldsOnTrigger.Temperature, AlarmSensor = node.CategoryDetail.CategorySensor,
                AbsoluteModeAlarm = new AbsoluteAlarm { AbsoluteLevels = { new AbsoluteLevel { ThresholdValue = 25, ValidOn = AlarmBusinessLogic.ValidOn.One, AbsoluteAlarmLevel = new AlarmBusinessLogic().RetrieveAlarmLevel(3) } } } } };

            StaticTrendBusinessLogic trend = new StaticTrendBusinessLogic(node);
            trend.LoadGraph(true, null);
            // Single also asserts that exactly one curve was built.
            Curve curve = trend.CurveList.Single();
            Assert.Equal(AlarmBusinessLogic.FieldsOnTrigger.Temperature, curve.Indicator);
            // X values are OLE Automation dates. Only the first three are readings, because the
            // event is added as a fourth point.
            Assert.Equal(new[] { 1, 2, 3 }.Select(d => new DateTime(2026, 1, d, 9, 0, 0).ToOADate()), curve.XData.Take(3));
            Assert.Equal(new float[] { 10, 20, 30 }, curve.YData.Take(3));
            // The event after the last reading is marked on the curve below the readings.
            Assert.Equal("Motor replaced", trend.EventList.Single().EventDescription);
            Assert.Equal(new DateTime(2026, 1, 5, 12, 0, 0).ToOADate(), curve.XData[3]);
            // The event point carries Y = -999 rather than a measured value.
            Assert.Equal(-999f, curve.YData[3]);
            Assert.Equal(25.0, trend.HorizontalLineList.Single().Value);
            // The range comes from the readings alone: the 5 Jan event does not widen the maximum.
            Assert.Equal(new DateTime(2026, 1, 3, 9, 0, 0), trend.MaximumDateTime);
            Assert.Equal(new DateTime(2026, 1, 1, 9, 0, 0), trend.MinimumDateTime);
        }

        [Fact]
        public void MeasurementLimitsOfTheLubeTrend()
        {
            int machine = Machine("Conveyor");
            // Statuses 5, 0, 5, 6 on days 1 to 4. The checks below show the status 5 rows as
            // initial readings and the 0 and 6 rows as final ones.
            int point = LubePoint(machine, 40.0, 5, 35.0, 0, 42.0, 5, 36.0, 6);
            // The event is at 10:00 on 2 Jan, after that day's 08:00 reading, so From_Event
            // returns only days 3 and 4.
            new EventBusinessLogic().SaveEvent(machine, new DateTime(2026, 1, 2, 10, 0, 0), "Regreased");
            int eventID = new EventBusinessLogic().RetrieveEvents(machine).Single().EventID.Value;
            LubeBaseLineTrendDataAccess data = new LubeBaseLineTrendDataAccess();
            // Maps each returned row to its day of the month, so row order and filtering can be
            // compared as a plain list.
            Func<MesParaBusinessLogic.MeasurementLimits, string, IEnumerable<double>> values = (limit, value) =>
                data.GetGraphLayerData(SensorBusinessLogic.SensorGroups.Ultrasound_Basic, point, limit, value).Rows.Cast<DataRow>()
                    .Select(r => Convert.ToDateTime(r["MeasureDate"]).Day * 1.0);

            Assert.Equal(new[] { 1.0, 2, 3, 4 }, values(MesParaBusinessLogic.MeasurementLimits.All, ""));
            // "2" keeps the two newest readings, newest first.
            Assert.Equal(new[] { 4.0, 3 }, values(MesParaBusinessLogic.MeasurementLimits.Most_Recent, "2"));
            // The value is "start,end". The 08:00 reading of 3 Jan is returned although the end is
            // midnight of 3 Jan.
            Assert.Equal(new[] { 2.0, 3 }, values(MesParaBusinessLogic.MeasurementLimits.Date_Range, "02/Jan/2026 00:00:00,03/Jan/2026 00:00:00"));
            // For From_Event the value is the event id as text.
            Assert.Equal(new[] { 3.0, 4 }, values(MesParaBusinessLogic.MeasurementLimits.From_Event, eventID.ToString()));

            DataTable all = data.GetGraphLayerData(SensorBusinessLogic.SensorGroups.Ultrasound_Basic, point, MesParaBusinessLogic.MeasurementLimits.All, "");
            // Each row fills just one of the two columns and leaves the other as DBNull.
            Assert.Equal(new object[] { 40.0, DBNull.Value, 42.0, DBNull.Value }, all.Rows.Cast<DataRow>().Select(r => r["InitialReading"]));
            Assert.Equal(new object[] { DBNull.Value, 35.0, DBNull.Value, 36.0 }, all.Rows.Cast<DataRow>().Select(r => r["FinalReading"]));
        }

        [Fact]
        public void LubeTrendInitialAndFinalReadingCurves()
        {
            // Initial 40 on 1 Jan, final 35 on 2 Jan, initial 42 on 3 Jan.
            int point = LubePoint(Machine("Pump"), 40.0, 5, 35.0, 0, 42.0, 5);
            LubeBaseLineTrendBusinessLogic trend = new LubeBaseLineTrendBusinessLogic(NodeBusinessLogic.RetrieveAlarmCategory(point));
            trend.LoadGraph(false, true, null);
            Assert.Equal(2, trend.CurveList.Count);
            Assert.Equal(new float[] { 40, 42 }, trend.CurveList[0].YData);
            // The final reading curve is padded to the same size.
            Assert.Equal(new float[] { 35, -999 }, trend.CurveList[1].YData);
            // Minimum and maximum span all three readings, initial and final alike.
            Assert.Equal(new DateTime(2026, 1, 1, 8, 0, 0), trend.MinimumDateTime);
            Assert.Equal(new DateTime(2026, 1, 3, 8, 0, 0), trend.MaximumDateTime);
            // A click on the final reading's legend hides it on the next load.
            trend.CurveList.Clear();
            // The last argument names the field whose legend was clicked.
            trend.LoadGraph(false, false, AlarmBusinessLogic.FieldsOnTrigger.LubeFinalReading);
            // Only the clicked final reading curve is hidden; the initial reading curve stays
            // visible.
            Assert.Equal(new[] { true, false }, trend.CurveList.Select(c => c.Visible));
        }

        [Fact]
        public void LubeStatusClassification()
        {
            Assert.Equal(LubeAlarmBusinessLogic.LubeAlarmLevels.Danger, LubeAlarmBusinessLogic.GetLubeAlarmLevels(LubeAlarmBusinessLogic.LubeAlarmStatus.bearing_failure));
            Assert.Equal(LubeAlarmBusinessLogic.LubeAlarmLevels.Warning, LubeAlarmBusinessLogic.GetLubeAlarmLevels(LubeAlarmBusinessLogic.LubeAlarmStatus.overLubricatedf));
            Assert.Equal(LubeAlarmBusinessLogic.LubeAlarmLevels.Normal, LubeAlarmBusinessLogic.GetLubeAlarmLevels(LubeAlarmBusinessLogic.LubeAlarmStatus.lubrication_successf));
            Assert.True(LubeAlarmBusinessLogic.IsLubeAlarmStatusFinalReading(LubeAlarmBusinessLogic.LubeAlarmStatus.process_aborted));
            Assert.False(LubeAlarmBusinessLogic.IsLubeAlarmStatusFinalReading(LubeAlarmBusinessLogic.LubeAlarmStatus.initial_reading));
            Assert.False(LubeAlarmBusinessLogic.IsLubeAlarmStatusFinalReading(LubeAlarmBusinessLogic.LubeAlarmStatus.safety_risk));
            // An initial reading with both flags false yields no level at all.
            Assert.Null(LubeAlarmBusinessLogic.GetLubeAlarmLevel(LubeAlarmBusinessLogic.LubeAlarmStatus.initial_reading, false, false));
            // With the second flag true, a success status still gets the Danger level, while the
            // name comes from the status itself.
            LubeAlarmLevel flagged = LubeAlarmBusinessLogic.GetLubeAlarmLevel(LubeAlarmBusinessLogic.LubeAlarmStatus.lubrication_success, true, false);
            Assert.Equal((int)LubeAlarmBusinessLogic.LubeAlarmLevels.Danger, flagged.LevelID);
            Assert.Equal(LubeAlarmBusinessLogic.GetLubeAlarmLevelName(LubeAlarmBusinessLogic.LubeAlarmStatus.lubrication_success), flagged.LevelName);
            Assert.NotNull(flagged.LevelColor.ColorIcon.OriginalSystemImage);
        }

        [Fact]
        public void EventsRetrievedAndRestoredOntoTheEventOfTheSameDate()
        {
            int machine = Machine("Press");
            EventBusinessLogic events = new EventBusinessLogic();
            events.SaveEvent(machine, new DateTime(2026, 3, 1, 10, 0, 0), "Oil change");
            events.SaveEvent(machine, new DateTime(2026, 2, 1, 10, 0, 0), "Belt");
            // Sorted by date here, because the order RetrieveEvents returns is not what is being
            // checked.
            Assert.Equal(new[] { "Belt", "Oil change" }, events.RetrieveEvents(machine).OrderBy(e => e.EventDateTime).Select(e => e.EventDescription));
            int oilChange = events.RetrieveEvents(machine).Single(e => e.EventDescription == "Oil change").EventID.Value;

            // The backup's event of 1 March carries another id: the event found on that date is updated.
            Statistics counter = new Statistics();
            // The second backup event has no id and a date with no stored event, so it must be
            // added as new.
            List<Event.Event> backup = new List<Event.Event> {
                new Event.Event { EventID = oilChange + 1000, EventDateTime = new DateTime(2026, 3, 1, 10, 0, 0), EventDescription = "Oil change, synthetic" },
                new Event.Event { EventDateTime = new DateTime(2026, 4, 1, 10, 0, 0), EventDescription = "Bearing" } };
            Database.IDatabase database = Database.DAShared.GetDatabase();
            // The restore runs in the transaction begun here, and the test commits it before
            // reading the events back.
            Assert.True(events.RestoreEvents(machine, backup, database.BeginTransaction(), counter, false));
            database.CommitTransaction();
            // Only the 1 April event counts as new; the 1 March one updated the stored event.
            Assert.Equal(1, counter.NewEvents);
            Assert.Equal("Oil change, synthetic", events.RetrieveEvent(oilChange).EventDescription);
            // Belt, the updated oil change and the new bearing event: three in all.
            Assert.Equal(3, events.RetrieveEvents(machine).Count);
        }
    }
}
