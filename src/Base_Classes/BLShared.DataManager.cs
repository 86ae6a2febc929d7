namespace UltraWave_Suite.Base_Classes
{
    public static partial class BLShared
    {
        /// <summary>
        /// The branch node below the database root that takes the data-manager file imports.
        /// </summary>
        public const string DMBranchNodeName = "Data Manager";
    }
}
