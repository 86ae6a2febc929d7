/*
 * Plain data holder for one sensor group: an ID that stays null until assigned, a name and unit
 * that start empty, a group type, and the list of its sensors. The list starts empty rather than
 * null, so callers can add to it at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UltraWave_Suite.Sensor
{
    public class SensorGroup
    {
        //******************ATTRIBUTE*****************
        private Nullable<int> _SensorGroupID = null;

        // Public Constructor.
        public SensorGroup()
        {
        }

        //******************PROPERTY*****************

        public Nullable<int> SensorGroupID
        {
            get { return _SensorGroupID; }
            set { _SensorGroupID = value; }
        }

        public String SensorGroupName
        {
            get { return _SensorGroupName; }
            set { _SensorGroupName = value; }
        }

        public String SensorGroupUnit
        {
            get { return _SensorGroupUnit; }
            set { _SensorGroupUnit = value; }
        }

        public SensorBusinessLogic.SensorGroups SensorGroupType
        {
            get { return _SensorGroupType; }
            set { _SensorGroupType = value; }
        }

        /// <summary>
        /// The setter replaces the whole list, so a list obtained earlier is no longer the group's
        /// list.
        /// </summary>
        public List<Sensor> Sensors
        {
            get { return _SensorList; }
            set { _SensorList = value; }
        }

        private String _SensorGroupName = string.Empty;
        private String _SensorGroupUnit = string.Empty;
        private SensorBusinessLogic.SensorGroups _SensorGroupType;
        private List<Sensor> _SensorList = new List<Sensor>();
    }
}
