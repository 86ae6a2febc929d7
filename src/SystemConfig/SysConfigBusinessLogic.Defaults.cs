using System;
using System.Collections.Generic;
using System.Data;

namespace UltraWave_Suite.SystemConfig
{
    /// <summary>
    /// Writing the default settings and the proxy setting (tbl_mast_proxysetting, one row).
    /// </summary>
    public partial class SysConfigBusinessLogic
    {
        /// <summary>
        /// The paper size of printed reports.
        /// </summary>
        public enum PaperSizes
        {
            A4 = 0,
            Letter = 1
        }

        private static ProxySetting _ProxySetting;

        /// <summary>
        /// The proxy setting as stored last; null when none is stored.
        /// </summary>
        public ProxySetting ProxySetting
        {
            get
            {
                if (_ProxySetting == null)
                    ReloadDefaultSettings();
                return _ProxySetting;
            }
        }

        /// <summary>
        /// Writes each setting under its group and key, adding the ones not stored yet.
        /// </summary>
        public bool UpdateSystemSettings(List<SysConfig> Settings)
        {
            List<IDataParameter> parameters = new List<IDataParameter>();
            string sql = string.Empty;
            for (int i = 0; i < Settings.Count; i++)
            {
                sql += string.Format("update tbl_mast_sysconfig set cfg_value=@v{0} where cfg_type=@t{0} and cfg_key=@k{0}; "
                    + "insert into tbl_mast_sysconfig (cfg_type, cfg_key, cfg_value) select @t{0}, @k{0}, @v{0} "
                    + "where not exists (select 1 from tbl_mast_sysconfig where cfg_type=@t{0} and cfg_key=@k{0});", i);
                parameters.Add(Parameter("t" + i, (int)Settings[i].ConfigType));
                parameters.Add(Parameter("k" + i, Settings[i].ConfigKey));
                parameters.Add(Parameter("v" + i, Settings[i].ConfigValue ?? string.Empty));
            }
            return sql == string.Empty || ExecuteSQL(sql, parameters.ToArray());
        }

        public bool SaveProxySetting(ProxySetting Setting)
        {
            bool saved = ExecuteSQL("delete from tbl_mast_proxysetting; insert into tbl_mast_proxysetting (proxy_enabled, address, port, auth_enabled, user_name, password, domain) "
                + "values (@proxy_enabled, @address, @port, @auth_enabled, @user_name, @password, @domain);",
                Parameter("proxy_enabled", Setting.ProxySettingsEnabled), Parameter("address", Setting.Address), Parameter("port", Setting.Port),
                Parameter("auth_enabled", Setting.AuthenticationEnabled), Parameter("user_name", Setting.UserName),
                Parameter("password", Setting.Password), Parameter("domain", Setting.Domain));
            _ProxySetting = null;
            return saved;
        }

        /// <summary>
        /// Reads the stored proxy setting again.
        /// </summary>
        public void ReloadDefaultSettings()
        {
            DataTable rows = ExecuteTable("select proxy_enabled, address, port, auth_enabled, user_name, password, domain from tbl_mast_proxysetting;");
            if (rows.Rows.Count == 0)
            {
                _ProxySetting = null;
                return;
            }
            DataRow row = rows.Rows[0];
            _ProxySetting = new ProxySetting
            {
                ProxySettingsEnabled = Convert.ToBoolean(row["proxy_enabled"]),
                Address = row["address"].ToString(),
                Port = row["port"].ToString(),
                AuthenticationEnabled = Convert.ToBoolean(row["auth_enabled"]),
                UserName = row["user_name"].ToString(),
                Password = row["password"].ToString(),
                Domain = row["domain"].ToString()
            };
        }
    }
}
