/*
 * Moves data in both directions between the PC database and a device's SQLite database. For
 * upload, CreateExportObjects builds the device schema. ExportData then reads the current tree,
 * sensors, alarms, operators, surveys, narratives, greases and grease guns from the PC database,
 * registers the device database as the shared data layer, and writes all of it inside one
 * TransactionScope together with PC information and unit rows. For download, ImportData reads the
 * device's logbook, tree, operators, surveys and measurements, and fetches wave files over SSH
 * copy. It then switches back and restores everything into the PC database under one transaction,
 * translating device IDs to PC IDs through Hashtables. Progress goes out through five delegates,
 * and counters accumulate in _Counter and _ErrorsWarnings across the calls of one instance.
 */
using System;
using System.Data;
using System.Globalization;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Resources;
using System.Reflection;

using System.Transactions;



using UltraWave_Suite.Measurement;

using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model;

using UltraWave_Suite.Database;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Node;
using UltraWave_Suite.Operator;
using UltraWave_Suite.User;
using UltraWave_Suite.SurveyList;
using UltraWave_Suite.SystemConfig;

using UltraWave_Suite.Grease;
using UltraWave_Suite.GreaseGun;

namespace UltraWave_Suite.Device
{
    /// <summary>
    /// Receives the main progress value, which rises by 10 per step within an upload or download.
    /// </summary>
    public delegate void ProgressValueDelegate(int value);
    public delegate void ProgressStringDelegate(string value);
    public delegate void SubProgressValueDelegate(int value);
    /// <summary>
    /// The second argument is the maximum for the sub-progress bar: InitSubPragressbar passes a
    /// node or sensor count, sshCp_OnTransferStart passes a byte total, and p_SubprogressString
    /// passes the current sub-progress value.
    /// </summary>
    public delegate void SubProgressStringDelegate(string value, int maxvalue);
    public delegate void HideSubProgressDelegate();

