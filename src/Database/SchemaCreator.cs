using System.IO;
using System.Reflection;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// Creates the PC database in the session schema at the first start: the tables of
    /// Schema.sql with their seed rows, then the modules' own tables and update steps.
    /// </summary>
    public class SchemaCreator : DataAccess
    {
        /// <summary>
        /// True when the schema was missing and has been created.
        /// </summary>
        public bool CreateSchemaIfMissing()
        {
            ExecuteSQL("CREATE SCHEMA IF NOT EXISTS \"" + DAShared.SessionSchema.Replace("\"", "\"\"") + "\";");
            if (ExecuteScalar("select table_name from information_schema.tables where table_schema=@schema and table_name='tbl_mast_nodes';",
                Parameter("schema", DAShared.SessionSchema)) != null)
            {
                // A database made before the bearing module: its update step creates and seeds the
                // bearing table when missing, and leaves an existing one as it is.
                foreach (BLShared.UASVersions version in System.Enum.GetValues(typeof(BLShared.UASVersions)))
                    Bearing.BearingBusinessLogic.VersionUpdate(version);
                return false;
            }

            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("UltraWave_Suite.Database.Schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
                ExecuteSQL(reader.ReadToEnd());

            new GreaseGun.GreaseGunDataAccess().CreateDatabaseObjects();
            foreach (BLShared.UASVersions version in System.Enum.GetValues(typeof(BLShared.UASVersions)))
                new GreaseGun.GreaseGunDataAccess().VersionUpdate(version);
            new Bearing.BearingBusinessLogic().InitializeBearing();
            foreach (BLShared.UASVersions version in System.Enum.GetValues(typeof(BLShared.UASVersions)))
                Bearing.BearingBusinessLogic.VersionUpdate(version);
            new Narration.NarrativeBusinessLogic().InitializeNarrative();
            new Event.EventBusinessLogic().InitializeEvent();
            foreach (BLShared.UASVersions version in System.Enum.GetValues(typeof(BLShared.UASVersions)))
                Event.EventBusinessLogic.VersionUpdate(version);
            return true;
        }
    }
}
