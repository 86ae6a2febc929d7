using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FSM.DotNetSSH;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Device.Synchronisation
{
    /// <summary>
    /// Runs a queue of SCP copies and commands on the handheld while showing their progress:
    /// the tasks are added first, ShowDialog runs them in order and stops at the first that
    /// fails; p_result tells whether all of them succeeded. The queue stays until ClearFiles.
    /// </summary>
    public partial class TransferForm : Form
    {
        private enum TaskKinds { Download, Upload, Command }

        private class TransferTask
        {
            public TaskKinds Kind;
            public string Local;
            public string Remote;
        }

        private const string DeviceUser = "root";

        private readonly string _IPAddress;
        private readonly bool _AutoClose;
        private readonly FileTransferEvent _OnTransferStart, _OnTransferProgress, _OnTransferEnd;
        private readonly List<TransferTask> _Tasks = new List<TransferTask>();
        private bool _Result;

        /// <summary>
        /// With AutoClose the form closes as soon as the queue has run; the transfer events are
        /// handed on to the caller.
        /// </summary>
        public TransferForm(string IPAddress, bool AutoClose, FileTransferEvent OnTransferStart, FileTransferEvent OnTransferProgress, FileTransferEvent OnTransferEnd)
        {
            InitializeComponent();
            _IPAddress = IPAddress;
            _AutoClose = AutoClose;
            _OnTransferStart = OnTransferStart;
            _OnTransferProgress = OnTransferProgress;
            _OnTransferEnd = OnTransferEnd;
        }

        /// <summary>
        /// True when every task of the last run succeeded.
        /// </summary>
        public bool p_result
        {
            get { return _Result; }
        }

        #region Tasks

        public void AddDownloadScpFile(string LocalFile, string RemoteFile)
        {
            _Tasks.Add(new TransferTask { Kind = TaskKinds.Download, Local = LocalFile, Remote = RemoteFile });
        }

        public void AddUploadScpFile(string LocalFile, string RemoteFile)
        {
            _Tasks.Add(new TransferTask { Kind = TaskKinds.Upload, Local = LocalFile, Remote = RemoteFile });
        }

        /// <summary>
        /// Runs the command on the handheld; in the background (not waited for) when Background.
        /// </summary>
        public void AddSystemCommandScp(string Command, bool Background)
        {
            AddCommandScp(Command, Background);
        }

        public void AddCommandScp(string Command, bool Background)
        {
            _Tasks.Add(new TransferTask { Kind = TaskKinds.Command, Remote = Background ? Command + " &" : Command });
        }

        /// <summary>
        /// Stops the handheld's application before its files are replaced.
        /// </summary>
        public void AddSDT270StopCommand()
        {
            AddCommandScp("/sbin/sdt270stop", false);
        }

        /// <summary>
        /// Stops the named program on the handheld before its file is replaced.
        /// </summary>
        public void AddProcessScp(string ProcessName)
        {
            AddCommandScp("killall " + ProcessName, false);
        }

        /// <summary>
        /// Copies a file on the handheld.
        /// </summary>
        public void AddCopyScpTask(string RemoteSource, string RemoteDestination)
        {
            AddCommandScp("cp " + RemoteSource + " " + RemoteDestination, false);
        }

        public void ClearFiles()
        {
            _Tasks.Clear();
        }

        #endregion

        /// <summary>
        /// Each time the form is shown (it is shown again for a new queue) the queue runs once
        /// the dialog is up.
        /// </summary>
        private void TransferForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
                BeginInvoke(new MethodInvoker(RunQueue));
        }

        private void RunQueue()
        {
            RunTasks();
            if (_AutoClose)
                Close();
        }

        /// <summary>
        /// Runs the queue in order; the first failure is logged and stops the run.
        /// </summary>
        private void RunTasks()
        {
            _Result = true;
            pbTransfer.Maximum = Math.Max(1, _Tasks.Count);
            pbTransfer.Value = 0;
            Scp scp = new Scp(_IPAddress, DeviceUser);
            SshExec exec = new SshExec(_IPAddress, DeviceUser);
            scp.OnTransferStart += TransferStart;
            scp.OnTransferProgress += TransferProgress;
            scp.OnTransferEnd += TransferEnd;
            try
            {
                scp.Connect();
                exec.Connect();
                foreach (TransferTask task in _Tasks)
                {
                    lblTask.Text = task.Kind == TaskKinds.Command ? task.Remote : task.Local + " - " + task.Remote;
                    Application.DoEvents();
                    switch (task.Kind)
                    {
                        case TaskKinds.Download: scp.Get(task.Remote, task.Local); break;
                        case TaskKinds.Upload: scp.Put(task.Local, task.Remote); break;
                        default: exec.RunCommand(task.Remote); break;
                    }
                    pbTransfer.Value++;
                }
            }
            catch (Exception ex)
            {
                _Result = false;
                lblTask.Text = ex.Message;
                Log.Instance.LogMsg("Transfer with the handheld " + _IPAddress + " failed: " + ex.Message, Log.Level.Error);
            }
            finally
            {
                scp.Close();
                exec.Close();
            }
        }

        private void TransferStart(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            if (_OnTransferStart != null) _OnTransferStart(src, dst, transferredBytes, totalBytes, message);
        }

        private void TransferProgress(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            if (_OnTransferProgress != null) _OnTransferProgress(src, dst, transferredBytes, totalBytes, message);
        }

        private void TransferEnd(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            if (_OnTransferEnd != null) _OnTransferEnd(src, dst, transferredBytes, totalBytes, message);
        }
    }
}
