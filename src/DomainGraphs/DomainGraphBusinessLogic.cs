namespace UltraWave_Suite.DomainGraphs
{
    /// <summary>
    /// The graphs of a dynamic measurement and the kinds of cursor saved on them.
    /// </summary>
    public partial class DomainGraphBusinessLogic
    {
        /// <summary>
        /// The graph to open; None opens the trend dashboard.
        /// </summary>
        public enum DomainGraphs
        {
            None,
            TimeDomain,
            FreqDomain
        }

        public enum CursorTypes
        {
            Marker,
            Delta,
            Periodic
        }
    }
}
