using System;
using System.Collections.Generic;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// A measurement point of the tree (a node of tbl_mast_nodes with its CategoryDetail).
    /// </summary>
    public class MeasurementNode
    {
        public int? NodeID { get; set; }
        public string NodeName { get; set; }
        public int? ParentID { get; set; }
        public int? NodeOrder { get; set; }
        public CategoryDetail CategoryDetail { get; set; }

        /// <summary>
        /// The point's identity for the dialog that edits it.
        /// </summary>
        public Guid m_guid = Guid.NewGuid();

        private List<Alarm.Alarm> _AttachedAlarms;

        /// <summary>
        /// The alarms attached to the point, read from the database when first asked for.
        /// </summary>
        public List<Alarm.Alarm> AttachedAlarms
        {
            get
            {
                if (_AttachedAlarms == null)
                    _AttachedAlarms = NodeID.HasValue ? new Alarm.AlarmBusinessLogic().RetrieveAttachedAlarms(NodeID.Value) : new List<Alarm.Alarm>();
                return _AttachedAlarms;
            }
            set { _AttachedAlarms = value; }
        }

        /// <summary>
        /// The level of the point's newest reading against its alarms; null when not graded.
        /// </summary>
        public Alarm.AlarmLevel AlarmLevel { get; set; }

        private SensorBusinessLogic.SensorGroups SensorGroup
        {
            get { return CategoryDetail.CategorySensor.SensorGroupType; }
        }

        public bool IsExtended
        {
            get { return CategoryDetail.CategorySensor.IsExtended; }
        }

        public bool IsUltraSonic
        {
            get { return SensorGroup == SensorBusinessLogic.SensorGroups.Ultrasound_Basic || SensorGroup == SensorBusinessLogic.SensorGroups.Ultrasound_Extended; }
        }

        public bool IsTemperature
        {
            get { return SensorGroup == SensorBusinessLogic.SensorGroups.Tempreture; }
        }

        /// <summary>
        /// A static reading of the LubeSense sensor.
        /// </summary>
        public bool IsLubeSenseStatic
        {
            get { return CategoryDetail.CategorySensor.IsLubeSense && !IsExtended; }
        }

        public override string ToString()
        {
            return NodeName;
        }
    }

    /// <summary>
    /// The root of one database of the tree.
    /// </summary>
    public class DatabaseNode
    {
        public int? NodeID { get; set; }
        public string NodeName { get; set; }
        public int? NodeOrder { get; set; }

        /// <summary>
        /// The operators attached to the database (the handheld's, at its download).
        /// </summary>
        public List<Operator.Operator> Operators { get; set; }

        /// <summary>
        /// The nodes below the root, parents before children (NodeBusinessLogic.RetrieveEntireDatabase).
        /// </summary>
        public List<Views.TreeView.NodeView> Nodes { get; set; }

        /// <summary>
        /// The measurement points among Nodes, with their settings.
        /// </summary>
        public List<MeasurementNode> Categories { get; set; }

        public override string ToString()
        {
            return NodeName;
        }
    }
}
