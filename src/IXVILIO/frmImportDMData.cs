/*
 * Imports a data-manager file. The form hands itself and two reset events to
 * DataManagerBusinessLogic and runs its Import on a background thread, with a transaction begun on
 * the UI thread. m_EventStop asks the worker to stop, and a signalled m_EventStopped means the
 * import is finished. The progress methods switch to the UI thread themselves. ProcessCompleted
 * and ProcessCancelled do not switch and use controls and the database directly, so they must run
 * on the UI thread. One of them must be called at the end of every run: only they commit or roll
 * back the transaction and clear m_ImportThread.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.IXVILIO
{
    /// <summary>
    /// Imports a data-manager (SDT170) tab file: the file is chosen here, read on a worker
    /// thread by DataManagerBusinessLogic inside one transaction, committed when it completes and
    /// rolled back when it is cancelled or fails.
    /// </summary>
    public partial class frmImportDMData : Form
    {
        #region "Delegates"

        /// <summary>
        /// These signatures match the private methods bound to them in the constructor.
        /// </summary>
        public delegate void DelegateSetupProgressBar(int Minimum, int Maximum, int Value);
        public delegate void DelegateUpdateProgressBar(int Value);
        public delegate void DelegateProcessCompleted();
        public delegate void DelegateProcessCancelled(string Message);

        /// <summary>
        /// The fields are public so that code given this form can call back into it.
        /// </summary>
        public DelegateSetupProgressBar m_DelegateSetupProgressBar;
        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        public DelegateProcessCompleted m_DelegateProcessCompleted;
        public DelegateProcessCancelled m_DelegateProcessCancelled;

        #endregion

        #region "Member"

        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.IXVILIO.SDT170Strings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Set by Cancel or by closing the form, and reset at the start of each run.
        /// </summary>
        private ManualResetEvent m_EventStop = new ManualResetEvent(false);
        /// <summary>
        /// The form only resets this event and reads it; IsImporting treats the signalled state as
        /// "finished".
        /// </summary>
        private ManualResetEvent m_EventStopped = new ManualResetEvent(false);
        private DataManagerBusinessLogic m_Import;
        private Thread m_ImportThread;
        private IDatabase m_Database;
        /// <summary>
        /// Volatile because the UI thread and the worker thread both read and write it.
        /// </summary>
        private volatile bool m_Result;
        private BLShared.UIStatus _CurrentStatus = BLShared.UIStatus.None;

        #endregion

        #region "Property"

        /// <summary>
        /// True while the import may go on; false once it is cancelled or has failed.
        /// </summary>
        public bool p_result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }

        /// <summary>
        /// Completted once a file has been imported.
        /// </summary>
        public BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        #endregion

        public frmImportDMData()
        {
            InitializeComponent();
            m_DelegateSetupProgressBar = new DelegateSetupProgressBar(SetupProgressBar);
            m_DelegateUpdateProgressBar = new DelegateUpdateProgressBar(UpdateProgressBar);
            m_DelegateProcessCompleted = new DelegateProcessCompleted(ProcessCompleted);
            m_DelegateProcessCancelled = new DelegateProcessCancelled(ProcessCancelled);
        }

        #region "Events"

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = _ResManager.GetString("String6", BLShared.CurrentUICulture);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtFileName.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Starts the import of the chosen file on a worker thread.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // File.Exists also returns false for an empty or invalid path, so no import can start
            // without a readable file.
            if (!File.Exists(txtFileName.Text))
            {
                lblStatus.Text = _ResManager.GetString("String7", BLShared.CurrentUICulture);
                return;
            }
            long fileSize = new FileInfo(txtFileName.Text).Length;
            btnImport.Enabled = false;
            btnBrowse.Enabled = false;
            lblStatus.Text = string.Empty;
            // Both events are reset here so that a stop left over from an earlier run does not end
            // this one at once.
            m_EventStop.Reset();
            m_EventStopped.Reset();
            p_result = true;
            m_Database = DAShared.GetDatabase();
            // The worker receives this transaction through the lambda, and it stays open until
            // ProcessCompleted or ProcessCancelled ends it.
            IDbTransaction trans = m_Database.BeginTransaction();
            m_Import = new DataManagerBusinessLogic(txtFileName.Text, this, m_EventStop, m_EventStopped);
            m_ImportThread = new Thread(() => m_Import.Import(fileSize, trans));
            // A background thread does not keep the process alive after the application exits.
            m_ImportThread.IsBackground = true;
            m_ImportThread.Start();
        }

        /// <summary>
        /// Cancels a running import, else closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (IsImporting)
            {
                // Cancel only signals the worker and returns at once; the rollback runs later in
                // ProcessCancelled.
                p_result = false;
                m_EventStop.Set();
            }
            else
                Close();
        }

        private void frmImportDMData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The transaction stays open until the worker reports; the form closes after it.
            if (IsImporting)
            {
                p_result = false;
                m_EventStop.Set();
                // Closing is refused while the import runs. ProcessCancelled does not close the
                // form, so after the cancel finishes the user must close it again.
                e.Cancel = true;
            }
        }

        #endregion

        #region "Methods"

        private bool IsImporting
        {
            // WaitOne(0) checks the event without blocking; a null thread means no run has started
            // or the last one has ended.
            get { return m_ImportThread != null && !m_EventStopped.WaitOne(0); }
        }

        private void SetupProgressBar(int Minimum, int Maximum, int Value)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread without waiting, so the worker is
                // not blocked.
                BeginInvoke(m_DelegateSetupProgressBar, Minimum, Maximum, Value);
                return;
            }
            pbImport.Minimum = Minimum;
            pbImport.Maximum = Maximum;
            pbImport.Value = Value;
        }

        private void UpdateProgressBar(int Value)
        {
            if (InvokeRequired)
            {
                BeginInvoke(m_DelegateUpdateProgressBar, Value);
                return;
            }
            // Keeps the value inside the range, so the ProgressBar does not throw: with a range of
            // 0 to 100, 120 shows as 100 and -5 as 0.
            pbImport.Value = Math.Max(pbImport.Minimum, Math.Min(pbImport.Maximum, Value));
        }

        private void ProcessCompleted()
        {
            // Commits the transaction begun in btnImport_Click.
            m_Database.CommitTransaction();
            _CurrentStatus = BLShared.UIStatus.Completted;
            lblStatus.Text = m_Import.Statistics;
            // Import stays disabled after a successful run; the next Cancel click closes the form,
            // because IsImporting is now false.
            m_ImportThread = null;
            btnCancel.Text = _ResManager.GetString("String8", BLShared.CurrentUICulture);
        }

        private void ProcessCancelled(string Message)
        {
            // Rolls back everything the run wrote and re-enables the buttons for another try.
            m_Database.RollBackTransaction();
            lblStatus.Text = Message;
            m_ImportThread = null;
            btnImport.Enabled = true;
            btnBrowse.Enabled = true;
        }

        #endregion
    }
}
