using System;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace UltraWave_Suite.Base_Classes
{
    /// <summary>
    /// State and helpers shared by the whole program: the logged-in user, the database shown,
    /// cultures, versions, the connected handheld and the common enums of the UI.
    /// </summary>
    public static partial class BLShared
    {
        #region Enums

        /// <summary>
        /// Result of a dialog: Completted when it saved something.
        /// </summary>
        public enum UIStatus
        {
            None,
            ModifyInProgress,
            Completted
        }

        public enum UIModes
        {
            NewEntry,
            EditEntry
        }

        /// <summary>
        /// The handheld connected; the GARRALIA names are the same devices.
        /// </summary>
        public enum DeviceType
        {
            unknown,
            SDT270_mk1,
            SDT270_mk2,
            SDT340,
            GARRALIA270_mk1 = SDT270_mk1,
            GARRALIA270_mk2 = SDT270_mk2
        }

        /// <summary>
        /// Database layouts in the order they appeared; the column sets of the PC database follow
        /// them.
        /// </summary>
        public enum Version
        {
            NonSqlite4,
            NonSqlite5,
            NonSqlite5_5r,
            NonSqlite5_5t,
            v2_1_18
        }

        /// <summary>
        /// Schema update steps, run in this order at the start.
        /// </summary>
        public enum UASVersions
        {
            Create_Event_Narrative_2009Sept09,
            Apply_LubeExpert_Changes_2018January15,
            Apply_LubeExpert_Changes_2019May7
        }

        #endregion

        #region Members

        public static CultureInfo CurrentUICulture = CultureInfo.CurrentUICulture;
        public static CultureInfo PCCulture = CultureInfo.CurrentCulture;
        public static Version CurrentVersion = Version.v2_1_18;
        public static User.User CurrentUser;
        public static int? CurrentDatabaseID;
        public static DeviceType DeviceTypeConnected = DeviceType.unknown;

        /// <summary>
        /// The information of the handheld file being read; null outside a download.
        /// </summary>
        public static PcInformation PcInformationFromDeviceDB;

        /// <summary>
        /// Ounces in one gram: a grease amount in grams times Oz is the amount in ounces.
        /// </summary>
        public const double Oz = 0.03527396195;
        public const string InchesPerSec = "in/s";
        public const string MillimeterPerSecSquared = "mm/s²";
        public const string InchPerSecSquared = "in/s²";

        #endregion

        /// <summary>
        /// The folder shared by all users where the program keeps its files (the licence file, the
        /// handheld's data and wave files); on Linux a folder under the user's home.
        /// </summary>
        public static string GetAllUsersPublicFolder()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            if (string.IsNullOrEmpty(folder) || Environment.OSVersion.Platform == PlatformID.Unix)
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Public");
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
