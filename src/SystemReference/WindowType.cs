namespace UltraWave_Suite.SystemReference
{
    /// <summary>
    /// A window function of the FFT; WindowTypeCode is the value of the WindowFuntionType setting
    /// (FrequencyDomainPanel.WindowTypes).
    /// </summary>
    public class WindowType
    {
        public int WindowTypeID { get; set; }
        public int WindowTypeCode { get; set; }
        public string WindowTypeName { get; set; }

        public override string ToString()
        {
            return WindowTypeName;
        }
    }
}
