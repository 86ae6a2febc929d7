using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// The point's readings as the trends read them.
    /// </summary>
    public partial class MeasurementBusinessLogic
    {
        /// <summary>
        /// The point with its sensor, attached alarms and alarm level.
        /// </summary>
        public MeasurementNode MeasurementNode
        {
            get { return NodeBusinessLogic.RetrieveAlarmCategory(_CategoryID.Value); }
        }

        public bool IsMeasurementAvailable()
        {
            return RetrieveMeasurements(true, false, true, false).Count > 0;
        }

        /// <summary>
        /// The point's static ultrasound readings; FilterCondition is the SQL that follows the
        /// point's condition ("and ..." and/or "order by ...").
        /// </summary>
        public List<BasicMeasurement> RetrieveUltrasoundBasicMeasurements(string FilterCondition)
        {
            List<BasicMeasurement> measurements = new List<BasicMeasurement>();
            foreach (DataRow row in new TrendDataAccess().RetrieveUltrasoundBasicRows(_CategoryID.Value, FilterCondition).Rows)
            {
                BasicMeasurement measurement = (BasicMeasurement)CreateMeasurement(SensorBusinessLogic.SensorGroups.Ultrasound_Basic, row);
                measurement.MeasurementID = Convert.ToInt32(row["mes_id"]);
                measurement.CategoryID = _CategoryID;
                measurement.MeasuredDateTime = Convert.ToDateTime(row["mes_datetime"]);
                measurement.MeasuredPrimeValue = Field<double>(row, "mes_rms");
                measurements.Add(measurement);
            }
            return measurements;
        }

        private class TrendDataAccess : Database.DataAccess
        {
            public DataTable RetrieveUltrasoundBasicRows(int CategoryID, string FilterCondition)
            {
                return ExecuteTable("select * from tbl_tran_measur_ultrabasic where node_id=@node_id " + FilterCondition + ";", Parameter("node_id", CategoryID));
            }
        }
    }
}
