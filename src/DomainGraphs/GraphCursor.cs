/*
 * Holds one graph cursor's placement as plain data: the position record, node and measurement it
 * belongs to, its cursor type, time value and comment. Nothing is validated, and every property
 * reads and writes its field directly.
 */
namespace UltraWave_Suite.DomainGraphs
{
    public class GraphCursor
    {
        /// <summary>
        /// These stay null until assigned, so an unset ID can be told apart from an ID of zero.
        /// </summary>
        private int? _CursorPositionID, _NodeID, _MeasurementID;
        private DomainGraphBusinessLogic.CursorTypes _CursorType;
        private double? _CursorTimeValue;
        private string _CursorComment = string.Empty;

        /// <summary>
        /// Leaves CursorType at the enum's zero value.
        /// </summary>
        public GraphCursor() { }

        public GraphCursor(DomainGraphBusinessLogic.CursorTypes CursorType)
        {
            _CursorType = CursorType;
        }

        public int? CursorPositionID
        {
            get { return _CursorPositionID; }
            set { _CursorPositionID = value; }
        }

        public int? NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }

        public int? MeasurementID
        {
            get { return _MeasurementID; }
            set { _MeasurementID = value; }
        }

        public DomainGraphBusinessLogic.CursorTypes CursorType
        {
            get { return _CursorType; }
            set { _CursorType = value; }
        }

        public double? CursorTimeValue
        {
            get { return _CursorTimeValue; }
            set { _CursorTimeValue = value; }
        }

        public string CursorComment
        {
            get { return _CursorComment; }
            set { _CursorComment = value; }
        }
    }
}
