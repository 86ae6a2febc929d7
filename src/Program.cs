using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.Database;
using UltraWave_Suite.Login;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite
{
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!Start())
            {
                MessageBox.Show("The user named in the settings could not log in.", "UltraWave Suite", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Opens the PostgreSQL database of the settings, creates its schema and seed rows when
        /// they are missing, logs in the user of the settings and shows the default database.
        /// False when the login fails.
        /// </summary>
        public static bool Start()
        {
            DAShared.RegisterDatabase(DatabaseFactory.GetDatabase("PostgreSQL", DAShared.ConnectionString), false);
            new SchemaCreator().CreateSchemaIfMissing();
            Bearing.BearingBusinessLogic.RefreshBearingListCache();

            BLShared.CurrentUser = new LoginUserManager().Login(ConfigurationManager.AppSettings["loginUser"], ConfigurationManager.AppSettings["loginPassword"]);
            if (BLShared.CurrentUser == null)
                return false;
            // The default database of the settings when it still exists, else the first.
            List<DatabaseNode> databases = new NodeBusinessLogic().RetrieveDatabases();
            string defaultDatabase = new SysConfigBusinessLogic().RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DatabaseID);
            BLShared.CurrentDatabaseID = (databases.Find(d => d.NodeID.ToString() == defaultDatabase) ?? databases[0]).NodeID;
            new LicenseLogic("");
            // The point dialog and the default settings read the greases and guns from these caches.
            Grease.GreaseBusinessLogic.RefreshGreaseListCache();
            GreaseGun.GreaseGunBusinessLogic.RefreshGreaseGunListCache();
            return true;
        }
    }
}
