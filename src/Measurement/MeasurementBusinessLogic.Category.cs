namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementBusinessLogic
    {
        /// <summary>
        /// True when the point holds at least one reading.
        /// </summary>
        public bool IsMeasurementAvailable()
        {
            return RetrieveMeasurements(true, false, true, false).Count > 0;
        }
    }
}
