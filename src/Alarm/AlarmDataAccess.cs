/*
 * Runs the parameterised SQL behind AlarmBusinessLogic through the base class's ExecuteTable,
 * ExecuteScalar and ExecuteSQL. The retrieve queries return exactly the column names the business
 * layer reads, so renaming a column means changing both sides. The inserts chain through generated
 * ids that the statements hand back with returning: the header's ah_id keys the safe, absolute and
 * relative rows, and the relative det_id keys the relative levels. Attachment rows in
 * tbl_mast_alarminnode pair alarm ids with point ids and are read back in an_id order.
 */
using System;
using System.Data;

namespace UltraWave_Suite.Alarm
{
    /// <summary>
    /// The alarm tables: headers, their safe, absolute and relative parts, the points they are
    /// attached to (tbl_mast_alarminnode) and the relative reference values.
    /// </summary>
    public class AlarmDataAccess : Database.DataAccess
    {
        #region Retrieve

        public DataTable RetrieveAlarmHeaders(string SoftID)
        {
            // Ordered by name, with ah_id breaking ties between equal names.
            return ExecuteTable("select ah_id, ah_name, trigger_on, soft_id from tbl_mast_alarmheader where soft_id=@soft_id order by ah_name, ah_id;",
                Parameter("soft_id", SoftID));
        }

        public DataTable RetrieveAlarmHeader(int AlarmID)
        {
            return ExecuteTable("select ah_id, ah_name, trigger_on, soft_id from tbl_mast_alarmheader where ah_id=@ah_id;", Parameter("ah_id", AlarmID));
        }

        public DataTable RetrieveAttachedAlarmIDs(int CategoryID)
        {
            // Ordering by an_id gives the attachments in the order their rows were added.
            return ExecuteTable("select ah_id from tbl_mast_alarminnode where node_id=@node_id order by an_id;", Parameter("node_id", CategoryID));
        }

        public DataTable RetrieveSafeAlarm(int AlarmID)
        {
            return ExecuteTable("select det_id, lower_limit, upper_limit, has_lowlimit, has_uplimit from tbl_mast_safealarm where ah_id=@ah_id;", Parameter("ah_id", AlarmID));
        }

        public DataTable RetrieveAbsoluteLevels(int AlarmID)
        {
            // Ordered by det_id, so the level list comes back in the same order on every read.
            return ExecuteTable("select det_id, level_id, th_value, valid_on from tbl_mast_absolutealarm where ah_id=@ah_id order by det_id;", Parameter("ah_id", AlarmID));
        }

        public DataTable RetrieveRelativeAlarm(int AlarmID)
        {
            // A left join, so a relative row with no matching reference row still comes back, with
            // ref_value NULL.
            return ExecuteTable("select r.det_id, r.is_refvalue, r.refval_id, v.ref_value from tbl_mast_relativealarm r left join tbl_mast_referencevalues v on v.refval_id=r.refval_id where r.ah_id=@ah_id;",
                Parameter("ah_id", AlarmID));
        }

        public DataTable RetrieveRelativeLevels(int RelativeDetailID)
        {
            return ExecuteTable("select rl_id, rl_type, warning_value, danger_value from tbl_mast_relativelevels where det_id=@det_id order by rl_id;", Parameter("det_id", RelativeDetailID));
        }

        #endregion

        #region Save

        /// <summary>
        /// Inserts the header and gives its id; with WithID the alarm keeps the id it has.
        /// </summary>
        public int SaveAlarmHeader(Alarm Alarm, bool WithID)
        {
            // With WithID the alarm's own id is inserted and returned, and AlarmID.Value throws if
            // it is null; otherwise the database assigns ah_id and returning hands it back.
            if (WithID)
            {
                ExecuteSQL("insert into tbl_mast_alarmheader (ah_id, ah_name, trigger_on, soft_id) values (@ah_id, @ah_name, @trigger_on, @soft_id);",
                    Parameter("ah_id", Alarm.AlarmID), Parameter("ah_name", Alarm.AlarmName), Parameter("trigger_on", (int)Alarm.TriggerField), Parameter("soft_id", Alarm.AlarmSensor.SoftID));
                return Alarm.AlarmID.Value;
            }
            return Convert.ToInt32(ExecuteScalar("insert into tbl_mast_alarmheader (ah_name, trigger_on, soft_id) values (@ah_name, @trigger_on, @soft_id) returning ah_id;",
                Parameter("ah_name", Alarm.AlarmName), Parameter("trigger_on", (int)Alarm.TriggerField), Parameter("soft_id", Alarm.AlarmSensor.SoftID)));
        }

