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

        /// <summary>
        /// True when the samples are there and begin with a RIFF/WAVE header.
        /// </summary>
        public bool IsValid()
        {
            if (WaveFileStream == null || WaveFileStream.Length < 44)
                return false;
            long position = WaveFileStream.Position;
            byte[] header = new byte[12];
            WaveFileStream.Position = 0;
            WaveFileStream.Read(header, 0, 12);
            WaveFileStream.Position = position;
            return System.Text.Encoding.ASCII.GetString(header, 0, 4) == "RIFF" && System.Text.Encoding.ASCII.GetString(header, 8, 4) == "WAVE";
        }

        public override string ToString()
        {
            return " Wave file - " + WaveFileName + " Sample rate - " + SampleRate + " Samples - " + NumberOfSamples + " Bits - " + BitsPerSample;
        }
    }
}
