using System;
using System.Data;
using System.IO;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// The dynamic readings' wave files (tbl_trans_wavefiles, the file under the public data
    /// folder's "wav files") and the values the graphs read of a reading.
    /// </summary>
    public partial class MeasurementBusinessLogic
    {
        private readonly SensorBusinessLogic.SensorGroups? _SensorGroup;

        public MeasurementBusinessLogic(MeasurementNode Category)
        {
            _Category = Category;
            _CategoryID = Category.NodeID;
            _SensorGroup = Category.CategoryDetail.CategorySensor.SensorGroupType;
        }

        /// <summary>
        /// The readings of a sensor group, by measurement id.
        /// </summary>
        public MeasurementBusinessLogic(SensorBusinessLogic.SensorGroups SensorGroup)
        {
            _SensorGroup = SensorGroup;
        }

        /// <summary>
        /// The folder of the wave files.
        /// </summary>
        public static string WaveFileFolder()
        {
            string folder = Path.Combine(BLShared.GetAllUsersPublicFolder(), "wav files");
            Directory.CreateDirectory(folder);
            return folder;
        }

        private SensorBusinessLogic.SensorGroups SensorGroup
        {
            get
            {
                if (_SensorGroup.HasValue)
                    return _SensorGroup.Value;
                return new SensorBusinessLogic().RetrieveSensor(new NodeDataAccess().RetrieveCategorySoftID(_CategoryID.Value).ToString()).SensorGroupType;
            }
        }

        private DataRow MeasurementRow(int MeasurementID)
        {
            DataTable rows = new WaveDataAccess().RetrieveMeasurementRow(MeasurementDataAccess.MeasurementTables[SensorGroup], MeasurementID);
            return rows.Rows.Count == 0 ? null : rows.Rows[0];
        }

        /// <summary>
        /// The reading of the given id as the object of its sensor group; null when there is none.
        /// </summary>
        public MeasurementBase RetrieveMeasurement(int MeasurementID)
        {
            DataRow row = MeasurementRow(MeasurementID);
            if (row == null)
                return null;
            MeasurementBase measurement = CreateMeasurement(SensorGroup, row);
            measurement.MeasurementID = MeasurementID;
            measurement.CategoryID = Field<int>(row, "node_id");
            measurement.MeasuredDateTime = Convert.ToDateTime(row["mes_datetime"]);
            if (row.Table.Columns.Contains("mes_rms"))
                measurement.MeasuredPrimeValue = Field<double>(row, "mes_rms");
            return measurement;
        }

        public DateTime RetrieveMeasurementDateTime(int MeasurementID)
        {
            DataRow row = MeasurementRow(MeasurementID);
            return row == null ? DateTime.MinValue : Convert.ToDateTime(row["mes_datetime"]);
        }

        /// <summary>
        /// The sensitivity (amplification in dB) the reading was taken with; null when not stored.
        /// </summary>
        public double? RetrieveSensitivity(int MeasurementID)
        {
            DataRow row = MeasurementRow(MeasurementID);
            return row == null || !row.Table.Columns.Contains("mes_sensivity") || row["mes_sensivity"] == DBNull.Value ? (double?)null : Convert.ToDouble(row["mes_sensivity"]);
        }

        public bool IsManualMeasurement(int MeasurementID)
        {
            DataRow row = MeasurementRow(MeasurementID);
            return row != null && row["mes_flag"] != DBNull.Value && Convert.ToBoolean(row["mes_flag"]);
        }

        /// <summary>
        /// The reading's wave file; with WithStream its samples are read from the file into
        /// WaveFileStream. Null when the reading has none.
        /// </summary>
        public WaveFile RetrieveMeasurementWaveFile(int MeasurementID, bool WithStream)
        {
            DataTable rows = new WaveDataAccess().RetrieveWaveFileRows(_CategoryID, MeasurementID);
            return rows.Rows.Count == 0 ? null : CreateWaveFile(rows.Rows[0], WithStream);
        }

        /// <summary>
        /// The wave file of the point's newest reading that has one, with its samples.
        /// </summary>
        public WaveFile RetrieveLastMeasurementWaveFile()
        {
            DataTable rows = new WaveDataAccess().RetrieveWaveFileRows(_CategoryID, null);
            return rows.Rows.Count == 0 ? null : CreateWaveFile(rows.Rows[0], true);
        }

        private static WaveFile CreateWaveFile(DataRow Row, bool WithStream)
        {
            WaveFile wave = new WaveFile();
            wave.WaveFileID = Convert.ToInt32(Row["wave_id"]);
            wave.MeasurementID = Field<int>(Row, "mes_id");
            wave.CategoryID = Field<int>(Row, "node_id");
            wave.WaveFileName = Row["wave_name"].ToString();
            wave.SampleRate = Field<int>(Row, "sample_rate");
            wave.NumberOfSamples = Field<int>(Row, "noof_samples");
            wave.BitsPerSample = Field<int>(Row, "bits_persample");
            string path = Path.Combine(WaveFileFolder(), wave.WaveFileName);
            if (WithStream && File.Exists(path))
                wave.WaveFileStream = new MemoryStream(File.ReadAllBytes(path));
            return wave;
        }

        private class WaveDataAccess : Database.DataAccess
        {
            public DataTable RetrieveMeasurementRow(string Table, int MeasurementID)
            {
                return ExecuteTable("select * from " + Table + " where mes_id=@mes_id;", Parameter("mes_id", MeasurementID));
            }

            /// <summary>
            /// The wave file rows of the reading, or of the point's readings newest first.
            /// </summary>
            public DataTable RetrieveWaveFileRows(int? CategoryID, int? MeasurementID)
            {
                if (MeasurementID.HasValue && !CategoryID.HasValue)
                    return ExecuteTable("select * from tbl_trans_wavefiles where mes_id=@mes_id order by wave_id desc;", Parameter("mes_id", MeasurementID));
                if (MeasurementID.HasValue)
                    return ExecuteTable("select * from tbl_trans_wavefiles where mes_id=@mes_id and node_id=@node_id order by wave_id desc;",
                        Parameter("mes_id", MeasurementID), Parameter("node_id", CategoryID));
                return ExecuteTable("select w.* from tbl_trans_wavefiles w where w.node_id=@node_id order by w.mes_id desc, w.wave_id desc;", Parameter("node_id", CategoryID));
            }
        }
    }
}
