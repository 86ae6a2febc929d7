using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SQLite;
using System.Reflection;
using System.Resources;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Device
{
    /// <summary>
    /// Prepares the folders for an export or import to the handheld collector and hands the
    /// transfer work to DeviceDataAccess.
    /// </summary>
    public class DeviceBusinessLogic
    {
        public enum Modes { Export, Import, ExportLubeTestFile }

        private DeviceDataAccess _DataAccess;
        private string _DataFile, _LubeTestFile, _EmptyLubeTestFile, _LogLubeFile; //: Export file paths.
        private string _LubeFirmware, _LubeFirmware_mdk;
        private static string _CompanyLabel = "SDT"; // Folder name below the public documents folder.
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Device.DeviceStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// The wave file folder below is a subfolder of this one, so deleting this folder would
        /// also remove the wave files.
        /// </summary>
        private string _DataFolder = Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", _CompanyLabel, "UAS", "Data");  // Folder for exported file.
        private string _WaveFileFolder = Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", _CompanyLabel, "UAS", "Data", "WaveFiles"); // Subfolder for wavefile data

        /// <summary>
        /// New=True and Compress=True are passed to SQLite along with the path; the file named here
        /// must match the one the constructor picks for the same device type.
        /// </summary>
        string _DeviceConnectionString_sdt270_mk1 = "Data Source=" + Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", _CompanyLabel, "UAS", "Data", "predmain.db") + ";Version=3;New=True;Compress=True;";
        string _DeviceConnectionString_sdt270_mk2 = "Data Source=" + Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", _CompanyLabel, "UAS", "Data", "predmain_sdt270_mk2.db") + ";Version=3;New=True;Compress=True;";

        //: IP address of the device.
        private string _DeviceIPAddress = "192.168.200.1";

        /// <summary>
        /// Constructor preparing the export or import environment for the connected device.
        /// </summary>
        /// <param name="CurrentMode"></param>
        public DeviceBusinessLogic(Modes CurrentMode, string ipAddr)
        {
            try
            {

                // For any other device type, the data file and connection string stay unset.
                if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk1)
                {
                    _DataFile = Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", _CompanyLabel, "UAS", "Data", "predmain.db");
                }
                else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk2)
                {
                    _DataFile = Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", _CompanyLabel, "UAS", "Data", "predmain_sdt270_mk2.db");
                    _LogLubeFile = Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", _CompanyLabel, "UAS", "Data", "lube_log.txt");
                }
                // The lube test paths are set only in this mode, and this mode builds no data
                // access object, so members that use it would fail afterwards.
                if (CurrentMode == Modes.ExportLubeTestFile)
                {
                    _LubeTestFile = Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", _CompanyLabel, "UAS", "Data", "test_lube.txt");
                    _EmptyLubeTestFile = Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", _CompanyLabel, "UAS", "Data", "empty_test_lube.txt");
                    _LubeFirmware = Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", _CompanyLabel, "UAS", "Data", "sdt270app");
                    _LogLubeFile = Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", _CompanyLabel, "UAS", "Data", "lube_log.txt");
                    _LubeFirmware_mdk = @"A:\sdt270\buildroot-sdt270mk2\output\target\sbin\sdt270app";
                }
                //: Obtain connection string based on device type.
                string strConnection = string.Empty;
                if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk1)
                {
                    strConnection = _DeviceConnectionString_sdt270_mk1;
                }
                else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk2)
                {
                    strConnection = _DeviceConnectionString_sdt270_mk2;
                }
                // The caller's address replaces the field's default before any data access object
                // is built.
                _DeviceIPAddress = ipAddr;
                //: Perform the mode-specific configuration.
                if (CurrentMode.Equals(Modes.Export))
                {
                    // Export objects are created only after old output has been removed, so no
                    // leftover data ends up in the new file.
                    if (SetupExportEnvironment())
                    {
                        _DataAccess = new DeviceDataAccess(strConnection, _WaveFileFolder, _DataFolder);
                        _DataAccess.CreateExportObjects();
                    }
                }
                else if (CurrentMode.Equals(Modes.Import))
                {
                    if (SetupImportEnvironment())
                        _DataAccess = new DeviceDataAccess(strConnection, _WaveFileFolder, _DataFolder, _DeviceIPAddress);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the localized folder errors, reaches callers as an
                // SDTException carrying only the original message.
                throw new SDTException(ex.Message, "DeviceBusinessLogic", "DeviceBusinessLogic(Modes CurrentMode, String ipAddr)");
            }
        }

        public List<String> CategoryIDs
        {
            // Like the other delegating members, this throws if the mode set up no data access
            // object.
            get { return _DataAccess.CategoryIDs; }
        }

        public string SQLiteFileName
        {
            get { return _DataFile; }
        }

        public string LubeTestFileName
        {
            get { return _LubeTestFile; }
        }

        public string EmptyLubeTestFileName
        {
            get { return _EmptyLubeTestFile; }
        }

        public string LogLubeFileName
        {
            get { return _LogLubeFile; }
        }

        public string DeviceIPAddress
        {
            get { return _DeviceIPAddress; }
            set
            {
                _DeviceIPAddress = value;
                Log.Instance.LogMsg(String.Format("IPaddress of device set to {0} in case of additional wave file transfers.", _DeviceIPAddress), Log.Level.Verbose);
            }
        }
        /// <summary>
        /// An accessor that, after an import of export, can be used as a flag to see if errors or warnings occured.
        /// </summary>
        public bool ErrorsWarningsOccured { get { return _DataAccess.ErrorsWarningsOccured; } }
        /// <summary>
        /// Ensure that the environment is valid for us to perform the SQLite file and wave file export.
        /// </summary>
        /// <returns></returns>
        private bool SetupExportEnvironment()
        {
            //: Ensure the data folder is there.
            try
            {
                // Export always starts from an empty wave file folder and no SQLite file, so files
                // from an earlier export cannot mix into this one.
                if (!Directory.Exists(_DataFolder))
                {
                    Directory.CreateDirectory(_DataFolder);
                }
                if (Directory.Exists(_WaveFileFolder))
                {
                    Directory.Delete(_WaveFileFolder, true);
                }
                Directory.CreateDirectory(_WaveFileFolder);
                //: Ensure we have a clean SQLite file to work with.
                if (File.Exists(_DataFile))
                {
                    File.Delete(_DataFile);
                }
                return true;
            }
            catch (System.FieldAccessException ex)
            {
                Log.Instance.LogMsg("SQLite file error: " + ex.Message, Log.Level.Error);
                // Resource strings hold a literal backslash-n, which is turned into a real newline
                // before the path is formatted in.
                throw new Exception(string.Format(_ResManager.GetString("String1", BLShared.CurrentUICulture).Replace("\\n", "\n"), _DataFile));
            } // Catch.
            catch (Exception ex)
            {
                Log.Instance.LogMsg("SQLite folder error: " + ex.Message, Log.Level.Error);
                throw new Exception(string.Format(_ResManager.GetString("String2", BLShared.CurrentUICulture).Replace("\\n", "\n"), _DataFolder));
            } // Catch.
        } // SetupExportEnvironment.

        /// <summary>
        /// Ensure that the environment is valid for us to perform the SQLite file and wave file import.
        /// </summary>
        /// <returns></returns>
        private bool SetupImportEnvironment()
        {
            // Import only needs the data folder to exist, and existing wave files are left in
            // place.
            try
            {
                if (!Directory.Exists(_DataFolder))
                {
                    Directory.CreateDirectory(_DataFolder);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error creating wavefile folder : " + ex.Message, Log.Level.Error);
                throw ex;
            }
        } // SetupImportEnvironment.

        /// <summary>
        /// Provide the export statistics.
        /// </summary>
        public String Statistics
        {
            get { return _DataAccess.Statistics; }
        }
        /// <summary>
        /// Perform the Predictor data exportation.
        /// </summary>
        /// <returns></returns>
        public bool Export()
        {
            bool result = false;
            //: If a function in the try fails we don't care about the exception for deleting folders or files.
            //: Move to next code.
            try
            {
                // Any exception here is rethrown at once, so the cleanup code further down never
                // runs after a failed export.
                _DataAccess.ExportData();
                result = true;
            } // Try.
            catch (Exception ex)
            {
                result = false;
                throw new SDTException(ex.Message, "DeviceBusinessLogic", "Export()");
            }
            #region Clean up garbage and locks for SQLite and GC.
            // Pooled SQLite connections and pending finalizers can keep the database file locked,
            // so they are released before any file is deleted.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            #endregion
            #region Delete folder and files if export failed.
            // Only a false result triggers this cleanup, which deletes the SQLite file and the
            // whole wave file folder.
            if (!result)
            {
                try
                {
                    if (File.Exists(_DataFile))
                    {
                        File.Delete(_DataFile);
                    }
                    if (Directory.Exists(_WaveFileFolder))
                    {
                        Directory.Delete(_WaveFileFolder, true);
                    }
                }
                catch (Exception ex)
                {
                    throw new SDTException(ex.Message, "DeviceBusinessLogic", "Export()");
                }
            }
            #endregion

            return result;
        } // Export.

        public bool Import()
        {
            try
            {
                _DataAccess.ImportData();
                return true;
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "DeviceBusinessLogic", "Import()");
            }
        } // Import.

        /// <summary>
        /// This function is no longer in use.
        /// </summary>
        public static void UploadSDT270Key()
        {
        } // UploadSDT270Key.

        #region p_Progress

        /// <summary>
        /// The progress value handling delegate instance.
        /// </summary>
        public ProgressValueDelegate p_ProgressValueDelegate
        {
            // Each progress delegate is stored on the data access object, so it can only be set
            // after construction has built one.
            get { return _DataAccess.p_ProgressValueDelegate; }
            set { _DataAccess.p_ProgressValueDelegate = value; }
        }
        /// <summary>
        /// The progress string handling delegate instance.
        /// </summary>
        public ProgressStringDelegate p_ProgressStringDelegate
        {
            get { return _DataAccess.p_ProgressStringDelegate; }
            set { _DataAccess.p_ProgressStringDelegate = value; }
        }
        /// <summary>
        /// The sub-progress string handling delegate instance.
        /// </summary>
        public SubProgressStringDelegate p_SubProgressStringDelegate
        {
            get { return _DataAccess.p_SubProgressStringDelegate; }
            set { _DataAccess.p_SubProgressStringDelegate = value; }
        }
        /// <summary>
        /// The sub-progress value handling delegate instance.
        /// </summary>
        public SubProgressValueDelegate p_SubProgressValueDelegate
        {
            get { return _DataAccess.p_SubProgressValueDelegate; }
            set { _DataAccess.p_SubProgressValueDelegate = value; }
        }
        /// <summary>
        /// The sub-progress hide handling delegate instance.
        /// </summary>
        public HideSubProgressDelegate p_HideSubProgressDelegate
        {
            get { return _DataAccess.p_HideSubProgressDelegate; }
            set { _DataAccess.p_HideSubProgressDelegate = value; }
        }

        #endregion
    }
}
