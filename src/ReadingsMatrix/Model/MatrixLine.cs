using System;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.ReadingsMatrix.Model
{
    /// <summary>
    /// Represents a predefined 'Matrix Line' which is a set of a limited number of indicators for a measurement. </summary>
    public class MatrixLine
    {
        #region 'Fields'

        private MeasurementNode measurementNode;
        /// <summary>
        /// The five slots are independent and may be null in any combination; every method below
        /// tests each slot for null before use.
        /// </summary>
        private IndicatorMatrix indicator1;
        private IndicatorMatrix indicator2;
        private IndicatorMatrix indicator3;
        private IndicatorMatrix indicator4;
        private IndicatorMatrix indicator5;

        #endregion

        /// <summary>
        /// Constructor of 'Matrix Line'. 'Measurement' relationship is mandatory. </summary>
        /// <param name="Measurement">
        /// A 'Measurement' instance to be included in the 'Matrix Line'.</param>
        public MatrixLine(MeasurementNode Measurement)
        {
            // No null check is made, so a line can be built without a measurement despite the
            // summary calling the relationship mandatory.
            measurementNode = Measurement;
            
        }

        #region 'Properties'
        /// <summary>
        /// Get or set the 'Measurement' associated to the 'Matrix Line'.</summary>
        public MeasurementNode Measurement
        {
            get
            {
                return measurementNode;
            }
            set
            {
                measurementNode = value;
            }
        }

        /// <summary>
        /// The 1st indicator in the 'Matrix Line'. May be 'null'. </summary>
        public IndicatorMatrix Indicator1
        {
            get
            {
                return indicator1;
            }
            set
            {
                indicator1 = value;
            }
        }

        /// <summary>
        /// The 2st indicator in the 'Matrix Line'. May be 'null'. </summary>
        public IndicatorMatrix Indicator2
        {
            get
            {
                return indicator2;
            }
            set
            {
                indicator2 = value;
            }
        }

        /// <summary>
        /// The 3st indicator in the 'Matrix Line'. May be 'null'. </summary>
        public IndicatorMatrix Indicator3
        {
            get
            {
                return indicator3;
            }
            set
            {
                indicator3 = value;
            }
        }

        /// <summary>
        /// The 4st indicator in the 'Matrix Line'. May be 'null'. </summary>
        public IndicatorMatrix Indicator4
        {
            get
            {
                return indicator4;
            }
            set
            {
                indicator4 = value;
            }
        }

        /// <summary>
        /// The 5st indicator in the 'Matrix Line'. May be 'null'. </summary>
        public IndicatorMatrix Indicator5
        {
            get
            {
                return indicator5;
            }
            set
            {
                indicator5 = value;
            }
        }
        #endregion

        #region 'Methods'
        /// <summary>
        /// Retrieve the value associated with an indicator among 5 ones depending on its trigger field. </summary>
        /// <param name="IndicatorFieldOnTrigger">
        /// The indicator's field attribute used on an execution. </param>
        /// <returns>
        /// The value of the indicator if defined. </returns>
        public double? GetValueOfIndicator(AlarmBusinessLogic.FieldsOnTrigger IndicatorFieldOnTrigger)
        {
            // Indicators are checked in slot order 1 to 5 and the first match wins. If two slots
            // share a trigger field, the later one is never read. Empty slots are skipped.
            if (indicator1 != null && indicator1.IndicatorTriggerField == IndicatorFieldOnTrigger) {
                return indicator1.IndicatorValue;
            } else if (indicator2 != null && indicator2.IndicatorTriggerField == IndicatorFieldOnTrigger) {
                return indicator2.IndicatorValue;
            } else if (indicator3 != null && indicator3.IndicatorTriggerField == IndicatorFieldOnTrigger) {
                return indicator3.IndicatorValue;
            } else if (indicator4 != null && indicator4.IndicatorTriggerField == IndicatorFieldOnTrigger) {
                return indicator4.IndicatorValue;
            } else if (indicator5 != null && indicator5.IndicatorTriggerField == IndicatorFieldOnTrigger) {
                return indicator5.IndicatorValue;
            }
            
            // Returned both when no slot matches the trigger field and, because IndicatorValue is
            // returned as it is, it cannot be told apart from a matching indicator whose value is
            // null.
            return null;
        }

        /// <summary>
        /// Assign an alarm level to an indicator the matrix for a given trigger field. </summary>
        /// <param name="IndicatorFieldOnTrigger">
        /// The indicator's field attribute used on an execution. </param>
        /// <param name="Level">
        /// The alarm level assigned to the indicator. </param>
        /// <seealso cref="AlarmLevel"/>
        public void SetAlarmLevelOfIndicator(AlarmBusinessLogic.FieldsOnTrigger IndicatorFieldOnTrigger, AlarmLevel Level)
        {
            // Only the first indicator whose trigger field matches receives the level; a duplicate
            // in a later slot keeps its previous level. If nothing matches, the call does nothing
            // and reports nothing.
            if (indicator1 != null && indicator1.IndicatorTriggerField == IndicatorFieldOnTrigger) {
                indicator1.IndicatorAlarmLevel = Level;
            }
            else if (indicator2 != null && indicator2.IndicatorTriggerField == IndicatorFieldOnTrigger) {
                indicator2.IndicatorAlarmLevel = Level;
            }
            else if (indicator3 != null && indicator3.IndicatorTriggerField == IndicatorFieldOnTrigger) {
                indicator3.IndicatorAlarmLevel = Level;
            }
            else if (indicator4 != null && indicator4.IndicatorTriggerField == IndicatorFieldOnTrigger) {
                indicator4.IndicatorAlarmLevel = Level;
            }
            else if (indicator5 != null && indicator5.IndicatorTriggerField == IndicatorFieldOnTrigger) {
                indicator5.IndicatorAlarmLevel = Level;
            }
        }

        /// <summary>
        /// Retrieve the highest alarm level among all the indicators of the row. </summary>
        /// <returns>
        /// The highest alarm level among the indicators of the row. </returns>
        public AlarmLevel GetMatrixLineLevel()
        {
            // Stays null when no indicator has a level set, so a line with five null indicators,
            // or with indicators that have no level yet, returns null rather than a default level.
            AlarmLevel currentAlarmLevel = null;
            AlarmBusinessLogic businessService = new AlarmBusinessLogic();
            // Holds the largest GetHashCode() value seen so far; it is compared as a number and
            // later turned back into an AlarmLevel through RetrieveAlarmLevel, so the ordering of
            // levels depends on what GetHashCode returns for AlarmLevel.
            int? alarmLevelLabel = null;

            //Retrieve the highest alarm level among the alarm levels applied to the 5 indicators
            if (indicator1 != null && indicator1.IndicatorAlarmLevel != null) {
                // The first indicator that has a level seeds the running maximum; later ones
                // replace it only when strictly greater, so on equal values the earlier
                // indicator's value is kept.
                if (alarmLevelLabel == null) {
                    alarmLevelLabel = indicator1.IndicatorAlarmLevel.GetHashCode();
                }
                else {
                    if (indicator1.IndicatorAlarmLevel.GetHashCode() > alarmLevelLabel){
                        alarmLevelLabel = indicator1.IndicatorAlarmLevel.GetHashCode();
                    }
                }
            }

            if (indicator2 != null && indicator2.IndicatorAlarmLevel != null) {
                if (alarmLevelLabel == null) {
                    alarmLevelLabel = indicator2.IndicatorAlarmLevel.GetHashCode();
                }
                else {
                    if (indicator2.IndicatorAlarmLevel.GetHashCode() > alarmLevelLabel) {
                        alarmLevelLabel = indicator2.IndicatorAlarmLevel.GetHashCode();
                    }
                }
            }

            if (indicator3 != null && indicator3.IndicatorAlarmLevel != null) {
                if (alarmLevelLabel == null) {
                    alarmLevelLabel = indicator3.IndicatorAlarmLevel.GetHashCode();
                }
                else {
                    if (indicator3.IndicatorAlarmLevel.GetHashCode() > alarmLevelLabel) {
                        alarmLevelLabel = indicator3.IndicatorAlarmLevel.GetHashCode();
                    }
                }
            }

            if (indicator4 != null && indicator4.IndicatorAlarmLevel != null) {
                if (alarmLevelLabel == null) {
                    alarmLevelLabel = indicator4.IndicatorAlarmLevel.GetHashCode();
                }
                else {
                    if (indicator4.IndicatorAlarmLevel.GetHashCode() > alarmLevelLabel) {
                        alarmLevelLabel = indicator4.IndicatorAlarmLevel.GetHashCode();
                    }
                }
            }

            if (indicator5 != null && indicator5.IndicatorAlarmLevel != null) {
                if (alarmLevelLabel == null) {
                    alarmLevelLabel = indicator5.IndicatorAlarmLevel.GetHashCode();
                }
                else {
                    if (indicator5.IndicatorAlarmLevel.GetHashCode() > alarmLevelLabel) {
                        alarmLevelLabel = indicator5.IndicatorAlarmLevel.GetHashCode();
                    }
                }
            }

            // The lookup runs only when at least one level was found, so RetrieveAlarmLevel is
            // never called with a missing value.
            if (alarmLevelLabel != null) {
                // The chosen level is rebuilt from its number instead of returning the indicator's
                // own instance. Example: indicators with levels giving 2, 5 and 3 yield
                // RetrieveAlarmLevel(5).
                currentAlarmLevel = businessService.RetrieveAlarmLevel(Convert.ToInt32(alarmLevelLabel));
            }
            return currentAlarmLevel;
        }
#endregion
    }
}
