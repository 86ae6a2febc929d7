using System;
using System.Collections.Generic;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// The measurement points with their attached alarms and alarm level.
    /// </summary>
    public partial class NodeBusinessLogic
    {
        /// <summary>
        /// The points graded so far, by node id, with their attached alarms and alarm level.
        /// </summary>
        private static Dictionary<int, MeasurementNode> _AlarmCategories = new Dictionary<int, MeasurementNode>();

        /// <summary>
        /// The point with its sensor, attached alarms and alarm level (graded when first asked for).
        /// </summary>
        public static MeasurementNode RetrieveAlarmCategory(int CategoryID)
        {
            MeasurementNode category;
            if (_AlarmCategories.TryGetValue(CategoryID, out category))
                return category;
            category = new MeasurementNode();
            category.NodeID = CategoryID;
            category.CategoryDetail = new CategoryDetail();
            category.CategoryDetail.CategoryID = CategoryID;
            NodeDataAccess dataAccess = new NodeDataAccess();
            category.CategoryDetail.CategorySensor = new SensorBusinessLogic().RetrieveSensor(dataAccess.RetrieveCategorySoftID(CategoryID).ToString());
            Views.TreeView.NodeView node = new NodeBusinessLogic().RetrieveNode(CategoryID);
            category.NodeName = node.NodeName;
            category.ParentID = node.ParentID;
            category.NodeOrder = node.NodeOrder;
            _AlarmCategories[CategoryID] = category;
            Measurement.MeasurementBusinessLogic.RefreshAlarmLevel(CategoryID);
            return category;
        }

        /// <summary>
        /// Reads the point's attached alarms again (after they changed).
        /// </summary>
        public static void RefreshAlarm(int CategoryID)
        {
            RetrieveAlarmCategory(CategoryID).AttachedAlarms = new Alarm.AlarmBusinessLogic().RetrieveAttachedAlarms(CategoryID);
        }

        /// <summary>
        /// True when every point has the same sensor, so that one alarm can serve them all.
        /// </summary>
        public bool CategoriesAttachWithSameSensor(string[] CategoryIDs)
        {
            object firstSoftID = null;
            foreach (string categoryID in CategoryIDs)
            {
                object softID = _DataAccess.RetrieveCategorySoftID(Convert.ToInt32(categoryID));
                if (softID == null || (firstSoftID != null && !firstSoftID.Equals(softID)))
                    return false;
                firstSoftID = softID;
            }
            return firstSoftID != null;
        }

        /// <summary>
        /// The alarms attached to any of the nodes, each once.
        /// </summary>
        public List<Alarm.Alarm> RetrieveAttachedAlarms(string[] NodeIDs)
        {
            List<Alarm.Alarm> alarms = new List<Alarm.Alarm>();
            Alarm.AlarmBusinessLogic alarmBL = new Alarm.AlarmBusinessLogic();
            foreach (string nodeID in NodeIDs)
                foreach (Alarm.Alarm alarm in alarmBL.RetrieveAttachedAlarms(Convert.ToInt32(nodeID)))
                    if (!alarms.Exists(a => a.AlarmID == alarm.AlarmID))
                        alarms.Add(alarm);
            return alarms;
        }
    }
}
