using UltraWave_Suite.Database;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite.MeasurementParameter
{
    /// <summary>
    /// Writes the measurement parameters into the static-trending default settings.
    /// </summary>
    public class MesParaDataAccess : DataAccess
    {
        /// <summary>
        /// Stores the value of one static-trending default setting, replacing the one stored.
        /// </summary>
        public bool SaveStaticTrendingDefault(int ConfigKey, string ConfigValue)
        {
            return ExecuteSQL("delete from tbl_mast_sysconfig where cfg_type=@cfg_type and cfg_key=@cfg_key; "
                + "insert into tbl_mast_sysconfig (cfg_type, cfg_key, cfg_value) values (@cfg_type, @cfg_key, @cfg_value);",
                Parameter("cfg_type", (int)SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults),
                Parameter("cfg_key", ConfigKey), Parameter("cfg_value", ConfigValue));
        }
    }
}
