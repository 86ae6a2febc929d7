using System;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Adding a reading of the main value alone.
    /// </summary>
    public partial class MeasurementDataAccess
    {
        /// <summary>
        /// Adds the reading to the group's table (the humidity table keeps the main value as its
        /// dry temperature) and gives its id.
        /// </summary>
        public Nullable<int> InsertMeasurement(int CategoryID, SensorBusinessLogic.SensorGroups SensorGroup, string SoftID, DateTime MeasuredDateTime,
            double Value, bool IsManuallyEntered, Nullable<int> InstrumentSerial)
        {
            string valueColumn = SensorGroup == SensorBusinessLogic.SensorGroups.Humidity_Temperature ? "mes_dry" : "mes_rms";
            object id = ExecuteScalar("insert into " + MeasurementTables[SensorGroup] + " (node_id, mes_flag, mes_softid, " + valueColumn + ", mes_datetime, mes_instserial) "
                + "values (@node_id, @mes_flag::bit(1), @mes_softid, @value, @mes_datetime, @mes_instserial) returning mes_id;",
                Parameter("node_id", CategoryID), Parameter("mes_flag", IsManuallyEntered ? "1" : "0"), Parameter("mes_softid", SoftID),
                Parameter("value", Value), Parameter("mes_datetime", MeasuredDateTime), Parameter("mes_instserial", InstrumentSerial));
            return id == null ? (int?)null : Convert.ToInt32(id);
        }
    }
}
