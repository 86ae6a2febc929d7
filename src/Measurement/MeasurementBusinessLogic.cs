/*
 * Reduces the stored measurements of one measurement node either to a single maximum value for an
 * alarm field or to a list of readings-matrix lines for display. Both forms of
 * MaximumMeasurementValue first pick the records whose CategoryID matches the node, taken from a
 * caller-supplied cache or else from the shared _Measurements. Those records are ordered newest
 * first and trimmed by RecordCount, where 0 means only the oldest record. They then branch on the
 * sensor group, cast each record to that group's measurement type and read the fields that belong
 * to the group's trigger fields. The scalar form takes the maximum of one chosen field, while the
 * matrix form builds one line per record with values, trigger fields and units.
 */
using System; 
using System.Collections.Generic;
using System.Linq;

using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.ReadingsMatrix.Model;

namespace UltraWave_Suite.Measurement
{
   public partial class MeasurementBusinessLogic
   {
        /// <summary>
        /// This function compares the whole measurements and returns the most of each. Then depending on the Sensor Group, 
        /// returns the sufficient product.
        /// </summary>
        /// <param name="MeasureNodeID">Measurement Node ID.</param>
        /// <param name="SensorGroup">Sensor group.</param>
        /// <param name="CheckingField">If the sensor group is Basic Bulk sonic, then checking field is needed as an input paramater.</param>
        /// <param name="RecordCount">Number of last measurent records.</param>
        /// <returns></returns>
        public static double? MaximumMeasurementValue(int MeasureNodeID, SensorBusinessLogic.SensorGroups SensorGroup, Alarm.AlarmBusinessLogic.FieldsOnTrigger CheckingField, int? RecordCount, IEnumerable<MeasurementBase> MeasurementsCache = null)
        {
            // Every exception raised below, including a failed cast or a failed selector, is
            // rethrown as a GARRALIAException that carries only the original message.
            try
            {
                // MaxValue starts null and is returned unchanged when the branch for the sensor
                // group has no selector for CheckingField. For example, Humidity_Temperature with
                // USPeak yields null.
                double? MaxValue = null;
                IEnumerable<MeasurementBase> InputMeasurements;
                // Holds the node's records as chosen by RecordCount, before any type-specific
                // field is read; every branch below works only on this list.
                List<MeasurementBase> SelectedMeasurements = new List<MeasurementBase>();

                // If there are still nothing in the cache, then step to _Measurements,
                // Else, use cache
                if (MeasurementsCache != null)
                    InputMeasurements = MeasurementsCache;
                else
                    InputMeasurements = _Measurements;


                // If record count is not specified, I must receive all the records
                if (RecordCount == null)
                {
                    // With RecordCount null, every record whose CategoryID equals MeasureNodeID is
                    // taken, newest MeasuredDateTime first. For example, records at 09:00, 10:00
                    // and 11:00 all go in, so the maximum covers the node's full history.
                    foreach (MeasurementBase Meas in InputMeasurements.Where(mb => mb.CategoryID == MeasureNodeID).OrderByDescending(mb => mb.MeasuredDateTime))
                        SelectedMeasurements.Add(Meas);
                }
                // if it's 0, then return the first record, the starting value that relative alarms measure from
                else if (RecordCount == 0)
                {
                    // RecordCount 0 sorts ascending and takes one record, so only the oldest is
                    // kept; with the 09:00, 10:00 and 11:00 records that is the 09:00 one.
                    foreach (MeasurementBase Meas in InputMeasurements.Where(mb => mb.CategoryID == MeasureNodeID).OrderBy(mb => mb.MeasuredDateTime).Take(1))
                        SelectedMeasurements.Add(Meas);
                }
                // Else, it's the specified count
                else
                {
                    // A positive count keeps the newest records: RecordCount 2 on those three
                    // gives 11:00 and 10:00. A count larger than the history returns all matching
                    // records, and Take with a negative count yields none.
                    foreach (MeasurementBase Meas in InputMeasurements.Where(mb => mb.CategoryID == MeasureNodeID).OrderByDescending(mb => mb.MeasuredDateTime).Take(RecordCount.Value))
                        SelectedMeasurements.Add(Meas);
                }


                // Unknown and Ultrasound_Basic are handled exactly like Acoustic_Basic, so an unclassified sensor is
                // read as a basic acoustic measurement.
                if(SensorGroup == SensorBusinessLogic.SensorGroups.Unknown || SensorGroup == SensorBusinessLogic.SensorGroups.Acoustic_Basic || SensorGroup == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {

                    // Each record is converted with as, so a record that is not a BasicMeasurement
                    // enters this list as null. Reading a field from it then throws
                    // NullReferenceException, which the catch turns into a GARRALIAException; the
                    // humidity and accelerometer branches follow the same pattern.
                    List<BasicMeasurement> SelectedBasicMeasurements = new List<BasicMeasurement>();
                    foreach (MeasurementBase SelectedMeasurement in SelectedMeasurements)
                        SelectedBasicMeasurements.Add(SelectedMeasurement as BasicMeasurement);

                    // CheckingField picks the property to maximise. USRMS reads
                    // MeasuredPrimeValue, USMaxRMS reads MeasuredPeakValue, USPeak reads
                    // RealPeakValue and USCrestFactor reads CrestFactor; any other field leaves
                    // MaxValue null.
                    if (CheckingField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.USRMS)
                        MaxValue = SelectedBasicMeasurements.Select(m => m.MeasuredPrimeValue).Max();
                    else if (CheckingField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS)
                        MaxValue = SelectedBasicMeasurements.Select(m => m.MeasuredPeakValue).Max();
                    else if (CheckingField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.USPeak)
                        MaxValue = SelectedBasicMeasurements.Select(m => m.RealPeakValue).Max();
                    else if (CheckingField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor)
                        MaxValue = SelectedBasicMeasurements.Select(m => m.CrestFactor).Max();

                }
                else if (SensorGroup == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                {

                    // Humidity records are converted to HumidityMeasurement. Dry compares
                    // MeasuredPrimeValue and RelativeHumidity compares
                    // MeasuredRelativeHumidityValue.
                    List<HumidityMeasurement> SelectedHMMeasurements = new List<HumidityMeasurement>();
                    foreach (MeasurementBase SelectedMeasurement in SelectedMeasurements)
                        SelectedHMMeasurements.Add(SelectedMeasurement as HumidityMeasurement);

                    if (CheckingField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry)
                        MaxValue = SelectedHMMeasurements.Select(m => m.MeasuredPrimeValue).Max();
                    else if (CheckingField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity)
                        MaxValue = SelectedHMMeasurements.Select(m => m.MeasuredRelativeHumidityValue).Max();
                }
                else if (SensorGroup == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                {

                    List<AcceleroStaticMeasurement> SelectedAcceleroMeasurements = new List<AcceleroStaticMeasurement>();
                    foreach (MeasurementBase SelectedMeasurement in SelectedMeasurements)
                        SelectedAcceleroMeasurements.Add(SelectedMeasurement as AcceleroStaticMeasurement);

                    // For accelerometer records, RMSAcceleration maps to MeasuredPrimeValue,
                    // PeakAcceleration to RealPeakValue, RMSSpeed to Speed and
                    // CrestFactorAcceleration to CrestFactor. Values are compared as stored,
                    // without the unit conversion that the matrix overload applies.
                    if (CheckingField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration)
                        MaxValue = SelectedAcceleroMeasurements.Select(m => m.MeasuredPrimeValue).Max();
                    else if (CheckingField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                        MaxValue = SelectedAcceleroMeasurements.Select(m => m.RealPeakValue).Max();
                    else if (CheckingField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                        MaxValue = SelectedAcceleroMeasurements.Select(m => m.Speed).Max();
                    else if (CheckingField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration)
                        MaxValue = SelectedAcceleroMeasurements.Select(m => m.CrestFactor).Max();
                    
                }
                else
                {
                    // Every other sensor group, such as MassFlow, RPM or Tempreture, is compared
                    // on MeasuredPrimeValue read from the base type. CheckingField is ignored here
                    // and no cast is made.
                    MaxValue = SelectedMeasurements.Select(m => m.MeasuredPrimeValue).Max();
                }



                return MaxValue;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "MaximumMeasurementValue(int MeasureNodeID, SensorBusinessLogic.SensorGroups SensorGroup, Alarm.AlarmBusinessLogic.FieldsOnTrigger CheckingField, int? RecordCount)");
            }
        }

        /// <summary>
        /// This function compares the whole measurements and returns the most of each. Then depending on the Sensor Group, 
        /// returns the sufficient product.
        /// </summary>
        /// <param name="Measurement">Measurement Node.</param>
        /// <param name="SensorGroup">Sensor group.</param>
        /// <param name="RecordCount">Number of last measurent records.</param>
        /// <returns></returns>
        public static List< MatrixLine> MaximumMeasurementValue(MeasurementNode Measurement, SensorBusinessLogic.SensorGroups SensorGroup, int? SensorGroupId, int? RecordCount)
        {
            // Forwards with a null cache, so the records come from the shared _Measurements rather
            // than from a caller-supplied sequence.
            return MaximumMeasurementValue(Measurement, SensorGroup, SensorGroupId, RecordCount, null);
        }

        /// <summary>
        /// This function compares the whole measurements and returns the most of each. Then depending on the Sensor Group, 
        /// returns the sufficient product.
        /// </summary>
        /// <param name="Measurement">Measurement Node.</param>
        /// <param name="SensorGroup">Sensor group.</param>
        /// <param name="RecordCount">Number of last measurent records.</param>
        /// <returns></returns>
        public static List<MatrixLine> MaximumMeasurementValue(MeasurementNode Measurement, SensorBusinessLogic.SensorGroups SensorGroup, int? SensorGroupId, int? RecordCount, IEnumerable<MeasurementBase> MeasurementsCache)
        {
            // Any failure below is rethrown as a GARRALIAException with only the original message.
            try
            {
                // Records are chosen from the same source and in the same way as in the scalar
                // overload: the cache if one is given, otherwise _Measurements.
                IEnumerable<MeasurementBase> InputMeasurements;
                List<MeasurementBase> SelectedMeasurements = new List<MeasurementBase>();
                // Each selected record becomes its own MatrixLine, in the order
                // SelectedMeasurements holds them. Values are not combined across records, so the
                // list is newest first except for RecordCount 0.
                List<MatrixLine> DisplayingMatrix = new List<MatrixLine>();
                // One SensorBusinessLogic instance serves every RetrieveSensorGroup unit lookup
                // made during this call.
                SensorBusinessLogic sp = new SensorBusinessLogic();


                // If there are still nothing in the cache, then step to _Measurements,
                // Else, use cache
                if (MeasurementsCache != null)
                    InputMeasurements = MeasurementsCache;
                else
                    InputMeasurements = _Measurements;


                // If record count is not specified, I must receive all the records
                if (RecordCount == null)
                {
                    foreach (MeasurementBase Meas in InputMeasurements.Where(mb => mb.CategoryID == Measurement.NodeID).OrderByDescending(mb => mb.MeasuredDateTime))
                        SelectedMeasurements.Add(Meas);
                }
                // if it's 0, then return the last record 
                else if (RecordCount == 0)
                {
                    // RecordCount 0 sorts ascending and keeps one record, the earliest by
                    // MeasuredDateTime, exactly as in the scalar overload.
                    foreach (MeasurementBase Meas in InputMeasurements.Where(mb => mb.CategoryID == Measurement.NodeID).OrderBy(mb => mb.MeasuredDateTime).Take(1))
                        SelectedMeasurements.Add(Meas);
                }
                // Else, it's the specified count
                else
                {
                    foreach (MeasurementBase Meas in InputMeasurements.Where(mb => mb.CategoryID == Measurement.NodeID).OrderByDescending(mb => mb.MeasuredDateTime).Take(RecordCount.Value))
                        SelectedMeasurements.Add(Meas);
                }


                // Unknown, Acoustic_Basic and Ultrasound_Basic share one layout of four
                // indicators, plus a fifth grease indicator when the node is lube-sense static.
                if (SensorGroup == SensorBusinessLogic.SensorGroups.Unknown || SensorGroup == SensorBusinessLogic.SensorGroups.Acoustic_Basic || SensorGroup == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    foreach (MeasurementBase SelectedMeasurement in SelectedMeasurements)
                    {
                        // Every line is built from the same MeasurementNode, so all lines in the
                        // result refer to this node.
                        MatrixLine MatLn = new MatrixLine(Measurement);
                        BasicMeasurement BMeasurement = SelectedMeasurement as BasicMeasurement;

                        MatLn.Indicator1 = new IndicatorMatrix();
                        MatLn.Indicator1.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.USRMS;
                        MatLn.Indicator1.IndicatorValue = BMeasurement.MeasuredPrimeValue;
                        // A null value stays null, and only a present value is rounded to one
                        // decimal; for example, 12.347 becomes 12.3.
                        if (MatLn.Indicator1.IndicatorValue != null)
                            MatLn.Indicator1.IndicatorValue = Math.Round((double)MatLn.Indicator1.IndicatorValue, 1);
                        // The unit comes from the sensor group looked up by SensorGroupId.
                        // Convert.ToInt32 turns a null SensorGroupId into 0, so the lookup is then
                        // made with id 0, and it is repeated for each indicator and each record.
                        MatLn.Indicator1.IndicatorUnit = sp.RetrieveSensorGroup((Convert.ToInt32(SensorGroupId))).SensorGroupUnit;

                        MatLn.Indicator2 = new IndicatorMatrix();
                        MatLn.Indicator2.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS;
                        MatLn.Indicator2.IndicatorValue = BMeasurement.MeasuredPeakValue;
                        if (MatLn.Indicator2.IndicatorValue != null)
                            MatLn.Indicator2.IndicatorValue = Math.Round((double)MatLn.Indicator2.IndicatorValue, 1);
                        MatLn.Indicator2.IndicatorUnit = sp.RetrieveSensorGroup((Convert.ToInt32(SensorGroupId))).SensorGroupUnit;

                        MatLn.Indicator3 = new IndicatorMatrix();
                        MatLn.Indicator3.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.USPeak;
                        MatLn.Indicator3.IndicatorValue = BMeasurement.RealPeakValue;
                        if (MatLn.Indicator3.IndicatorValue != null)
                            MatLn.Indicator3.IndicatorValue = Math.Round((double)MatLn.Indicator3.IndicatorValue, 1);
                        MatLn.Indicator3.IndicatorUnit = sp.RetrieveSensorGroup((Convert.ToInt32(SensorGroupId))).SensorGroupUnit;

                        MatLn.Indicator4 = new IndicatorMatrix();
                        MatLn.Indicator4.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor;
                        MatLn.Indicator4.IndicatorValue = BMeasurement.CrestFactor;
                        if (MatLn.Indicator4.IndicatorValue != null)
                            MatLn.Indicator4.IndicatorValue = Math.Round((double)MatLn.Indicator4.IndicatorValue, 1);
                        MatLn.Indicator4.IndicatorUnit = sp.RetrieveSensorGroup((Convert.ToInt32(SensorGroupId))).SensorGroupUnit;

                        // Grease quantity is added only when IsLubeSenseStatic is true. It is
                        // rounded to two decimals, so 3.456 becomes 3.46, and it uses the grease
                        // unit instead of the sensor group unit.
                        if (Measurement.IsLubeSenseStatic)
                        {
                            MatLn.Indicator5 = new IndicatorMatrix();
                            MatLn.Indicator5.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.GreaseQty;
                            MatLn.Indicator5.IndicatorValue = BMeasurement.GreaseQty;
                            if (MatLn.Indicator5.IndicatorValue != null)
                                MatLn.Indicator5.IndicatorValue = Math.Round((double)MatLn.Indicator5.IndicatorValue, 2);
                            MatLn.Indicator5.IndicatorUnit = SensorBusinessLogic.GreaseMeasureUnit();
                        }

                        DisplayingMatrix.Add(MatLn);


                    }
                        
                }
                else if (SensorGroup == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                {
                    foreach (MeasurementBase SelectedMeasurement in SelectedMeasurements)
                    {
                        MatrixLine MatLn = new MatrixLine(Measurement);
                        HumidityMeasurement HMeasurement = SelectedMeasurement as HumidityMeasurement;

                        MatLn.Indicator1 = new IndicatorMatrix();
                        MatLn.Indicator1.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry;
                        MatLn.Indicator1.IndicatorValue = ConvertTemperatureValue(Convert.ToDouble(HMeasurement.MeasuredPrimeValue), false);
                        MatLn.Indicator1.IndicatorUnit = SensorBusinessLogic.TemperatureMeasureUnit();

                        MatLn.Indicator2 = new IndicatorMatrix();
                        MatLn.Indicator2.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity;
                        // Relative humidity is shown as read, with no conversion or rounding.
                        MatLn.Indicator2.IndicatorValue = HMeasurement.MeasuredRelativeHumidityValue;
                        // The group's unit text is split on '-' and only the part before the first
                        // hyphen is used; for example, "A-B" gives "A", and a unit without a
                        // hyphen is used whole.
                        string[] meas= sp.RetrieveSensorGroup((Convert.ToInt32(SensorGroupId))).SensorGroupUnit.Split('-');
                        MatLn.Indicator2.IndicatorUnit = meas[0];
                       
                        DisplayingMatrix.Add(MatLn);
                    }
                        
                }
                else if (SensorGroup == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                {
                    foreach (MeasurementBase SelectedMeasurement in SelectedMeasurements)
                    {
                        MatrixLine MatLn = new MatrixLine(Measurement);
                        AcceleroStaticMeasurement AMeasurement = SelectedMeasurement as AcceleroStaticMeasurement;
                        
                        MatLn.Indicator1 = new IndicatorMatrix();
                        MatLn.Indicator1.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration;
                        MatLn.Indicator1.IndicatorValue = ConvertAccelerationValue(Convert.ToDouble(AMeasurement.MeasuredPrimeValue), false);
                        MatLn.Indicator1.IndicatorUnit = SensorBusinessLogic.AccelerationMeasureUnit();

                        MatLn.Indicator2 = new IndicatorMatrix();
                        MatLn.Indicator2.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration;
                        MatLn.Indicator2.IndicatorValue = ConvertAccelerationValue(Convert.ToDouble(AMeasurement.RealPeakValue), false);
                        MatLn.Indicator2.IndicatorUnit = SensorBusinessLogic.AccelerationMeasureUnit();

                        MatLn.Indicator3 = new IndicatorMatrix();
                        MatLn.Indicator3.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed;
                        MatLn.Indicator3.IndicatorValue = ConvertVelocityValue(Convert.ToDouble(AMeasurement.Speed), false);
                        MatLn.Indicator3.IndicatorUnit = SensorBusinessLogic.VelocityMeasureUnit();

                        MatLn.Indicator4 = new IndicatorMatrix();
                        MatLn.Indicator4.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration;
                        // Crest factor is copied as read, with no conversion or rounding, and is
                        // labelled with AccelerationMeasureUnit.
                        MatLn.Indicator4.IndicatorValue = AMeasurement.CrestFactor;
                        MatLn.Indicator4.IndicatorUnit = SensorBusinessLogic.AccelerationMeasureUnit();

                        DisplayingMatrix.Add(MatLn);
                    }
                        
                }
                else
                {
                    foreach (MeasurementBase SelectedMeasurement in SelectedMeasurements)
                    {
                        MatrixLine MatLn = new MatrixLine(Measurement);

                        MatLn.Indicator1 = new IndicatorMatrix();
                        // Only MassFlow, RPM and Tempreture fill Indicator1. For any other group
                        // the switch matches nothing, and the line is still added with a new but
                        // unfilled Indicator1.
                        switch (SensorGroup)
                        {
                            case SensorBusinessLogic.SensorGroups.MassFlow:
                                // MassFlow and RPM show the raw MeasuredPrimeValue with the sensor
                                // group unit. Tempreture is converted and labelled the same way as
                                // the dry value in the humidity branch.
                                MatLn.Indicator1.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.MFL;
                                MatLn.Indicator1.IndicatorUnit = sp.RetrieveSensorGroup((Convert.ToInt32(SensorGroupId))).SensorGroupUnit;
                                MatLn.Indicator1.IndicatorValue = SelectedMeasurement.MeasuredPrimeValue;
                                break;
                            case SensorBusinessLogic.SensorGroups.RPM:
                                MatLn.Indicator1.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.RPM;
                                MatLn.Indicator1.IndicatorUnit = sp.RetrieveSensorGroup((Convert.ToInt32(SensorGroupId))).SensorGroupUnit;
                                MatLn.Indicator1.IndicatorValue = SelectedMeasurement.MeasuredPrimeValue;
                                break;
                            case SensorBusinessLogic.SensorGroups.Tempreture:
                                MatLn.Indicator1.IndicatorTriggerField = Alarm.AlarmBusinessLogic.FieldsOnTrigger.Temperature;
                                MatLn.Indicator1.IndicatorUnit = SensorBusinessLogic.TemperatureMeasureUnit();
                                MatLn.Indicator1.IndicatorValue = ConvertTemperatureValue(Convert.ToDouble(SelectedMeasurement.MeasuredPrimeValue), false);
                                break;
                        }
                        DisplayingMatrix.Add(MatLn);
                    }
                        
                }

                // An empty selection, such as a node with no records or a negative RecordCount,
                // returns an empty list rather than null.
                return DisplayingMatrix;


            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "public static MatrixLine MaximumMeasurementValue(MeasurementNode Measurement, SensorBusinessLogic.SensorGroups SensorGroup, int? RecordCount, IEnumerable<MeasurementBase> MeasurementsCache)");
            }
        }

        /// <summary>
        /// This function compares the whole measurements and returns the second most of each. Then depending on the Sensor Group, 
        /// returns the sufficient product.
        /// </summary>
        /// <param name="MeasureNodeID">Measurement Node ID.</param>
        /// <param name="SensorGroup">Sensor group.</param>
        /// <returns></returns>
        public static double? OneBeforeLastMeasurementValue(int MeasureNodeID, SensorBusinessLogic.SensorGroups SensorGroup, Alarm.AlarmBusinessLogic.FieldsOnTrigger CheckingField)
        {
            // Passes null as the fourth argument and leaves the node id, sensor group and checking
            // field as given.
            return OneBeforeLastMeasurementValue(MeasureNodeID, SensorGroup, CheckingField, null);
        }
    }
}
