using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Persistency.Model;

namespace UltraWave_Suite.Persistency.DAL
{
    /// <summary>
    /// Stores and reads the model objects by class name on the database registered at the time
    /// of the call. The objects read are cached per class until ClearCache or a change.
    /// </summary>
    public class PersistenceFacade
    {
        private static readonly PersistenceFacade _Instance = new PersistenceFacade();
        private readonly Dictionary<string, List<Object>> _Cache = new Dictionary<string, List<Object>>();

        private PersistenceFacade()
        {
        }

        public static PersistenceFacade GetInstance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// Every object of the class, in list order.
        /// </summary>
        public List<Object> Get(string ClassName)
        {
            List<Object> objects;
            if (!_Cache.TryGetValue(ClassName, out objects))
            {
                objects = new List<Object>();
                foreach (DataRow row in new NarrativeTable(ClassName).RetrieveRows().Rows)
                {
                    Narrative narrative = new Narrative();
                    narrative.m_id = Convert.ToInt32(row["nar_id"]);
                    narrative.m_message = row["nar_message"].ToString();
                    narrative.m_order = row["nar_order"] == DBNull.Value ? 0 : Convert.ToInt32(row["nar_order"]);
                    narrative.m_active = row["active"] == DBNull.Value || Convert.ToBoolean(row["active"]);
                    if (row["uid"] != DBNull.Value)
                        narrative.m_uid = new Guid(row["uid"].ToString());
                    objects.Add(narrative);
                }
                _Cache[ClassName] = objects;
            }
            return new List<Object>(objects);
        }

        /// <summary>
        /// Adds the object; its id is set to the one the database gives.
        /// </summary>
        public void Set(Object Item)
        {
            Narrative narrative = (Narrative)Item;
            narrative.m_id = new NarrativeTable(Narrative.className).Insert(narrative);
            _Cache.Remove(Narrative.className);
        }

        /// <summary>
        /// Drops the class's table and creates it empty.
        /// </summary>
        public void RecreateTable(string ClassName)
        {
            new NarrativeTable(ClassName).Recreate();
            _Cache.Remove(ClassName);
        }

        public void ClearCache()
        {
            _Cache.Clear();
        }

        /// <summary>
        /// The table of the narratives on the PC database.
        /// </summary>
        private class NarrativeTable : Database.DataAccess
        {
            public NarrativeTable(string ClassName)
            {
                if (ClassName != Narrative.className)
                    throw new ArgumentException("No table for " + ClassName);
            }

            public DataTable RetrieveRows()
            {
                return ExecuteTable("select nar_id, nar_message, nar_order, uid, active from tbl_mast_event_narratives order by nar_order, nar_id;");
            }

            public int Insert(Narrative Item)
            {
                return Convert.ToInt32(ExecuteScalar("insert into tbl_mast_event_narratives (nar_message, nar_order, uid, active) values (@message, @order, @uid, @active) returning nar_id;",
                    Parameter("message", Item.m_message), Parameter("order", Item.m_order), Parameter("uid", Item.m_uid.ToString()), Parameter("active", Item.m_active)));
            }

            public void Recreate()
            {
                ExecuteSQL("DROP TABLE IF EXISTS tbl_mast_event_narratives; CREATE TABLE tbl_mast_event_narratives (nar_id serial PRIMARY KEY, "
                    + "nar_message varchar(50) NOT NULL, uid varchar(36), active boolean DEFAULT true, nar_order integer);");
            }
        }
    }
}
