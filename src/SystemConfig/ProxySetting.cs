namespace UltraWave_Suite.SystemConfig
{
    /// <summary>
    /// The proxy the program reaches the Internet through, and its authentication.
    /// </summary>
    public class ProxySetting
    {
        public bool ProxySettingsEnabled { get; set; }
        public string Address { get; set; }
        public string Port { get; set; }
        public bool AuthenticationEnabled { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
    }
}
