namespace UltraWave_Suite.MeasurementParameter
{
    /// <summary>
    /// Measurement parameters of the trends.
    /// </summary>
    public class MesParaBusinessLogic
    {
        /// <summary>
        /// Which readings a trend shows: all, the most recent N, a date range, or those after an event.
        /// </summary>
        public enum MeasurementLimits
        {
            All,
            Most_Recent,
            Date_Range,
            From_Event
        }
    }
}
