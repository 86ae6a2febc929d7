using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Views.Event;

namespace UltraWave_Suite.Event
{
    public class Event
    {
        #region Variables
        private int? _EventID;
        private int? _NodeID;
        /// <summary>
        /// Stays DateTime.MinValue until set. RestoreEvents uses this value together with the node
        /// to find an existing record.
        /// </summary>
        private DateTime _EventDateTime = DateTime.MinValue;
        private string _EventDescription = string.Empty;
        private int _Status;
        private int _NarrativeId;
        #endregion

        #region Constructor
        public Event()
        {
            // New events start with Status 0, which EventDescriptionToDisplay shows as "(M)".
            _Status = 0;
            _NarrativeId = 0;
        }
        #endregion

        #region Properties
        public int? EventID
        {
            get { return _EventID; }
            set { _EventID = value; }
        }

        public int? NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }

        public DateTime EventDateTime
        {
            get { return _EventDateTime; }
            set { _EventDateTime = value; }
        }

        public string EventDescription
        {
            get { return _EventDescription; }
            set { _EventDescription = value; }
        }

        public string EventDescriptionToDisplay
        {
            // Status 1 appends "(A)" and every other value appends "(M)", with no space, e.g.
            // "Leakage" becomes "Leakage(M)".
            get { return _EventDescription + ((_Status == 1) ? "(A)" : "(M)"); }
        }

        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public int NarrativeId
        {
            get { return _NarrativeId; }
            set { _NarrativeId = value; }
        }
        #endregion
    }

    public class EventBusinessLogic
    {
        #region Variables

        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Event.EventStrings", Assembly.GetExecutingAssembly());
        EventDataAccess _DataAccess = new EventDataAccess();
        #endregion

        #region Methods
        /// <summary>
        /// Calls the Data Access layer to initialize the Event's table.
        /// </summary>
        public bool InitializeEvent()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
                // Returns true or throws; it never returns false.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parses a database file from a version to the current 
        /// one if the previous database version and the current 
        /// database schema do not match. For Event class, database 
        /// objects creation are called in order to update whentever 
        /// is required to the current versions.
        /// </summary>
        /// <returns>True when successful.</returns>
        public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // Uses its own data access object, as a static method cannot reach _DataAccess.
                EventDataAccess _EventDataAccess = new EventDataAccess();
                return _EventDataAccess.VersionUpdate(CurrentVersion);
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "NodeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Calls the DataAccess objects to insert an Event
        /// </summary>
        /// <param name="NodeID">Primary ID for the node</param>
        /// <param name="EventDateTime">Event Date/Time</param>
        /// <param name="EventDescription">Event description</param>
        /// <returns>True when successful.</returns>
        public bool SaveEvent(int NodeID, DateTime EventDateTime, string EventDescription)
        {
            // On the object passed on, EventID stays null and Status and NarrativeId stay 0.
            Event tmpEvent = new Event();

            tmpEvent.NodeID = NodeID;
            tmpEvent.EventDateTime = EventDateTime;
            tmpEvent.EventDescription = EventDescription;

            return _DataAccess.SaveEvent(tmpEvent);
        }

        public bool SaveEvent(Event CurrentEvent, System.Data.IDbTransaction Trans)
        {
            return _DataAccess.SaveEvent(CurrentEvent, Trans);
        }

        /// <summary>
        /// Calls the DataAccess objects to update data for an Event.
        /// </summary>
        /// <param name="EventID">The primary key of the Event record.</param>
        /// <param name="NodeID">Primary ID for the node</param>
        /// <param name="EventDateTime">Event Date/Time</param>
        /// <param name="EventDescription">Event description</param>
        /// <returns>True when successful.</returns>
        public bool UpdateEvent(int EventID, int NodeID, DateTime EventDateTime, string EventDescription)
        {
            // Status and NarrativeId are left at 0 on the object passed to the data layer.
            Event tmpEvent = new Event();

            tmpEvent.EventID = EventID;
            tmpEvent.NodeID = NodeID;
            tmpEvent.EventDateTime = EventDateTime;
            tmpEvent.EventDescription = EventDescription;

            return _DataAccess.UpdateEvent(tmpEvent);
        }

        public bool UpdateEvent(Event CurrentEvent, System.Data.IDbTransaction Trans)
        {
            return _DataAccess.UpdateEvent(CurrentEvent, Trans);
        }

        /// <summary>
        /// Calls the DataAccess objects to delete an Event record.
        /// </summary>
        public bool DeleteEvent(int EventID)
        {
            string isMessage;
            string isCaption;

            // Confirmation is asked with a modal dialog from this layer, so it must be called
            // where a message box can be shown.
            isMessage = _ResManager.GetString("String6", BLShared.CurrentUICulture);
            isCaption = _ResManager.GetString("String7", BLShared.CurrentUICulture);
            if(MessageBox.Show(isMessage, isCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {

                return _DataAccess.DeleteEvent(EventID);
            }
            // False here means the user declined, and no data access happens.
            return false;
        }

        /// <summary>
        /// Restores Event data to an existing node
        /// </summary>
        public bool RestoreEvents(int NodeID, List<Event> Events, System.Data.IDbTransaction Trans, Statistics Counter, bool InsertOnly)
        {
            // An empty list does nothing and still returns true.
            for (int i = 0; i < Events.Count; ++i)
            {
                // Overwrites NodeID on the caller's Event objects, so after the call the list
                // refers to the target node.
                Events[i].NodeID = NodeID;
                // A match is by node and exact EventDateTime, not by EventID.
                if (_DataAccess.IsEventExists(NodeID, Events[i].EventDateTime))
                {
                    // With InsertOnly, existing events are left untouched.
                    if (!InsertOnly)
                    {
                        // The matched event is updated under its own id, not the backup's.
                        Events[i].EventID = _DataAccess.GetEvents(NodeID).Find(e => e.EventDateTime == Events[i].EventDateTime).EventID;
                        UpdateEvent(Events[i], Trans);
                    }
                }
                else
                {
                    SaveEvent(Events[i], Trans);
                    // Only inserts are counted; updates do not change Counter.
                    Counter.NewEvents++;
                }
            }
            // The loop does not look at the save and update results, so reaching here always
            // returns true.
            return true;
        }

        /// <summary>
        /// Retrieves the event with the specified ID
        /// </summary>
        /// <param name="EventID">Primary ID of the Event</param>
        /// <returns>The Event.</returns>
        public Event RetrieveEvent(int EventID)
        {
            return _DataAccess.GetEvent(EventID);
        }

        /// <summary>
        /// Retrieves all the event data for the node.
        /// </summary>
        /// <returns>List containing Event data.</returns>
        public List<Event> RetrieveEvents(int NodeID)
        {
            return _DataAccess.GetEvents(NodeID);
        }

        /// <summary>
        /// Retrieves events for the specified filter.
        /// </summary>
        public List<Event> RetrieveEvents(int NodeID, string Filter)
        {
            return _DataAccess.GetEvents(NodeID, Filter);
        }

        //returns all Event objects based on the nodeid
        public List<Event> RetrieveEvents(int NodeID, List<Event> AllNodeEvents)
        {
            // Returns new Event objects, so edits to the result do not reach AllNodeEvents.
            List<Event> Events = new List<Event>();
            try
            {
                // A null AllNodeEvents throws here and is rethrown. No match gives an empty list.
                List<Event> _Events = AllNodeEvents.FindAll(
                    delegate(Event n) { return n.NodeID == NodeID; });

                Event _Event = null;
                foreach (Event item in _Events)
                {
                    // Only ID, node, date and description are copied. Status and NarrativeId stay
                    // 0, so the display suffix of these copies is always "(M)".
                    _Event = new Event();
                    _Event.EventID = item.EventID;
                    _Event.NodeID = item.NodeID;
                    _Event.EventDateTime = item.EventDateTime;
                    _Event.EventDescription = item.EventDescription;
                    Events.Add(_Event);
                }
                return Events;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // returns a simple list of EventViews for the nodeID
        public List<EventView> RetrieveEventViews(int NodeID)
        {
            List<EventView> _EventView = new List<EventView>();
            List<Event> _Events = _DataAccess.GetEventsByDate(NodeID);
            for (int i = 0; i < _Events.Count; i++)
            {
                EventView _EventViewItem = new EventView();
                _EventViewItem.NodeID = _Events[i].NodeID;
                _EventViewItem.EventID = _Events[i].EventID;
                // Day first with a 24-hour clock. In a custom format "/" and ":" are the culture's
                // separators, so PCCulture decides the characters shown.
                _EventViewItem.EventDateTime = String.Format(BLShared.PCCulture, "{0:dd/MM/yyyy HH:mm:ss}", _Events[i].EventDateTime);
                _EventViewItem.EventDescription = _Events[i].EventDescriptionToDisplay;
                _EventView.Add(_EventViewItem);
            }
            return _EventView;
        }

        /// <summary>
        /// Retrieves all the event data.
        /// </summary>
        /// <returns>List containing Event data.</returns>
        public List<Event> RetrieveAllEvents()
        {
            return _DataAccess.GetAllEvents();
        }

        /// <summary>
        /// Retrieves events for the specified nodes.
        /// </summary>
        public List<Event> RetrieveEvents(String[] NodeIDs)
        {
            return _DataAccess.GetEvents(NodeIDs);
        }

        #region Last event and event count
        /// <summary>
        /// Determines whether the last event of the node has the specified message.
        /// </summary>
        public bool IsLastEvent(int NodeID, string message)
        {
            return _DataAccess.IsLastEvent(NodeID, message);
        }

        /// <summary>
        /// Gets the number of events for the specified node.
        /// </summary>
        public int GetEventCount(int NodeID, string message)
        {
            return _DataAccess.GetEventCount(NodeID, message);
        }
        #endregion Last event and event count
        #endregion

        /// <summary>
        /// Numbered from 1 in declaration order, so Vacuum_leak is 19 and 0 has no name. Inserting
        /// or reordering members changes the numbers of every member after it.
        /// </summary>
        public enum EventMessages : int
        {
            Lubrication_needed = 1,
            Lubrication_NOT_needed,
            Safety_Risk,
            Defective_fitting_line,
            Oil_level,
            Over_greased,
            Asset_not_in_operation,
            Abnormal_vibration,
            Abnormal_temperature,
            Abnormal_noise,
            Electrical_defect,
            Fixation_defect,
            Belt_wea,
            Coupling_wear,
            Defective_operation,
            Leakage,
            Air_leak,
            Steam_leak,
            Vacuum_leak
        }
    }
}
