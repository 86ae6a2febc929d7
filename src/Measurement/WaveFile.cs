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

        public WaveFile()
        {
        }

        /// <summary>
        /// The wave file at the path (e.g. one copied from the handheld) for the point: its samples
        /// read into WaveFileStream, the format read from its header.
        /// </summary>
        public WaveFile(string FilePath, int CategoryID)
        {
            this.CategoryID = CategoryID;
            WaveFileName = Path.GetFileName(FilePath);
            WaveFileStream = new MemoryStream(File.ReadAllBytes(FilePath));
            if (!IsValid())
                return;
            BinaryReader header = new BinaryReader(WaveFileStream);
            WaveFileStream.Position = 22;
            short channels = header.ReadInt16();
            SampleRate = header.ReadInt32();
            WaveFileStream.Position = 34;
            BitsPerSample = header.ReadInt16();
            // The chunks after "fmt ": the "data" chunk's size gives the number of samples.
            WaveFileStream.Position = 12;
            while (WaveFileStream.Position + 8 <= WaveFileStream.Length)
            {
                string chunk = System.Text.Encoding.ASCII.GetString(header.ReadBytes(4));
                int size = header.ReadInt32();
                if (chunk == "data")
                {
                    NumberOfSamples = BitsPerSample > 0 && channels > 0 ? size / (BitsPerSample / 8 * channels) : (int?)null;
                    break;
                }
                WaveFileStream.Position += size;
            }
            WaveFileStream.Position = 0;
        }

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
