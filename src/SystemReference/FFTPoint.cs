namespace UltraWave_Suite.SystemReference
{
    /// <summary>
    /// A number of FFT points (samples) the default settings offer, with its number of lines.
    /// </summary>
    public class FFTPoint
    {
        public int PointID { get; set; }
        public int PointNumber { get; set; }
        public int PointLines { get; set; }

        public override string ToString()
        {
            return PointNumber.ToString();
        }
    }
}
