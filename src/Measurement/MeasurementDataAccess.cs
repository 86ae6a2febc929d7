/*
 * Maps each sensor group to the table that holds its readings and reads a point's readings from
 * that table, joined with any wave file rows. The Unknown group shares the acoustic basic table
 * with Acoustic_Basic. MeasurementBusinessLogic and InsertMeasurement also look up table names in
 * this map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Readings of the tbl_tran_measur_* tables, one table per sensor group.
    /// </summary>
    public partial class MeasurementDataAccess : Database.DataAccess
    {
        /// <summary>
        /// The table that holds the readings of each sensor group.
        /// </summary>
        public static readonly Dictionary<SensorBusinessLogic.SensorGroups, string> MeasurementTables = new Dictionary<SensorBusinessLogic.SensorGroups, string>
        {
            { SensorBusinessLogic.SensorGroups.Unknown, "tbl_tran_measur_acousticbasic" },
            { SensorBusinessLogic.SensorGroups.Acoustic_Basic, "tbl_tran_measur_acousticbasic" },
            { SensorBusinessLogic.SensorGroups.Ultrasound_Basic, "tbl_tran_measur_ultrabasic" },
            { SensorBusinessLogic.SensorGroups.Ultrasound_Extended, "tbl_tran_measur_ultraextended" },
            { SensorBusinessLogic.SensorGroups.Tempreture, "tbl_tran_measur_tempbasic" },
            { SensorBusinessLogic.SensorGroups.RPM, "tbl_tran_measur_rpmbasic" },
            { SensorBusinessLogic.SensorGroups.MassFlow, "tbl_tran_measur_massflowbasic" },
            { SensorBusinessLogic.SensorGroups.Humidity_Temperature, "tbl_tran_measur_humiditybasic" },
            { SensorBusinessLogic.SensorGroups.Accelerometer_Basic, "tbl_tran_measur_accelerobasic" },
            { SensorBusinessLogic.SensorGroups.Accelerometer_Extended, "tbl_tran_measur_acceleroextended" }
        };

        /// <summary>
        /// The point's readings of the group's table, with the wave file's row where one is
        /// attached.
        /// </summary>
        public DataTable RetrieveMeasurementRows(int CategoryID, SensorBusinessLogic.SensorGroups SensorGroup, bool NewestFirst, bool OnlyLast, bool OnlyManuallyEntered)
        {
            // The table name is joined into the SQL text from the map, so a group missing from it
            // throws KeyNotFoundException. The left join keeps readings without a wave file, with
            // null w columns, and repeats a reading once per wave row that matches both mes_id and
            // node_id. OnlyLast forces descending order and "limit 1", so it gives the newest
            // reading even when NewestFirst is false. Readings with the same mes_datetime are
            // ordered by mes_id ascending. B'1' matches the bit(1) flag that InsertMeasurement
            // writes for manual readings.
            return ExecuteTable("select m.*, w.wave_id, w.wave_name, w.sample_rate, w.noof_samples, w.bits_persample from " + MeasurementTables[SensorGroup]
                + " m left join tbl_trans_wavefiles w on w.mes_id=m.mes_id and w.node_id=m.node_id where m.node_id=@node_id"
                + (OnlyManuallyEntered ? " and m.mes_flag=B'1'" : string.Empty)
                + " order by m.mes_datetime " + (NewestFirst || OnlyLast ? "desc" : "asc") + ", m.mes_id" + (OnlyLast ? " limit 1;" : ";"),
                Parameter("node_id", CategoryID));
        }
    }
}
