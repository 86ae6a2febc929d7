using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SystemConfig
{
    /// <summary>
    /// The default settings dialog's part: writing the settings, the proxy setting (its own group
    /// ProxySettings of tbl_mast_sysconfig) and the report paper sizes.
    /// </summary>
    public partial class SysConfigBusinessLogic
    {
        /// <summary>
        /// The paper sizes of the reports; the ReportPaperSize setting holds the value.
        /// </summary>
        public enum PaperSizes
        {
            A4 = 0,
            Letter = 1
        }

        /// <summary>
        /// The keys of the ProxySettings group.
        /// </summary>
        public enum ProxySettings
        {
            ProxySettingsEnabled = 1,
            Address = 2,
            Port = 3,
            AuthenticationEnabled = 4,
            UserName = 5,
            Password = 6,
            Domain = 7
        }

        private static ProxySetting _ProxySetting;
        private static bool _ProxySettingLoaded;

        /// <summary>
        /// The stored proxy setting, or null when none is stored.
        /// </summary>
        public ProxySetting ProxySetting
        {
            get
            {
                if (!_ProxySettingLoaded)
                {
                    _ProxySetting = RetrieveProxySetting();
                    _ProxySettingLoaded = true;
                }
                return _ProxySetting;
            }
        }

        /// <summary>
        /// Writes each setting under its group and key: the stored row's value is replaced, a
        /// missing row is added. One batch, all or none.
        /// </summary>
        public bool UpdateSystemSettings(List<SysConfig> Settings)
        {
            string sql = string.Empty;
            List<IDataParameter> values = new List<IDataParameter>();
            for (int i = 0; i < Settings.Count; i++)
            {
                sql += string.Format("update tbl_mast_sysconfig set cfg_value=@v{0} where cfg_type=@t{0} and cfg_key=@k{0};"
                    + "insert into tbl_mast_sysconfig (cfg_type, cfg_key, cfg_value) select @t{0}, @k{0}, @v{0} where not exists (select 1 from tbl_mast_sysconfig where cfg_type=@t{0} and cfg_key=@k{0});", i);
                values.Add(Parameter("t" + i, (int)Settings[i].ConfigType));
                values.Add(Parameter("k" + i, Settings[i].ConfigKey));
                values.Add(Parameter("v" + i, Settings[i].ConfigValue));
            }
            if (sql == string.Empty)
                return true;
            try
            {
                return ExecuteSQL(sql, values.ToArray());
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Default settings not saved: " + ex.Message, Log.Level.Error);
                return false;
            }
        }

        /// <summary>
        /// Writes the proxy setting in the ProxySettings group.
        /// </summary>
        public bool SaveProxySetting(ProxySetting Setting)
        {
            List<SysConfig> settings = new List<SysConfig>();
            settings.Add(new SysConfig(SysConfigTypes.ProxySettings, ProxySettings.ProxySettingsEnabled, Convert.ToInt32(Setting.ProxySettingsEnabled).ToString()));
            settings.Add(new SysConfig(SysConfigTypes.ProxySettings, ProxySettings.Address, Setting.Address ?? string.Empty));
            settings.Add(new SysConfig(SysConfigTypes.ProxySettings, ProxySettings.Port, Setting.Port ?? string.Empty));
            settings.Add(new SysConfig(SysConfigTypes.ProxySettings, ProxySettings.AuthenticationEnabled, Convert.ToInt32(Setting.AuthenticationEnabled).ToString()));
            settings.Add(new SysConfig(SysConfigTypes.ProxySettings, ProxySettings.UserName, Setting.UserName ?? string.Empty));
            settings.Add(new SysConfig(SysConfigTypes.ProxySettings, ProxySettings.Password, Setting.Password ?? string.Empty));
            settings.Add(new SysConfig(SysConfigTypes.ProxySettings, ProxySettings.Domain, Setting.Domain ?? string.Empty));
            return UpdateSystemSettings(settings);
        }

        /// <summary>
        /// Reads the stored settings again, so that what was just saved is used from now on: the
        /// proxy setting and the navigation pin icon.
        /// </summary>
        public void ReloadDefaultSettings()
        {
            _ProxySetting = RetrieveProxySetting();
            _ProxySettingLoaded = true;

            string pinIcon = RetrieveDefaultSetting(DefaultSettings.NavigationPinIcon);
            int imageID;
            if (int.TryParse(pinIcon, out imageID))
            {
                SystemImage.SysImage image = new SystemImage.ImageBusinessLogic().RetrieveImage(imageID);
                if (image != null)
                    BLShared.NavigationPin = image.SystemImage;
            }
        }

        private ProxySetting RetrieveProxySetting()
        {
            List<SysConfig> settings = RetrieveSettings(SysConfigTypes.ProxySettings);
            if (settings.Count == 0)
                return null;
            ProxySetting setting = new ProxySetting();
            setting.ProxySettingsEnabled = SettingValue(settings, (int)ProxySettings.ProxySettingsEnabled) == "1";
            setting.Address = SettingValue(settings, (int)ProxySettings.Address);
            setting.Port = SettingValue(settings, (int)ProxySettings.Port);
            setting.AuthenticationEnabled = SettingValue(settings, (int)ProxySettings.AuthenticationEnabled) == "1";
            setting.UserName = SettingValue(settings, (int)ProxySettings.UserName);
            setting.Password = SettingValue(settings, (int)ProxySettings.Password);
            setting.Domain = SettingValue(settings, (int)ProxySettings.Domain);
            return setting;
        }
    }
}
