namespace UltraWave_Suite.Base_Classes.License
{
    /// <summary>
    /// The owner details and licence numbers of the licence file (XMLLicenseInfo), as read.
    /// </summary>
    public class LicenseInfo
    {
        public string p_Company { get; set; }
        public string p_Username { get; set; }
        public string p_HardwareCode { get; set; }
        public string p_SerialNr { get; set; }
        public string p_DealerUAS2LicenseNr { get; set; }
        public string p_StaticNetworkUAS2LicenseNr { get; set; }
        public string p_StaticLUBExpertUAS2LicenseNr { get; set; }
        public string p_DynamicNetworkUAS2LicenseNr { get; set; }
    }
}