        public void SaveSafeAlarm(int AlarmID, SafeAlarm Safe)
        {
            // The include flags are stored as 1 or 0, matching the non-zero test used when
            // reading.
            ExecuteSQL("insert into tbl_mast_safealarm (ah_id, lower_limit, upper_limit, has_lowlimit, has_uplimit) values (@ah_id, @lower_limit, @upper_limit, @has_lowlimit, @has_uplimit);",
                Parameter("ah_id", AlarmID), Parameter("lower_limit", Safe.LowerLimit), Parameter("upper_limit", Safe.UpperLimit),
                Parameter("has_lowlimit", Safe.IncludeLowerLimit ? 1 : 0), Parameter("has_uplimit", Safe.IncludeUpperLimit ? 1 : 0));
        }

        public void SaveAbsoluteLevel(int AlarmID, AbsoluteLevel Level)
        {
            // level_id takes AlarmLevel.LevelID and valid_on takes the ValidOn number, the same
            // values RetrieveAlarm casts back.
            ExecuteSQL("insert into tbl_mast_absolutealarm (ah_id, level_id, th_value, valid_on) values (@ah_id, @level_id, @th_value, @valid_on);",
                Parameter("ah_id", AlarmID), Parameter("level_id", Level.AbsoluteAlarmLevel.LevelID), Parameter("th_value", Level.ThresholdValue), Parameter("valid_on", (int)Level.ValidOn));
        }

        /// <summary>
        /// Inserts the relative part (the mode in is_refvalue, the reference value in a row of its
        /// own where the database has that table: the PC's; the handheld's file carries the value in
        /// tbl_mast_relative_values) and gives its id.
        /// </summary>
        public int SaveRelativeAlarm(int AlarmID, RelativeAlarm Relative)
        {
            object refValID = null;
            // A reference row is inserted only when there is a value and the database is not
            // SQLite; otherwise refval_id goes in as null. For example, a PC database stores a
            // reference of 12.5 in its own row and puts that row's id in refval_id, while a SQLite
            // file gets no reference row at all.
            if (Relative.Reference != null && Relative.Reference.ReferenceValue.HasValue && _Database.DbType != Database.DAShared.DbTypes.SQLite)
                refValID = ExecuteScalar("insert into tbl_mast_referencevalues (ref_value) values (@ref_value) returning refval_id;", Parameter("ref_value", Relative.Reference.ReferenceValue));
            // The mode is stored by its enum position, and the returned det_id is what the
            // relative levels are saved under.
            return Convert.ToInt32(ExecuteScalar("insert into tbl_mast_relativealarm (ah_id, is_refvalue, refval_id) values (@ah_id, @is_refvalue, @refval_id) returning det_id;",
                Parameter("ah_id", AlarmID), Parameter("is_refvalue", (int)Relative.Mode), Parameter("refval_id", refValID)));
        }

        public void SaveRelativeLevel(int RelativeDetailID, RelativeLevel Level)
        {
            ExecuteSQL("insert into tbl_mast_relativelevels (det_id, rl_type, warning_value, danger_value) values (@det_id, @rl_type, @warning_value, @danger_value);",
                Parameter("det_id", RelativeDetailID), Parameter("rl_type", (int)Level.LevelType), Parameter("warning_value", Level.WarningDifference), Parameter("danger_value", Level.DangerDifference));
        }

        public void SaveRelativeValue(RelativeValues Value)
        {
            // A plain insert, so every call adds a row, even for a point and alarm that already
            // have one.
            ExecuteSQL("insert into tbl_mast_relative_values (node_id, latest_value, ah_id) values (@node_id, @latest_value, @ah_id);",
                Parameter("node_id", Value.NodeID), Parameter("latest_value", Value.LatestValue), Parameter("ah_id", Value.AlarmID));
        }

        #endregion

        #region Attach / Detach

        /// <summary>
        /// Attaches the alarm to the point unless it is attached already; true when a row was added.
        /// </summary>
        public bool AttachAlarm(int AlarmID, int CategoryID)
        {
            // A non-null result means the pair is already attached, so nothing is inserted and
            // false is returned.
            if (ExecuteScalar("select an_id from tbl_mast_alarminnode where ah_id=@ah_id and node_id=@node_id;", Parameter("ah_id", AlarmID), Parameter("node_id", CategoryID)) != null)
                return false;
            // Returns whatever ExecuteSQL reports for the insert.
            return ExecuteSQL("insert into tbl_mast_alarminnode (ah_id, node_id) values (@ah_id, @node_id);", Parameter("ah_id", AlarmID), Parameter("node_id", CategoryID));
        }

        public bool DetachAllAlarms(int CategoryID)
        {
            // Deletes every attachment of the point and leaves the alarms and their parts in
            // place.
            return ExecuteSQL("delete from tbl_mast_alarminnode where node_id=@node_id;", Parameter("node_id", CategoryID));
        }

        #endregion
    }
}
