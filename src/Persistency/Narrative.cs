using System;

namespace UltraWave_Suite.Persistency.Model
{
    /// <summary>
    /// A remark an operator can attach to an event (tbl_mast_event_narratives): its text and its
    /// place in the list.
    /// </summary>
    public class Narrative
    {
        /// <summary>
        /// The name PersistenceFacade knows the class by.
        /// </summary>
        public const string className = "Narrative";

        public int m_id;
        public string m_message;
        public int m_order;
        public Guid m_uid = Guid.NewGuid();
        public bool m_active = true;
    }
}
