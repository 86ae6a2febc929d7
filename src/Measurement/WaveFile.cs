using System.IO;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// The waveform recorded with a dynamic reading: a wave file under the public data folder and
    /// its row in tbl_trans_wavefiles.
    /// </summary>
    public class WaveFile
    {
        public int? WaveFileID { get; set; }
        public int? MeasurementID { get; set; }
        public int? CategoryID { get; set; }
        public string WaveFileName { get; set; }
        public int? SampleRate { get; set; }
        public int? NumberOfSamples { get; set; }
        public int? BitsPerSample { get; set; }
        public Stream WaveFileStream { get; set; }

        public override string ToString()
        {
            return " Wave file - " + WaveFileName + " Sample rate - " + SampleRate + " Samples - " + NumberOfSamples + " Bits - " + BitsPerSample;
        }
    }
}
