namespace UltraWave_Suite.SystemConfig
{
    /// <summary>
    /// The proxy the program reaches the Extranet through: whether it is used, its address and
    /// port, and the credentials when it asks for them.
    /// </summary>
    public class ProxySetting
    {
        public bool ProxySettingsEnabled { get; set; }
        public string Address { get; set; } = string.Empty;
        public string Port { get; set; } = string.Empty;
        public bool AuthenticationEnabled { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
    }
}
