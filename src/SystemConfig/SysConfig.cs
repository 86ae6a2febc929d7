using System;

namespace UltraWave_Suite.SystemConfig
{
    /// <summary>
    /// One setting of tbl_mast_sysconfig: the group it belongs to, its key within the group and
    /// its value as text.
    /// </summary>
    public class SysConfig
    {
        public SysConfig()
        {
            ConfigValue = string.Empty;
        }

        public SysConfig(SysConfigBusinessLogic.SysConfigTypes ConfigType, Enum ConfigKey, string ConfigValue)
        {
            this.ConfigType = ConfigType;
            this.ConfigKey = Convert.ToInt32(ConfigKey);
            this.ConfigValue = ConfigValue;
        }

        public int? ConfigID { get; set; }
        public SysConfigBusinessLogic.SysConfigTypes ConfigType { get; set; }
        public int ConfigKey { get; set; }
        public string ConfigValue { get; set; }
    }
}
