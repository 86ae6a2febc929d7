// Stand-in for FSM.DotNetSSH, the SSH/SCP client that reaches the handheld (a device that can't be
// had here). The handheld's file system is the local folder named by the setting "handheldFolder"
// (relative to the program's folder): a remote path "/a/b" is the file a/b below it. Copies go to
// and from that folder; commands run on the handheld are recorded, one a line, in its file
// "commands.log"; nothing is answered that the folder does not hold.
using System;
using System.Configuration;
using System.IO;

namespace FSM.DotNetSSH
{
    /// <summary>Reports a file copy: its source, destination, bytes copied so far and in all.</summary>
    public delegate void FileTransferEvent(string src, string dst, int transferredBytes, int totalBytes, string message);

    /// <summary>A session with the handheld at Host.</summary>
    public abstract class SshBase
    {
        public string Host { get; private set; }
        public bool Connected { get; private set; }

        protected SshBase(string host)
        {
            Host = host;
        }

        /// <summary>The local folder that stands for the handheld's file system.</summary>
        public static string DeviceFolder
        {
            get
            {
                string folder = ConfigurationManager.AppSettings["handheldFolder"];
                return string.IsNullOrEmpty(folder) ? null : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            }
        }

        /// <summary>Fails as an unreachable host when the handheld's folder does not exist.</summary>
        public void Connect()
        {
            if (DeviceFolder == null || !Directory.Exists(DeviceFolder))
                throw new IOException("The handheld at " + Host + " cannot be reached.");
            Connected = true;
        }

        public void Close()
        {
            Connected = false;
        }

        /// <summary>The local file that stands for the handheld's path.</summary>
        protected string DevicePath(string RemotePath)
        {
            if (!Connected)
                throw new InvalidOperationException("Not connected.");
            return Path.Combine(DeviceFolder, RemotePath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }
    }

    /// <summary>Copies files to and from the handheld.</summary>
    public class Scp : SshBase
    {
        public event FileTransferEvent OnTransferStart;
        public event FileTransferEvent OnTransferProgress;
        public event FileTransferEvent OnTransferEnd;

        public Scp(string host, string user) : base(host)
        {
        }

        /// <summary>Copies the handheld's file to the local file.</summary>
        public void Get(string remoteFile, string localPath)
        {
            Copy(DevicePath(remoteFile), localPath, remoteFile, localPath);
        }

        /// <summary>Copies the local file to the handheld.</summary>
        public void Put(string localPath, string remoteFile)
        {
            Copy(localPath, DevicePath(remoteFile), localPath, remoteFile);
        }

        private void Copy(string From, string To, string Src, string Dst)
        {
            if (!File.Exists(From))
                throw new FileNotFoundException("No such file: " + Src);
            int total = (int)new FileInfo(From).Length;
            if (OnTransferStart != null) OnTransferStart(Src, Dst, 0, total, "start");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(To)));
            File.Copy(From, To, true);
            if (OnTransferProgress != null) OnTransferProgress(Src, Dst, total, total, "progress");
            if (OnTransferEnd != null) OnTransferEnd(Src, Dst, total, total, "end");
        }
    }

    /// <summary>Runs commands on the handheld.</summary>
    public class SshExec : SshBase
    {
        public SshExec(string host, string user) : base(host)
        {
        }

        /// <summary>Records the command in the handheld's commands.log; gives no output.</summary>
        public string RunCommand(string command)
        {
            File.AppendAllText(DevicePath("commands.log"), command + Environment.NewLine);
            return string.Empty;
        }
    }
}
