using System.Collections.Generic;

namespace UltraWave_Suite.Sensor
{
    /// <summary>
    /// Reports the number of sensors written so far.
    /// </summary>
    public delegate void SensorInsertConuterDelegate(int Counter);

    /// <summary>
    /// The whole sensor list, as the handheld's file receives it.
    /// </summary>
    public partial class SensorBusinessLogic
    {
        public SensorInsertConuterDelegate SensorCounterDelegate;

        /// <summary>
        /// Every sensor group with its sensors, by id.
        /// </summary>
        public List<SensorGroup> RetrieveAllSensorGroupsWithSensors()
        {
            LoadCache();
            return new List<SensorGroup>(_SensorGroups.Values);
        }

        /// <summary>
        /// Writes the groups and their sensors to the registered database; with PreserveIDs under
        /// their own ids. SensorCounterDelegate hears the count after each sensor.
        /// </summary>
        public bool SaveSensorsWithGroups(List<SensorGroup> Groups, bool PreserveIDs)
        {
            int counter = 0;
            foreach (SensorGroup group in Groups)
            {
                object groupID = ExecuteScalar("insert into tbl_mast_sensortypes (" + (PreserveIDs ? "st_id, " : "") + "st_name, st_unit, st_key) values ("
                    + (PreserveIDs ? "@st_id, " : "") + "@st_name, @st_unit, @st_key) returning st_id;",
                    Parameter("st_id", group.SensorGroupID), Parameter("st_name", group.SensorGroupName), Parameter("st_unit", group.SensorGroupUnit), Parameter("st_key", (int)group.SensorGroupType));
                foreach (Sensor sensor in group.Sensors)
                {
                    ExecuteSQL("insert into tbl_mast_sensors (" + (PreserveIDs ? "sen_id, " : "") + "st_id, sen_name, soft_id, hard_id) values ("
                        + (PreserveIDs ? "@sen_id, " : "") + "@st_id, @sen_name, @soft_id, @hard_id);",
                        Parameter("sen_id", sensor.SensorID), Parameter("st_id", groupID), Parameter("sen_name", sensor.SensorName), Parameter("soft_id", sensor.SoftID), Parameter("hard_id", sensor.HardID));
                    counter++;
                    if (SensorCounterDelegate != null)
                        SensorCounterDelegate(counter);
                }
            }
            return true;
        }
    }
}
