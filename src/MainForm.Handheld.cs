using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using SDT2xxDriverInstallation.Classes;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Device;
using UltraWave_Suite.Device.Synchronisation;
using UltraWave_Suite.Measurement;

namespace UltraWave_Suite
{
    /// <summary>
    /// Upload of the database shown to the SDT270 handheld and download of its readings.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// The handheld's address (a setting: this machine stands for it here).
        /// </summary>
        private static string HandheldAddress
        {
            get { return ConfigurationManager.AppSettings["handheldAddress"]; }
        }

        /// <summary>
        /// The handheld's path of its file (its home folder).
        /// </summary>
        private static string HandheldFile(DeviceBusinessLogic Device)
        {
            return "/home/" + Path.GetFileName(Device.SQLiteFileName);
        }

        /// <summary>
        /// Checks the connected handheld through its driver and keeps its kind; true for an SDT270.
        /// </summary>
        private bool CheckConnectedHandheld()
        {
            ConnectionCheckResponse response = ConnectionCheckResponse.Check();
            if (response.IsSDT270MK1DeviceConnected())
                BLShared.DeviceTypeConnected = BLShared.DeviceType.SDT270_mk1;
            else if (response.IsSDT270MK2DeviceConnected())
                BLShared.DeviceTypeConnected = BLShared.DeviceType.SDT270_mk2;
            else if (response.IsSDT340DeviceConnected())
                BLShared.DeviceTypeConnected = BLShared.DeviceType.SDT340;
            else
                BLShared.DeviceTypeConnected = BLShared.DeviceType.unknown;
            if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk1 || BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk2)
                return true;
            MessageBox.Show(this, _ResManager.GetString("HandheldNotConnected", BLShared.CurrentUICulture), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Copies files to or from the handheld; true when every copy succeeded.
        /// </summary>
        private static bool TransferHandheldFile(string Local, string Remote, bool Upload)
        {
            using (TransferForm transfer = new TransferForm(HandheldAddress, true, null, null, null))
            {
                if (Upload)
                    transfer.AddUploadScpFile(Local, Remote);
                else
                    transfer.AddDownloadScpFile(Local, Remote);
                transfer.ShowDialog();
                return transfer.p_result;
            }
        }

        /// <summary>
        /// Writes the database shown into the handheld's file and copies it to the handheld.
        /// </summary>
        private void tsmiUploadToHandheld_Click(object sender, EventArgs e)
        {
            if (!CheckConnectedHandheld())
                return;
            try
            {
                using (frmHandheldProgress progress = new frmHandheldProgress(tsmiUploadToHandheld.Text))
                {
                    DeviceBusinessLogic device = new DeviceBusinessLogic(DeviceBusinessLogic.Modes.Export, HandheldAddress);
                    progress.Attach(device);
                    progress.Show(this);
                    bool done = device.Export() && TransferHandheldFile(device.SQLiteFileName, HandheldFile(device), true);
                    progress.Close();
                    MessageBox.Show(this, done ? device.Statistics : _ResManager.GetString("HandheldTransferFailed", BLShared.CurrentUICulture), Text,
                        MessageBoxButtons.OK, done ? MessageBoxIcon.Information : MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "tsmiUploadToHandheld_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Copies the handheld's file back, merges its readings into the database shown and shows
        /// them in the tree, grid and survey lists.
        /// </summary>
        private void tsmiDownloadFromHandheld_Click(object sender, EventArgs e)
        {
            if (!CheckConnectedHandheld())
                return;
            try
            {
                using (frmHandheldProgress progress = new frmHandheldProgress(tsmiDownloadFromHandheld.Text))
                {
                    DeviceBusinessLogic device = new DeviceBusinessLogic(DeviceBusinessLogic.Modes.Import, HandheldAddress);
                    progress.Attach(device);
                    progress.Show(this);
                    bool done = TransferHandheldFile(device.SQLiteFileName, HandheldFile(device), false) && device.Import();
                    progress.Close();
                    // The downloaded points' readings and alarm levels, and the lists, as the handheld left them.
                    foreach (string categoryID in device.CategoryIDs)
                    {
                        MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(categoryID));
                        MeasurementBusinessLogic.RefreshAlarmLevel(Convert.ToInt32(categoryID));
                    }
                    FillSurveyList(utSDT270);
                    LoadAndCreate_AddToListMeanu();
                    if (BLShared.CurrentDatabaseID.HasValue)
                        DisplayDefaultDatabaseTree(BLShared.CurrentDatabaseID.Value);
                    LoadMeasurements();
                    MessageBox.Show(this, done ? device.Statistics : _ResManager.GetString("HandheldTransferFailed", BLShared.CurrentUICulture), Text,
                        MessageBoxButtons.OK, done && !device.ErrorsWarningsOccured ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "tsmiDownloadFromHandheld_Click(object sender, EventArgs e)");
            }
        }
    }
}
