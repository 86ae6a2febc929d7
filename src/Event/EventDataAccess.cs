/*
 * Stores and reads tbl_mast_events rows, each tying a dated description, a status and a narrative
 * id to a node in tbl_mast_nodes. Schema work comes in two forms: CreateDatabaseObjects drops and
 * rebuilds the table and its sequence, while VersionUpdate probes information_schema and runs only
 * the ALTER statements still needed. Inserts and updates come in pairs, one going through the base
 * class helpers and one binding an IDbCommand to a transaction the caller owns. Most methods build
 * their SQL as text in the shared _sSQL field, and readers map each row onto an Event by
 * converting the column text. Several lookups move from a given node to its parent through a
 * subquery on tbl_mast_nodes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.Event
{
    public class EventDataAccess : DataAccess
    {
        /// <summary>
        /// Each method overwrites this before executing it, so it carries no meaning from one call
        /// to the next.
        /// </summary>
        string _sSQL = string.Empty;

        #region Update Database

        #region Create Object

        /// <summary>
        /// Builds a PostgreSQL script: the table is dropped before the sequence because event_id's
        /// default depends on it. In the new table event_id comes from seq_events, and the foreign
        /// key cascades deletes, so removing a node removes its events.
        /// </summary>
        string CreateEvent()
        {
            string TableDrop = "DROP TABLE IF EXISTS tbl_mast_events;DROP SEQUENCE IF EXISTS seq_events;";
            string TableCreate = "CREATE SEQUENCE seq_events  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE seq_events OWNER TO postgres;CREATE TABLE tbl_mast_events (  event_id integer NOT NULL DEFAULT nextval('seq_events'::regclass),  node_id integer NOT NULL,  event_date timestamp without time zone NOT NULL,  event_desc character varying(500) NOT NULL, uid uuid, active boolean DEFAULT true, status integer DEFAULT 0, nar_id integer DEFAULT 0,  CONSTRAINT pk_event PRIMARY KEY (event_id),  CONSTRAINT fk_eventnode FOREIGN KEY (node_id)      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE)WITH (OIDS=FALSE);ALTER TABLE tbl_mast_events OWNER TO postgres;";
            string CreateSQL = TableDrop + TableCreate;
            return CreateSQL;
        }

        /// <summary>
        /// Drops and recreates the table, so any event rows already stored are lost; returns true
        /// once ExecuteSQL returns without throwing.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                this._sSQL = CreateEvent();
                this.ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        #endregion

        #region Version Update
        /// <summary>
        /// Only builds SQL and never runs it: returns the ADD COLUMN statement when the status
        /// column is missing from the session schema, or an empty string when it is already there,
        /// so repeat runs add nothing.
        /// </summary>
        private string Add_StatusColumn()
        {
            IDataReader Dr = null;
            try
            {
                string SQL = string.Empty;
                bool Exists = false;
                Dr = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_events' and table_schema='" + DAShared.SessionSchema + "' and column_name='status';");
                if (Dr.Read())
                {
                    Exists = true;
                }
                // Closes the reader before returning so the connection is free for the next probe;
                // the finally block covers the path where an exception is thrown.
                Dr.Close();
                if (!Exists)
                {
                    SQL += "ALTER TABLE tbl_mast_events ADD COLUMN status integer DEFAULT 0;";
                }
                Exists = false;
                return SQL;
            }
            catch (Exception Ex)
            {
                throw new SDTException(Ex.Message, "EventDataAccess", "Add_StatusColumn()");
            }
            finally 
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// The reverse of the add probes: returns a DROP COLUMN statement only while nar_order
        /// still exists, so after it has run once the result is an empty string.
        /// </summary>
        private string Drop_NarOrderColmun()
        {
            IDataReader Dr = null;
            try
            {
                string SQL = string.Empty;
                bool Exists = false;
                Dr = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_events' and table_schema='" + DAShared.SessionSchema + "' and column_name='nar_order';");
                if (Dr.Read())
                {
                    Exists = true;
                }
                Dr.Close();
                if (Exists)
                {
                    SQL += "ALTER TABLE tbl_mast_events DROP COLUMN nar_order;";
                }
                Exists = false;
                return SQL;
            }
            catch (Exception Ex)
            {
                throw new SDTException(Ex.Message, "EventDataAccess", "Add_NarOrderColmun()");
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// Same probe as for status; the DEFAULT 0 fills nar_id on existing rows, so the readers
        /// below get a number to convert rather than NULL.
        /// </summary>
        private string Add_NarIdColmun()
        {
            IDataReader Dr = null;
            try
            {
                string SQL = string.Empty;
                bool Exists = false;
                Dr = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_events' and table_schema='" + DAShared.SessionSchema + "' and column_name='nar_id';");
                if (Dr.Read())
                {
                    Exists = true;
                }
                Dr.Close();
                if (!Exists)
                {
                    SQL += "ALTER TABLE tbl_mast_events ADD COLUMN nar_id integer DEFAULT 0;";
                }
                Exists = false;
                return SQL;
            }
            catch (Exception Ex)
            {
                throw new SDTException(Ex.Message, "EventDataAccess", "Add_NarOrderColmun()");
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// Acts only for one version value; any other value returns false without touching the
        /// database. All three probes run before anything is executed, so each sees the schema as
        /// it was on entry. Example: status present, nar_order present, nar_id missing gives "ALTER
        /// ... DROP COLUMN nar_order;ALTER ... ADD COLUMN nar_id integer DEFAULT 0;", which is
        /// executed, and the method returns true.
        /// </summary>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                bool retVal = false;
                string SQL = string.Empty;
                if (CurrentVersion == BLShared.UASVersions.Apply_LubeExpert_Changes_2019May7)
                {
                    SQL += this.Add_StatusColumn();
                    SQL += this.Drop_NarOrderColmun();
                    SQL += this.Add_NarIdColmun();
                }
                // An empty string means every column is already in its target state, so nothing
                // runs and false is returned.
                if (SQL != string.Empty)
                {
                    this.AttachAndExecuteSQL(SQL);
                    retVal = true;
                }
                return retVal;
            }
            catch (Exception Ex)
            {
                throw new SDTException(Ex.Message, "NodeDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
        #endregion

        #endregion

        #region Save & Update & Delete

        #region Save

        /// <summary>
        /// event_id is left out so the sequence default assigns it. Apostrophes are doubled
        /// ("O'Neil" becomes "O''Neil"), and the date is formatted to the minute, so 14:05:37 is
        /// stored as 14:05.
        /// </summary>
        private int? SaveNewEvent(Event CurrentEvent)
        {
            IDataReader Dr = null;
            int? sID = null;
            this._sSQL = string.Format("Insert into tbl_mast_events (node_id, event_date, event_desc, status, nar_id) values ({0},'{1}','{2}',{3},{4});",
                CurrentEvent.NodeID, CurrentEvent.EventDateTime.ToString("yyyy/MM/dd HH:mm"), CurrentEvent.EventDescription.Replace("'", "''"), CurrentEvent.Status, CurrentEvent.NarrativeId);
            // Appends whatever _Database.LastInsertID returns to the same batch; the first column
            // of the first row read back is taken as the new id, and no row leaves the result
            // null.
            this._sSQL += this._Database.LastInsertID("");
            try
            {
                Dr = this.ExecuteReader(this._sSQL);
                if (Dr.Read())
                {
                    sID = Convert.ToInt32(Dr[0].ToString());
                }
                Dr.Close();
                return sID;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally 
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// Unlike the overload above, this one formats the date to the second. The command uses the
        /// connection from _Database and the caller's transaction, which must belong to that
        /// connection. It never commits or rolls back; that stays with the caller.
        /// </summary>
        private int? SaveNewEvent(Event CurrentEvent, IDbTransaction Trans)
        {
            IDataReader Dr = null;
            int? sID = null;
            this._sSQL = string.Format("Insert into tbl_mast_events (node_id, event_date, event_desc, status, nar_id) values ({0},'{1}','{2}',{3}, {4});",
                CurrentEvent.NodeID, CurrentEvent.EventDateTime.ToString("yyyy/MM/dd HH:mm:ss"), CurrentEvent.EventDescription.Replace("'", "''"), 
                CurrentEvent.Status, CurrentEvent.NarrativeId);
            this._sSQL += this._Database.LastInsertID("");
            IDbCommand cmd = this._Database.GetCommand();
            cmd.CommandText = this._sSQL;
            cmd.Connection = this._Database.GetConnection();
            cmd.Transaction = Trans;
            try
            {
                Dr = cmd.ExecuteReader();
                if (Dr.Read())
                {
                    sID = Convert.ToInt32(Dr[0].ToString());
                }
                Dr.Close();
                return sID;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// Reports success as "an id came back", nothing more.
        /// </summary>
        public bool SaveEvent(Event CurrentEvent)
        {
            if (this.SaveNewEvent(CurrentEvent) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Transactional form of the above; the insert is visible only as far as the caller's
        /// transaction allows.
        /// </summary>
        public bool SaveEvent(Event CurrentEvent, IDbTransaction Trans)
        {
            if (this.SaveNewEvent(CurrentEvent, Trans) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the row back so the returned Event carries database values, such as the assigned
        /// id and the minute-truncated date; returns null when no id came back.
        /// </summary>
        public Event SaveAndGetEvent(Event CurrentEvent)
        {
            Event NewEvent = null;
            int? EventID = this.SaveNewEvent(CurrentEvent);
            if (EventID != null)
            {
                NewEvent = this.GetEvent(Convert.ToInt32(EventID));
            }
            return NewEvent;
        }
        #endregion

        #region Update

        /// <summary>
        /// Rewrites date, description and nar_id by event_id, leaving node_id and status unchanged.
        /// The date is formatted to the minute, and the method returns true whenever ExecuteSQL
        /// does not throw, even if no row had that id.
        /// </summary>
        public bool UpdateEvent(Event CurrentEvent)
        {
            this._sSQL = string.Format("update tbl_mast_events set event_date='{0}',event_desc='{1}',nar_id={2} where event_id={3};",
                CurrentEvent.EventDateTime.ToString("yyyy/MM/dd HH:mm"), CurrentEvent.EventDescription.Replace("'", "''"), CurrentEvent.NarrativeId, CurrentEvent.EventID);
            try
            {
                this.ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Transactional form with the date formatted to the second; the affected row count from
        /// ExecuteNonQuery is ignored, so a missing id still returns true.
        /// </summary>
        public bool UpdateEvent(Event CurrentEvent, IDbTransaction Trans)
        {
            this._sSQL = string.Format("update tbl_mast_events set event_date='{0}',event_desc='{1}',nar_id={2} where event_id={3};",
                CurrentEvent.EventDateTime.ToString("yyyy/MM/dd HH:mm:ss"), CurrentEvent.EventDescription.Replace("'", "''"), CurrentEvent.NarrativeId, CurrentEvent.EventID);
            IDbCommand cmd = this._Database.GetCommand();
            cmd.CommandText = this._sSQL;
            cmd.Connection = this._Database.GetConnection();
            cmd.Transaction = Trans;
            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// Returns true unless execution throws, including when no row matches EventID.
        /// </summary>
        public bool DeleteEvent(int EventID)
        {
            this._sSQL = string.Format("delete from tbl_mast_events where event_id={0};", EventID);
            try
            {
                this.ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion

        #endregion

        #region Get

        /// <summary>
        /// Needs an exact match on node and timestamp to the second. An event saved at 14:05:37
        /// through the minute-precision path is stored as 14:05:00, and a query for 14:05:37 does
        /// not find it.
        /// </summary>
        public bool IsEventExists(int NodeID, DateTime EventDate)
        {
            IDataReader Dr = null;
            bool retVal = false;
            this._sSQL = string.Format("select event_id from tbl_mast_events where node_id={0} and event_date='{1}';", NodeID, EventDate.ToString("yyyy/MM/dd HH:mm:ss"));
            try
            {
                Dr = this.ExecuteReader(this._sSQL, true);
                if (Dr.Read())
                {
                    retVal = true;
                }
                Dr.Close();
                return retVal;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally 
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// CategoryID is taken as a child node: the events examined belong to its parent, newest
        /// event_date first, and only the first row is used. The check is a case-sensitive
        /// substring test on that row's description.
        /// </summary>
        public bool IsLastEvent(int CategoryID, string message)
        {
            IDataReader Dr = null;
            string eventMessage = string.Empty;
            this._sSQL = string.Format("SELECT event_desc FROM tbl_mast_events WHERE node_id=(SELECT node_parentid FROM tbl_mast_nodes WHERE node_id = {0}) ORDER BY event_date DESC;", CategoryID);
            try
            {
                Dr = this.ExecuteReader(this._sSQL);
                if (Dr.Read())
                {
                    eventMessage = Dr["event_desc"].ToString();
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
            // Example: newest description "Oil changed - bearing 2" with message "bearing" gives
            // true. When the parent has no events, eventMessage stays empty, so only an empty
            // message gives true. A null message makes Contains throw.
            return eventMessage.Contains(message);
        }

        /// <summary>
        /// Same parent lookup, but compares the newest event's nar_id exactly; with no events the
        /// value stays 0, so a message_id of 0 returns true.
        /// </summary>
        public bool IsLastEvent(int CategoryID, int message_id)
        {
            IDataReader Dr = null;
            int eventMessage = 0;
            this._sSQL = string.Format("SELECT nar_id FROM tbl_mast_events WHERE node_id=(SELECT node_parentid FROM tbl_mast_nodes WHERE node_id = {0}) ORDER BY event_date DESC;", CategoryID);
            try
            {
                Dr = this.ExecuteReader(this._sSQL);
                if (Dr.Read())
                {
                    eventMessage = Convert.ToInt32(Dr["nar_id"].ToString());
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
            return eventMessage == message_id;
        }

        /// <summary>
        /// message is a LIKE pattern, so callers may pass % and _ wildcards; "%bearing%" counts the
        /// parent's events whose description contains "bearing". A null message is treated as
        /// empty, which matches only empty descriptions, and apostrophes are doubled before
        /// insertion.
        /// </summary>
        public int GetEventCount(int CategoryID, string message)
        {
            IDataReader Dr = null;
            int retVal = 0;
            this._sSQL = string.Format("SELECT COUNT(event_id) as event_count FROM tbl_mast_events WHERE node_id=(SELECT node_parentid FROM tbl_mast_nodes WHERE node_id = {0}) AND event_desc like '{1}';", CategoryID, (message ?? string.Empty).Replace("'", "''"));
            try
            {
                Dr = this.ExecuteReader(this._sSQL);
                if (Dr.Read())
                {
                    retVal = Convert.ToInt32(Dr["event_count"].ToString());
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
            return retVal;
        }

        /// <summary>
        /// COUNT always returns one row, so retVal is 0 rather than unset when the parent has no
        /// matching events.
        /// </summary>
        public int GetEventCount(int CategoryID, int message_id)
        {
            IDataReader Dr = null;
            int retVal = 0;
            this._sSQL = string.Format("SELECT COUNT(event_id) as event_count FROM tbl_mast_events WHERE node_id=(SELECT node_parentid FROM tbl_mast_nodes WHERE node_id = {0}) AND nar_id = {1};", CategoryID, message_id);
            try
            {
                Dr = this.ExecuteReader(this._sSQL);
                if (Dr.Read())
                {
                    retVal = Convert.ToInt32(Dr["event_count"].ToString());
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns null when no row has that id. Each value is converted from its text form: a NULL
        /// status or nar_id becomes an empty string, and Convert.ToInt32 throws FormatException on
        /// it. The date is parsed with the current culture.
        /// </summary>
        public Event GetEvent(int EventID)
        {
            IDataReader Dr = null;
            Event CurrentEvent = null;
            this._sSQL = string.Format("select event_id, node_id, event_date, event_desc, status, nar_id from tbl_mast_events where event_id={0};", EventID);
            try
            {
                Dr = this.ExecuteReader(this._sSQL);
                if (Dr.Read())
                {
                    CurrentEvent = new Event();
                    CurrentEvent.EventID = Convert.ToInt32(Dr["event_id"].ToString());
                    CurrentEvent.NodeID = Convert.ToInt32(Dr["node_id"].ToString());
                    CurrentEvent.EventDateTime = Convert.ToDateTime(Dr["event_date"].ToString());
                    CurrentEvent.EventDescription = Dr["event_desc"].ToString();
                    CurrentEvent.Status = Convert.ToInt32(Dr["status"].ToString()); 
                    CurrentEvent.NarrativeId = Convert.ToInt32(Dr["nar_id"].ToString()); 
                }
                return CurrentEvent;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// Filters by node only; the date enters solely as ordering, newest first. No matching rows
        /// gives an empty list, not null.
        /// </summary>
        public List<Event> GetEventsByDate(int NodeID)
        {
            IDataReader Dr = null;
            List<Event> EventList = new List<Event>();
            this._sSQL = string.Format("select event_id, node_id, event_date, event_desc, status, nar_id from tbl_mast_events where node_id={0} ORDER BY event_date DESC;", NodeID);
            try
            {
                Dr = this.ExecuteReader(this._sSQL);
                while (Dr.Read())
                {
                    Event CurrentEvent = new Event();
                    CurrentEvent.EventID = Convert.ToInt32(Dr["event_id"].ToString());
                    CurrentEvent.NodeID = Convert.ToInt32(Dr["node_id"].ToString());
                    CurrentEvent.EventDateTime = Convert.ToDateTime(Dr["event_date"].ToString());
                    CurrentEvent.EventDescription = Dr["event_desc"].ToString();
                    CurrentEvent.Status = Convert.ToInt32(Dr["status"].ToString());
                    CurrentEvent.NarrativeId = Convert.ToInt32(Dr["nar_id"].ToString());
                    EventList.Add(CurrentEvent);
                }
                return EventList; 
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// On SQLite the column list follows the SQLiteVersion in
        /// BLShared.PcInformationFromDeviceDB: below 14, or with no info, it has four columns; from
        /// 14 it adds status; from 15 it also adds nar_id. A later assignment overwrites an earlier
        /// one. Other database types always select all six columns.
        /// </summary>
        public List<Event> GetEvents(int NodeID)
        {
            IDataReader Dr = null;
            List<Event> EventList = new List<Event>();
            if (this._Database.DbType == DAShared.DbTypes.SQLite)
            {
                this._sSQL = string.Format("select event_id, node_id, event_date, event_desc from tbl_mast_events where node_id={0};", NodeID);
                if (BLShared.PcInformationFromDeviceDB != null && BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 14)
                {
                    this._sSQL = string.Format("select event_id, node_id, event_date, event_desc, status from tbl_mast_events where node_id={0};", NodeID);
                }
                if (BLShared.PcInformationFromDeviceDB != null && BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 15)
                {
                    this._sSQL = string.Format("select event_id, node_id, event_date, event_desc, status, nar_id from tbl_mast_events where node_id={0};", NodeID);
                }
            }
            else
            {
                this._sSQL = string.Format("select event_id, node_id, event_date, event_desc, status, nar_id from tbl_mast_events where node_id={0};", NodeID);
            }
            try
            {
                Dr = this.ExecuteReader(this._sSQL);
                while (Dr.Read())
                {
                    Event CurrentEvent = new Event();
                    CurrentEvent.EventID = Convert.ToInt32(Dr["event_id"].ToString());
                    CurrentEvent.NodeID = Convert.ToInt32(Dr["node_id"].ToString());
                    CurrentEvent.EventDateTime = Convert.ToDateTime(Dr["event_date"].ToString());
                    CurrentEvent.EventDescription = Dr["event_desc"].ToString();
                    // This branch must use the same version tests as the query above, because
                    // reading a column that was not selected fails. Fields that are skipped keep
                    // the Event's default values. Example: version 14 reads status and skips
                    // nar_id.
                    if (this._Database.DbType == DAShared.DbTypes.SQLite)
                    {
                        if (BLShared.PcInformationFromDeviceDB != null && BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 14)
                        {
                            CurrentEvent.Status = Convert.ToInt32(Dr["status"].ToString());
                        }
                        if (BLShared.PcInformationFromDeviceDB != null && BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 15)
                        {
                            CurrentEvent.NarrativeId = Convert.ToInt32(Dr["nar_id"].ToString());
                        }
                    }
                    else 
                    {
                        CurrentEvent.Status = Convert.ToInt32(Dr["status"].ToString());
                        CurrentEvent.NarrativeId = Convert.ToInt32(Dr["nar_id"].ToString());
                    }
                    EventList.Add(CurrentEvent);
                }
                return EventList;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// Filter is appended verbatim after the node condition, so it must start with its own
        /// connector, such as "and status=1" or "order by event_date"; an empty string gives the
        /// plain node query. The query always names all six columns, while reading still follows
        /// the SQLite version tests.
        /// </summary>
        public List<Event> GetEvents(int NodeID, string Filter)
        {
            IDataReader Dr = null;
            List<Event> EventList = new List<Event>();
            this._sSQL = string.Format("select event_id, node_id, event_date, event_desc, status, nar_id from tbl_mast_events where node_id={0} {1};", NodeID, Filter);
            try
            {
                Dr = this.ExecuteReader(this._sSQL);
                while (Dr.Read())
                {
                    Event CurrentEvent = new Event();
                    CurrentEvent.EventID = Convert.ToInt32(Dr["event_id"].ToString());
                    CurrentEvent.NodeID = Convert.ToInt32(Dr["node_id"].ToString());
                    CurrentEvent.EventDateTime = Convert.ToDateTime(Dr["event_date"].ToString());
                    CurrentEvent.EventDescription = Dr["event_desc"].ToString();
                    if (this._Database.DbType == DAShared.DbTypes.SQLite)
                    {
                        if (BLShared.PcInformationFromDeviceDB != null && BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 14)
                        {
                            CurrentEvent.Status = Convert.ToInt32(Dr["status"].ToString());
                        }
                        if (BLShared.PcInformationFromDeviceDB != null && BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 15)
                        {
                            CurrentEvent.NarrativeId = Convert.ToInt32(Dr["nar_id"].ToString());
                        }
                    }
                    else
                    {
                        CurrentEvent.Status = Convert.ToInt32(Dr["status"].ToString());
                        CurrentEvent.NarrativeId = Convert.ToInt32(Dr["nar_id"].ToString());
                    }
                    EventList.Add(CurrentEvent);
                }
                return EventList;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// Reads every event in the table, in whatever order the database returns them.
        /// </summary>
        public List<Event> GetAllEvents()
        {
            IDataReader Dr = null;
            List<Event> eventList = new List<Event>();
            this._sSQL = "select event_id, node_id, event_date, event_desc, status, nar_id from tbl_mast_events;";
            try
            {
                Dr = this.ExecuteReader(this._sSQL);
                while (Dr.Read())
                {
                    Event CurrentEvent = new Event();
                    CurrentEvent.EventID = Convert.ToInt32(Dr["event_id"].ToString());
                    CurrentEvent.NodeID = Convert.ToInt32(Dr["node_id"].ToString());
                    CurrentEvent.EventDateTime = Convert.ToDateTime(Dr["event_date"].ToString());
                    CurrentEvent.EventDescription = Dr["event_desc"].ToString();
                    CurrentEvent.Status = Convert.ToInt32(Dr["status"].ToString());
                    CurrentEvent.NarrativeId = Convert.ToInt32(Dr["nar_id"].ToString());
                    eventList.Add(CurrentEvent);
                }
                return eventList;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// With child events requested, the node ids come as strings from
        /// Node.NodeBusinessLogic.RetrieveIDs. An empty id list returns an empty list without
        /// querying, because an empty IN list is not valid SQL. Otherwise it hands off to the
        /// single-node GetEvents.
        /// </summary>
        public List<Event> GetEvents(int NodeID, bool WithChildNodeEvents)
        {
            try
            {
                if (WithChildNodeEvents)
                {
                    List<Event> eventList = new List<Event>();
                    List<string> nodeIDList = Node.NodeBusinessLogic.RetrieveIDs(NodeID);
                    if (nodeIDList.Count > 0)
                    {
                        eventList = GetEvents(nodeIDList.ToArray());
                    }
                    return eventList;
                }
                else 
                {
                    return GetEvents(NodeID);
                }
            }
            catch(Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Ids are joined with commas straight into the IN list, so {"3","7"} gives "node_id in
        /// (3,7)"; each entry must be numeric text, and the array must be non-empty, as the caller
        /// above ensures. The result has no ordering.
        /// </summary>
        public List<Event> GetEvents(string[] NodeIDs)
        {
            IDataReader Dr = null;
            List<Event> eventList = new List<Event>();
            this._sSQL = string.Format("select event_id, node_id, event_date, event_desc, status, nar_id from tbl_mast_events where node_id in ({0});", string.Join(",", NodeIDs));
            try
            {
                Dr = this.ExecuteReader(this._sSQL);
                while (Dr.Read())
                {
                    Event CurrentEvent = new Event();
                    CurrentEvent.EventID = Convert.ToInt32(Dr["event_id"].ToString());
                    CurrentEvent.NodeID = Convert.ToInt32(Dr["node_id"].ToString());
                    CurrentEvent.EventDateTime = Convert.ToDateTime(Dr["event_date"].ToString());
                    CurrentEvent.EventDescription = Dr["event_desc"].ToString();
                    CurrentEvent.Status = Convert.ToInt32(Dr["status"].ToString()); ;
                    CurrentEvent.NarrativeId = Convert.ToInt32(Dr["nar_id"].ToString()); ;
                    eventList.Add(CurrentEvent);
                }
                return eventList;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }
        #endregion
    }
}
