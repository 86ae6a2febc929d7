/*
 * Reads one measurement point's readings as objects of its sensor group. The point's soft ID leads
 * to its sensor, whose group decides the table MeasurementDataAccess reads and the class
 * CreateMeasurement builds. CreateMeasurement fills the group-specific columns, and
 * RetrieveMeasurements then adds the common fields and, on request, the wave-file description.
 * Field treats a missing column and a database null alike, so one routine can read every group's
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// The readings of one measurement point.
    /// </summary>
    public partial class MeasurementBusinessLogic
    {
        /// <summary>
        /// This is nullable but set by the constructor, and methods read it with .Value.
        /// </summary>
        private readonly int? _CategoryID;

        public MeasurementBusinessLogic(int CategoryID)
        {
            _CategoryID = CategoryID;
        }

        /// <summary>
        /// The point's readings as the objects of its sensor group. With WithWaveFiles the
        /// dynamic readings carry their wave file's description (not its samples); OnlyLast keeps
        /// the newest reading; OnlyManuallyEntered keeps the readings typed in by hand.
        /// </summary>
        public List<MeasurementBase> RetrieveMeasurements(bool NewestFirst, bool WithWaveFiles, bool OnlyLast, bool OnlyManuallyEntered)
        {
            List<MeasurementBase> measurements = new List<MeasurementBase>();
            // A point without a sensor soft ID gives an empty list, and no readings are queried.
            object softID = new NodeDataAccess().RetrieveCategorySoftID(_CategoryID.Value);
            if (softID == null)
                return measurements;
            Sensor.Sensor sensor = new SensorBusinessLogic().RetrieveSensor(softID.ToString());
            // The ordering, newest-only and hand-entered filters are passed through, and the data
            // access applies them in its query.
            DataTable rows = new MeasurementDataAccess().RetrieveMeasurementRows(_CategoryID.Value, sensor.SensorGroupType, NewestFirst, OnlyLast, OnlyManuallyEntered);
            foreach (DataRow row in rows.Rows)
            {
                MeasurementBase measurement = CreateMeasurement(sensor.SensorGroupType, row);
                measurement.MeasurementID = Convert.ToInt32(row["mes_id"]);
                measurement.CategoryID = _CategoryID;
                measurement.MeasuredDateTime = Convert.ToDateTime(row["mes_datetime"]);
                // A row's own soft ID takes priority. The point's sensor is used when that column
                // is null or when its lookup returns null.
                measurement.Sensor = row["mes_softid"] == DBNull.Value ? sensor : new SensorBusinessLogic().RetrieveSensor(row["mes_softid"].ToString()) ?? sensor;
                // A null flag counts as not manually entered.
                measurement.IsManuallyEntered = row["mes_flag"] != DBNull.Value && Convert.ToBoolean(row["mes_flag"]);
                // Humidity tables have no mes_rms, so this check keeps the mes_dry value set by
                // CreateMeasurement from being overwritten with null.
                if (rows.Columns.Contains("mes_rms"))
                    measurement.MeasuredPrimeValue = Field<double>(row, "mes_rms");
                // Wave columns are read only when WithWaveFiles is set and the row has a wave id.
                if (WithWaveFiles && row["wave_id"] != DBNull.Value)
                {
                    // Only the description is filled in here; WaveFileStream stays unset.
                    WaveFile wave = new WaveFile();
                    wave.WaveFileID = Convert.ToInt32(row["wave_id"]);
                    wave.MeasurementID = measurement.MeasurementID;
                    wave.CategoryID = _CategoryID;
                    wave.WaveFileName = row["wave_name"].ToString();
                    wave.SampleRate = Field<int>(row, "sample_rate");
                    wave.NumberOfSamples = Field<int>(row, "noof_samples");
                    wave.BitsPerSample = Field<int>(row, "bits_persample");
                    // A wave row on any other kind of reading is not attached.
                    if (measurement is ExtendedMeasurement)
                        ((ExtendedMeasurement)measurement).AttachedWaveFile = wave;
                    else if (measurement is AcceleroDynamicMeasurement)
                        ((AcceleroDynamicMeasurement)measurement).AttachedWaveFile = wave;
                }
                measurements.Add(measurement);
            }
            return measurements;
        }

        /// <summary>
        /// Returns null when the column is missing or the value is DBNull; otherwise
        /// Convert.ChangeType converts it. For example, a decimal 12.5 becomes the double 12.5,
        /// while converting 12.5 to int gives 12 because Convert rounds halves to even. A value
        /// that can't be converted throws.
        /// </summary>
        private static T? Field<T>(DataRow Row, string Column) where T : struct
        {
            if (!Row.Table.Columns.Contains(Column) || Row[Column] == DBNull.Value)
                return null;
            return (T)Convert.ChangeType(Row[Column], typeof(T));
        }

        /// <summary>
        /// The reading object of the sensor group, with the values beside the main one.
        /// </summary>
        private static MeasurementBase CreateMeasurement(SensorBusinessLogic.SensorGroups SensorGroup, DataRow Row)
        {
            switch (SensorGroup)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    // ExtendedMeasurement derives from BasicMeasurement, so one set of assignments
                    // fills both kinds.
                    BasicMeasurement basic = SensorGroup == SensorBusinessLogic.SensorGroups.Ultrasound_Extended ? new ExtendedMeasurement() : new BasicMeasurement();
                    basic.MeasuredPeakValue = Field<double>(Row, "mes_peak");
                    basic.RealPeakValue = Field<double>(Row, "mes_realpeak");
                    basic.RecordTime = Field<int>(Row, "mes_recordtime");
                    basic.Samplerate = Field<int>(Row, "mes_samplerate");
                    basic.Sensitivity = Field<double>(Row, "mes_sensivity");
                    basic.LPFilterFrequency = Field<int>(Row, "mes_filter");
                    basic.ResonantFrequency = Field<int>(Row, "mes_resonant");
                    basic.MixerFrequency = Field<int>(Row, "mes_mixer");
                    basic.NbGreaseShot = Field<double>(Row, "mes_nb_grease_shot");
                    basic.LubeAlarmStatus = Field<int>(Row, "mes_lube_alarm_status");
                    // The ids of the database read (the handheld's ones are mapped at its download);
                    // a gun of the PC's list is the whole gun, whose amount GreaseQty reads.
                    if (Field<int>(Row, "mes_grease_id").HasValue)
                        basic.Grease = new Grease.Grease { GreaseID = Field<int>(Row, "mes_grease_id") };
                    // The whole gun from FindGreaseGun is used when it finds one; otherwise a gun
                    // holding only the id is kept.
                    if (Field<int>(Row, "mes_greasegun_id").HasValue)
                        basic.GreaseGun = GreaseGun.GreaseGunBusinessLogic.FindGreaseGun(Field<int>(Row, "mes_greasegun_id").Value) ?? new GreaseGun.GreaseGun { GreaseGunID = Field<int>(Row, "mes_greasegun_id") };
                    // Average speed exists only on the extended (dynamic) kind.
                    if (basic is ExtendedMeasurement)
                        ((ExtendedMeasurement)basic).AverageRPM = Field<int>(Row, "mes_avgrpm");
                    return basic;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    // The same pattern as above: AcceleroDynamicMeasurement derives from
                    // AcceleroStaticMeasurement.
                    AcceleroStaticMeasurement accelero = SensorGroup == SensorBusinessLogic.SensorGroups.Accelerometer_Extended ? new AcceleroDynamicMeasurement() : new AcceleroStaticMeasurement();
                    accelero.RealPeakValue = Field<double>(Row, "mes_realpeak");
                    accelero.Speed = Field<double>(Row, "mes_speed");
                    accelero.RecordTime = Field<int>(Row, "mes_recordtime");
                    accelero.Samplerate = Field<int>(Row, "mes_samplerate");
                    accelero.Sensitivity = Field<double>(Row, "mes_sensivity");
                    accelero.LPFilterFrequency = Field<int>(Row, "mes_filter");
                    accelero.ResonantFrequency = Field<int>(Row, "mes_resonant");
                    accelero.MixerFrequency = Field<int>(Row, "mes_mixer");
                    if (accelero is AcceleroDynamicMeasurement)
                        ((AcceleroDynamicMeasurement)accelero).AverageRPM = Field<int>(Row, "mes_avgrpm");
                    return accelero;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    // Humidity sets its main value here from mes_dry.
                    HumidityMeasurement humidity = new HumidityMeasurement();
                    humidity.MeasuredPrimeValue = Field<double>(Row, "mes_dry");
                    humidity.MeasuredRelativeHumidityValue = Field<double>(Row, "mes_relativehumidity");
                    return humidity;
                default:
                    // Groups not listed, such as Tempreture, get the base object, and the caller
                    // fills its main value from mes_rms.
                    return new MeasurementBase();
            }
        }
    }
}
