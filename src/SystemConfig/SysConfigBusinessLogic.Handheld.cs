using UltraWave_Suite.Database;

namespace UltraWave_Suite.SystemConfig
{
    /// <summary>
    /// The settings are the PC's: they are read from the PC database also while a handheld's
    /// file is registered (its upload writes the units of the default settings into the file).
    /// </summary>
    public partial class SysConfigBusinessLogic
    {
        public SysConfigBusinessLogic()
        {
            if (_Database.DbType == DAShared.DbTypes.SQLite)
                _Database = DAShared.GetOriginalDatabase();
        }
    }
}
