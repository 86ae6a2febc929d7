/*
 * Loads the single detail record for one node from tbl_mast_categorydetail and returns it as a
 * CategoryDetail, or null when no row exists. The column list depends on the schema generation of
 * the open database. A SQLite database is keyed by PcInformationFromDeviceDB.SQLiteVersion, and
 * any other database by BLShared.CurrentVersion. Each optional column is then read only under the
 * same version threshold that put it in the query. Blank values leave the matching property at its
 * default. After the reader is closed, the soft_id text is passed to
 * SensorBusinessLogic.RetrieveSensor to attach the sensor. Errors are logged and rethrown.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using UltraWave_Suite.Database;

using Infragistics.Win.UltraWinTree;

namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess : DataAccess
    {
        /// <summary>
        /// CategoryID is used as the node_id filter and copied into the result. Only the first
        /// returned row is read. The SQLite path returns from inside its own try, so control
        /// reaches the later code only for non-SQLite databases.
        /// </summary>
        private CategoryDetail GetCategoryDetail(int CategoryID)
        {            
            // Declared outside both try blocks so that each finally can close whatever reader was
            // opened, including when reading throws partway through.
            IDataReader reader = null;            
            // Stays null when the query yields no row, which is also what the caller receives in
            // that case.
            CategoryDetail Detail = null;
            // Used only once a row has been read, to turn the stored soft_id into a sensor object.
            Sensor.SensorBusinessLogic Sensor = new Sensor.SensorBusinessLogic();

            // Holds soft_id beyond the reader's lifetime, because the sensor lookup happens after
            // the reader is closed.
            String softID = string.Empty;

            /*SQLite test for device compatibility*/
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // The version ranges are <7, 7–9, 10–11, 12–13 and ≥14, and each later range
                // selects more columns. For example, SQLiteVersion 11 picks the third query, which
                // ends at stop_at_max_grease. The query text is written into the shared _sSQL
                // field, overwriting any earlier value.
                if (UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB != null
                    && UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion < 7)//avant version 7 SQLite
                    _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id from tbl_mast_categorydetail where node_id={0};",
                    CategoryID);
                else if (UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB != null
                    && UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 7
                    && UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion < 10)//avant version 10 SQLite
                    _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter, mixer, recordtime, samplerate from tbl_mast_categorydetail where node_id={0};",
                    CategoryID);
                else if (UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB != null
                    && UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 10
                    && UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion < 12)//avant version 12 SQLite
                    _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter, mixer, recordtime, samplerate, sensivity, volume, grease_id, max_grease_qty, max_grease_shot, stop_at_max_grease from tbl_mast_categorydetail where node_id={0};",
                    CategoryID);
                else if (UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB != null
                    && UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 12
                    && UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion < 14)//avant version 14 SQLite
                        _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter, mixer, recordtime, samplerate, sensivity, volume, grease_id, max_grease_qty, max_grease_shot, delay_activated, grease_qty_before_start, nb_shot_before_start, greasegun_id from tbl_mast_categorydetail where node_id={0};",
                    CategoryID);
                else  //à partir de la version 14 SQLite
                    _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter, mixer, recordtime, samplerate, sensivity, volume, grease_id, max_grease_qty, max_grease_shot, bearing_id, bearing_rotating_speed, replenishment, nb_shot_step1, nb_shot_step2, nb_shot_other_step, churning_time, greasegun_id from tbl_mast_categorydetail where node_id={0};",
                    CategoryID);
                    
                // Reading and the sensor lookup share this try, so a failure in either is logged
                // with the same message and rethrown.
                try
                {
                    reader = base.ExecuteReader(_sSQL, true);
                    // Read returns false when no row matches node_id. Detail then stays null and
                    // the sensor lookup is skipped.
                    if (reader.Read())
                    {
                        Detail = new CategoryDetail();
                        Detail.CategoryID = CategoryID;
                        // det_id is converted without a blank check, so a null det_id makes
                        // Convert.ToInt32("") throw, which goes to the catch.
                        Detail.DetailID = Convert.ToInt32(reader["det_id"].ToString());
                        // The interval type is read only when cat_intervel has a value. A row with
                        // a blank interval leaves both properties at their defaults even if
                        // intervel_type is set.
                        if (reader["cat_intervel"].ToString() != string.Empty)
                        {
                            Detail.CategoryIntervel = Convert.ToInt32(reader["cat_intervel"].ToString());
                            Detail.IntervelType = (NodeBusinessLogic.CategoryIntervels)Convert.ToInt32(reader["intervel_type"].ToString());
                        }
                        // A blank soft_id is only logged, not rejected. The empty string is still
                        // passed to RetrieveSensor further down.
                        softID = reader["soft_id"].ToString();
                        if (reader["soft_id"].ToString() == string.Empty)
                        {
                            Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: No soft_id for node " + CategoryID, Log.Level.Error);
                        }
                        // When PcInformationFromDeviceDB is null the query came from the final else
                        // branch, which has every column, so every block below is read.
                        if (UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB == null
                            || UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 7)//à partir de la version 7 SQLite
                        {
                            // Every column in this block exists in all queries for version 7 and
                            // up, so reading them here cannot hit a missing column.
                            if (reader["emissivity"].ToString() != string.Empty)
                                Detail.Emissivity = Convert.ToDouble(reader["emissivity"].ToString());
                            // The SQLite schema has a single filter column. It goes to Filter_mk1
                            // or Filter_mk2 according to the connected device type. With any other
                            // device type, both properties keep their defaults.
                            if (reader["filter"].ToString() != string.Empty)
                            {
                                if (UltraWave_Suite.Base_Classes.BLShared.DeviceTypeConnected == UltraWave_Suite.Base_Classes.BLShared.DeviceType.GARRALIA270_mk1)
                                    Detail.Filter_mk1 = Convert.ToInt32(reader["filter"].ToString());
                                else if (UltraWave_Suite.Base_Classes.BLShared.DeviceTypeConnected == UltraWave_Suite.Base_Classes.BLShared.DeviceType.GARRALIA270_mk2)
                                    Detail.Filter_mk2 = Convert.ToInt32(reader["filter"].ToString());
                            }
                            // The mixer value is routed by device type in the same way as filter.
                            if (reader["mixer"].ToString() != string.Empty)
                            {
                                if (UltraWave_Suite.Base_Classes.BLShared.DeviceTypeConnected == UltraWave_Suite.Base_Classes.BLShared.DeviceType.GARRALIA270_mk1)
                                    Detail.Mixer_mk1 = Convert.ToInt32(reader["mixer"].ToString());
                                else if (UltraWave_Suite.Base_Classes.BLShared.DeviceTypeConnected == UltraWave_Suite.Base_Classes.BLShared.DeviceType.GARRALIA270_mk2)
                                    Detail.Mixer_mk2 = Convert.ToInt32(reader["mixer"].ToString());
                            }
                            // Record time and sample rate are not tied to a device type and are
                            // stored directly when present.
                            if (reader["recordtime"].ToString() != string.Empty)
                                Detail.Recordtime = Convert.ToInt32(reader["recordtime"].ToString());
                            if (reader["samplerate"].ToString() != string.Empty)
                                Detail.Samplerate = Convert.ToInt32(reader["samplerate"].ToString());
                        }
                        // These four columns appear in the queries for version 10 and up. With
                        // version 9, this block is skipped entirely.
                        if (UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB == null
                            || UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 10)//à partir de la version 10 SQLite
                        {
                            if (reader["sensivity"].ToString() != string.Empty)
                                Detail.Sensivity = Convert.ToInt32(reader["sensivity"].ToString());
                            if (reader["volume"].ToString() != string.Empty)
                                Detail.Volume = Convert.ToInt32(reader["volume"].ToString());
                            if (reader["grease_id"].ToString() != string.Empty)
                                Detail.GreaseId = Convert.ToInt32(reader["grease_id"].ToString());
                            if (reader["max_grease_qty"].ToString() != string.Empty)
                                Detail.MaxGreaseQty = Convert.ToInt32(reader["max_grease_qty"].ToString());
                        }

                        // greasegun_id is selected only from version 12 onward, so this threshold
                        // must stay in step with the query branches above.
                        if (UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB == null
                            || UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 12)//à partir de la version 12 SQLite
                        {
                            if (reader["greasegun_id"].ToString() != string.Empty)
                                Detail.GreaseGunId = Convert.ToInt32(reader["greasegun_id"].ToString());
                        }

                        // max_grease_shot is selected from version 10 onward but is read only
                        // here, at version 14 or above. For example, at version 13 greasegun_id is
                        // read and this whole block is skipped.
                        if (UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB == null
                            || UltraWave_Suite.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 14)//v2.1.15 à partir de la version 14 SQLite
                        {
                            if (reader["max_grease_shot"].ToString() != string.Empty)
                                Detail.MaxGreaseShot = Convert.ToInt32(reader["max_grease_shot"].ToString());
                            // These columns are converted straight from the reader's object rather
                            // than from its string. A DBNull value is still filtered out first,
                            // because its ToString is empty.
                            if (reader["bearing_id"].ToString() != string.Empty)
                                Detail.BearingID = Convert.ToInt32(reader["bearing_id"]);
                            if (reader["bearing_rotating_speed"].ToString() != string.Empty)
                                Detail.BearingRotatingSpeed = Convert.ToInt32(reader["bearing_rotating_speed"]);
                            if (reader["replenishment"].ToString() != string.Empty)
                                Detail.Replenishment = Convert.ToInt32(reader["replenishment"]);
                            if (reader["nb_shot_step1"].ToString() != string.Empty)
                                Detail.NbShotStep1 = Convert.ToInt32(reader["nb_shot_step1"]);
                            if (reader["nb_shot_step2"].ToString() != string.Empty)
                                Detail.NbShotStep2 = Convert.ToInt32(reader["nb_shot_step2"]);
                            if (reader["nb_shot_other_step"].ToString() != string.Empty)
                                Detail.NbShotOtherStep = Convert.ToInt32(reader["nb_shot_other_step"]);
                            if (reader["churning_time"].ToString() != string.Empty)
                                Detail.ChurningTime = Convert.ToInt32(reader["churning_time"]);
                        }
                    }
                    // Closed before the sensor lookup runs. The finally closes the reader again on
                    // every exit.
                    reader.Close();
                    if (Detail != null)
                    {
                        // Runs only when a row was found, using the soft_id captured while the
                        // reader was open.
                        Detail.CategorySensor = Sensor.RetrieveSensor(softID);
                    }
                    return Detail;
                }
                catch (Exception ex)
                {
                    // Only the message is logged before the exception is rethrown, so callers
                    // still have to handle the failure.
                    Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: " + ex.Message, Log.Level.Error);
                    throw ex;
                }
                finally
                {
                    // Covers the exception paths, where the explicit Close above was never
                    // reached.
                    if (reader != null)
                        reader.Close();
                }
            }

            //******************A partir de cette ligne , le code s'execute si le device est non sqlite 4, 5******************
            if (UltraWave_Suite.Base_Classes.BLShared.CurrentVersion < UltraWave_Suite.Base_Classes.BLShared.Version.NonSqlite5)//pré filtres et mixer
                _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter, mixer, recordtime, samplerate from tbl_mast_categorydetail where node_id={0};",
                    CategoryID);
            else if (UltraWave_Suite.Base_Classes.BLShared.CurrentVersion < UltraWave_Suite.Base_Classes.BLShared.Version.NonSqlite5_5r)//post filtres mixer
                _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter_mk1, mixer_mk1, filter_mk2, mixer_mk2, recordtime, samplerate from tbl_mast_categorydetail where node_id={0};",
                    CategoryID);
            else if (UltraWave_Suite.Base_Classes.BLShared.CurrentVersion < UltraWave_Suite.Base_Classes.BLShared.Version.NonSqlite5_5t)//v2.0.1 post filtres mixer
                _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter_mk1, mixer_mk1, filter_mk2, mixer_mk2, recordtime, samplerate, sensivity, volume, grease_id, max_grease_qty, max_grease_shot, stop_at_max_grease from tbl_mast_categorydetail where node_id={0};",
                    CategoryID);
            else if (UltraWave_Suite.Base_Classes.BLShared.CurrentVersion < UltraWave_Suite.Base_Classes.BLShared.Version.v2_1_18)
                _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter_mk1, mixer_mk1, filter_mk2, mixer_mk2, recordtime, samplerate, sensivity, volume, grease_id, max_grease_qty, max_grease_shot, delay_activated, grease_qty_before_start, nb_shot_before_start, greasegun_id from tbl_mast_categorydetail where node_id={0};",
                    CategoryID);
            else  //v2.1.15
                _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter_mk1, mixer_mk1, filter_mk2, mixer_mk2, recordtime, samplerate, sensivity, volume, grease_id, max_grease_qty, max_grease_shot, bearing_id, bearing_rotating_speed, replenishment, nb_shot_step1, nb_shot_step2, nb_shot_other_step, churning_time, greasegun_id from tbl_mast_categorydetail where node_id={0};",
                    CategoryID);
            // Reached only for non-SQLite databases. The query above is chosen by CurrentVersion
            // against NonSqlite5, NonSqlite5_5r, NonSqlite5_5t and v2_1_18. Before NonSqlite5
            // there is a single filter/mixer pair, and from NonSqlite5 on there are separate mk1
            // and mk2 columns. For example, a version between NonSqlite5_5r and NonSqlite5_5t adds
            // sensivity through stop_at_max_grease but not greasegun_id.
            try
            {
                reader = base.ExecuteReader(_sSQL, true);
                // As on the SQLite path, only the first matching row is used, and an empty result
                // returns null.
                if (reader.Read())
                {
                    Detail = new CategoryDetail();
                    Detail.CategoryID = CategoryID;
                    // The same conversions as the SQLite path: det_id must be present, and
                    // cat_intervel gates intervel_type.
                    Detail.DetailID = Convert.ToInt32(reader["det_id"].ToString());
                    if (reader["cat_intervel"].ToString() != string.Empty)
                    {
                        Detail.CategoryIntervel = Convert.ToInt32(reader["cat_intervel"].ToString());
                        Detail.IntervelType = (NodeBusinessLogic.CategoryIntervels)Convert.ToInt32(reader["intervel_type"].ToString());
                    }
                    // soft_id is kept for the later sensor lookup. A blank value is logged but
                    // does not stop the load.
                    softID = reader["soft_id"].ToString();
                    if (reader["soft_id"].ToString() == string.Empty)
                    {
                        Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: No soft_id for node " + CategoryID, Log.Level.Error);
                    }
                    // emissivity is selected by every non-SQLite query, so it is read without a
                    // version check.
                    if (reader["emissivity"].ToString() != string.Empty)
                        Detail.Emissivity = Convert.ToDouble(reader["emissivity"].ToString());
                    // This version test must match the query choice above, because older schemas
                    // expose filter and mixer while newer ones expose filter_mk1 through
                    // mixer_mk2. Reading the wrong names would throw.
                    if (UltraWave_Suite.Base_Classes.BLShared.CurrentVersion < UltraWave_Suite.Base_Classes.BLShared.Version.NonSqlite5)
                    /*************NON-SQLITE 4 ET 5***********************/
                    {
                        // Older schemas store only one pair, which always goes to the mk1
                        // properties whatever device is connected.
                        if (reader["filter"].ToString() != string.Empty)
                        {
                            Detail.Filter_mk1 = Convert.ToInt32(reader["filter"].ToString());
                        }
                        if (reader["mixer"].ToString() != string.Empty)
                        {
                            Detail.Mixer_mk1 = Convert.ToInt32(reader["mixer"].ToString());
                        }
                    }
                    else
                    {
                        // Newer schemas keep separate mk1 and mk2 values, and all four are read
                        // regardless of the connected device type.
                        if (reader["filter_mk1"].ToString() != string.Empty)
                        {
                            Detail.Filter_mk1 = Convert.ToInt32(reader["filter_mk1"].ToString());
                        }
                        if (reader["mixer_mk1"].ToString() != string.Empty)
                        {
                            Detail.Mixer_mk1 = Convert.ToInt32(reader["mixer_mk1"].ToString());
                        }
                        if (reader["filter_mk2"].ToString() != string.Empty)
                        {
                            Detail.Filter_mk2 = Convert.ToInt32(reader["filter_mk2"].ToString());
                        }
                        if (reader["mixer_mk2"].ToString() != string.Empty)
                        {
                            Detail.Mixer_mk2 = Convert.ToInt32(reader["mixer_mk2"].ToString());
                        }
                    }
                    // Present in every non-SQLite query, so no version check is needed.
                    if (reader["recordtime"].ToString() != string.Empty)
                        Detail.Recordtime = Convert.ToInt32(reader["recordtime"].ToString());
                    if (reader["samplerate"].ToString() != string.Empty)
                        Detail.Samplerate = Convert.ToInt32(reader["samplerate"].ToString());
                    // These four columns are selected from NonSqlite5_5r onward, which matches
                    // this threshold.
                    if (UltraWave_Suite.Base_Classes.BLShared.CurrentVersion >= UltraWave_Suite.Base_Classes.BLShared.Version.NonSqlite5_5r)
                    {
                        /*************v2.0.1 NON-SQLITE 5 ET NON-SQLITE 5 PORTABLE 2 ***********************/
                        if (reader["sensivity"].ToString() != string.Empty)
                            Detail.Sensivity = Convert.ToInt32(reader["sensivity"].ToString());
                        if (reader["volume"].ToString() != string.Empty)
                            Detail.Volume = Convert.ToInt32(reader["volume"].ToString());
                        if (reader["grease_id"].ToString() != string.Empty)
                            Detail.GreaseId = Convert.ToInt32(reader["grease_id"].ToString());
                        if (reader["max_grease_qty"].ToString() != string.Empty)
                            Detail.MaxGreaseQty = Convert.ToInt32(reader["max_grease_qty"].ToString());
                    }
                    // The version is checked before the column is touched. With an older schema,
                    // the && short-circuits, so the absent greasegun_id column is never read.
                    if (UltraWave_Suite.Base_Classes.BLShared.CurrentVersion >= UltraWave_Suite.Base_Classes.BLShared.Version.NonSqlite5_5t
                        && reader["greasegun_id"].ToString() != string.Empty)
                        Detail.GreaseGunId = Convert.ToInt32(reader["greasegun_id"].ToString());
                    // This threshold matches the final query branch, which is the only one
                    // containing the bearing, replenishment, shot-step and churning columns.
                    // max_grease_shot is read only here, although earlier queries also select it.
                    if (UltraWave_Suite.Base_Classes.BLShared.CurrentVersion >= UltraWave_Suite.Base_Classes.BLShared.Version.v2_1_18)
                    {
                        //v2.1.15
                        if (reader["max_grease_shot"].ToString() != string.Empty)
                            Detail.MaxGreaseShot = Convert.ToInt32(reader["max_grease_shot"].ToString());
                        if (reader["bearing_id"].ToString() != string.Empty)
                            Detail.BearingID = Convert.ToInt32(reader["bearing_id"]);
                        if (reader["bearing_rotating_speed"].ToString() != string.Empty)
                            Detail.BearingRotatingSpeed = Convert.ToInt32(reader["bearing_rotating_speed"]);
                        if (reader["replenishment"].ToString() != string.Empty)
                            Detail.Replenishment = Convert.ToInt32(reader["replenishment"]);
                        if (reader["nb_shot_step1"].ToString() != string.Empty)
                            Detail.NbShotStep1 = Convert.ToInt32(reader["nb_shot_step1"]);
                        if (reader["nb_shot_step2"].ToString() != string.Empty)
                            Detail.NbShotStep2 = Convert.ToInt32(reader["nb_shot_step2"]);
                        if (reader["nb_shot_other_step"].ToString() != string.Empty)
                            Detail.NbShotOtherStep = Convert.ToInt32(reader["nb_shot_other_step"]);
                        if (reader["churning_time"].ToString() != string.Empty)
                            Detail.ChurningTime = Convert.ToInt32(reader["churning_time"]);
                    }
                }
                // The reader is closed before the sensor lookup, as on the SQLite path.
                reader.Close();
                if (Detail != null)
                {
                    // Skipped when no row was found, so RetrieveSensor runs at most once per call.
                    Detail.CategorySensor = Sensor.RetrieveSensor(softID);
                }
                // Returns the filled detail, or null when node_id matched nothing.
                return Detail;
            }
            catch (Exception ex)
            {
                // The message text is the same as on the SQLite path, so the log does not show
                // which path failed.
                Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: " + ex.Message, Log.Level.Error);
                throw ex;
            }
            finally
            {
                // Closes the reader when an exception skipped the explicit Close.
                if (reader != null)
                    reader.Close();
            }
        }
    }
}
