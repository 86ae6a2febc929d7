using System;

namespace UltraWave_Suite.Base_Classes
{
    /// <summary>
    /// The row of tbl_pc_information in a handheld's file: the program version that wrote it, the
    /// file's schema version and the upload date.
    /// </summary>
    public class PcInformation
    {
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int SQLiteVersion { get; set; }
        public int Spare { get; set; }
        public int SerialNumber { get; set; }
        public DateTime UploadDate { get; set; }
    }
}
