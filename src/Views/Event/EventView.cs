namespace UltraWave_Suite.Views.Event
{
    /// <summary>
    /// An event as a list shows it: its date as text and its description.
    /// </summary>
    public class EventView
    {
        public int? EventID { get; set; }
        public int? NodeID { get; set; }
        public string EventDateTime { get; set; }
        public string EventDescription { get; set; }
    }
}
