using System.Collections.Generic;
using System.Linq;
using UltraWave_Suite.Node;
using UltraWave_Suite.ReadingsMatrix;
using UltraWave_Suite.ReadingsMatrix.Model;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// The readings of every point kept in memory for the readings matrix and the alarm levels.
    /// </summary>
    public partial class MeasurementBusinessLogic
    {
        private static Dictionary<int, List<MeasurementBase>> _MeasurementViews = new Dictionary<int, List<MeasurementBase>>();

        /// <summary>
        /// The readings of every measurement point; a point not read yet is read on the way.
        /// </summary>
        private static IEnumerable<MeasurementBase> _Measurements
        {
            get
            {
                foreach (int categoryID in new NodeDataAccess().RetrieveAllCategoryIDs())
                    if (!_MeasurementViews.ContainsKey(categoryID))
                        RefershMeasurementViews(categoryID);
                return _MeasurementViews.Values.SelectMany(m => m).ToList();
            }
        }

        /// <summary>
        /// Reads the point's readings again (after readings or alarms of it changed).
        /// </summary>
        public static void RefershMeasurementViews(int CategoryID)
        {
            _MeasurementViews[CategoryID] = new MeasurementBusinessLogic(CategoryID).RetrieveMeasurements(true, false, false, false);
        }

        public static bool MeasurementAvailable(int CategoryID)
        {
            return _Measurements.Any(m => m.CategoryID == CategoryID);
        }

        /// <summary>
        /// Grades the point's newest reading against its alarms (read again) again and keeps the level on the
        /// point (NodeBusinessLogic.RetrieveAlarmCategory); null when it has no reading.
        /// </summary>
        public static void RefreshAlarmLevel(int CategoryID)
        {
            MeasurementNode category = NodeBusinessLogic.RetrieveAlarmCategory(CategoryID);
            category.AttachedAlarms = null;
            List<MatrixLine> lines = ReadingsMatrixBusinessLogic.GetMatrixLinesWithAlarmLevels(new List<MeasurementNode> { category });
            // A reading that passes none of the alarms (or a point without alarms) is Normal.
            if (lines.Count == 0 || lines[0].Indicator1 == null)
                category.AlarmLevel = null;
            else
                category.AlarmLevel = lines[0].GetMatrixLineLevel() ?? new Alarm.AlarmBusinessLogic().RetrieveAlarmLevel((int)Alarm.AlarmBusinessLogic.AlarmLevels.Normal);
        }

        /// <summary>
        /// The value of the reading before the newest one, for the checked field.
        /// </summary>
        public static double? OneBeforeLastMeasurementValue(int MeasureNodeID, SensorBusinessLogic.SensorGroups SensorGroup, Alarm.AlarmBusinessLogic.FieldsOnTrigger CheckingField, IEnumerable<MeasurementBase> MeasurementsCache)
        {
            MeasurementBase oneBeforeLast = (MeasurementsCache ?? _Measurements).Where(mb => mb.CategoryID == MeasureNodeID).OrderByDescending(mb => mb.MeasuredDateTime).Skip(1).FirstOrDefault();
            if (oneBeforeLast == null)
                return null;
            return MaximumMeasurementValue(MeasureNodeID, SensorGroup, CheckingField, null, new List<MeasurementBase> { oneBeforeLast });
        }
    }
}
