using System;
using System.IO;

namespace UltraWave_Suite
{
    /// <summary>
    /// The program's log file, UAS.log under the public folder; each line has a time, a level and
    /// the message.
    /// </summary>
    public partial class Log
    {
        public enum Level
        {
            Verbose,
            Warning,
            Error
        }

        private static readonly Log _Instance = new Log();
        private readonly object _Lock = new object();

        public static Log Instance
        {
            get { return _Instance; }
        }

        public string LogFile
        {
            get { return Path.Combine(Base_Classes.BLShared.GetAllUsersPublicFolder(), "UAS.log"); }
        }

        public void LogMsg(string Message, Level MessageLevel)
        {
            lock (_Lock)
            {
                try
                {
                    File.AppendAllText(LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}", DateTime.Now, MessageLevel, Message, Environment.NewLine));
                }
                catch (IOException)
                {
                    // A log that can't be written must not stop the program.
                }
            }
        }
    }
}
