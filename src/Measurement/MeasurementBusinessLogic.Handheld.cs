/*
 * Writes whole readings into the database, mostly for the handheld's transfers. SaveMeasurement
 * inserts one reading, and RestoreMeasurement first looks for an existing reading with the same
 * point, sensor soft ID, time and main value. With OverWrite it deletes those matches before
 * inserting; without it, it stops and returns false. It then writes any wave stream to a file and
 * records that file in tbl_trans_wavefiles. HandheldDataAccess builds each insert from every value
 * the reading has and keeps only the columns its group's table really has. Both public methods
 * write the new id back onto the passed reading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Writing whole readings (every value of their sensor group, the grease and gun of a
    /// LubeSense reading, the wave file of a dynamic one): the handheld's upload and download.
    /// </summary>
    public partial class MeasurementBusinessLogic
    {
        /// <summary>
        /// Adds the reading to the table of its sensor group in the database registered now.
        /// </summary>
        public bool SaveMeasurement(MeasurementBase Measurement)
        {
            // Any failure, including one from the data access, is rethrown as an SDTException that
            // carries the message and this method's name; the caught exception itself isn't passed
            // on.
            try
            {
                // The new id is stored on the caller's object, and a null id (no row inserted)
                // makes the result false.
                Measurement.MeasurementID = new HandheldDataAccess().InsertMeasurement(Measurement);
                return Measurement.MeasurementID != null;
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "MeasurementBusinessLogic", "SaveMeasurement(MeasurementBase Measurement)");
            }
        }

        /// <summary>
        /// Adds a reading downloaded from the handheld, with its wave file. A reading of the same
        /// point, sensor, time and value is replaced with OverWrite, else kept and the new one left
        /// out (false).
        /// </summary>
        public bool RestoreMeasurement(MeasurementBase Measurement, bool OverWrite)
        {
            try
            {
                HandheldDataAccess access = new HandheldDataAccess();
                SensorBusinessLogic.SensorGroups group = Measurement.Sensor.SensorGroupType;
                // Readings match on node, soft ID, date-time and main value (mes_dry for humidity,
                // else mes_rms). Other columns aren't compared, so readings that differ only in
                // peak count as the same reading.
                List<int> existing = access.RetrieveMeasurementIDs(Measurement);
                if (existing.Count > 0)
                {
                    // Without OverWrite, the first match returns false before anything is deleted
                    // or inserted.
                    if (!OverWrite)
                        return false;
                    // Each match is deleted together with its wave-file rows before the insert, so
                    // the reading never appears twice.
                    foreach (int id in existing)
                        access.DeleteMeasurement(group, id);
                }
                // If the insert returns no id, the deletes above have already run and the method
                // returns false.
                Measurement.MeasurementID = access.InsertMeasurement(Measurement);
                if (Measurement.MeasurementID == null)
                    return false;

                // Only ExtendedMeasurement and AcceleroDynamicMeasurement carry a wave file; every
                // other kind skips the file step.
                WaveFile wave = Measurement is ExtendedMeasurement ? ((ExtendedMeasurement)Measurement).AttachedWaveFile
                    : Measurement is AcceleroDynamicMeasurement ? ((AcceleroDynamicMeasurement)Measurement).AttachedWaveFile : null;
                // A wave that has only its description and no stream, such as the ones
                // RetrieveMeasurements builds, writes no file and no row.
                if (wave != null && wave.WaveFileStream != null)
                {
                    // The wave takes the ids of the row just inserted, so its row and its file
                    // name point to the new reading.
                    wave.MeasurementID = Measurement.MeasurementID;
                    wave.CategoryID = Measurement.CategoryID;
                    // The file is named after its reading, so readings of other downloads keep theirs.
                    wave.WaveFileName = wave.CategoryID + "_" + wave.MeasurementID + ".wav";
                    // For example, point 12 with new reading 345 gives "12_345.wav".
                    // FileMode.Create replaces a file that already has that name.
                    using (FileStream file = new FileStream(Path.Combine(WaveFileFolder(), wave.WaveFileName), FileMode.Create, FileAccess.Write))
                    {
                        // CopyTo starts at the current position, so the stream is rewound in case
                        // it was read earlier.
                        wave.WaveFileStream.Position = 0;
                        wave.WaveFileStream.CopyTo(file);
                    }
                    // The wave row is inserted only after the file is written. If the write
                    // throws, the reading row stays in the database without a wave row.
                    wave.WaveFileID = access.InsertWaveFile(wave);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "MeasurementBusinessLogic", "RestoreMeasurement(MeasurementBase Measurement, bool OverWrite)");
            }
        }

        /// <summary>
        /// A new instance is created for each call, and it keeps no state between calls.
        /// </summary>
        private class HandheldDataAccess : Database.DataAccess
        {
            /// <summary>
            /// The reading's values by column; the table's columns decide which are written.
            /// </summary>
            private static Dictionary<string, object> Values(MeasurementBase Measurement)
            {
                // The keys are column names. The map holds the columns of every group, and
                // InsertMeasurement leaves out the ones the target table lacks.
                Dictionary<string, object> values = new Dictionary<string, object>();
                values["node_id"] = Measurement.CategoryID;
                values["mes_softid"] = Measurement.Sensor.SoftID;
                values["mes_datetime"] = Measurement.MeasuredDateTime;
                // Humidity keeps its main value in mes_dry, while every other group uses mes_rms.
                if (Measurement is HumidityMeasurement)
                {
                    values["mes_dry"] = Measurement.MeasuredPrimeValue;
                    values["mes_relativehumidity"] = ((HumidityMeasurement)Measurement).MeasuredRelativeHumidityValue;
                }
                else
                    values["mes_rms"] = Measurement.MeasuredPrimeValue;
                // This cast also matches ExtendedMeasurement, which derives from BasicMeasurement.
                BasicMeasurement basic = Measurement as BasicMeasurement;
                if (basic != null)
                {
                    values["mes_peak"] = basic.MeasuredPeakValue;
                    values["mes_realpeak"] = basic.RealPeakValue;
                    values["mes_recordtime"] = basic.RecordTime;
                    values["mes_samplerate"] = basic.Samplerate;
                    values["mes_sensivity"] = basic.Sensitivity;
                    values["mes_filter"] = basic.LPFilterFrequency;
                    values["mes_resonant"] = basic.ResonantFrequency;
                    values["mes_mixer"] = basic.MixerFrequency;
                    values["mes_nb_grease_shot"] = basic.NbGreaseShot;
                    values["mes_lube_alarm_status"] = basic.LubeAlarmStatus;
                    values["mes_grease_id"] = basic.Grease == null ? null : basic.Grease.GreaseID;
                    values["mes_greasegun_id"] = basic.GreaseGun == null ? null : basic.GreaseGun.GreaseGunID;
                    if (basic is ExtendedMeasurement)
                        values["mes_avgrpm"] = ((ExtendedMeasurement)basic).AverageRPM;
                }
                // Accelerometer readings write mes_speed in place of the peak and lubrication
                // columns.
                AcceleroStaticMeasurement accelero = Measurement as AcceleroStaticMeasurement;
                if (accelero != null)
                {
                    values["mes_realpeak"] = accelero.RealPeakValue;
                    values["mes_speed"] = accelero.Speed;
                    values["mes_recordtime"] = accelero.RecordTime;
                    values["mes_samplerate"] = accelero.Samplerate;
                    values["mes_sensivity"] = accelero.Sensitivity;
                    values["mes_filter"] = accelero.LPFilterFrequency;
                    values["mes_resonant"] = accelero.ResonantFrequency;
                    values["mes_mixer"] = accelero.MixerFrequency;
                    if (accelero is AcceleroDynamicMeasurement)
                        values["mes_avgrpm"] = ((AcceleroDynamicMeasurement)accelero).AverageRPM;
                }
                return values;
            }

            public int? InsertMeasurement(MeasurementBase Measurement)
            {
                string table = MeasurementDataAccess.MeasurementTables[Measurement.Sensor.SensorGroupType];
                // The "1=0" condition returns no rows, only the table's schema, which gives the
                // column list used for filtering.
                DataColumnCollection columns = ExecuteTable("select * from " + table + " where 1=0;").Columns;
                // Any database other than SQLite is treated as PostgreSQL. There the flag is sent
                // as the text "1" or "0" and cast to bit(1); SQLite gets the integer 1 or 0.
                bool postgres = _Database.DbType != Database.DAShared.DbTypes.SQLite;
                List<IDataParameter> parameters = new List<IDataParameter>();
                // mes_flag is always the first column, so the later names each start with ", ".
                string names = "mes_flag", placeholders = postgres ? "@mes_flag::bit(1)" : "@mes_flag";
                parameters.Add(Parameter("mes_flag", postgres ? (object)(Measurement.IsManuallyEntered ? "1" : "0") : (Measurement.IsManuallyEntered ? 1 : 0)));
                foreach (KeyValuePair<string, object> value in Values(Measurement))
                {
                    if (!columns.Contains(value.Key))
                        continue;
                    names += ", " + value.Key;
                    placeholders += ", @" + value.Key;
                    parameters.Add(Parameter(value.Key, value.Value));
                }
                // The insert and the last-id query run in one batch, so the scalar result is the
                // new row's id.
                object id = ExecuteScalar("insert into " + table + " (" + names + ") values (" + placeholders + "); " + _Database.LastInsertID(null), parameters.ToArray());
                return id == null ? (int?)null : Convert.ToInt32(id);
            }

            public List<int> RetrieveMeasurementIDs(MeasurementBase Measurement)
            {
                List<int> ids = new List<int>();
                // The main-value column is chosen the same way as in Values.
                string prime = Measurement is HumidityMeasurement ? "mes_dry" : "mes_rms";
                foreach (DataRow row in ExecuteTable("select mes_id from " + MeasurementDataAccess.MeasurementTables[Measurement.Sensor.SensorGroupType]
                    + " where node_id=@node_id and mes_softid=@mes_softid and mes_datetime=@mes_datetime and " + prime + "=@prime;",
                    Parameter("node_id", Measurement.CategoryID), Parameter("mes_softid", Measurement.Sensor.SoftID), Parameter("mes_datetime", Measurement.MeasuredDateTime),
                    Parameter("prime", Measurement.MeasuredPrimeValue)).Rows)
                    ids.Add(Convert.ToInt32(row["mes_id"]));
                return ids;
            }

            public void DeleteMeasurement(SensorBusinessLogic.SensorGroups Group, int MeasurementID)
            {
                // The wave rows are removed first, limited by the subquery to the reading's own
                // node, and then the reading row. Both statements share the one parameter.
                ExecuteTable("delete from tbl_trans_wavefiles where mes_id=@mes_id and node_id in (select node_id from " + MeasurementDataAccess.MeasurementTables[Group]
                    + " where mes_id=@mes_id); delete from " + MeasurementDataAccess.MeasurementTables[Group] + " where mes_id=@mes_id;", Parameter("mes_id", MeasurementID));
            }

            public int? InsertWaveFile(WaveFile Wave)
            {
                object id = ExecuteScalar("insert into tbl_trans_wavefiles (mes_id, node_id, wave_name, sample_rate, noof_samples, bits_persample) "
                    + "values (@mes_id, @node_id, @wave_name, @sample_rate, @noof_samples, @bits_persample); " + _Database.LastInsertID(null),
                    Parameter("mes_id", Wave.MeasurementID), Parameter("node_id", Wave.CategoryID), Parameter("wave_name", Wave.WaveFileName),
                    Parameter("sample_rate", Wave.SampleRate), Parameter("noof_samples", Wave.NumberOfSamples), Parameter("bits_persample", Wave.BitsPerSample));
                // A null scalar gives null; otherwise the id is converted to an int.
                return id == null ? (int?)null : Convert.ToInt32(id);
            }
        }
    }
}
