// Stand-in for the sound card output the time-domain panel plays a waveform on (NAudio's WinMM
// and DirectSound outputs need a Windows sound device, which this machine does not have): a device
// that consumes the samples in blocks of a tenth of a second of sound, ten times faster than they
// would sound, reports the time played after each block, and stops at the end of the input or
// when asked.
using System;
using System.Threading;
using NAudio.Wave;

namespace AudioOutput
{
    /// <summary>Told the seconds of the input played so far.</summary>
    public delegate void CursorRepositionDelegate(double PlayedSeconds);

    public interface IOutputDevicePlugin
    {
        bool IsAvailable { get; }
        AudioOutputDevice CreateDevice(int Latency);
    }

    /// <summary>The stand-in output, always available.</summary>
    public class StandInOutputDevicePlugin : IOutputDevicePlugin
    {
        public bool IsAvailable { get { return true; } }

        public AudioOutputDevice CreateDevice(int Latency)
        {
            return new AudioOutputDevice();
        }
    }

    public class AudioOutputDevice : IDisposable
    {
        private ISampleProvider m_input;
        private CursorRepositionDelegate m_progress;
        private Thread m_thread;
        private volatile bool m_stop;
        private volatile PlaybackState m_state = PlaybackState.Stopped;
        /// <summary>The samples (all channels) consumed so far.</summary>
        private long m_samplesPlayed;

        public PlaybackState PlaybackState { get { return m_state; } }

        /// <summary>Raised on the playing thread when the input ends or playback is stopped.</summary>
        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        /// <summary>The input to play and whom to tell the time played.</summary>
        public void Init(ISampleProvider Input, CursorRepositionDelegate Progress)
        {
            m_input = Input;
            m_progress = Progress;
            m_samplesPlayed = 0;
        }

        public void Play()
        {
            if (m_input == null || m_state == PlaybackState.Playing)
                return;
            m_stop = false;
            m_state = PlaybackState.Playing;
            m_thread = new Thread(Consume) { IsBackground = true };
            m_thread.Start();
        }

        public void Stop()
        {
            m_stop = true;
            if (m_thread != null && m_thread != Thread.CurrentThread)
                m_thread.Join(2000);
        }

        private void Consume()
        {
            WaveFormat format = m_input.WaveFormat;
            float[] block = new float[Math.Max(1, format.SampleRate / 10) * format.Channels];
            int read;
            while (!m_stop && (read = m_input.Read(block, 0, block.Length)) > 0)
            {
                m_samplesPlayed += read;
                if (m_progress != null)
                    m_progress((double)m_samplesPlayed / format.Channels / format.SampleRate);
                Thread.Sleep(read * 1000 / format.Channels / format.SampleRate / 10);
            }
            m_state = PlaybackState.Stopped;
            if (PlaybackStopped != null)
                PlaybackStopped(this, new StoppedEventArgs());
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