    public class DeviceDataAccess
    {
        /// <summary>
        /// Builds the device database handle for the given connection string and opens then closes
        /// it once, so a bad connection string fails here instead of in the middle of a transfer.
        /// The progress delegates start as this class's empty methods, so progress calls work
        /// before a caller installs its own handlers. With this overload the device address stays
        /// empty, and GetWaveFile passes that empty address to the transfer dialog.
        /// </summary>
        public DeviceDataAccess(string ConnectionString, string WaveFileFolderName, string DataFolderName)
        {
            m_ProgressValueDelegate = new ProgressValueDelegate(ProgressValue);
            m_ProgressStringDelegate = new ProgressStringDelegate(ProgressString);
            m_SubProgressValueDelegate = new SubProgressValueDelegate(SubProgressValue);
            m_SubProgressStringDelegate = new SubProgressStringDelegate(SubProgressString);
            m_HideSubProgressDelegate = new HideSubProgressDelegate(HideSubProgress);
            this._CategoryIDs = new List<string>();
            this._Database = DatabaseFactory.GetDatabase("SQLite", ConnectionString);
            this._WaveFileFolder = WaveFileFolderName;
            this._DataFolder = DataFolderName;
            // A failed open is logged and rethrown with a localized message and the original
            // exception as inner exception; the finally block closes the connection whether or not
            // the open worked. The resource manager is a field initializer, so it already exists
            // when the catch block reads it.
            try{this._Database.OpenConnection();}
            catch (Exception exec)
            {
                Log.Instance.LogMsg("Fail to connect SQLite database.", Log.Level.Error);
                throw new Exception(_ResManager.GetString("String3", BLShared.CurrentUICulture), exec);
            }
            finally
            {
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Same setup as the three-argument constructor, plus the device address that GetWaveFile
        /// hands to the file transfer dialog when wave files are downloaded during ImportData.
        /// </summary>
        public DeviceDataAccess(string ConnectionString, string WaveFileFolderName, string DataFolderName, string DeviceIPAddress)
        {
            m_ProgressValueDelegate = new ProgressValueDelegate(ProgressValue);
            m_ProgressStringDelegate = new ProgressStringDelegate(ProgressString);
            m_SubProgressValueDelegate = new SubProgressValueDelegate(SubProgressValue);
            m_SubProgressStringDelegate = new SubProgressStringDelegate(SubProgressString);
            m_HideSubProgressDelegate = new HideSubProgressDelegate(HideSubProgress);
            this._CategoryIDs = new List<string>();
            this._Database = DatabaseFactory.GetDatabase("SQLite", ConnectionString);
            this._WaveFileFolder = WaveFileFolderName;
            this._DataFolder = DataFolderName;
            this._DeviceIPAddress = DeviceIPAddress;
            try{this._Database.OpenConnection();}
            catch (Exception exec)
            {
                Log.Instance.LogMsg("Fail to connect SQLite database.", Log.Level.Error);
                throw new Exception(_ResManager.GetString("String3", BLShared.CurrentUICulture), exec);
            }
            finally
            {
                this._Database.CloseConnection();
            }
        }

        #region delegate

        /// <summary>
        /// Running main progress value; ExportData and ImportData add 10 per step through
        /// p_progressValue, and nothing resets it, so a second run on the same instance continues
        /// from the previous total.
        /// </summary>
        public int m_progressValue = 0;
        /// <summary>
        /// The delegate fields default to the empty methods in the Delegate Methods region and are
        /// replaced through the public p_ delegate properties. The calls through them have no null
        /// check, so assigning null through a setter makes the next progress call throw.
        /// </summary>
        private ProgressValueDelegate m_ProgressValueDelegate;
        private ProgressStringDelegate m_ProgressStringDelegate;
        /// <summary>
        /// Sub-progress value, set by the node, sensor and transfer callbacks and forwarded to the
        /// sub-progress value delegate.
        /// </summary>
        public int m_subprogressValue = 0;
        private SubProgressValueDelegate m_SubProgressValueDelegate;
        private SubProgressStringDelegate m_SubProgressStringDelegate;
        private HideSubProgressDelegate m_HideSubProgressDelegate;

        //local members
        ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Device.DeviceStrings", Assembly.GetExecutingAssembly());
        public string m_progressString = string.Empty;
        public string m_subprogressString = string.Empty;
        /// <summary>
        /// PC-side node IDs, as strings, of measurement nodes that received restored measurements.
        /// RestoreMeasurements fills it without duplicates, and it is also passed to
        /// MergeEntireDatabase. Nothing in this class clears it, so it keeps growing across imports
        /// on the same instance.
        /// </summary>
        List<string> _CategoryIDs;
        /// <summary>
        /// Loaded lazily on first need and then kept for the instance's lifetime. ExportData adds
        /// it to an empty operator list, and RestoreMeasurements uses its ID when no mapped
        /// operator is found for a measurement's time.
        /// </summary>
        Operator.Operator _DefaultOperator;
        /// <summary>
        /// Device SQLite database handle. ExecuteSQL and ExecuteReader use it directly, and it is
        /// registered as the shared database through DAShared while business logic classes must
        /// read from or write to the device.
        /// </summary>
        IDatabase _Database;

        #endregion
        #region properties

        /// <summary>
        /// This variable holds the operation statistics, which is used in both download and upload operations
        /// and will be shown at the end of each operation
        /// </summary>
        string _OperationStatistics = string.Empty;
        /// <summary>
        /// The operation's message followed by its counters.
        /// </summary>
        public string Statistics
        {
            // Builds the text on each read from the stored message plus six counter lines, then
            // optional lines for missing soft IDs and rescue nodes. The local copy shadows the
            // field, so reading the property never changes the stored message. For example, with
            // an empty message, 2 alarms and zeros elsewhere, the result starts with a newline and
            // " Alarms - 2", then " Events - 0". Only ImportData assigns the stored message, on
            // success.
            get
            {
                string _OperationStatistics = this._OperationStatistics;
                _OperationStatistics += "\n Alarms - " + _Counter.NewAlarms.ToString();
                _OperationStatistics += "\n Events - " + _Counter.NewEvents.ToString();
                _OperationStatistics += "\n Operators - " + _Counter.NewOperators.ToString();
                _OperationStatistics += "\n Surveys - " + _Counter.NewSurveys.ToString();
                _OperationStatistics += "\n Measurement Nodes - " + _Counter.NewCategories.ToString();
                _OperationStatistics += "\n Measurements - " + _Counter.NewMeasurements.ToString();
                if (_Counter.SoftIDMissing != string.Empty) {
                    // Resource texts store line breaks as the two characters backslash and n;
                    // Replace turns them into real newlines before the soft ID list is appended.
                    _OperationStatistics += _ResManager.GetString("String4", BLShared.CurrentUICulture).Replace("\\n", "\n") + _Counter.SoftIDMissing;
                }
                // The rescue-node line appears only when at least one rescue node was counted; a
                // zero count adds nothing.
                if (_Counter.NewRescueNodes > 0){
                    _OperationStatistics += _ResManager.GetString("String5", BLShared.CurrentUICulture).Replace("\\n", "\n") + _Counter.NewRescueNodes.ToString();}
                return _OperationStatistics;
            }
        }

        /// <summary>
        /// Shared tally filled by ExportData, by ImportData directly, and by the restore calls that
        /// receive it. This class does not reset it, so values from an earlier run stay until a
        /// later step overwrites them. The grease and grease gun counts set here are not part of
        /// the Statistics text.
        /// </summary>
        Statistics _Counter = new Statistics();
        string _WaveFileFolder = string.Empty;
        string _DataFolder = string.Empty;
        /// <summary>
        /// Scratch SQL text shared by RetrieveLogRecords, SaveWaveFiles and GetWaveFile; each
        /// overwrites or clears it before use, so its value between calls carries no meaning.
        /// </summary>
        string _sSQL = string.Empty;
        /// <summary>
        /// Stays empty unless the four-argument constructor is used.
        /// </summary>
        string _DeviceIPAddress = string.Empty;

        /// <summary>
        /// Reset at the start of ImportData and set by steps that log a problem but let the import
        /// continue: a failed duplicate check, a failed wave file attach or download, an unmapped
        /// node, or a measurement whose restore returns false.
        /// </summary>
        bool _ErrorsWarnings = false;

        public bool ErrorsWarningsOccured
        {
            get { return _ErrorsWarnings; }
        }


        #endregion
        #region Private Methods

        /// <summary>
        /// Runs one command text on the device database and closes the connection afterwards, so
        /// each call opens its own connection. The text may hold several statements separated by
        /// semicolons, as the texts built in CreateExportObjects, SaveWaveFiles, SaveUnits and
        /// UploadEventNarratives do. It returns true on success, and a failing command surfaces as
        /// an exception wrapping the provider's error with a localized message, so callers never
        /// see false.
        /// </summary>
        private bool ExecuteSQL(string ExecuteSQL)
        {            
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = ExecuteSQL;
            cmd.Connection = _Database.GetConnection();
            // The open is outside the try, so a failed open propagates as the data layer raised
            // it, without the localized wrapper.
            _Database.OpenConnection();
            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception exec)
            {
                throw new Exception(_ResManager.GetString("String6", BLShared.CurrentUICulture), exec);
            }
            finally
            {
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Returns an open reader on the device database. With PreserveConnection false, closing
        /// the reader also closes the connection; with true the connection stays open after the
        /// reader closes, and ImportData and ExportData close it later in their finally blocks.
        /// Every call in this class passes true. A failure while opening the reader is wrapped with
        /// a localized message.
        /// </summary>
        private IDataReader ExecuteReader(string ExecuteSQL, bool PreserveConnection)
        {
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = ExecuteSQL;
            cmd.Connection = _Database.GetConnection();
            _Database.OpenConnection();
            try
            {
                if (PreserveConnection)
                    return cmd.ExecuteReader();
                else
                    return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception exec)
            {
                throw new Exception(_ResManager.GetString("String7", BLShared.CurrentUICulture), exec);
            }
        }

        /// <summary>
        /// Returns two CREATE TABLE statements, one for event records and one for narratives;
        /// tbl_mast_event_narratives is the table UploadEventNarratives fills during ExportData.
        /// status and nar_id default to 0 when an insert omits them.
        /// </summary>
        private string CreateEventObjects()
        {
            return "CREATE TABLE tbl_mast_events(" +
                    "event_id integer PRIMARY KEY AUTOINCREMENT," +
                    "node_id integer NOT NULL," +
                    "event_desc varchar(50) NOT NULL,"+
            "event_date datetime,"+
            "status integer DEFAULT 0,"+
            "nar_id integer DEFAULT 0" +
                    ");" +

                "CREATE TABLE tbl_mast_event_narratives(" +
                        "nar_id integer PRIMARY KEY AUTOINCREMENT," +
                        "nar_message varchar(50) NOT NULL," +
                        "nar_order integer" +
                        ");";

            
        }

        /// <summary>
        /// Returns DDL for sensor types and sensors. soft_id is limited to six characters, the same
        /// width as every other soft_id column in this schema, and hard_id to fifteen.
        /// </summary>
        private string CreateSensorObjects()
        {
            return "CREATE TABLE tbl_mast_sensortypes(" +
                "st_id integer PRIMARY KEY AUTOINCREMENT," +
                "st_name varchar(50) NOT NULL," +
                "st_unit varchar(10) NOT NULL," +
                "st_key smallint NOT NULL" +
                ");" +

                "CREATE TABLE tbl_mast_sensors (" +
                "sen_id integer PRIMARY KEY AUTOINCREMENT," +
                "st_id integer NOT NULL," +
                "sen_name varchar(100) NOT NULL," +
                "soft_id varchar(6) NOT NULL," +
                "hard_id varchar(15) NOT NULL," +
                "para_one integer," +
                "para_two integer," +
                "para_three integer," +
                "para_four integer" +
                ");";

        }

        /// <summary>
        /// Returns DDL for alarm headers and the detail tables tied to them through ah_id: absolute
        /// levels, relative alarms with their levels, safe-range limits, and per-node latest
        /// relative values. lower_limit and upper_limit are NOT NULL next to the has_lowlimit and
        /// has_uplimit flags, so a limit switched off still needs a stored value.
        /// </summary>
        private string CreateAlarmObjects()
        {
            return "CREATE TABLE tbl_mast_alarmheader (" +
                "ah_id integer PRIMARY KEY AUTOINCREMENT," +
                "ah_name varchar(50) NOT NULL," +
                "trigger_on smallint NOT NULL," +
                "soft_id varchar(6) NOT NULL" +
                ");" +

                "CREATE TABLE tbl_mast_absolutealarm (" +
                "det_id integer PRIMARY KEY AUTOINCREMENT," +
                "ah_id integer NOT NULL," +
                "level_id integer NOT NULL," +
                "th_value double NOT NULL," +
                "valid_on smallint NOT NULL" +
                ");" +


                "CREATE TABLE tbl_mast_relativealarm (" +
                "det_id integer PRIMARY KEY AUTOINCREMENT," +
                "ah_id integer NOT NULL," +
                "is_refvalue smallint NOT NULL," +
                "refval_id integer" +
                ");" +

                "CREATE TABLE tbl_mast_relativelevels (" +
                "rl_id integer PRIMARY KEY AUTOINCREMENT," +
                "det_id integer NOT NULL," +
                "rl_type smallint NOT NULL," +
                "warning_value double ," +
                "danger_value double " +
                ");" +

                "CREATE TABLE tbl_mast_safealarm (" +
                "det_id integer PRIMARY KEY AUTOINCREMENT," +
                "ah_id integer NOT NULL," +
                "lower_limit double NOT NULL," +
                "upper_limit double NOT NULL," +
                "has_lowlimit smallint NOT NULL," +
                "has_uplimit smallint NOT NULL" +
                ");" +

                "CREATE TABLE tbl_mast_relative_values (" +
                "rv_id integer PRIMARY KEY AUTOINCREMENT," +
                "node_id integer NOT NULL," +
                "latest_value double NOT NULL," +
                "ah_id integer NOT NULL" +
                ");";

        }

        /// <summary>
        /// Returns DDL for survey lists and their ordered entries; tbl_mast_listnodes links a list
        /// through lst_id to tree nodes through node_id, with ln_order giving the sequence.
        /// </summary>
        private string CreateSurveyListObject()
        {
            return "CREATE TABLE tbl_mast_lists (" +
                        "lst_id integer PRIMARY KEY AUTOINCREMENT," +
                        "lst_name varchar(50) NOT NULL," +
                        "df_id integer NOT NULL," +
                        "lst_order integer NOT NULL," +
                        "para_one integer," +
                        "para_two integer" +
                        ");" +

                        "CREATE TABLE tbl_mast_listnodes (" +
                        "ln_id integer PRIMARY KEY AUTOINCREMENT," +
                        " lst_id integer   NOT NULL," +
                        "node_id integer NOT NULL," +
                        "ln_order integer NOT NULL" +
                        ");";

        }

        /// <summary>
        /// Returns DDL for grease types; names are limited to twelve characters in this schema.
        /// </summary>
        private string CreateGreaseObject()
        {
            return "CREATE TABLE tbl_mast_grease (" +
                        "grease_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                        "grease_type varchar(12) NOT NULL," +
                        "grease_order integer" +
                        ");";
        }

        /// <summary>
        /// Returns DDL for grease guns; names are limited to five characters, and each gun stores a
        /// float amount per half stroke.
        /// </summary>
        private string CreateGreaseGunObject()
        {
            return "CREATE TABLE tbl_mast_greasegun (" +
                        "greasegun_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                        "greasegun_name varchar(5) NOT NULL," +
                        "greasegun_order integer," +
                        "amount_of_grease_half_stroke float," +
                        "greasegun_status integer" +
                        ");";
        }

        /// <summary>
        /// Returns DDL for the tree: tbl_mast_nodes holds the hierarchy through node_parentid,
        /// tbl_mast_categorydetail holds per-node measurement settings, and tbl_mast_alarminnode
        /// links alarm headers to nodes. The grease, bearing and grease gun settings default to
        /// NULL, so a node without them stores no value rather than zero.
        /// </summary>
        private string CreateNodeObjects()
        {
            return "CREATE TABLE tbl_mast_nodes (" +
                                    "node_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                                    "node_name varchar(50)," +
                                    "node_parentid int," +
                                    "node_key int," +
                                    "node_order int, " +
                                    "node_name_mapped varchar (50)" + 
                                    ");" +

                                    "CREATE TABLE tbl_mast_categorydetail (" +
                                    "det_id integer PRIMARY KEY AUTOINCREMENT," +
                                    "node_id integer NOT NULL," +
                                    "cat_intervel integer," +
                                    "intervel_type integer," +
                                    "soft_id varchar(6) NOT NULL,"+
                                    "emissivity float," +
                                    "filter int," +
                                    "mixer int," +
                                    "recordtime int," +
                                    "samplerate int," +
                                    "sensivity int DEFAULT NULL," + 
                                    "volume int DEFAULT NULL," + 
                                    "grease_id int DEFAULT NULL," +
                                    "max_grease_qty int DEFAULT NULL," +
                                    "max_grease_shot int DEFAULT NULL," +
                                    "bearing_id int DEFAULT NULL," +
                                    "bearing_rotating_speed int DEFAULT NULL," +
                                    "replenishment int DEFAULT NULL," +
                                    "nb_shot_step1 int DEFAULT NULL," +
                                    "nb_shot_step2 int DEFAULT NULL," +
                                    "nb_shot_other_step int DEFAULT NULL," +
                                    "churning_time int DEFAULT NULL," +
                                    "greasegun_id int DEFAULT NULL"+
                                    ");" +

                                    "CREATE TABLE tbl_mast_alarminnode (" +
                                    "an_id integer PRIMARY KEY AUTOINCREMENT," +
                                    "ah_id integer NOT NULL," +
                                    "node_id integer NOT NULL"+
                                    ");";
        }

        /// <summary>
        /// Returns DDL for one table per sensor kind, plus the wave file index and measurement
        /// references. Every tbl_tran_measur_ table shares node_id, mes_flag, mes_softid,
        /// mes_datetime and the serial and calibration-date columns, and the extended tables add
        /// mes_avgrpm. An insert that omits mes_samplerate in tbl_tran_measur_ultrabasic stores
        /// 128000, and tbl_tran_measur_tempbasic defaults mes_emissivity to 1.
        /// </summary>
        private string CreateMeasurementObjects()
        {
            return "CREATE TABLE tbl_tran_measur_acousticbasic (" +
                                     "mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                                     "node_id int," +
                                     "mes_flag bit(1)," +
                                     "mes_softid varchar(6)," +
                                     "mes_rms float," +
                                     "mes_peak float," +
                                     "mes_sensivity float," +
                                     "mes_datetime datetime," +
                                     "mes_senserial int,"+
                                     "mes_instserial int," +
                                     "mes_senlcdate datetime," +
                                     "mes_inslcdate datetime);" +

                                     "CREATE TABLE tbl_tran_measur_acousticextended (" +
                                     "mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                                     "node_id int," +
                                     "mes_flag bit(1)," +
                                     "mes_softid varchar(6)," +
                                     "mes_rms float," +
                                     "mes_peak float," +
                                     "mes_sensivity float," +
                                     "mes_datetime datetime," +
                                     "mes_senserial int," +
                                     "mes_instserial int," +
                                     "mes_senlcdate datetime," +
                                     "mes_inslcdate datetime," +
                                     "mes_avgrpm int);" +

                                     "CREATE TABLE tbl_tran_measur_massflowbasic (" +
                                     "mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                                     "node_id int," +
                                     "mes_flag bit(1)," +
                                     "mes_softid varchar(6)," +
                                     "mes_rms float," +
                                     "mes_datetime datetime," +
                                     "mes_senserial int," +
                                     "mes_instserial int," +
                                     "mes_senlcdate datetime," +
                                     "mes_inslcdate datetime);" +

                                     "CREATE TABLE tbl_tran_measur_rpmbasic (" +
                                     "mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                                     "node_id int," +
                                     "mes_flag bit(1)," +
                                     "mes_softid varchar(6)," +
                                     "mes_rms float," +
                                     "mes_datetime datetime," +
                                     "mes_senserial int," +
                                     "mes_instserial int," +
                                     "mes_senlcdate datetime," +
                                     "mes_inslcdate datetime);" +

                                     "CREATE TABLE tbl_tran_measur_tempbasic (" +
                                     "mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                                     "node_id int," +
                                     "mes_flag bit(1)," +
                                     "mes_softid varchar(6)," +
                                     "mes_rms float," +
                                     "mes_datetime datetime," +
                                     "mes_senserial int," +
                                     "mes_instserial int," +
                                     "mes_senlcdate datetime," +
                                     "mes_inslcdate datetime,"+
                                     "mes_emissivity float DEFAULT 1);" +

                                     "CREATE TABLE tbl_tran_measur_ultrabasic (" +
                                     "mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                                     "node_id int," +
                                     "mes_flag bit(1)," +
                                     "mes_softid varchar(6)," +
                                     "mes_rms float," +
                                     "mes_peak float," +
                                     "mes_sensivity float," +
                                     "mes_filter int," +
                                     "mes_resonant int," +
                                     "mes_mixer int," +
                                     "mes_datetime datetime," +
                                     "mes_senserial int," +
                                     "mes_instserial int," +
                                     "mes_senlcdate datetime," +
                                     "mes_inslcdate datetime,"+
                                     "mes_realpeak float,"+
                                     "mes_recordtime int,"+
                                     "mes_samplerate int DEFAULT 128000, " +
                                     "mes_nb_grease_shot float DEFAULT NULL, " +
                                     "mes_lube_alarm_status int DEFAULT NULL," +
                                     "mes_grease_id int DEFAULT NULL, " +
                                     "mes_greasegun_id int DEFAULT NULL);" +

                                     "CREATE TABLE tbl_tran_measur_ultraextended (" +
                                     "mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                                     "node_id int," +
                                     "mes_flag bit(1)," +
                                     "mes_softid varchar(6)," +
                                     "mes_rms float," +
                                     "mes_peak float," +
                                     "mes_sensivity float," +
                                     "mes_filter int," +
                                     "mes_resonant int," +
                                     "mes_mixer int," +
                                     "mes_datetime datetime," +
                                     "mes_senserial int," +
                                     "mes_instserial int," +
                                     "mes_senlcdate datetime," +
                                     "mes_inslcdate datetime,"+
                                     "mes_avgrpm int,"+
                                     "mes_realpeak float,"+
                                     "mes_recordtime int);" +

                                     "CREATE TABLE tbl_tran_measur_humiditybasic (" +
                                     "mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                                     "node_id int," +
                                     "mes_flag bit(1)," +
                                     "mes_softid varchar(6)," +
                                     "mes_dry float," +
                                     "mes_relativehumidity float," +
                                     "mes_datetime datetime," +
                                     "mes_senserial int,"+
                                     "mes_instserial int," +
                                    "mes_senlcdate datetime,"+
                                     "mes_inslcdate datetime);" +

                                     "CREATE TABLE tbl_tran_measur_accelerobasic("+
                                     "mes_id INTEGER PRIMARY KEY AUTOINCREMENT,"+
                                     "node_id int,"+
                                     "mes_flag bit(1),"+
                                     "mes_softid varchar(6),"+
                                     "mes_rms float,"+
                                     "mes_realpeak float,"+
                                     "mes_sensivity float,"+
                                     "mes_filter int,"+
                                     "mes_resonant int,"+
                                     "mes_mixer int,"+
                                     "mes_datetime datetime,"+
                                     "mes_senserial int,"+
                                     "mes_instserial int,"+
                                     "mes_senlcdate datetime,"+
                                     "mes_inslcdate datetime,"+
                                     "mes_speed float,"+
                                     "mes_recordtime int,"+
                                     "mes_samplerate int);" +

                                     "CREATE TABLE tbl_tran_measur_acceleroextended("+
                                     "mes_id INTEGER PRIMARY KEY AUTOINCREMENT,"+
                                     "node_id int,"+
                                     "mes_flag bit(1),"+
                                     "mes_softid varchar(6),"+
                                     "mes_rms float,"+
                                     "mes_realpeak float,"+
                                     "mes_sensivity float,"+
                                     "mes_filter int,"+
                                     "mes_resonant int,"+
                                     "mes_mixer int,"+
                                     "mes_datetime datetime,"+
                                     "mes_senserial int,"+
                                     "mes_instserial int,"+
                                     "mes_senlcdate datetime,"+
                                     "mes_inslcdate datetime,"+
                                     "mes_avgrpm int,"+
                                     "mes_recordtime int,"+
                                     "mes_speed float);" +

                                     "CREATE TABLE tbl_trans_wavefiles (" +
                                     "wave_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                                     "mes_id int," +
                                     "node_id int," +
                                     "wave_name varchar(50)," +
                                     "sample_rate int," +
                                     "noof_samples int," +
                                     "bits_persample int);" +

                                     "CREATE TABLE tbl_mast_mesreference (" +
                                    "ref_id INTEGER PRIMARY KEY AUTOINCREMENT ,"+
                                    "mes_id integer NOT NULL,"+
                                    "node_id integer NOT NULL,"+
                                    "soft_id varchar(6) NOT NULL"+
                                    ");";
        }

        /// <summary>
        /// Returns DDL for device identity, PC upload information and a table version row.
        /// SavePcInformation writes tbl_pc_information on upload, and GetPCInformationFromDeviceDB
        /// reads it back on download, where pc_sqlite_version decides whether grease and grease gun
        /// tables are read.
        /// </summary>
        private string CreateIdentificationObjects()
        {
            return "CREATE TABLE tbl_device_information(" +
                    "dev_id INTEGER PRIMARY KEY AUTOINCREMENT, "+
                    "dev_firmware int, " +
                    "dev_fpga int, " +
                    "dev_kernel int, " +
                    "dev_eqNr int, " +
                    "dev_pcbNr int, " +
                    "pcbId int, " +
                    "spare int, " +
                    "dev_calibDate datetime, "+
                    "dev_creationDate datetime);" +

                    "CREATE TABLE tbl_pc_information(" +
                    "pc_id INTEGER PRIMARY KEY AUTOINCREMENT, " +
                    "pc_software_major int, " +
                    "pc_software_minor int, " +
                    "pc_sqlite_version int, " +
                    "spare int," +
                    "serial_number int, " +
                    "dev_date datetime);"+

                    "CREATE TABLE tbl_table_information(" +
                    "table_id INTEGER PRIMARY KEY AUTOINCREMENT, " +
                    "table_version int);";
        }

        /// <summary>
        /// The logbook keys each row by session start time, so two sessions cannot share a
        /// timestamp. RetrieveLogRecords reads the rows in session order, and GetOpID relies on
        /// that order to find the operator active at a measurement's time.
        /// </summary>
        private string CreateLogBookObject()
        {
            return "CREATE TABLE tbl_mast_logbook(" +
                    "session datetime PRIMARY KEY, " +
                    "op_id INTEGER);";
        }


        /// <summary>
        /// Returns DDL for operators, which are referenced by op_id from the logbook.
        /// </summary>
        private string CreateOperatorObject()
        {
            return "CREATE TABLE tbl_mast_operators(" +
                    "op_id INTEGER PRIMARY KEY AUTOINCREMENT, " +
                    "op_name varchar(30));";

        }

        /// <summary>
        /// Returns DDL for the unit rows that SaveUnits writes. Factor a defaults to 1 and factor b
        /// to 0 when an insert omits them; every non-temperature insert in SaveUnits omits factor
        /// b.
        /// </summary>
        private string CreateSysConfigObject()
        {
            return "CREATE TABLE tbl_mast_unit(" +
                    "unit_id INTEGER PRIMARY KEY AUTOINCREMENT, " +
                    "unit_type integer NOT NULL,"+
                    "unit_value integer NOT NULL," +
                    "unit_text varchar(32) NOT NULL," +
                    "unit_factor_a float DEFAULT 1, "+
                    "unit_factor_b float DEFAULT 0);";
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the full device schema in five ExecuteSQL calls: one batch for sensors, alarms,
        /// survey lists, grease, grease guns, nodes, measurements and the logbook, then operators,
        /// units, identification and events separately. The calls are not wrapped in a transaction,
        /// so if a later batch fails, for example because a table already exists, the tables from
        /// earlier calls stay in the database. Failures are logged with the provider message and
        /// rethrown.
        /// </summary>
        public bool CreateExportObjects()
        {
            try
            {
                this.ExecuteSQL(CreateSensorObjects()
                    + CreateAlarmObjects() + CreateSurveyListObject()
                    + CreateGreaseObject() + CreateGreaseGunObject() + CreateNodeObjects() + CreateMeasurementObjects()
                    + CreateLogBookObject());
                this.ExecuteSQL(CreateOperatorObject());
                this.ExecuteSQL(CreateSysConfigObject());
                this.ExecuteSQL(CreateIdentificationObjects());
                ExecuteSQL(CreateEventObjects());
                return true;
            }
            catch (Exception createExec)
            {
                Log.Instance.LogMsg("Fail to create SQLite tables." + createExec.Message, Log.Level.Error);
                throw createExec;
            }            
        }

        /// <summary>
        /// Returns the live list of restored category IDs described at the field, not a copy.
        /// </summary>
        public List<string> CategoryIDs
        {
            get { return _CategoryIDs; }
        }

        /// <summary>
        /// Uploads the current PC tree to the device database in two phases. First, with the PC
        /// database still registered, it loads sensor groups, the tree, attached alarms and their
        /// relative values, operators, surveys, narratives, greases and grease guns. Then it
        /// registers the device database, writes everything inside one TransactionScope, adds PC
        /// information, unit and narrative rows, and switches back. Every read must finish before
        /// RegisterDatabase, because after it the business logic classes address the device. Any
        /// failure is rethrown as GARRALIAException carrying only the original message.
        /// </summary>
        public bool ExportData()
        {
            try
            {
                p_progressString = _ResManager.GetString("String8", BLShared.CurrentUICulture);
                Log.Instance.LogMsg("=========== Upload to GARRALIA270 started. ===========", Log.Level.Verbose);
                Log.Instance.LogMsg("Export to sqlite DB started.", Log.Level.Verbose);

                NodeBusinessLogic nodebo = null;
                SensorBusinessLogic sensebo = null;
                AlarmBusinessLogic alarmbo = null;
                OperatorBusinessLogic opbo = null;
                SurveyListBusinessLogic surveybo = null;
                GreaseBusinessLogic greasebo = null;
                GreaseGunBusinessLogic greasegunbo = null;


                List<RelativeValues> rvs = new List<RelativeValues>();
                List<string> AttachedIDs = new List<string>();
                List<Alarm.Alarm> alarms = new List<Alarm.Alarm>();
                List<Operator.Operator> operators = new List<Operator.Operator>();
                List<Node.MeasurementNode> MeasureNodes = new List<MeasurementNode>();
                List<WaveFile> Waves = new List<WaveFile>();
                List<SensorGroup> groups = new List<SensorGroup>();
                List<SurveyList.SurveyList> surveys = new List<SurveyList.SurveyList>();
                DatabaseNode RootToExport = null;
                List<Narrative> Narratives = new List<Narrative>();
                List<Grease.Grease> greases = new List<Grease.Grease>();
                List<GreaseGun.GreaseGun> greaseGuns = new List<GreaseGun.GreaseGun>();

                // Without a current tree ID nothing is read or written. This method's own catch
                // receives the thrown exception and rewraps it, so callers get a GARRALIAException
                // with the same message.
                if (BLShared.CurrentDatabaseID == null) {
                    Log.Instance.LogMsg("No active tree-structure to upload.", Log.Level.Warning);
                    throw new GARRALIAException(_ResManager.GetString("String9", BLShared.CurrentUICulture), "DeviceDataAccess", "ExportData()"); }
                
                //get ready with all objects
                p_progressString = _ResManager.GetString("String10", BLShared.CurrentUICulture);
                p_progressValue += 10;
                sensebo = new SensorBusinessLogic();
                groups = sensebo.RetrieveAllSensorGroupsWithSensors();

                nodebo = new NodeBusinessLogic();
                // Node counts reported while the tree is read move the sub-progress bar, whose
                // maximum is set just below to the number of attached node IDs.
                nodebo.NodeCounterDelegate += new NodeInsertUpdateCounter(p_NodeCounter);
                AttachedIDs = nodebo.RetrieveNodeIDs(Convert.ToInt32(BLShared.CurrentDatabaseID));

                string strmsg = _ResManager.GetString("String58", BLShared.CurrentUICulture);

                    InitSubPragressbar(strmsg, AttachedIDs.Count);
                    // The whole tree is read into memory here and written to the device later by
                    // SaveEntireDatabase, so the device receives the tree as it was at this point.
                    RootToExport = nodebo.RetrieveEntireDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));
                    HideSubProgressBar();
                

                p_progressString = _ResManager.GetString("String11", BLShared.CurrentUICulture);
                p_progressValue += 10;
                nodebo.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID));
                // Alarms are collected only for the attached node IDs, and relative values only
                // for those alarms and nodes, so alarms not attached to this tree are not
                // uploaded.
                alarms = nodebo.RetrieveAttachedAlarms(AttachedIDs.ToArray());
                alarmbo = new AlarmBusinessLogic();
                rvs = alarmbo.RetrieveRelativeValues(alarms, AttachedIDs);

                p_progressString = _ResManager.GetString("String12", BLShared.CurrentUICulture);
                p_progressValue += 10;
                opbo = new OperatorBusinessLogic();
                operators = opbo.RetrieveAttachedOperators(Convert.ToInt32(BLShared.CurrentDatabaseID), true);
                // A tree with no attached operators still gets one operator on the device: the
                // default operator, loaded once and added on every upload.
                if (operators.Count == 0) {
                    Log.Instance.LogMsg(string.Format("No operator(s) attached with current tree-structure. id - {0}", BLShared.CurrentDatabaseID), 
Log.Level.Warning);
                    // Because the default operator is cached on the instance, it is read from the
                    // PC database at most once per instance, and RestoreMeasurements uses the same
                    // cached object.
                    if (_DefaultOperator == null){
                        Log.Instance.LogMsg(_ResManager.GetString("String13", BLShared.CurrentUICulture), Log.Level.Verbose);
                        _DefaultOperator = opbo.RetrieveDefaultOperator();}
                    operators.Add(_DefaultOperator);
                    Log.Instance.LogMsg("default operator is added to the operator list.", Log.Level.Warning);}

                p_progressString = _ResManager.GetString("String14", BLShared.CurrentUICulture);
                p_progressValue += 10;
                surveybo = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270);
                surveys = surveybo.RetriveEntireSurveyList();
                surveybo.ValidateSurveyName(surveys);
                // Narratives, greases and grease guns are read here while the PC database is still
                // registered; they reach the device only after the switch below.
                Narratives = ReadEventNarratives();

                greases = GreaseBusinessLogic.RetrieveGrease();
                greaseGuns = GreaseGunBusinessLogic.RetrieveGreaseGun();

                // From here on the shared data layer points at the device database. The finally
                // block calls RegisterOriginalDatabase, so the PC database is registered again on
                // every exit, including failures.
                DAShared.RegisterDatabase(this._Database, true);

                DateTime StartExportTime = DateTime.Now;
                Log.Instance.LogMsg("Export Start at - " + StartExportTime.ToString(), Log.Level.Verbose);

                // The flag is raised before the scope is created and cleared after the scope is
                // disposed; the finally block clears it again on the failure path. Work enlisted
                // in the ambient transaction is committed only when Complete is reached, and an
                // exception skips Complete, so disposing the scope rolls that work back.
                _Database.TransactionScopeEnabled = true;
                // RequiresNew starts a fresh transaction even when the caller already has an
                // ambient one, so this upload commits or rolls back on its own.
                using (TransactionScope MyTransactionScope = new TransactionScope(TransactionScopeOption.RequiresNew))
                {
                sensebo = new SensorBusinessLogic();
                alarmbo = new AlarmBusinessLogic();
                opbo = new OperatorBusinessLogic();
                greasebo = new GreaseBusinessLogic();
                greasegunbo = new GreaseGunBusinessLogic();
                nodebo = new NodeBusinessLogic();
                

                // SensorCounter is the total number of sensors across all groups and becomes the
                // sub-progress maximum for the sensor save; for example, groups holding 3 and 2
                // sensors give 5. p_SensorCounter then moves the bar as sensors are written.
                int SensorCounter = 0;
                for (int i = 0; i < groups.Count; i++)
                {
                    for (int j = 0; j < groups[i].Sensors.Count; j++)
                    { SensorCounter++; }
                }
                surveybo = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270);
                //export data
                p_progressString = _ResManager.GetString("String15", BLShared.CurrentUICulture);
                p_progressValue += 10;

                string strmsg2 = _ResManager.GetString("String15", BLShared.CurrentUICulture);
                    sensebo.SensorCounterDelegate += new SensorInsertConuterDelegate(p_SensorCounter);
                    InitSubPragressbar(strmsg2, SensorCounter);
                    sensebo.SaveSensorsWithGroups(groups, true);
                    HideSubProgressBar();
                p_progressString = _ResManager.GetString("String16", BLShared.CurrentUICulture);
                p_progressValue += 10;

                p_progressString = _ResManager.GetString("String16", BLShared.CurrentUICulture);
                
                    p_progressValue += 10;
                // Each alarm is saved before the relative values collected for them. NewAlarms
                // records how many alarms were in the list, not how many inserts the save
                // reported.
                for (int iCount = 0; iCount < alarms.Count; iCount++)
                {
                    alarmbo.SaveAlarm(alarms[iCount], true);
                }
                Log.Instance.LogMsg("Exporting relative values.", Log.Level.Verbose);
                alarmbo.SaveRelatieveValues(rvs);

                _Counter.NewAlarms = alarms.Count;

                p_progressString = _ResManager.GetString("String17", BLShared.CurrentUICulture);
                p_progressValue += 10;
                // The operator list is never empty here, since an empty one received the default
                // operator above; NewOperators is the list's count.
                for (int iCount = 0; iCount < operators.Count; iCount++) { opbo.SaveOperatorOnly(operators[iCount], true); }
                _Counter.NewOperators = operators.Count;


                p_progressString = _ResManager.GetString("String69", BLShared.CurrentUICulture);
                p_progressValue += 10;
                // Greases and grease guns are saved before the tree, whose category details carry
                // grease_id and greasegun_id columns.
                for (int iCount = 0; iCount < greases.Count; iCount++) { greasebo.SaveGrease(greases[iCount], true); }
                _Counter.NewGreaseTypes = greases.Count;

                p_progressString = _ResManager.GetString("String71", BLShared.CurrentUICulture);
                p_progressValue += 10;
                for (int iCount = 0; iCount < greaseGuns.Count; iCount++) { greasegunbo.SaveGreaseGun(greaseGuns[iCount], true); }
                _Counter.NewGreaseGunTypes = greaseGuns.Count;

                p_progressString = _ResManager.GetString("String18", BLShared.CurrentUICulture);
                p_progressValue += 10;
                // The counter delegate is attached to this fresh node logic object so that
                // p_NodeCounter reports progress while the tree is written; the sub-progress
                // maximum is again the attached node count.
                nodebo.NodeCounterDelegate += new NodeInsertUpdateCounter(p_NodeCounter);

                string strmsg3 = _ResManager.GetString("String59", BLShared.CurrentUICulture);
                    InitSubPragressbar(strmsg3, AttachedIDs.Count);
                    int newnodes = 0;
                    // SaveEntireDatabase reports the number of nodes it created through newnodes,
                    // which becomes the Measurement Nodes count in Statistics.
                    nodebo.SaveEntireDatabase(RootToExport, false, true, ref newnodes);
                    HideSubProgressBar();
                    _Counter.NewCategories = newnodes;
 
                
                p_progressString = _ResManager.GetString("String19", BLShared.CurrentUICulture);
                p_progressValue += 10;
                // Surveys are written after the tree, using the same survey list type they were
                // read with; NewSurveys is the number of surveys in the list.
                for (int iCount = 0; iCount < surveys.Count; iCount++) { surveybo.SaveEntireSurveyList(surveys[iCount]); }
                _Counter.NewSurveys = surveys.Count;

                // PC information, unit rows and narratives are written through ExecuteSQL directly
                // on the device handle rather than through business logic classes, still inside
                // the scope. UploadPcInformation stores 15 as pc_sqlite_version, the value a later
                // ImportData compares against 10 and 12.
                UploadPcInformation();
                SaveUnits();
                Log.Instance.LogMsg("Exporting narratives.", Log.Level.Verbose);
                UploadEventNarratives(Narratives);

                // Complete marks the scope for commit; the commit itself happens when the using
                // block disposes the scope.
                MyTransactionScope.Complete();
                }
                _Database.TransactionScopeEnabled = false;

