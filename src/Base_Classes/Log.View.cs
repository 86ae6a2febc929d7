using System.Diagnostics;
using System.IO;

namespace UltraWave_Suite
{
    public partial class Log
    {
        /// <summary>
        /// Opens the log file in the viewer the system gives for it.
        /// </summary>
        public void ViewLog()
        {
            if (File.Exists(LogFile))
                Process.Start(LogFile);
        }
    }
}
