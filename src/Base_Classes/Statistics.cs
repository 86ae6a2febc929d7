namespace UltraWave_Suite.Base_Classes
{
    /// <summary>
    /// Summarizes the number and type of database items that have been verified, were missing and that have been inserted
    /// </summary>
    public class Statistics
    {
        /// <summary>
        /// Counts of newly inserted items per type; all start at zero and are replaced, not added
        /// to, on set.
        /// </summary>
        public int NewCategories
        {
            set { _Categories = value; }
            get { return _Categories; }
        }

        public string SoftIDMissing
        {
            // Each assignment appends a newline and the value instead of replacing, so the text
            // starts with a newline and grows with every set; there is no way to clear it through
            // this property.
            set { _SoftIDMissing += "\n" + value; }
            get { return _SoftIDMissing; }
        }

        public int NewAlarms
        {
            set { _Alarms = value; }
            get { return _Alarms; }
        }

        public int NewOperators
        {
            set { _Operators = value; }
            get { return _Operators; }
        }

        public int NewGreaseTypes
        {
            set { _GreaseTypes = value; }
            get { return _GreaseTypes; }
        }

        public int NewBearingTypes
        {
            set { _BearingTypes = value; }
            get { return _BearingTypes; }
        }

        public int NewGreaseGunTypes
        {
            set { _GreaseGunTypes = value; }
            get { return _GreaseGunTypes; }
        }

        public int NewSurveys
        {
            set { _Surveys = value; }
            get { return _Surveys; }
        }

        public int NewMeasurements
        {
            set { _Measurements = value; }
            get { return _Measurements; }
        }

        public int NewEvents
        {
            set { _Events = value; }
            get { return _Events; }
        }

        public int NewRescueNodes
        {
            set { _RescueNodes = value; }
            get { return _RescueNodes; }
        }

        /// <summary>
        /// Unlike SoftIDMissing, a set here replaces the previous text.
        /// </summary>
        public string DeletedNodeNames
        {
            set { _DeletedNodeNames = value; }
            get { return _DeletedNodeNames; }
        }

        private int _Categories = 0;
        private int _Alarms = 0;
        private int _Operators = 0;
        private int _GreaseTypes = 0;
        private int _GreaseGunTypes = 0;
        private int _Surveys = 0;
        private int _Measurements = 0;
        private int _Events = 0;
        private int _RescueNodes = 0;
        private int _BearingTypes = 0;
        private string _SoftIDMissing = string.Empty;   
        private string _DeletedNodeNames = string.Empty;
    
    }
}