                DateTime EndExportTime = DateTime.Now;
                Log.Instance.LogMsg("Export End at - " + EndExportTime.ToString(), Log.Level.Verbose);
                // The elapsed time between the start mark taken before the scope and this point,
                // for example 12.5 for a twelve and a half second upload, is only logged.
                double TotalSeconds = EndExportTime.Subtract(StartExportTime).TotalSeconds;
                Log.Instance.LogMsg("Total Seconds took for Export - " + TotalSeconds.ToString(), Log.Level.Verbose);

                DAShared.RegisterOriginalDatabase();
                Log.Instance.LogMsg("GARRALIA270 upload completted.", Log.Level.Verbose);

                return true;
            }   
            catch (Exception exegeneral){
                // Every failure, including the GARRALIAException thrown for a missing tree, is
                // rewrapped; only the message is kept, not the inner exception or its stack.
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "ExportData()");
            }
            finally
            {
                // Runs on success and on failure: clears the scope flag, closes the device
                // connection and registers the PC database again, so a failed upload does not
                // leave the data layer pointing at the device.
                _Database.TransactionScopeEnabled = false;
                _Database.CloseConnection();
                DAShared.RegisterOriginalDatabase();
            }
            }

        /// <summary>
        /// Downloads the device's data into the PC database. It first reads the existing PC
        /// measurements, then registers the device database and reads the logbook, the first tree
        /// root with its measurement nodes, operators, optional grease tables, surveys and
        /// measurements, and downloads wave files for dynamic measurements. After switching back it
        /// runs every restore step inside one PC database transaction, so device-to-PC ID mappings
        /// built by earlier steps are available to later ones. Returns false when the device has no
        /// tree and true on success; failures roll back and throw GARRALIAException.
        /// </summary>
        public bool ImportData()
        {
            // Holds the PC database's transaction once begun; it stays null before that, which is
            // how the finally block knows whether to dispose it.
            IDbTransaction TransDevice = null;
            IDatabase pcDatabase = null;
            // Each Hashtable maps device IDs to the PC IDs assigned during restoring. The grease
            // and grease gun maps go to their restore calls, and the node and operator maps go to
            // MergeEntireDatabase; RestoreSurveys and RestoreMeasurements then read them.
            Hashtable NodesMapping = new Hashtable();
            Hashtable OperatorMapping = new Hashtable();
            Hashtable GreaseMapping = new Hashtable();
            Hashtable GreaseGunMapping = new Hashtable();
            NodeBusinessLogic nodebo = null;
            MeasurementBusinessLogic mesbo = null;

            try
            {
                Log.Instance.LogMsg("=========== Download from GARRALIA270 started. ===========", Log.Level.Verbose);
                
                _ErrorsWarnings = false;

                List<DatabaseNode> rootsDevice = new List<DatabaseNode>();
                List<Operator.Operator> operatorsDevice = new List<Operator.Operator>();
                List<Grease.Grease> greasesDevice = new List<Grease.Grease>();
                List<GreaseGun.GreaseGun> greaseGunsDevice = new List<GreaseGun.GreaseGun>();
                List<Node.MeasurementNode> measurenodes = new List<MeasurementNode>();
                List<SurveyList.SurveyList> surveys = new List<SurveyList.SurveyList>();
                DatabaseNode RootDevice = null;



                #region Initialise Objects

                p_progressString = _ResManager.GetString("String20", BLShared.CurrentUICulture);
                p_progressValue += 10;

                // Reads tbl_pc_information straight from the device database handle, whichever
                // database is registered. The result is null when the table has no row, and its
                // SQLiteVersion later decides whether grease and grease gun types are read from
                // the device.
                BLShared.PcInformationFromDeviceDB = GetPCInformationFromDeviceDB();
                GreaseBusinessLogic.RefreshGreaseListCache();
                GreaseGunBusinessLogic.RefreshGreaseGunListCache();
                #endregion
                //map sensors for measurements
                List<Measurement.MeasurementBase> measures = new List<MeasurementBase>();
                List<Measurement.MeasurementBase> Existingmeasures = new List<MeasurementBase>();

                p_progressString = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                p_progressValue += 10;
                nodebo = new NodeBusinessLogic();
                Log.Instance.LogMsg("Reading measurementnodes from PC database", Log.Level.Verbose);
                // Measurements already in the PC database are gathered per measurement node of the
                // current tree before the switch. They are the reference for the duplicate check
                // and for choosing which wave files to download.
                measurenodes = nodebo.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID));

                Log.Instance.LogMsg("Reading measurement data from extended measurementnodes from PC database", Log.Level.Verbose);
                for (int iCount = 0; iCount < measurenodes.Count; iCount++)
                {
                    mesbo = new MeasurementBusinessLogic(Convert.ToInt32(measurenodes[iCount].NodeID));
                    Existingmeasures.AddRange(mesbo.RetrieveMeasurements(false, false, false, false));
                }
                nodebo.RootParentID();

                // From here the shared data layer reads from the device database;
                // RegisterOriginalDatabase at the early return, before the transfer and in finally
                // switches it back.
                DAShared.RegisterDatabase(this._Database, true);
                Log.Instance.LogMsg("changed the data base type to GARRALIA270", Log.Level.Verbose);

                p_progressString = _ResManager.GetString("String22", BLShared.CurrentUICulture);
                p_progressValue += 10;
                // Fills opList from the device logbook in session order; GetOpID consults it
                // later, during RestoreMeasurements, to pick each measurement's operator.
                RetrieveLogRecords();

                nodebo = new NodeBusinessLogic();
                rootsDevice = nodebo.RetrieveDatabases(false);

                // An empty device returns false without writing to the PC database;
                // RegisterOriginalDatabase runs here and again in finally.
                if (rootsDevice.Count == 0)
                {
                    DAShared.RegisterOriginalDatabase();
                    Log.Instance.LogMsg("no databasenodes exists in GARRALIA270 database. exit from import", Log.Level.Verbose);
                    return false;
                }

                p_progressString = _ResManager.GetString("String24", BLShared.CurrentUICulture);
                p_progressValue += 10;
                Log.Instance.LogMsg("Reading tree structure from GARRALIA270 database.", Log.Level.Verbose);
                // Only the first root the device reports is imported; any further roots are not
                // read.
                RootDevice = nodebo.RetrieveEntireDatabase(Convert.ToInt32(rootsDevice[0].NodeID), false, false, true, false);

                if (RootDevice == null) {
                    throw new GARRALIAException(_ResManager.GetString("String25", BLShared.CurrentUICulture) + rootsDevice[0].NodeID + 
                        _ResManager.GetString("String26", BLShared.CurrentUICulture) + rootsDevice[0].NodeName, "DeviceDataAccess", "ImportData()"); }

                p_progressString = _ResManager.GetString("String27", BLShared.CurrentUICulture);
                p_progressValue += 10;
                Log.Instance.LogMsg("Reading measurementnodes from GARRALIA270 database", Log.Level.Verbose);
                measurenodes = nodebo.RetrieveAllCategories(Convert.ToInt32(RootDevice.NodeID), false);

                p_progressString = _ResManager.GetString("String12", BLShared.CurrentUICulture);
                p_progressValue += 10;
                OperatorBusinessLogic obo = new OperatorBusinessLogic();
                Log.Instance.LogMsg("Reading operators from GARRALIA270 database", Log.Level.Verbose);
                operatorsDevice = obo.RetrieveOperators(false, true);

                // Grease types are read only when the device reports a pc_sqlite_version of at
                // least 10, and grease guns only at 12 or more. Without a PC information row, or
                // with a lower value, the lists stay empty and the restore steps receive nothing.
                // For example, a device reporting 11 yields greases but no grease guns.
                if (   BLShared.PcInformationFromDeviceDB!=null
                    && BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 10)
                {
                    p_progressString = _ResManager.GetString("String68", BLShared.CurrentUICulture);
                    p_progressValue += 10;
                    GreaseBusinessLogic gbo = new GreaseBusinessLogic();
                    Log.Instance.LogMsg("Reading grease types from GARRALIA270 database", Log.Level.Verbose);
                    greasesDevice = gbo.RetrieveGreaseNonCached();
                }

                if (BLShared.PcInformationFromDeviceDB!=null
                    && BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 12)
                {
                    p_progressString = _ResManager.GetString("String70", BLShared.CurrentUICulture);
                    p_progressValue += 10;
                    GreaseGunBusinessLogic ggbo = new GreaseGunBusinessLogic();
                    Log.Instance.LogMsg("Reading grease gun types from GARRALIA270 database", Log.Level.Verbose);
                    greaseGunsDevice = ggbo.RetrieveGreaseGunNonCached();
                }
                
                p_progressString = _ResManager.GetString("String14", BLShared.CurrentUICulture);
                p_progressValue += 10;
                SurveyListBusinessLogic slbo = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270);
                Log.Instance.LogMsg("Reading surveys from GARRALIA270 database", Log.Level.Verbose);
                surveys = slbo.RetriveEntireSurveyList(Convert.ToInt32(RootDevice.NodeID));


                // Device operators are attached to the device root so that MergeEntireDatabase
                // receives them together with the tree.
                RootDevice.Operators = operatorsDevice;

                //validate
                p_progressString = _ResManager.GetString("String28", BLShared.CurrentUICulture);
                p_progressValue += 10;
                string ErrorMsg = string.Empty;
                List<MeasurementNode> BrokenCats = new List<MeasurementNode>();
                // Measurement nodes whose category has no sensor are dropped before measurements
                // are read, so their measurements are never imported. All such nodes are reported
                // in a single error log entry, and _ErrorsWarnings is not set for them.
                for (int iCount = 0; iCount < measurenodes.Count; iCount++)
                {
                    if (measurenodes[iCount].CategoryDetail.CategorySensor == null)
                    {
                        ErrorMsg += _ResManager.GetString("String29", BLShared.CurrentUICulture).Replace("\\n","\n") + measurenodes[iCount].ToString();
                        BrokenCats.Add(measurenodes[iCount]);
                    }
                }
                if (ErrorMsg != string.Empty) { Log.Instance.LogMsg(ErrorMsg, Log.Level.Error); }
                for (int iCount = 0; iCount < BrokenCats.Count; iCount++)
                { measurenodes.Remove(BrokenCats[iCount]); }

                Log.Instance.LogMsg("Reading measurement data from GARRALIA270 database.", Log.Level.Verbose);
                for (int iCount = 0; iCount < measurenodes.Count; iCount++)
                {
                    mesbo = new MeasurementBusinessLogic(Convert.ToInt32(measurenodes[iCount].NodeID));
                    measures.AddRange(mesbo.RetrieveMeasurements(false, false, false, false));
                }
                Log.Instance.LogMsg("Checking for existing measurements.", Log.Level.Verbose);
                bool blnOverWrite = false;
                // If any imported measurement matches a PC one, the user is asked once through a
                // modal dialog. The answer, overwrite or keep, applies to every measurement in
                // this import, both for wave file downloads and for RestoreMeasurements. With no
                // match no question is asked, and overwrite stays false.
                if (IsMeasurementExists(Existingmeasures, measures))
                {
                    string strmsg = _ResManager.GetString("String63", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string strmsg1 = _ResManager.GetString("String64", BLShared.CurrentUICulture);

                    if (MessageBox.Show(strmsg,strmsg1,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        blnOverWrite = true;
                        Log.Instance.LogMsg("User confirmed to overwrite existing measurements. User - " + BLShared.CurrentUser.UserName, Log.Level.Verbose);
                    }
                    else
                        Log.Instance.LogMsg("User wants to keep existing measurements. User - " + BLShared.CurrentUser.UserName, Log.Level.Verbose);
                }

                Log.Instance.LogMsg("Filter dynamic measurements to attach wavefiles.", Log.Level.Verbose);
                // Only measurements whose sensor is extended get wave files; AttachWavefiles
                // further splits them into ultrasound extended and accelerometer extended.
                List<MeasurementBase> dynamics = measures.FindAll(delegate(MeasurementBase Mes) { return Mes.Sensor.IsExtended == true; });
                AttachWavefiles(dynamics, Existingmeasures, blnOverWrite);
                p_progressString = _ResManager.GetString("String31", BLShared.CurrentUICulture);
                p_progressValue += 10;
                // The device connection is closed before switching back; the ExecuteReader calls
                // with a preserved connection leave it open until here.
                _Database.CloseConnection();

                DAShared.RegisterOriginalDatabase();
                Log.Instance.LogMsg("changed the database to PC database.", Log.Level.Verbose);

                pcDatabase = DAShared.GetDatabase();
                // Every restore step below joins this one PC transaction, so a failure in any of
                // them rolls back all of them in the catch block.
                pcDatabase.BeginTransaction();
                TransDevice = pcDatabase.CurrentTransaction;
                Log.Instance.LogMsg("initilize transaction block with PC database.", Log.Level.Verbose);

                #region Transfer Data
                p_progressString = _ResManager.GetString("String32", BLShared.CurrentUICulture);
                p_progressValue += 10;

                GreaseBusinessLogic gbl = new GreaseBusinessLogic();
                // Greases and grease guns are restored first, filling their mappings, because
                // MergeEntireDatabase and RestoreMeasurements translate device grease IDs through
                // them. Each cache is refreshed right after, so later lookups see the restored
                // rows.
                gbl.RestoreGreases(greasesDevice, GreaseMapping, TransDevice, _Counter);
                GreaseBusinessLogic.RefreshGreaseListCache();

                GreaseGunBusinessLogic ggbl = new GreaseGunBusinessLogic();
                ggbl.RestoreGreaseGuns(greaseGunsDevice, GreaseGunMapping, TransDevice, _Counter);
                GreaseGunBusinessLogic.RefreshGreaseGunListCache();


                //Nodes
                nodebo = new NodeBusinessLogic();
                Log.Instance.LogMsg("merging GARRALIA270 tree structure with PC database.", Log.Level.Verbose);
                // The tree merge receives NodesMapping and OperatorMapping, which the survey and
                // measurement steps below read, along with _Counter and _CategoryIDs.
                nodebo.MergeEntireDatabase(RootDevice, NodesMapping, OperatorMapping, GreaseMapping, GreaseGunMapping, 
                    TransDevice, this._Counter, this._CategoryIDs);

                Log.Instance.LogMsg("restoring surveys.", Log.Level.Verbose);
                // Surveys are restored after the tree so their root and item node IDs can be
                // translated through NodesMapping.
                RestoreSurveys(surveys, NodesMapping, TransDevice, _Counter);

                //measurement
                int _iMeasureCount = 0;
                Log.Instance.LogMsg("restoring measurement data.", Log.Level.Verbose);
                // RestoreMeasurements empties the measures list as it goes and updates each
                // measurement's category ID in place; its count of successful restores becomes
                // NewMeasurements.
                RestoreMeasurements(measures, NodesMapping, OperatorMapping, GreaseMapping, GreaseGunMapping, blnOverWrite, ref _iMeasureCount);
                _Counter.NewMeasurements = _iMeasureCount;

                // The commit happens only after every restore step has finished. The success
                // message below is set afterwards, so a failed import keeps whatever message was
                // stored before.
                pcDatabase.CommitTransaction();
                Log.Instance.LogMsg("transaction block comitted with PC database.", Log.Level.Verbose);

                p_progressString = _ResManager.GetString("String33", BLShared.CurrentUICulture);
                p_progressValue += 10;
                Log.Instance.LogMsg("GARRALIA270 download completted.", Log.Level.Verbose);
                _OperationStatistics = _ResManager.GetString("String34", BLShared.CurrentUICulture).Replace("\\n", "\n");
                return true;
                #endregion
            }
            catch (Exception exegeneral){
                // Rolls back the PC transaction, when it was begun.
                if (pcDatabase != null) { pcDatabase.RollBackTransaction(); }
                // The persistence facade's cache is cleared after a failed import, in addition to
                // the grease caches that finally refreshes.
                PersistenceFacade.GetInstance.ClearCache();
                Log.Instance.LogMsg("transaction block rollbacked with PC database.", Log.Level.Verbose);
                Log.Instance.LogMsg("GARRALIA270 download failed.", Log.Level.Verbose);
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "ImportData()"); 
            }
            finally
            {
                // Runs on every exit, including the early false return: disposes the PC
                // transaction if one was begun, closes the device connection, registers the PC
                // database again and refreshes both grease caches.
                if (TransDevice != null) { TransDevice.Dispose(); }
                _Database.CloseConnection();
                DAShared.RegisterOriginalDatabase();
                GreaseBusinessLogic.RefreshGreaseListCache();
                GreaseGunBusinessLogic.RefreshGreaseGunListCache();
                Log.Instance.LogMsg("=========== Download from GARRALIA270 end. ===========", Log.Level.Verbose);
            }
        }

        /// <summary>
        /// Reports whether any imported measurement equals a PC measurement on sensor soft ID,
        /// measured time and prime value, all compared exactly, and stops at the first match. For
        /// example, an imported reading identical in all three fields to an existing one returns
        /// true, while the same reading one second later does not. Each import is compared against
        /// the whole existing list. On an exception it logs, sets _ErrorsWarnings and returns
        /// false, so no overwrite question is asked.
        /// </summary>
        private bool IsMeasurementExists(List<MeasurementBase> Existings, List<MeasurementBase> Imports)
        {
            try
            {
                bool blnValue = false;
                for (int iCount = 0; iCount < Imports.Count; iCount++)
                {
                    if (Existings.FindAll(delegate(MeasurementBase Mes)
                    {
                        if (Mes.Sensor.SoftID == Imports[iCount].Sensor.SoftID && Mes.MeasuredDateTime == Imports[iCount].MeasuredDateTime
                            && Mes.MeasuredPrimeValue == Imports[iCount].MeasuredPrimeValue)
                            return true;
                        else
                            return false;
                    }).Count > 0)
                    {
                        Log.Instance.LogMsg("Found a matching measurement.Need user confirmation whether to overwrite or skip.", Log.Level.Verbose);
                        blnValue = true;
                        break;
                    }
                }
                return blnValue;
            }
            catch (Exception exegeneral)
            {
                _ErrorsWarnings = true;
                string strmsg = "Error occured while cross-checking, existing measurement list and imported measurement list.\n";
                strmsg += exegeneral.Message;
                Log.Instance.LogMsg(strmsg, Log.Level.Error);
                return false;
            }

        }

        /// <summary>
        /// Downloads wave files for dynamic measurements and stores them on the measurement
        /// objects. With OverWrite every dynamic measurement is considered; otherwise any
        /// measurement matching a PC measurement on the three fields IsMeasurementExists compares
        /// is skipped. Each candidate is cast to its extended type by sensor group, and a failed
        /// cast leaves it without a wave file. Any exception ends the loop, leaving the rest
        /// without wave files, and is logged with _ErrorsWarnings set instead of stopping the
        /// import.
        /// </summary>
        private void AttachWavefiles(List<MeasurementBase> Dynamics, List<MeasurementBase> Existings, bool OverWrite)
        {
            try
            {
                List<MeasurementBase> tobeAttached = new List<MeasurementBase>();
                if (OverWrite)
                {
                    Log.Instance.LogMsg("Needs to overwrite. consider all the available dynamic measurements. No of measures - " + 
                        Dynamics.Count.ToString(), Log.Level.Verbose);
                    // tobeAttached is the caller's list itself here, not a copy; the loop below
                    // only reads it.
                    tobeAttached = Dynamics;
                }
                else
                { 
                    Log.Instance.LogMsg("Has to consider only new dynamic measurements. filtering for new measurements.", Log.Level.Verbose);
                    for (int iCount = 0; iCount < Dynamics.Count; iCount++)
                    {
                        if (Existings.FindAll(delegate(MeasurementBase Mes)
                        {
                            if (Mes.Sensor.SoftID == Dynamics[iCount].Sensor.SoftID && Mes.MeasuredDateTime == Dynamics[iCount].MeasuredDateTime
                            && Mes.MeasuredPrimeValue == Dynamics[iCount].MeasuredPrimeValue)
                                return true;
                            else
                                return false;
                        }).Count > 0)
                        {
                            string strmsg = "Measurement exists and skip attaching wavefile. \n";
                            strmsg += Dynamics[iCount].ToString();
                            Log.Instance.LogMsg(strmsg, Log.Level.Verbose);
                        }
                        else
                        { tobeAttached.Add(Dynamics[iCount]); }
                    }
                    Log.Instance.LogMsg("Dynamic measurement are filtered. No of measures - " + tobeAttached.Count, Log.Level.Verbose);
                }

                for (int iCount = 0; iCount < tobeAttached.Count; iCount++)
                {
                    if (tobeAttached[iCount].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                    {
                        ExtendedMeasurement extended = tobeAttached[iCount] as ExtendedMeasurement;

                        if (extended != null)
                        {
                            // The progress text is formatted with the zero-based position and the
                            // total, so the first of five wave files is reported with 0 and 5.
                            p_progressString = string.Format(_ResManager.GetString("String30", BLShared.CurrentUICulture), iCount, tobeAttached.Count);
                            extended.AttachedWaveFile = GetWaveFile(Convert.ToInt32(extended.CategoryID), Convert.ToInt32(extended.MeasurementID));
                            // A null result means the device has no wave name for this
                            // measurement, the transfer failed or the downloaded file was empty;
                            // the measurement itself is still restored later, only without a wave
                            // file.
                            if (extended.AttachedWaveFile == null)
                            {
                                string strmsg = "Measurement does not have a wave file or file download failed. \n";
                                strmsg += extended.ToString();
                                Log.Instance.LogMsg(strmsg, Log.Level.Verbose);
                            }
                        }
                    }
                    else if (tobeAttached[iCount].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        AcceleroDynamicMeasurement accextended = tobeAttached[iCount] as AcceleroDynamicMeasurement;
                        if (accextended != null)
                        {
                            p_progressString = string.Format(_ResManager.GetString("String30", BLShared.CurrentUICulture), iCount, tobeAttached.Count);
                            accextended.AttachedWaveFile = GetWaveFile(Convert.ToInt32(accextended.CategoryID), Convert.ToInt32(accextended.MeasurementID));
                            if (accextended.AttachedWaveFile == null)
                            {
                                string strmsg = "Measurement does not have a wave file or file download failed. \n";
                                strmsg += accextended.ToString();
                                Log.Instance.LogMsg(strmsg, Log.Level.Verbose);
                            }
                        }

                    }
                    else
                    {
                        // A measurement marked extended whose group is neither ultrasound nor
                        // accelerometer extended is logged as an error and gets no wave file;
                        // _ErrorsWarnings is not set for it.
                        string strmsg = "Non dynamic measurement found in the dynamic measurement list. \n";
                        strmsg += tobeAttached[iCount].ToString();
                        Log.Instance.LogMsg(strmsg, Log.Level.Error);
                    }
                }
            }
            catch (Exception exegeneral)
            {
                _ErrorsWarnings = true;
                string strmsg = "Error occured while trying to attach the wave file.\n";
                strmsg += exegeneral.Message;
                Log.Instance.LogMsg(strmsg, Log.Level.Error);
            }
        }

        /// <summary>
        /// Writes a list of basic measurements into the device database: registers it as the shared
        /// database, saves each measurement through measurement logic for the given sensor group,
        /// then registers the PC database again. A failing save is rethrown as GARRALIAException
        /// naming this overload.
        /// </summary>
        private bool SaveMeasurements(SensorBusinessLogic.SensorGroups MeasureType, List<BasicMeasurement> MesList)
        {
            try
            {
                DAShared.RegisterDatabase(this._Database, true);
                MeasurementBusinessLogic mesbo = new MeasurementBusinessLogic(MeasureType);
                for (int iCount = 0; iCount < MesList.Count; iCount++) { mesbo.SaveMeasurement(MesList[iCount]); }
                DAShared.RegisterOriginalDatabase();
                return true;
            }
            catch (Exception exegeneral)
            {
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "SaveMeasurements(Sensor.SensorBusinessLogic.SensorGroups MeasureType, " +
                    "List<Measurement.BasicMeasurement> MesList)");
            }
        }

        /// <summary>
        /// Same steps as the basic overload, for measurements of any type in one sensor group.
        /// </summary>
        private bool SaveMeasurements(SensorBusinessLogic.SensorGroups MeasureType, List<MeasurementBase> MesList)
        {
            try
            {
                DAShared.RegisterDatabase(this._Database, true);
                MeasurementBusinessLogic mesbo = new MeasurementBusinessLogic(MeasureType);
                for (int iCount = 0; iCount < MesList.Count; iCount++)
                { mesbo.SaveMeasurement(MesList[iCount]); }
                DAShared.RegisterOriginalDatabase();
                return true;
            }
            catch (Exception exegeneral)
            {
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "SaveMeasurements(Sensor.SensorBusinessLogic.SensorGroups MeasureType, " +
                    "List<Measurement.MeasurementBase> MesList)");
            }
        }

        /// <summary>
        /// Like the other overloads, but first moves each attached wave file into WaveFiles and
        /// clears it on the measurement, so the measurement row is saved without the wave data and
        /// the collected list can go to SaveWaveFiles afterwards.
        /// </summary>
        private bool SaveMeasurements(SensorBusinessLogic.SensorGroups MeasureType, List<ExtendedMeasurement> MesList, List<WaveFile> WaveFiles)
        {
            try
            {
                DAShared.RegisterDatabase(this._Database, true);
                MeasurementBusinessLogic mesbo = new MeasurementBusinessLogic(MeasureType);
                for (int iCount = 0; iCount < MesList.Count; iCount++)
                {
                    if (MesList[iCount].AttachedWaveFile != null)
                    {
                        WaveFiles.Add(MesList[iCount].AttachedWaveFile);
                        MesList[iCount].AttachedWaveFile = null;
                    }
                    mesbo.SaveMeasurement(MesList[iCount]); 
                }
                DAShared.RegisterOriginalDatabase();
                return true; 
            }
            catch (Exception exegeneral)
            {
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "SaveMeasurements(Sensor.SensorBusinessLogic.SensorGroups MeasureType, " +
                    "List<Measurement.ExtendedMeasurement> MesList, List<Measurement.WaveFile> WaveFiles)");
            }
        }

        /// <summary>
        /// Writes each wave file's stream into the wave folder, creating it if needed, under the
        /// wave file ID followed by the file name, and collects one insert into tbl_trans_wavefiles
        /// per file. For example, ID 7 and name a.wav give 7a.wav both on disk and in wave_name,
        /// with apostrophes doubled in the SQL. All inserts run in one ExecuteSQL call at the end,
        /// so no index rows are written if any file write fails.
        /// </summary>
        private bool SaveWaveFiles(List<WaveFile> WaveFiles)
        {
            try
            {
                DAShared.RegisterDatabase(this._Database, true);
                _sSQL = string.Empty;
                if (!Directory.Exists(_WaveFileFolder)) {Directory.CreateDirectory(_WaveFileFolder);}

                for (int iCount = 0; iCount < WaveFiles.Count; iCount++)
                {
                    #region Save the wave file
                    string strFile = Path.Combine(_WaveFileFolder, WaveFiles[iCount].WaveFileID.ToString() + WaveFiles[iCount].WaveFileName);
                    // The stream is rewound to position 0 and copied through one byte array sized
                    // to its length, so a stream that was already read is copied from its
                    // beginning; a length beyond the int range makes Convert.ToInt32 throw.
                    byte[] bt = new byte[Convert.ToInt32(WaveFiles[iCount].WaveFileStream.Length)];
                    WaveFiles[iCount].WaveFileStream.Position = 0;
                    WaveFiles[iCount].WaveFileStream.Read(bt, 0, Convert.ToInt32(WaveFiles[iCount].WaveFileStream.Length));
                    // FileMode.Create replaces an existing file of the same name.
                    FileStream outStream = new FileStream(strFile, FileMode.Create, FileAccess.Write);
                    outStream.Write(bt, 0, Convert.ToInt32(WaveFiles[iCount].WaveFileStream.Length));
                    outStream.Close();
                    #endregion
                    //save the wave info in the current database
                    _sSQL += string.Format("insert into tbl_trans_wavefiles (" +
                        "mes_id, node_id, wave_name, sample_rate, noof_samples, bits_persample) " +
                        "values ({0},{1},'{2}',{3},{4},{5});", new object[] {
                            WaveFiles[iCount].MeasurementID,//0 
                            WaveFiles[iCount].CategoryID ,                                    
                            (WaveFiles[iCount].WaveFileID.ToString() + WaveFiles[iCount].WaveFileName).Replace("'", "''"),
                            WaveFiles[iCount].SampleRate,
                            WaveFiles[iCount].NumberOfSamples,
                            WaveFiles[iCount].BitsPerSample});
                }
                ExecuteSQL(_sSQL);
                DAShared.RegisterOriginalDatabase();
                return true;
            }
            catch (Exception exegeneral)
            {
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "SaveWaveFiles(List<Measurement.WaveFile> WaveFiles)");
            }
        
        }

        #endregion
        #region Restoration

        /// <summary>
        /// One logbook row: when a session started and which device operator ID started it.
        /// </summary>
        private struct LogRec
        {
            public DateTime timestamp;
            public int op_id;
            public LogRec(DateTime dt, int id)
            {
                timestamp = dt;
                op_id = id;
            }
        }

        /// <summary>
        /// Logbook rows in ascending session order, as RetrieveLogRecords reads them; GetOpID's
        /// search depends on that order. Each RetrieveLogRecords call clears and refills it.
        /// </summary>
        private List<LogRec> opList = new List<LogRec>();

        /// <summary>
        /// Loads the device logbook into opList. Session values are parsed with DateTime.Parse
        /// under the current culture and operator IDs with int.Parse, so a row with a null op_id,
        /// which the column allows, yields an empty string, throws, and aborts the import through
        /// the GARRALIAException wrapper. Returns true when all rows were read.
        /// </summary>
        private bool RetrieveLogRecords()
        {
            IDataReader reader = null;
            opList.Clear();
            _sSQL = "Select session,op_id from tbl_mast_logbook order by session";
            try
            {
                reader = ExecuteReader(this._sSQL, true);
                while (reader.Read()) {

                    DateTime dt = DateTime.Parse(reader["session"].ToString());
                    int id = int.Parse(reader["op_id"].ToString());
                    LogRec opRec = new LogRec(dt, id);
                    opList.Add(opRec);
                }
                reader.Close();
                return true;
            }
            catch (Exception exegeneral)
            {
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "RetrieveLogRecords()");
            }
            finally { if (reader != null) { reader.Close(); } }
        }

        #endregion
        #region Delegate Methods

        /// <summary>
        /// The five empty methods are the default targets of the progress delegates, so progress
        /// calls do nothing until a caller installs its own handlers through the p_ delegate
        /// properties.
        /// </summary>
        public void ProgressValue(int value)
        {
        }

        public void ProgressString(string value)
        {
        }

        public void SubProgressValue(int value)
        {
        }

        public void SubProgressString(string value, int maxvalue)
        {
        }

        public void HideSubProgress()
        {
        }

        #endregion
        #region ProgressParameters

        /// <summary>
        /// Setting p_progressValue stores the value and passes it straight to the progress
        /// delegate; callers use += 10 per step, so the delegate receives 10, 20, 30 and so on
        /// within one run.
        /// </summary>
        public int p_progressValue { get { return m_progressValue; } set { m_progressValue = value; m_ProgressValueDelegate(m_progressValue); } }
        /// <summary>
        /// Setting the progress string also writes it to the log at verbose level before forwarding
        /// it, so each step's text appears in the log as well as in the UI.
        /// </summary>
        public string p_progressString { get { return m_progressString; } set { m_progressString = value; 
            Log.Instance.LogMsg(m_progressString, Log.Level.Verbose); m_ProgressStringDelegate(m_progressString); } }

        public int p_SubprogressValue { get { return m_subprogressValue; } set { m_subprogressValue = value; m_SubProgressValueDelegate(m_subprogressValue); } }
        /// <summary>
        /// The sub-progress string setter forwards the current sub-progress value as the maximum
        /// argument, unlike InitSubPragressbar, which passes an explicit maximum.
        /// </summary>
        public string p_SubprogressString { get { return m_subprogressString; } set { m_subprogressString = value; m_SubProgressStringDelegate(m_subprogressString, m_subprogressValue); } }

        /// <summary>
        /// Counter callbacks from node and sensor logic set the sub-progress field directly and
        /// forward it, bypassing the property setter with the same effect.
        /// </summary>
        public void p_NodeCounter(int value) { m_subprogressValue = value; m_SubProgressValueDelegate(m_subprogressValue); }
        public void p_SensorCounter(int conter) { m_subprogressValue = conter; m_SubProgressValueDelegate(m_subprogressValue); }

        /// <summary>
        /// Starts a sub-progress phase by sending its caption and maximum through the sub-progress
        /// string delegate; HideSubProgressBar ends the phase.
        /// </summary>
        private void InitSubPragressbar(string text, int maxvalue)
        {
            m_SubProgressStringDelegate(text, maxvalue);
        }
        private void HideSubProgressBar()
        {
            m_HideSubProgressDelegate();
        }
        
        /// <summary>
        /// Handlers are invoked synchronously on the thread that runs the upload or download, so a
        /// handler that updates UI runs on that thread.
        /// </summary>
        public ProgressValueDelegate p_ProgressValueDelegate
        {
            get { return m_ProgressValueDelegate; }
            set { m_ProgressValueDelegate = value; }
        }
        
        public ProgressStringDelegate p_ProgressStringDelegate
        {
            get { return m_ProgressStringDelegate; }
            set { m_ProgressStringDelegate = value; }
        }

        public SubProgressValueDelegate p_SubProgressValueDelegate
        {
            get { return m_SubProgressValueDelegate; }
            set { m_SubProgressValueDelegate = value; }
        }

        public SubProgressStringDelegate p_SubProgressStringDelegate
        {
            get { return m_SubProgressStringDelegate; }
            set { m_SubProgressStringDelegate = value; }
        }

        public HideSubProgressDelegate p_HideSubProgressDelegate
        {
            get { return m_HideSubProgressDelegate; }
            set { m_HideSubProgressDelegate = value; }
        }
        #endregion

        /// <summary>
        /// Restores device measurements into the PC database, always taking the first list element
        /// and removing it afterwards, so the caller's list is empty when the method returns
        /// normally. A measurement whose device category ID has no entry in NodeIDs is dropped and
        /// reported in one combined error entry at the end. The others get the PC category ID,
        /// remapped grease and grease gun, and an operator before RestoreMeasurement saves them
        /// with the overwrite choice.
        /// </summary>
        private void RestoreMeasurements(List<MeasurementBase> MesList, Hashtable NodeIDs, Hashtable OperatorIDs, Hashtable GreaseIDs, Hashtable GreaseGunIDs, bool OverWrite, 
            ref int _iMeasureCount)
        {
            try
            {
                OperatorBusinessLogic opbo = new OperatorBusinessLogic();
                MeasurementBusinessLogic mesbo;
                int index = 0;
                string MissedMapping=string.Empty;
                while (MesList.Count > 0)
                {
                    index = 0;
                    #region Restore Measurement
                    // NodeIDs is keyed by the device category ID as a string, the same key form
                    // RestoreSurveys uses.
                    if (NodeIDs.ContainsKey(MesList[index].CategoryID.ToString()))
                    {
                        // The category ID is overwritten in place with the PC node ID, and an
                        // attached wave file gets the same ID so it stays with its measurement.
                        MesList[index].CategoryID = Convert.ToInt32(NodeIDs[MesList[index].CategoryID.ToString()]);
                        if (MesList[index].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
                            ExtendedMeasurement extended = MesList[index] as ExtendedMeasurement;
                            if (extended != null && extended.AttachedWaveFile != null) 
                            { extended.AttachedWaveFile.CategoryID = MesList[index].CategoryID; }
                        }
                        else if (MesList[index].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                        {
                            AcceleroDynamicMeasurement accextended = MesList[index] as AcceleroDynamicMeasurement;
                            if (accextended != null && accextended.AttachedWaveFile != null) 
                            { accextended.AttachedWaveFile.CategoryID = MesList[index].CategoryID; }
                        }
                        // Grease remapping applies only to basic ultrasound measurements from a
                        // lube-sense sensor. A device grease ID missing from GreaseIDs reads as
                        // null, and Convert.ToInt32 of null gives 0, so FindGrease is then asked
                        // for ID 0; the grease gun lookup below behaves the same way.
                        if ((int)MesList[index].Sensor.SensorGroupType == (int)SensorBusinessLogic.SensorGroups.Ultrasound_Basic && MesList[index].Sensor.IsLubeSense)
                        {
                            BasicMeasurement mes = MesList[index] as Measurement.BasicMeasurement;
                            if (mes != null && mes.Grease != null)
                            {
                                if (mes.Grease.GreaseID != null)
                                {
                                    mes.Grease = GreaseBusinessLogic.FindGrease(Convert.ToInt32(GreaseIDs[mes.Grease.GreaseID]));
                                }
                            }

                            if (mes != null && mes.GreaseGun != null)
                            {
                                if (mes.GreaseGun.GreaseGunID != null)
                                {
                                    mes.GreaseGun = GreaseGunBusinessLogic.FindGreaseGun(Convert.ToInt32(GreaseGunIDs[mes.GreaseGun.GreaseGunID]));
                                }
                            }
                        }

                        mesbo = new MeasurementBusinessLogic(Convert.ToInt32(MesList[index].CategoryID));

                        int operatorID;
                        // GetOpID gives the device operator ID active at the measurement's time,
                        // and OperatorIDs translates it to a PC ID. The lookup key here is an int,
                        // while NodeIDs uses string keys. Without a translation, the cached
                        // default operator's ID is used.
                        if (OperatorIDs.Contains(GetOpID(MesList[index].MeasuredDateTime)))
                        {
                            operatorID = Convert.ToInt32(OperatorIDs[GetOpID(MesList[index].MeasuredDateTime)]);
                        }
                        else
                        {
                            //Fix for operator missing in the work shop
                            if (_DefaultOperator == null)
                            {
                                Log.Instance.LogMsg("Load default operator", Log.Level.Verbose);
                                _DefaultOperator = opbo.RetrieveDefaultOperator();
                            }
                            operatorID = Convert.ToInt32(_DefaultOperator.OperatorID);
                        }

                        // The operator is loaded from the PC database by ID; a null result is
                        // logged as an error, but the measurement is still restored.
                        MesList[index].Operator = opbo.RetrieveOperator(operatorID, false);

                        if (MesList[index].Operator!=null)
                        {
                            string strmes1 = "Measurement attched with a operator. \n";
                            strmes1 += MesList[index].ToString() + "\n";
                            strmes1 += MesList[index].Operator.ToString();
                            Log.Instance.LogMsg(strmes1, Log.Level.Verbose);
                        }
                        else
                        {
                            string strmes1 = "Operator not found for the measurement. \n" + MesList[index].ToString();
                            Log.Instance.LogMsg(strmes1, Log.Level.Error);
                        }
                        
                        // Restored measurements are flagged as not manually entered before saving.
                        MesList[index].IsManuallyEntered = false;
                        // A successful restore counts toward _iMeasureCount and adds the PC
                        // category ID to _CategoryIDs once; a false result sets _ErrorsWarnings
                        // and is logged only at verbose level.
                        if (mesbo.RestoreMeasurement(MesList[index], OverWrite))
                        {
                            _iMeasureCount += 1;
                            if (_CategoryIDs.IndexOf(MesList[index].CategoryID.ToString()) < 0)
                            { _CategoryIDs.Add(MesList[index].CategoryID.ToString()); }
                            string strsucess = "Restore sucessfull. \n" + MesList[index].ToString();
                            Log.Instance.LogMsg(strsucess, Log.Level.Verbose);
                        }
                        else
                        {
                            _ErrorsWarnings = true;
                            string strsucess = "Restore is not sucessfull. \n" + MesList[index].ToString();
                            Log.Instance.LogMsg(strsucess, Log.Level.Verbose);
                        }
                        MesList.Remove(MesList[index]);
                        // A full garbage collection is forced after each restored measurement, so
                        // an import with many measurements runs one collection per item.
                        GC.Collect();
                        #endregion
                    }
                    else
                    {
                        _ErrorsWarnings = true;
                        MissedMapping += "Mapping id not found for CategoryID " + MesList[index].CategoryID + " in the measurement " +
         "id=" + MesList[index].MeasurementID + ", RMS=" + MesList[index].MeasuredPrimeValue + ", Value=" + MesList[index].MeasuredPrimeValue + ", Date=" +
         MesList[index].MeasuredDateTime + " \n";
                        // An unmapped measurement is removed without restoring so the loop still
                        // advances; each one adds a line to MissedMapping.
                        MesList.Remove(MesList[index]);
                    }
                }
                if (MissedMapping!=string.Empty)
                {Log.Instance.LogMsg(MissedMapping, Log.Level.Error);}
            }
            catch (Exception exegeneral)
            {
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "RestoreMeasurements(List<Measurement.MeasurementBase> MesList, Hashtable NodeIDs)");
            }
        }

        /// <summary>
        /// Translates each survey's root ID and each item's tree node ID from device to PC IDs
        /// through NodeIDs, leaving any ID without a mapping unchanged, then restores all surveys
        /// in the given transaction. For example, with the mapping "12" to 340, a survey item on
        /// device node 12 is saved against PC node 340.
        /// </summary>
        private bool RestoreSurveys(List<SurveyList.SurveyList> Surveys, Hashtable NodeIDs, IDbTransaction Trans, Statistics Counter)
        {
            try
            {
                for (int i = 0; i < Surveys.Count; i++)
                {
                    if (NodeIDs.Contains(Surveys[i].RootID.ToString()))
                    { Surveys[i].RootID = Convert.ToInt32(NodeIDs[Surveys[i].RootID.ToString()]); }
                    for (int j = 0; j < Surveys[i].SurveyListItems.Count; j++)
                    {
                        if (NodeIDs.Contains(Surveys[i].SurveyListItems[j].TreeNodeID.ToString()))
                        {
                            Surveys[i].SurveyListItems[j].TreeNodeID = Convert.ToInt32(NodeIDs[Surveys[i].SurveyListItems[j].TreeNodeID.ToString()]);
                        }
                    }
                }
                SurveyListBusinessLogic slbo = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_SDT270);
                slbo.RestoreSurveyLists(Surveys, Trans, Counter, false);
                return true;
            }
            catch (Exception exegeneral)
            {
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "RestoreSurveys(List<SurveyList.SurveyList> Surveys, Hashtable NodeIDs, IDbTransaction Trans)");
            }
        }

        /// <summary>
        /// Downloads the wave file recorded for a node and measurement and returns it as a
        /// WaveFile, or null. The wave name comes from tbl_trans_wavefiles, and without a row
        /// nothing is transferred. The file is copied over SSH through the modal transfer dialog to
        /// transfer.wav in the wave folder, and only a successful transfer with a non-empty file
        /// produces a result. Errors inside the try are logged, set _ErrorsWarnings and return
        /// null.
        /// </summary>
        private WaveFile GetWaveFile(int NodeID, int MeasurementID)
        {
            IDataReader reader = null;
            WaveFile wave = null;
            string source = string.Empty;
            
            if (!Directory.Exists(_DataFolder)) {Directory.CreateDirectory(_DataFolder);}
            // The wave folder is deleted with its contents and recreated on every call, so the
            // transfer.wav from the previous download is removed before the next one. These folder
            // calls are outside the try, so their failures propagate to the caller instead of
            // returning null.
            if (Directory.Exists(_WaveFileFolder)) {Directory.Delete(_WaveFileFolder, true);}
            Directory.CreateDirectory(_WaveFileFolder);

            string destination = Path.Combine(_WaveFileFolder, "transfer.wav");
            
            try
            {
                // Only the first matching row is used; node_id and mes_id are device IDs here,
                // because AttachWavefiles runs before RestoreMeasurements remaps them.
                _sSQL = string.Format("select wave_name from tbl_trans_wavefiles where node_id={0} and mes_id={1};", new Object[] { NodeID, MeasurementID });
                reader = this.ExecuteReader(this._sSQL, true);
                if (reader.Read()) {
                    source = reader["wave_name"].ToString();//Transfer the file
                }
                reader.Close();

                if (source != string.Empty)
                {
                    // The dialog reports transfer start, progress and end through the sshCp
                    // handlers at the end of this class, which drive the sub-progress bar with
                    // byte counts.
                    Device.Synchronisation.TransferForm tStatus = new UltraWave_Suite.Device.Synchronisation.TransferForm(_DeviceIPAddress, true,
                        new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart),
                        new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress),
                        new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
                    tStatus.AddDownloadScpFile(destination, source);
                    // ShowDialog blocks until the dialog closes, so the transfer has ended,
                    // successfully or not, before p_result is read.
                    tStatus.ShowDialog();
                    tStatus.ClearFiles();

                    if (tStatus.p_result)
                    {
                        string strWaveFile = destination;
                        if (File.Exists(strWaveFile) && new FileInfo(strWaveFile).Length > 0)
                        {
                            wave = new WaveFile(strWaveFile, NodeID);
                            wave.MeasurementID = MeasurementID;
                            Log.Instance.LogMsg("Wave file read sucessfully from GARRALIA270. Info - " + wave.ToString(), Log.Level.Verbose);
                        }
                    }
                }
                return wave;
            }
            catch (Exception exegeneral)
            {
                _ErrorsWarnings = true;
                string strmsg = "Error occured while trying to download the wavefile for Measurement Node ID - " + NodeID +
                    " Measurement ID - " + MeasurementID + ".\n";
                strmsg += exegeneral.Message;
                Log.Instance.LogMsg(strmsg, Log.Level.Error);
                return null;
            }
        }

        /// <summary>
        /// Inserts one tbl_pc_information row into the device database, only when the handle is
        /// SQLite; otherwise nothing is written and false is returned. The upload date is written
        /// as text with a 24-hour clock in yyyy-MM-dd HH:mm:ss form, which
        /// GetPCInformationFromDeviceDB later parses with Convert.ToDateTime.
        /// </summary>
        private bool SavePcInformation(PcInformation PcInfo)
        {
            try
            {
                string szSQL = string.Empty;
                bool blnValue = false;

                if (this._Database.DbType == DAShared.DbTypes.SQLite)
                {
                    szSQL = "insert into tbl_pc_information " +
                            "(pc_software_major,pc_software_minor,pc_sqlite_version,spare,serial_number,dev_date) " +
                            "values({0},{1},{2},{3},{4},'{5}');";

                    szSQL = string.Format(szSQL, new object[] {
                                                    PcInfo.MajorVersion,
                                                    PcInfo.MinorVersion,
                                                    PcInfo.SQLiteVersion,
                                                    PcInfo.Spare,
PcInfo.SerialNumber,
                                                    PcInfo.UploadDate.ToString("yyyy-MM-dd HH:mm:ss")});
                }
                if (szSQL != string.Empty) { ExecuteSQL(szSQL); blnValue = true; }

                return blnValue;
            }
            catch(Exception exegeneral) { throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "GetPcInformation()"); }
        }

        /// <summary>
        /// Writes one tbl_mast_unit row per unit kind (grease, bearing, velocity, acceleration,
        /// frequency and temperature) for the unit currently chosen on the PC: its type from
        /// DeviceDefaultSettings, its enum value, its display text and its conversion factor. All
        /// six inserts run in one ExecuteSQL call, and nothing is written unless the device handle
        /// is SQLite.
        /// </summary>
        private bool SaveUnits()
        {
            try
            {
                String sSQL=String.Empty;
                Boolean rValue = false;

                if (this._Database.DbType == DAShared.DbTypes.SQLite) {
                    new SysConfigBusinessLogic();
                    int pom = SensorBusinessLogic.GreaseMeasureUnitEnum();
                    // InvariantCulture keeps the decimal separator a period, so a factor such as
                    // 1.8 stays 1.8 in the SQL even under a culture that writes 1,8. unit_factor_b
                    // is left out, so it takes its default of 0.
                    sSQL += string.Format(CultureInfo.InvariantCulture, "INSERT INTO tbl_mast_unit (unit_type, unit_value, unit_text, unit_factor_a) values({0}, {1}, '{2}', {3});", new Object[] {
                                                    
                                                    Convert.ToInt16(DeviceDefaultSettings.GreaseUnit),
                                                    pom,
                                                    SensorBusinessLogic.GreaseMeasureUnit(),
                                                    MeasurementBusinessLogic.GreaseUnitConvertFactor(pom)
                    });
                    
                    pom = SensorBusinessLogic.BearingMeasureUnitEnum();
                    sSQL += string.Format(CultureInfo.InvariantCulture, "INSERT INTO tbl_mast_unit (unit_type, unit_value, unit_text, unit_factor_a) values({0}, {1}, '{2}', {3});", new Object[] {
                                                    
                                                    Convert.ToInt16(DeviceDefaultSettings.BearingUnit),
                                                    pom,
                                                    SensorBusinessLogic.BearingMeasureUnit(),
                            MeasurementBusinessLogic.BearingUnitConvertFactor(pom)
                    });

                    pom = SensorBusinessLogic.VelocityMeasureUnitEnum();
                    sSQL += string.Format(CultureInfo.InvariantCulture, "INSERT INTO tbl_mast_unit (unit_type, unit_value, unit_text, unit_factor_a) values({0}, {1}, '{2}', {3});", new Object[] {
                                                    
                                                    Convert.ToInt16(DeviceDefaultSettings.VelocityUnit),
                                                    pom,
                                                    SensorBusinessLogic.VelocityMeasureUnit(),
                            MeasurementBusinessLogic.VelocityUnitConvertFactor(pom)
                    });

                    pom = SensorBusinessLogic.AccelerationMeasureUnitEnum();
                    sSQL += string.Format(CultureInfo.InvariantCulture, "INSERT INTO tbl_mast_unit (unit_type, unit_value, unit_text, unit_factor_a) values({0}, {1}, '{2}', {3});", new Object[] {
                                                    
                                                    Convert.ToInt16(DeviceDefaultSettings.AccelerationUnit),
                                                    pom,
                                                    SensorBusinessLogic.AccelerationMeasureUnit(),
                            MeasurementBusinessLogic.AcceleratonUnitConvertFactor(pom)
                    });

                    pom = SensorBusinessLogic.FrequencyUnitEnum();
                    sSQL += string.Format(CultureInfo.InvariantCulture, "INSERT INTO tbl_mast_unit (unit_type, unit_value, unit_text, unit_factor_a) values({0}, {1}, '{2}', {3});", new Object[] {
                                                    
                                                    Convert.ToInt16(DeviceDefaultSettings.FrequencyUnit),
                                                    pom,
                                                    SensorBusinessLogic.FrequencyUnit(),
                            MeasurementBusinessLogic.FrequencyUnitConvertFactor(pom)
                    });

                    pom = SensorBusinessLogic.TemperatureMeasureUnitEnum();
                    // Temperature is the only unit given an offset. Fahrenheit gets factor a 1.8
                    // and factor b 32, the pair for F = 1.8 × C + 32, so 20 becomes 68; any other
                    // temperature unit gets 1 and 0, which leaves values unchanged.
                    if (pom == Convert.ToInt16(SensorBusinessLogic.TemparetureUnits.Fahrenheit))
                    { 
                        sSQL += string.Format(CultureInfo.InvariantCulture, "INSERT INTO tbl_mast_unit (unit_type, unit_value, unit_text, unit_factor_a, unit_factor_b) values({0}, {1}, '{2}', {3}, {4});", new Object[] {
                                                    
                                                    Convert.ToInt16(DeviceDefaultSettings.TemperatureUnit),
                                                    SensorBusinessLogic.TemperatureMeasureUnitEnum(),
                                                    SensorBusinessLogic.TemperatureMeasureUnit(),
                            1.8,32});
                    }
                    else
                    {
                        sSQL += string.Format(CultureInfo.InvariantCulture, "INSERT INTO tbl_mast_unit (unit_type, unit_value, unit_text, unit_factor_a, unit_factor_b) values({0}, {1}, '{2}', {3}, {4});", new Object[] {
                                                    
                                                    Convert.ToInt16(DeviceDefaultSettings.TemperatureUnit),
                                                    SensorBusinessLogic.TemperatureMeasureUnitEnum(),
                                                    SensorBusinessLogic.TemperatureMeasureUnit(),
                            1,0});
                    }

                    if (sSQL != string.Empty) { ExecuteSQL(sSQL); rValue = true; }
                } 
                return rValue;
            }
            catch(Exception exegeneral) { throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "SaveSysConfig()"); }
        }

        /// <summary>
        /// These numbers are written as unit_type, so each unit row is identified on the device by
        /// this value, for example 3 for GreaseUnit.
        /// </summary>
        private enum DeviceDefaultSettings
        {
            TemperatureUnit = 0,
            VelocityUnit = 1,
            AccelerationUnit = 2,
            GreaseUnit = 3,
            FrequencyUnit = 4,
            BearingUnit = 5
        }

        /// <summary>
        /// Reads the first tbl_pc_information row from the device database into a PcInformation, or
        /// returns null when the table is empty or the handle is not SQLite. Each column goes
        /// through ToString and Convert, so a null column gives an empty string and a format error,
        /// which is rethrown as GARRALIAException and aborts the import.
        /// </summary>
        private PcInformation GetPCInformationFromDeviceDB()
        {
            try
            {
                IDataReader reader = null;
                string sSQL = string.Empty;

                PcInformation PcInformation = null;
                if (this._Database.DbType == DAShared.DbTypes.SQLite)
                {
                    sSQL = string.Format("select pc_software_major" +
                                            ",pc_software_minor" +
                                            ",pc_sqlite_version" +
                                            ",spare" +
                                            ",serial_number" +
                                            ",dev_date from tbl_pc_information;", new object[] { 

                    });

                    reader = this.ExecuteReader(sSQL, true);
                    if (reader.Read())
                    {
                        PcInformation = new PcInformation();
                        PcInformation.MajorVersion      = Convert.ToInt32(reader["pc_software_major"].ToString());
                        PcInformation.MinorVersion      = Convert.ToInt32(reader["pc_software_minor"].ToString());
                        PcInformation.SQLiteVersion     = Convert.ToInt32(reader["pc_sqlite_version"].ToString());
                        PcInformation.Spare             = Convert.ToInt32(reader["spare"].ToString());
                        PcInformation.SerialNumber      = Convert.ToInt32(reader["serial_number"].ToString());

                        PcInformation.UploadDate        = Convert.ToDateTime(reader["dev_date"].ToString());
                    }
                    reader.Close();
                }
                return PcInformation;
            }
            catch(Exception exegeneral){ throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "GetPCInformationFromDeviceDB()"); }
        }

        /// <summary>
        /// Records which PC software uploaded the data: the executing assembly's major and minor
        /// version, the current time, the license serial number, and 15 as pc_sqlite_version.
        /// ImportData later reads this row to decide whether grease data (10 or more) and grease
        /// gun data (12 or more) are read from the device.
        /// </summary>
        private bool UploadPcInformation()
        {
            try
            {
                PcInformation PcInfo = new PcInformation();
                PcInfo.MajorVersion = Assembly.GetExecutingAssembly().GetName().Version.Major;
                PcInfo.MinorVersion = Assembly.GetExecutingAssembly().GetName().Version.Minor;
                PcInfo.Spare        = 0;
                PcInfo.UploadDate   = DateTime.Now;
                PcInfo.SQLiteVersion= 15;
                PcInfo.SerialNumber = UltraWave_Suite.Base_Classes.License.LicenseLogic.p_Serial;
                return SavePcInformation(PcInfo);
            }
            catch (Exception exegeneral)
            {
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "SavePcInformation(PcInformation PcInfo)");
            }
        }

        /// <summary>
        /// Loads every narrative the persistence facade holds under the narrative class name and
        /// casts each to Narrative; an object of another type makes the cast throw, which is
        /// rethrown as GARRALIAException. ExportData calls it before switching to the device
        /// database.
        /// </summary>
        private List<Narrative> ReadEventNarratives()
        {
            try
            {
                List<Narrative> Narratives = new List<Narrative>();
                List<Object> Narrs = PersistenceFacade.GetInstance.Get(Narrative.className);
                for (int iCount = 0; iCount < Narrs.Count; iCount++)
                { Narratives.Add((Narrative)Narrs[iCount]); }
                return Narratives;
            }
            catch (Exception exegeneral)
            {
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "ReadEventNarratives()");
            }
        }

        /// <summary>
        /// Builds one insert per narrative and runs them together; an empty list writes nothing. A
        /// null message becomes an empty string, and apostrophes are doubled, so a message it's is
        /// written as 'it''s' in SQL and stored as it's. nar_id is assigned by AUTOINCREMENT.
        /// </summary>
        private bool UploadEventNarratives(List<Narrative> Narratives)
        {
            try
            {
                string strSQL = string.Empty;
                for (int iCount = 0; iCount < Narratives.Count; iCount++)
                {
                    strSQL += string.Format("insert into tbl_mast_event_narratives (nar_message, nar_order) " +
                        "values ('{0}',{1});", (Narratives[iCount].m_message ?? string.Empty).Replace("'", "''"), Narratives[iCount].m_order);
                }
                if (strSQL != string.Empty) { ExecuteSQL(strSQL); }
                return true;
            }
            catch (Exception exegeneral)
            {
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "UploadEventNarratives(List<Narrative> Narratives)");
            }
        
        }

        /// <summary>
        /// Finds the operator active at time dt from opList, sorted by session start: it looks for
        /// the first session starting after dt and returns the operator of the session before it.
        /// For sessions at 08:00 with operator 3 and 12:00 with operator 5, 10:00 gives 3, 13:00
        /// finds no later session and gives the last operator, 5, and 07:00, before every session,
        /// gives 1. An empty logbook returns -1 after a warning.
        /// </summary>
        private int GetOpID(DateTime dt)
        {
            try
            {
                int pom = 0;
                int latestOpID = 1;
                bool find = false;

                if (opList.Count == 0)
                {
                    Log.Instance.LogMsg(string.Format("Could not find valid operator for datetime {0}, will be attached to the default operator. ", dt.ToString("yyyy-MMM-dd HH:mm:ss")), Log.Level.Warning);
                    return -1;
                }

                while (!find && pom < opList.Count) {
                    if (dt < opList[pom].timestamp) {
                        
                        if (pom == 0) { latestOpID = 1; }
                        else { latestOpID = opList[pom - 1].op_id; }
                        find = true;
                    }

                    pom++;
                }
                if (!find)
                { latestOpID = opList[opList.Count - 1].op_id; }

            
                return latestOpID;
            }
            catch (Exception exegeneral)
            {
                throw new GARRALIAException(exegeneral.Message, "DeviceDataAccess", "GetOpID(DateTime dt)");
            }
        
        }

        /// <summary>
        /// Transfer start sets the sub-progress caption to the source path and its maximum to the
        /// total byte count.
        /// </summary>
        public void sshCp_OnTransferStart(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            m_SubProgressStringDelegate(src, totalBytes);
        }

        /// <summary>
        /// Progress and end both report the bytes transferred so far as the sub-progress value.
        /// </summary>
        public void sshCp_OnTransferProgress(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            m_SubProgressValueDelegate( transferredBytes);
        }

        public void sshCp_OnTransferEnd(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            m_SubProgressValueDelegate( transferredBytes);
        }
    }
}
