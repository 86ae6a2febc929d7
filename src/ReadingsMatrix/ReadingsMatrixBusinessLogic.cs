/*
 * Builds matrix rows from measurement nodes and stamps an alarm level onto each indicator of every
 * row. Each node takes one of three paths. An extended node gets a row only when no static
 * counterpart exists in the list. A node without a stored measurement gets an empty row. Any other
 * node gets its maximum-value rows from MeasurementBusinessLogic, and every attached alarm is
 * checked against each row in safe, absolute and then relative mode. Levels are written through
 * SetAlarmLevelOfIndicator, so an indicator keeps whatever level the last applied check set. Any
 * exception is rethrown as GARRALIAException.
 */
using System;
using System.Collections.Generic;
using UltraWave_Suite.Node;
using UltraWave_Suite.ReadingsMatrix.Model;
using UltraWave_Suite.Alarm;



namespace UltraWave_Suite.ReadingsMatrix
{
    /// <summary>
    /// Holds no state. The working method is static and needs no instance.
    /// </summary>
    public class ReadingsMatrixBusinessLogic
    {
   

        public ReadingsMatrixBusinessLogic()
        {

        }

        /// <summary>
        /// Returns rows in input order. One node may produce zero, one or several rows, and an
        /// empty node list yields an empty list.
        /// </summary>
        public static List<MatrixLine> GetMatrixLinesWithAlarmLevels(List<MeasurementNode> MeasurementNodeList)
        {
            try
            {
                // Used only to fetch alarm level objects by numeric ID. Enum values such as
                // AlarmLevels.Normal are turned into those IDs with GetHashCode.
                AlarmBusinessLogic AlarmBL=new AlarmBusinessLogic();
                AlarmLevel CurrentAlarmLevel = null;
                int BiggestAlarmLevelID = 0;
                AlarmBusinessLogic.FieldsOnTrigger TriggerField;
                // Shared by the safe, absolute and relative stages and re-read in each one. A
                // stage must not rely on the value a previous stage left here.
                double? Value = null;
                List<int> RelativeAlarmsIDs = new List<int>();

                List<MatrixLine> MatrixLineList = new List<MatrixLine>();            

                for (int i = 0; i < MeasurementNodeList.Count; i++)
                {
                    // Extended nodes are matched to a static node by name rather than evaluated
                    // against alarms.
                    if (MeasurementNodeList[i].IsExtended)
                    {
                        MeasurementNode ParentMeasurementNode=null;

                        // Split always returns at least one element, so the length check below
                        // always passes. A name without '(' is used whole as the prefix.
                        string[] NodeNameStrSplit = MeasurementNodeList[i].NodeName.Split(new char[] { '(' }); 

                        if (NodeNameStrSplit.Length>0)
                        {
                             // Example: for "Pump A(EX1)", element 0 is "Pump A", and the search
                             // looks for a node name starting with "Pump A(ST".
                             string StaticMeasurementToFind = NodeNameStrSplit[0] + "(ST";
                             // Find scans the whole list, both before and after the current index,
                             // and returns the first match or null.
                             ParentMeasurementNode = MeasurementNodeList.Find(delegate(MeasurementNode node) { return node.NodeName.StartsWith(StaticMeasurementToFind); });
                        }
                       
                        // Only an extended node with no matching static node gets a row. When a
                        // static node exists, this node contributes nothing.
                        if (ParentMeasurementNode == null)
                        {
                            MatrixLine ExtendedNode = new MatrixLine(MeasurementNodeList[i]);
                            MatrixLineList.Add(ExtendedNode);
                        }
                    }

                        else if (!Measurement.MeasurementBusinessLogic.MeasurementAvailable(Convert.ToInt32(MeasurementNodeList[i].NodeID)))
                        {          
                            // The row is built from the node alone and carries no indicator values
                            // or alarm levels.
                            MatrixLine EmptyNode=new MatrixLine(MeasurementNodeList[i]);
                            MatrixLineList.Add(EmptyNode);
                        }   

                    else
                    {
                        // When the list holds a single node, four measurements are requested
                        // instead of one. Example: a one-node list asks for 4, and a three-node
                        // list asks for 1 per node.
                        int NoOfMeasurements = 1;
                        if (MeasurementNodeList.Count == 1) NoOfMeasurements = 4;
                        List<MatrixLine> MaxMeasValuesNodeList = Measurement.MeasurementBusinessLogic.MaximumMeasurementValue(MeasurementNodeList[i], MeasurementNodeList[i].CategoryDetail.CategorySensor.SensorGroupType, MeasurementNodeList[i].CategoryDetail.CategorySensor.SensorGroupID, NoOfMeasurements); 



                        // Each alarm below is checked against every row from the call above. An
                        // alarm evaluated later for the same trigger field overwrites the level an
                        // earlier one set.
                        List<Alarm.Alarm> MeasurementNodeAlarms = MeasurementNodeList[i].AttachedAlarms;

                        foreach (MatrixLine MLine in MaxMeasValuesNodeList)
                        {
                            for (int j = 0; j < MeasurementNodeAlarms.Count; j++)
                            {
                                bool SafeSatisfied = false;
                                // Reset per alarm, so no level or safe-mode result from the
                                // previous alarm carries over into the Normal checks below.
                                CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Normal.GetHashCode());
                                TriggerField = MeasurementNodeAlarms[j].TriggerField;                          

                                #region Safe Mode Alarm
                                // Safe mode defines an allowed band. A value outside it is Danger
                                // at once, and the absolute and relative modes are then skipped
                                // for this alarm.
                                if (MeasurementNodeAlarms[j].SafeModeAlarm != null)
                                {                                   
                                    // When the row has no value for this field, both limit checks
                                    // are skipped and the indicator falls through to Normal.
                                    Value = MLine.GetValueOfIndicator(TriggerField);
                                    if (Value.HasValue)
                                    {
                                        // With IncludeLowerLimit set, a value equal to the limit
                                        // is allowed. Example: limit 10 gives 10 as not Danger and
                                        // 9.5 as Danger. Without the flag, 10 is already Danger.
                                        if (MeasurementNodeAlarms[j].SafeModeAlarm.IncludeLowerLimit)
                                        {
                                            if (MeasurementNodeAlarms[j].SafeModeAlarm.LowerLimit > Value)
                                            {
                                                SafeSatisfied = true;
                                                CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger.GetHashCode());
                                                MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);

                                                if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;
                                                // Moves on to the next alarm for this row. Absolute
                                                // and relative checks do not run for this alarm.
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            if (MeasurementNodeAlarms[j].SafeModeAlarm.LowerLimit >= Value)
                                            {
                                                SafeSatisfied = true;
                                                CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger.GetHashCode());
                                                MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);

                                                if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;
                                                continue;
                                            }
                                        }


                                        // Mirror of the lower check. Example: UpperLimit 50 with
                                        // IncludeUpperLimit set gives 50.1 as Danger and 50 as
                                        // allowed. Without the flag, 50 is Danger.
                                        if (MeasurementNodeAlarms[j].SafeModeAlarm.IncludeUpperLimit)
                                        {
                                            if (MeasurementNodeAlarms[j].SafeModeAlarm.UpperLimit < Value)
                                            {
                                                SafeSatisfied = true;
                                                CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger.GetHashCode());
                                                MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);

                                                if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            if (MeasurementNodeAlarms[j].SafeModeAlarm.UpperLimit <= Value)
                                            {
                                                SafeSatisfied = true;
                                                CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger.GetHashCode());
                                                MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);

                                                if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;
                                                continue;
                                            }
                                        }
                                    }

