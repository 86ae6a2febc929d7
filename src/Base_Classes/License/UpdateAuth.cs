namespace UltraWave_Suite.Base_Classes.License
{
    /// <summary>
    /// The serial, product code and the licence numbers that an Extranet authorization
    /// (XMLUpdateAuth) confirms.
    /// </summary>
    public class UpdateAuth
    {
        public string p_serialNr { get; set; }
        public string p_productCode { get; set; }
        public string p_LicenseNr1 { get; set; }
        public string p_LicenseNr2 { get; set; }
        public string p_LicenseNr3 { get; set; }
        public string p_LicenseNr4 { get; set; }
        public string p_LicenseNr5 { get; set; }
    }
}