                                    //Normal
                                    if (CurrentAlarmLevel.LevelID == AlarmBusinessLogic.AlarmLevels.Normal.GetHashCode())
                                    {
                                        // Reached only when no limit was crossed, because every
                                        // Danger path continues. The Normal check above therefore
                                        // always holds here, and the indicator is marked Normal
                                        // before the absolute and relative checks may raise it.
                                        CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Normal.GetHashCode());
                                        MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);
                                        if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;
                                    }
                                }
                                #endregion

                                #region Absolute Mode Alarm
                                // Runs when there is no safe-mode alarm or the value stayed inside
                                // its band.
                                if (!SafeSatisfied)
                                {
                                    if (MeasurementNodeAlarms[j].AbsoluteModeAlarm != null)
                                    {
                                        // Levels are neither sorted nor left early. Every
                                        // threshold that is exceeded writes its level, so the
                                        // indicator ends with the level of the last exceeded entry
                                        // in list order.
                                        for (int k = 0; k < MeasurementNodeAlarms[j].AbsoluteModeAlarm.AbsoluteLevels.Count; k++)
                                        {

                                            switch (MeasurementNodeAlarms[j].AbsoluteModeAlarm.AbsoluteLevels[k].ValidOn)
                                            {
                                                case AlarmBusinessLogic.ValidOn.One:
                                                    break;

                                                case AlarmBusinessLogic.ValidOn.Five:
                                                    break;

                                                case AlarmBusinessLogic.ValidOn.Ten:
                                                    break;

                                                default:
                                                    break;

                                            }

                                            // Read again here because safe mode may not have run
                                            // for this alarm.
                                            Value = MLine.GetValueOfIndicator(TriggerField);


                                            // A missing value makes this lifted comparison false,
                                            // so no level is applied. The comparison is strict: a
                                            // value equal to the threshold does not trigger.
                                            if (Value > MeasurementNodeAlarms[j].AbsoluteModeAlarm.AbsoluteLevels[k].ThresholdValue)
                                            {

                                                if (MeasurementNodeAlarms[j].AbsoluteModeAlarm.AbsoluteLevels[k].AbsoluteAlarmLevel.LevelID == AlarmBusinessLogic.AlarmLevels.Danger.GetHashCode())
                                                {
                                                    // Marks the alarm as settled at Danger, so relative
                                                    // mode below is skipped for it.
                                                    SafeSatisfied = true;
                                                    CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger.GetHashCode());
                                                    MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);

                                                    if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;


                                                }
                                                else
                                                {
                                                    RelativeAlarmsIDs.Add(Convert.ToInt32(MeasurementNodeAlarms[j].AbsoluteModeAlarm.AbsoluteLevels[k].AbsoluteAlarmLevel.LevelID));
                                                    // A non-Danger entry applies its own configured
                                                    // level, looked up by that entry's ID.
                                                    CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(Convert.ToInt32(MeasurementNodeAlarms[j].AbsoluteModeAlarm.AbsoluteLevels[k].AbsoluteAlarmLevel.LevelID));
                                                    MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);

                                                    if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;
                                                }
                                            } 
                                        }

                                        //Normal
                                        if (CurrentAlarmLevel.LevelID == AlarmBusinessLogic.AlarmLevels.Normal.GetHashCode())
                                        {
                                            // Applies only when no threshold was exceeded and the
                                            // safe stage left nothing above Normal. Otherwise the
                                            // raised level stands.
                                            CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Normal.GetHashCode());
                                            MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);
                                            if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;
                                        }
                                    }  
                                    #endregion

                                    //Relative Alarm
                                    if (!SafeSatisfied)
                                    {
                                        // Relative mode compares the value with a reference value.
                                        // It runs only when neither safe mode nor absolute mode
                                        // reached Danger.
                                        if (MeasurementNodeAlarms[j].RelativeModeAlarm != null)
                                        {
                                            double? ReferenceValue = null;
                                            double? WarningDiff = null;
                                            double? DangerDiff = null;

                                            // A missing value makes every comparison below false,
                                            // so only the Normal reset can apply.
                                            Value =MLine.GetValueOfIndicator(TriggerField);

                                            if (MeasurementNodeAlarms[j].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
                                            {
                                                // Fixed reference taken from the alarm
                                                // configuration.
                                                ReferenceValue = MeasurementNodeAlarms[j].RelativeModeAlarm.Reference.ReferenceValue;

                                            }
                                            else if (MeasurementNodeAlarms[j].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.OneBeforeLastMeasure)
                                            {
                                                // Reference is the node's previous measurement of
                                                // this trigger field.
                                                ReferenceValue = Measurement.MeasurementBusinessLogic.OneBeforeLastMeasurementValue(Convert.ToInt32(MeasurementNodeList[i].NodeID), MeasurementNodeList[i].CategoryDetail.CategorySensor.SensorGroupType, MeasurementNodeAlarms[j].TriggerField);
                                            }
                                            else if (MeasurementNodeAlarms[j].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.StartingValue)
                                            {
                                                // Reference comes from the MaximumMeasurementValue
                                                // overload, called with a final argument of 0.
                                                ReferenceValue = Measurement.MeasurementBusinessLogic.MaximumMeasurementValue(Convert.ToInt32(MeasurementNodeList[i].NodeID), MeasurementNodeList[i].CategoryDetail.CategorySensor.SensorGroupType,TriggerField,0);
                                            }


                                            // With no reference value, the levels are skipped and
                                            // only the Normal reset below can apply.
                                            if (ReferenceValue != null)
                                            {
                                                for (int k = 0; k<MeasurementNodeAlarms[j].RelativeModeAlarm.RelativeLevels.Count; k++)
                                                {

                                                    // For mass flow, RPM and temperature sensors, the
                                                    // differences are percentages of the reference.
                                                    // Example: reference 200 with DangerDifference 10
                                                    // gives DangerDiff 20.
                                                    if (MeasurementNodeAlarms[j].AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.MassFlow
                                                      || MeasurementNodeAlarms[j].AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.RPM
                                                      || MeasurementNodeAlarms[j].AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
                                                    {
                                                        DangerDiff = (ReferenceValue * MeasurementNodeAlarms[j].RelativeModeAlarm.RelativeLevels[k].DangerDifference)/100;

                                                        WarningDiff = (ReferenceValue * MeasurementNodeAlarms[j].RelativeModeAlarm.RelativeLevels[k].WarningDifference) / 100;
                                                    }
                                                    else
                                                    {
                                                        // For other sensor groups, the differences are used
                                                        // as given, in the indicator's own units.
                                                        DangerDiff = MeasurementNodeAlarms[j].RelativeModeAlarm.RelativeLevels[k].DangerDifference;
                                                        WarningDiff = MeasurementNodeAlarms[j].RelativeModeAlarm.RelativeLevels[k].WarningDifference;
                                                    }

                                                       

                                                        // Math.Abs ignores the sign of the configured
                                                        // difference. Example: reference 200, DangerDiff 20
                                                        // and WarningDiff 10 give 215 as Warning and 225 as
                                                        // Danger. A value of exactly 210 stays unflagged
                                                        // because the comparison is strict.
                                                        if (MeasurementNodeAlarms[j].RelativeModeAlarm.RelativeLevels[k].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                                        {
                                                            if (ReferenceValue + Math.Abs(DangerDiff.Value) < Value)
                                                            {
                                                                SafeSatisfied = true;
                                                                CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger.GetHashCode());
                                                                MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);

                                                                if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;
                                                            }
                                                            else if (ReferenceValue + Math.Abs(WarningDiff.Value) < Value)
                                                            {
                                                                RelativeAlarmsIDs.Add(AlarmBusinessLogic.AlarmLevels.Warning.GetHashCode());

                                                                CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Warning.GetHashCode());
                                                                MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);

                                                                if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;
                                                            }
                                                        }
                                                        else if (MeasurementNodeAlarms[j].RelativeModeAlarm.RelativeLevels[k].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
                                                        {
                                                            // Mirror of GrowingUp. With reference 200,
                                                            // DangerDiff 20 and WarningDiff 10, a value of 185
                                                            // is Warning and 175 is Danger.
                                                            if (ReferenceValue - Math.Abs(DangerDiff.Value) > Value)
                                                            {
                                                                SafeSatisfied = true;
                                                                CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger.GetHashCode());
                                                                MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);

                                                                if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;
                                                            }
                                                            else if (ReferenceValue - Math.Abs(WarningDiff.Value) > Value)
                                                            {
                                                                RelativeAlarmsIDs.Add(AlarmBusinessLogic.AlarmLevels.Warning.GetHashCode());
                                                                CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Warning.GetHashCode());
                                                                MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);

                                                                if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;
                                                            }
                                                        }
                                                }
                                            }

                                            //Normal
                                            if (CurrentAlarmLevel.LevelID == AlarmBusinessLogic.AlarmLevels.Normal.GetHashCode())
                                            {
                                                // Applies only when no stage raised a level. A
                                                // Warning from absolute mode survives because
                                                // CurrentAlarmLevel still holds it.
                                                CurrentAlarmLevel = AlarmBL.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Normal.GetHashCode());
                                                MLine.SetAlarmLevelOfIndicator(TriggerField, CurrentAlarmLevel);
                                                if (CurrentAlarmLevel.LevelID > BiggestAlarmLevelID) BiggestAlarmLevelID = (int)CurrentAlarmLevel.LevelID;
                                            }  
                                        }
                                    }
                                }
                            }
                            // Added once, after all alarms have been applied to it, so every
                            // indicator carries its final level.
                            MatrixLineList.Add(MLine);
                        }
                    }
                }
                
                // Rows from orphan extended nodes, empty nodes and evaluated nodes, interleaved in
                // the order of the node list.
                return MatrixLineList;
            }
            catch (Exception ex)
            {
                // Any failure, including a null node list, is rethrown as GARRALIAException
                // carrying only the message. The original stack trace is lost.
                throw new GARRALIAException(ex.Message,"ReadingsMatrixBusinessLogic", "GetMatrixLinesWithAlarmLevels(List<MeasurementNode> MeasurementNodeList)");
            }  
        }

    }
}
