/*
 * Runs a firmware update of a connected handheld from a modal WinForms dialog. The Check button
 * first classifies the device from the driver panel's connection response. In mode 1 it then
 * settles the device address and fetches the device's identification XML through a TransferForm.
 * It derives the hardware revision, requests the list of applicable images, downloads them by FTP
 * into a per-image local cache, and uploads and installs them. Finally it restarts the app,
 * reboots or powers off the device. BLShared.DeviceTypeConnected is shared state written at
 * several points and read to choose that last step, while the ftp field holds the current FTP
 * connection so Cancel can abort it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.XML;
using UltraWave_Suite.Device.Synchronisation;
using UltraWave_Suite.Exceptions;
using System.Resources;
using SDT2xxDriverInstallation.Classes;
using SDT.SharedClasses;
using System.IO;
using SDT.SharedClasses.Enums;


namespace UltraWave_Suite.Device.Update
{
    public partial class frmUpdate : Form
    {
        /// <summary>
        /// Set only by CheckForUpdates_New_Previous; it holds the parsed server reply (file names,
        /// paths, FTP server and login) that the rest of that method reads.
        /// </summary>
        private WebConnection web;
        /// <summary>
        /// Current FTP connection. It is created in the constructor so Cancel can query p_Connected
        /// before any download, and replaced by each download attempt so Cancel reaches the
        /// transfer in progress and not a finished one.
        /// </summary>
        private FtpConnection ftp;
        /// <summary>
        /// Root of the local folder that receives device.xml; the Documents/label/UAS subfolder
        /// under it is built again in CheckForUpdates_New.
        /// </summary>
        private string m_MyDocFolder = BLShared.GetAllUsersPublicFolder();
        /// <summary>
        /// Local cache root for downloaded images, ending in a directory separator so plain string
        /// concatenation with a file name still lands inside it. Each image from the update service
        /// gets its own subfolder named by its id. _CompanyLabel is static, so it is already
        /// assigned when this instance initializer runs.
        /// </summary>
        private string _UpdateFolder = Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", _CompanyLabel, "UAS", "Update") + Path.DirectorySeparatorChar;
        /// <summary>
        /// Chooses the update flow in btnCheckForUpdates_Click: 1 selects CheckForUpdates_New, any
        /// other value calls CheckForUpdates.
        /// </summary>
        private int m_mode;
        /// <summary>
        /// Source of localized messages and captions; every lookup in this form replaces the
        /// literal two-character sequence backslash-n with a real newline, so resource texts
        /// written with an escaped line break display on several lines.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Device.DeviceStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// When false, LogMe only updates the status label and the log; the other message boxes in
        /// this form do not consult it.
        /// </summary>
        private bool m_ShowMessageBoxes = true;
        /// <summary>
        /// Cache folder of the image currently being downloaded or uploaded; it is rewritten for
        /// each image, so after a loop it only reflects the last one handled.
        /// </summary>
        private string m_updateImageLocalPath = string.Empty;

        private static string _CompanyLabel = "GARRALIA"; // the folder XMLDeviceInfo reads device.xml from

        /// <summary>
        /// Delegate types used to re-invoke the progress and status helpers on the UI thread when
        /// they are called from another thread.
        /// </summary>
        private delegate void SetupProgressBarCallback(int min, int max, int value);
        private delegate void UpdateProgressBarCallback(int value);
        private delegate void UpdateStatusCallback(string message);

        /// <summary>
        /// Stores mode for the Check button and prepares the connection choice and the address box
        /// before the form is shown.
        /// </summary>
        public frmUpdate(int mode)
        {
            InitializeComponent();

            // The progress helpers are passed in as callbacks, so FTP transfers drive
            // ultraProgressBar1 directly.
            ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);

            //by default USB 
            btn_USB.Checked = true;
            // The designer already checked USB before attaching the CheckedChanged handler, and
            // setting Checked to true again raises no event because the value does not change, so
            // the address box has to be disabled by hand here.
            txtIPAddress.Enabled = false;

            m_mode = mode;

            try
            {
                // The address box is prefilled with the stored custom address when LoadSDT270IP
                // reports one, otherwise with the handheldAddress application setting, which is
                // null when that key is missing from the configuration.
                XMLDeviceConnection device = new XMLDeviceConnection();
                string ip = string.Empty;

                if (device.LoadSDT270IP(ref ip))
                    this.txtIPAddress.Text = ip;
                else
                    this.txtIPAddress.Text = ConfigurationManager.AppSettings["handheldAddress"];
            }
            catch (Exception ex)
            {
                // A failure here is only reported; construction still completes and the form stays
                // usable, with the address box keeping whatever text it had.
                Log.Instance.LogMsg("frmUpdate: Error loading default IP from device connectivity file: " + ex.Message, Log.Level.Error);
                string msg = _ResManager.GetString("z_msgLoadIPFailed", BLShared.CurrentUICulture).Replace("\\n", "\n");
                string cap = _ResManager.GetString("z_capLoadIPFailed", BLShared.CurrentUICulture).Replace("\\n", "\n");
                MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void frmUpdate_Load(object sender, EventArgs e)
        {
            //Ensure  text area is blank
            lbl_UpdateStatus.Text = string.Empty;
        }

        /// <summary>
        /// Only the connection in the ftp field is checked and aborted; the dialog then closes
        /// whether or not a transfer was running.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            if (ftp.p_Connected)
                ftp.Abort();

            this.Close();
        }

        /// <summary>
        /// Enables the address box only when USB is not selected; both radio buttons sit in the
        /// same container, so unchecking USB means Custom is checked.
        /// </summary>
        private void btn_USB_CheckedChanged(object sender, EventArgs e)
        {
            if (this.btn_USB.Checked)
                this.txtIPAddress.Enabled = false;
            else
                this.txtIPAddress.Enabled = true;          
        }

        /// <summary>
        /// Lets a caller suppress the message boxes raised through LogMe, for example when only the
        /// status label and log should report errors.
        /// </summary>
        public bool ShowMessageBoxes
        {
            get { return m_ShowMessageBoxes; }
            set { m_ShowMessageBoxes = value; }
        }

        /// <summary>
        /// Validates the device type only when the driver panel reports ready drivers; when the
        /// response is null or the drivers are not ready the check is skipped and the chosen update
        /// flow starts anyway.
        /// </summary>
        private void btnCheckForUpdates_Click(object sender, EventArgs e)
        {
            ConnectionCheckResponse response = sdT2xxDriverCheckPanel1.GetConnectionCheckResponse;

            if (response != null && response.ConnectionStatus == SDT2xxDriverInstallation.Enums.ConnectionStatus.DriversReady)
            {
                // The detectors are tried in order and the first match wins, so a response
                // reporting both mk2 and mk1 is treated as mk2; an unrecognised device ends the
                // click with a plain message.
                if (response.IsSDT270MK2DeviceConnected())
                {
                    BLShared.DeviceTypeConnected = BLShared.DeviceType.SDT270_mk2;
                }
                else if (response.IsSDT270MK1DeviceConnected())
                {
                    BLShared.DeviceTypeConnected = BLShared.DeviceType.SDT270_mk1;
                }
                else if (response.IsSDT340DeviceConnected())
                {
                    BLShared.DeviceTypeConnected = BLShared.DeviceType.SDT340;
                }
                else
                {
                    BLShared.DeviceTypeConnected = BLShared.DeviceType.unknown;
                    MessageBox.Show("Unknown device");
                    return;
                }

                // An SDT340 passes detection but is refused here; only the two SDT270 variants
                // continue to the update flow.
                if (BLShared.DeviceTypeConnected != BLShared.DeviceType.SDT270_mk1 && BLShared.DeviceTypeConnected != BLShared.DeviceType.SDT270_mk2)
                {
                    MessageBox.Show(
                        _ResManager.GetString("z_msgBadConnectedDevice", BLShared.CurrentUICulture).Replace("\\n", "\n"),
                        _ResManager.GetString("z_txtTransferFromPcToDevice", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Only mode 1 runs the image-list update; any other mode value calls CheckForUpdates.
            switch (m_mode)
            {
                case 1: CheckForUpdates_New(); break;
                default: CheckForUpdates(); break;
            }
        }

        /// <summary>
        /// Creates the cache folder, settles the target address, fetches device.xml from the
        /// device, classifies the hardware and then hands off to the overload taking XMLDeviceInfo.
        /// A failed identification transfer closes the form; any other exception is shown and
        /// leaves the form open. On a normal return the form closes whatever the update found.
        /// </summary>
        private void CheckForUpdates_New()
        {
            try
            {
                if (!Directory.Exists(_UpdateFolder))
                    Directory.CreateDirectory(_UpdateFolder);

                lbl_UpdateStatus.Text = "Getting device information.";
                Log.Instance.LogMsg("Loading device information from from device " + txtIPAddress.Text, Log.Level.Verbose);

                // In USB mode the address box is overwritten with the configured handheld address,
                // so every later transfer in this run uses that address and not the stored custom
                // one.
                if (btn_USB.Checked)
                {
                    txtIPAddress.Text = ConfigurationManager.AppSettings["handheldAddress"];
                }
                else
                {
                    // validate the custom IP address
                    try
                    {
                        string[] fields = txtIPAddress.Text.Split('.');

                        if (fields.Length == 4)
                        {
                            int fieldNr = 1;
                            foreach (string field in fields)
                            {
                                if (Convert.ToByte(field) >= 255)
                                    throw new ParseException(string.Format("IP address field {0} may not exceed 255.", fieldNr));

                                fieldNr++;
                            }
                        }
                        else
                        {
                            throw new ParseException("No valid 4 fields seperated by a point");
                        }
                    }
                    catch (ParseException ex)
                    {
                        // Both handlers give the same localized warning followed by the exception
                        // text, log it and return; only the cache folder has been touched at this
                        // point.
                        string msg = _ResManager.GetString("z_msgBadIPFormat", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string cap = _ResManager.GetString("z_capBadIPFormat", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(msg + "\n" + ex.Message, cap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Log.Instance.LogMsg("No correct IP address: " + ex.Message, Log.Level.Error);
                        return;
                    }
                    catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                    {
                        // Conversion failures from Convert.ToByte share the ParseException
                        // message; any other exception type falls through to the outer handler at
                        // the end of the method.
                        string msg = _ResManager.GetString("z_msgBadIPFormat", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string cap = _ResManager.GetString("z_capBadIPFormat", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(msg + "\n" + ex.Message, cap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Log.Instance.LogMsg("No correct IP address: " + ex.Message, Log.Level.Error);
                        return;
                    }
                }

                //by default are users able to cancel
                this.btn_Cancel.Text = "Cancel";

                // fetch the identification file from the device
                try
                {
                    // TransferForm runs its queued tasks in a modal dialog and reports success
                    // through p_result, while the three handlers feed its byte counts into the
                    // progress bar. Here a single download is queued that copies the device's
                    // identification file to the local device.xml path.
                    TransferForm transferFrm = new TransferForm(this.txtIPAddress.Text, true, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
                    transferFrm.AddDownloadScpFile(Path.Combine(m_MyDocFolder, "Documents", _CompanyLabel, "UAS", "device.xml"), "/var/lock/sdt270appInfo.xml");
                    transferFrm.ShowDialog();

                    // A failed transfer is turned into an exception so the catch below handles it
                    // like a thrown transfer error; the queue is cleared on both the failure and
                    // the success path.
                    if (!transferFrm.p_result)
                    {
                        transferFrm.ClearFiles();
                        throw new Exception("Transfer timeout.");
                    }
                    transferFrm.ClearFiles();
                }
                catch (Exception ex)
                {
                    // Unlike the other failures in this method, a failed identification transfer
                    // closes the dialog after informing the user.
                    Log.Instance.LogMsg("Error transferring identification file from device at address " + txtIPAddress.Text + " exception: " + ex.Message, Log.Level.Error);
                    string msg = _ResManager.GetString("String43", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string cap = _ResManager.GetString("String42", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    this.Close();
                    return;
                }

                // The document is opened and its values loaded before any p_ property is read,
                // both for the device type below and in GetDeviceInfo.
                XMLDeviceInfo xmldev = new XMLDeviceInfo();
                xmldev.OpenDocument();
                xmldev.LoadDeviceInfo();

                // The device type chosen in btnCheckForUpdates_Click is discarded and derived
                // again from the PCB issue: issue 8 or lower gives mk1, exactly 9 gives mk2,
                // anything else such as 10 stays unknown. An empty issue skips the test; a
                // non-numeric one makes Convert.ToInt32 throw into the outer catch. The final
                // reboot or power-off choice reads this value.
                BLShared.DeviceTypeConnected = BLShared.DeviceType.unknown;
                if (xmldev.p_PCBIssue != string.Empty)
                {
                    if (Convert.ToInt32(xmldev.p_PCBIssue) <= 8)
                        BLShared.DeviceTypeConnected = BLShared.DeviceType.SDT270_mk1;
                    else if (Convert.ToInt32(xmldev.p_PCBIssue) == 9)
                        BLShared.DeviceTypeConnected = BLShared.DeviceType.SDT270_mk2;
                }

                Log.Instance.LogMsg("Loaded device parameters " + xmldev.ToString(), Log.Level.Verbose);

                // Invalidate only queues a repaint, so the new label text may not appear while
                // this method keeps the UI thread busy.
                lbl_UpdateStatus.Text = "Trying to access update server.";
                lbl_UpdateStatus.Invalidate();

                // Download, upload and the final restart happen inside this call; exceptions
                // thrown by the upload step propagate to the catch at the end of this method.
                CheckForUpdates_New(xmldev);

                // The custom address is saved once the update call returns without throwing,
                // whatever its outcome, so the next time the form opens the constructor prefills
                // it.
                if (!btn_USB.Checked)
                {
                    Log.Instance.LogMsg("Update process done, storing custom IP address to XML " + txtIPAddress.Text, Log.Level.Error);
                    XMLDeviceConnection connection = new XMLDeviceConnection();
                    connection.StoreSDT270IP(txtIPAddress.Text);
                }

                this.Close();
            }
            catch (Exception ex)
            {
                // Reached for failures in folder creation, unexpected errors while checking the
                // address, device.xml parsing and the whole update; the form stays open so the
                // user can try again.
                this.lbl_UpdateStatus.Text = "Error during the update process.";
                Log.Instance.LogMsg("Error during the update process: " + ex.Message, Log.Level.Verbose);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Copies the identification strings into the request object. Numeric fields go through
        /// TryParse, so a missing or non-numeric value such as a kernel version of abc leaves that
        /// property as the constructor set it; the PCB serial is copied as text.
        /// </summary>
        private SDTDeviceInfo GetDeviceInfo(XMLDeviceInfo xmldev)
        {
            int num;

            SDTDeviceInfo device = new SDTDeviceInfo();

            // PCB Nummer
            if (Int32.TryParse(xmldev.p_PCBNr, out num))
                device.p_PcbNr = num;

            // Device Nummer
            if (Int32.TryParse(xmldev.p_eqNr, out num))
                device.p_DeviceNr = num;

            // PCB SerienNummer
            device.p_PcbSerialId = xmldev.p_PCBId;

            // PCB Issue
            if (Int32.TryParse(xmldev.p_PCBIssue, out num))
                device.p_PcbIssue = num;

            if (Int32.TryParse(xmldev.p_kernelVersion, out num))
                device.kernelVersionNo = num;

            if (Int32.TryParse(xmldev.p_fpgaVersion, out num))
                device.fpgaVersionNo = num;

            if (Int32.TryParse(xmldev.p_firmwareVersion, out num))
                device.firmwareVersionNo = num;

            if (Int32.TryParse(xmldev.p_ubootVersion, out num))
                device.ubootVersionNo = num;

            return device;
        }

        /// <summary>
        /// True when the list holds at least one fpga, kernel, firmware or uboot image; a list with
        /// only programs, scripts or tars is reported as up to date by CheckForUpdates_New. A null
        /// list makes Where throw ArgumentNullException.
        /// </summary>
        private bool ExistFpgaKernelFirmwareUboot(List<UpdateImage> updateImages)
        {
            return updateImages.Where(updateImage => updateImage.imageType == UpdateImageType.fpga 
                                            || updateImage.imageType == UpdateImageType.kernel
                                            || updateImage.imageType == UpdateImageType.firmware
                                            || updateImage.imageType == UpdateImageType.uboot).Count() > 0;
        }

        /// <summary>
        /// Same test without firmware: these are the image types after which the device is rebooted
        /// or powered off instead of having its app restarted.
        /// </summary>
        private bool ExistFpgaKernelUboot(List<UpdateImage> updateImages)
        {
            return updateImages.Where(updateImage => updateImage.imageType == UpdateImageType.fpga
                                                || updateImage.imageType == UpdateImageType.kernel
                                                || updateImage.imageType == UpdateImageType.uboot).Count() > 0;
        }

        /// <summary>
        /// Only the presence of an FPGA image decides between reboot and power-off for an mk2
        /// device.
        /// </summary>
        private bool ExistFpga(List<UpdateImage> updateImages)
        {
            return updateImages.Where(updateImage => updateImage.imageType == UpdateImageType.fpga).Count() > 0;
        }

        /// <summary>
        /// Asks the update service for images matching this device, then either reports it up to
        /// date or downloads and uploads the images and decides how the device is brought back.
        /// Because of the short-circuit, uploading starts only after every download succeeded; if
        /// either step returns false nothing more is shown here, since each reports its own
        /// failure.
        /// </summary>
        private void CheckForUpdates_New(XMLDeviceInfo xmldev)
        {

            ExtranetProxyClient proxyClient = new ExtranetProxyClient("", "");
            SDTDeviceInfo device = GetDeviceInfo(xmldev);

            // The request targets the production environment and carries the numeric versions
            // built by GetDeviceInfo.
            UpdateRequestResponse updateResponse = proxyClient.CreateDeviceUpdateRequest(device, SDT.SharedClasses.Enums.Environment.prod, false);
            List<UpdateImage> updateImages = updateResponse.updateImages;

            //CHECK IF EXIST FPGA, KERNEL, FIRMWARE, UBOOT
            if (!ExistFpgaKernelFirmwareUboot(updateImages))
            {
                // Images of any other type in the list are not installed on this path.
                UpdateStatus("Retrieved update firmware information, everything up to date.");

                string msg = _ResManager.GetString("z_msgDeviceUpToDate", BLShared.CurrentUICulture).Replace("\\n", "\n");
                string cap = _ResManager.GetString("z_capDeviceUpToDate", BLShared.CurrentUICulture).Replace("\\n", "\n");

                MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //DOWNLOAD UPDATE FIRMWARES AND UPLOAD THEM TO THE DEVICE
            else if (DownloadUpdateImages(updateResponse) && UploadUpdateImages(updateImages))
            {
                UpdateStatus("Update completed.");
                Log.Instance.LogMsg("Update completed.", Log.Level.Verbose);

                //CHECK IF EXIST FPGA, KERNEL, UBOOT
                if (ExistFpgaKernelUboot(updateImages))
                {
                    // Worked cases: mk1 with a kernel image reboots; mk2 with a kernel but no FPGA
                    // image reboots; mk2 with an FPGA image powers off; an unknown type matches
                    // neither branch and no completion box is shown.
                    bool existFpga = ExistFpga(updateImages);
                    if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk1 || (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk2 && !existFpga))
                    {
                        //REBOOT DEVICE
                        Log.Instance.LogMsg("Please restart your SDT270.", Log.Level.Verbose);
                        UpdateStatus("SDT270 will reboot.");
                        lbl_UpdateStatus.Invalidate();

                        // Reboot has already reported its failure through LogMe; this stop message
                        // follows it and the method returns without the completion box.
                        if (!Reboot())
                        {
                            Log.Instance.LogMsg("Error restarting the device, aborting process.", Log.Level.Error);
                            string msg = _ResManager.GetString("z_msgStartProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string cap = _ResManager.GetString("z_capStartProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        Log.Instance.LogMsg("SDT270 restarted", Log.Level.Verbose);

                        string message = _ResManager.GetString("z_msgUpdateCompletedRestart", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string caption = _ResManager.GetString("z_capUpdateCompletedRestart", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk2 && existFpga)
                    {
                        //SHUTDOWN DEVICE
                        Log.Instance.LogMsg("Shutting down the SDT270.", Log.Level.Verbose);
                        UpdateStatus("SDT270 is shutting down.");
                        lbl_UpdateStatus.Invalidate();

                        // PoweroffDevice has already reported its failure through LogMe; this
                        // message follows it and the method returns without the completion box.
                        if (!PoweroffDevice())
                        {
                            Log.Instance.LogMsg("Error shutting down the device, aborting process.", Log.Level.Error);
                            string msg = _ResManager.GetString("z_msgShuttingDownError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string cap = _ResManager.GetString("z_capShuttingDownError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        Log.Instance.LogMsg("SDT270 is shut down", Log.Level.Verbose);

                        string message = _ResManager.GetString("z_msgUpdateCompletedPowerOff", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string caption = _ResManager.GetString("z_capUpdateCompletedPowerOff", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // Reached when only firmware, programs, scripts or tars were installed; when
                    // firmware was among them UploadUpdateImages has already restarted the app.
                    Log.Instance.LogMsg("Msg Box Update completed.", Log.Level.Verbose);
                    string message = _ResManager.GetString("z_msgUpdateCompleted", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string caption = _ResManager.GetString("z_capUpdateCompleted", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Queues the firmware stop command and then the power-off command and runs both in one
        /// modal dialog, so the app is stopped before the device goes down. A failure is reported
        /// through LogMe with a stop icon and returns false.
        /// </summary>
        private bool PoweroffDevice()
        {
            UpdateStatus("Device will be powered off.");

            TransferForm transferFrm = new TransferForm(this.txtIPAddress.Text, true, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
            transferFrm.AddSystemCommandScp("/sbin/sdt270stop", false);
            transferFrm.AddSystemCommandScp("/sbin/poweroff", false);
            transferFrm.ShowDialog();

            if (!transferFrm.p_result)
            {
                transferFrm.ClearFiles();
                LogMe("", "z_msgPowerOffError", "z_capPowerOffError", MessageBoxIcon.Stop);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Queues only the reboot command; a failure is reported through LogMe and returns false so
        /// the caller can stop before its completion message.
        /// </summary>
        private bool Reboot()
        {
            UpdateStatus("Device will reboot.");

            TransferForm transferFrm = new TransferForm(this.txtIPAddress.Text, true, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
            transferFrm.AddSystemCommandScp("/sbin/reboot", false);
            transferFrm.ShowDialog();

            if (!transferFrm.p_result)
            {
                transferFrm.ClearFiles();
                LogMe("", "z_msgStartProcessError", "z_capStartProcessError", MessageBoxIcon.Stop);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Called by UploadUpdateImages before a firmware image is uploaded; a failure is reported
        /// through LogMe and returns false.
        /// </summary>
        private bool StopSDT270app()
        {
            UpdateStatus("Stopping firmware .");

            TransferForm transferFrm = new TransferForm(this.txtIPAddress.Text, true, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
            transferFrm.AddSDT270StopCommand();
            transferFrm.ShowDialog();

            if (!transferFrm.p_result)
            {
                transferFrm.ClearFiles();
                LogMe("", "z_msgCloseProcessError", "z_capCloseProcessError", MessageBoxIcon.Stop);
                return false;
            }

            Log.Instance.LogMsg("Firmware stopped.", Log.Level.Verbose);
            transferFrm.ClearFiles();

            return true;
        }

        /// <summary>
        /// Called before a program image replaces its target file, with the target file name as the
        /// process to stop; a failure is reported through LogMe and returns false.
        /// </summary>
        private bool StopProcess(string _processName)
        {
            UpdateStatus("Stopping process.");

            TransferForm transferFrm = new TransferForm(this.txtIPAddress.Text, true, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
            transferFrm.AddProcessScp(_processName);
            transferFrm.ShowDialog();

            if (!transferFrm.p_result)
            {
                transferFrm.ClearFiles();
                LogMe("", "z_msgCloseProcessError", "z_capCloseProcessError", MessageBoxIcon.Stop);
                return false;
            }

            Log.Instance.LogMsg("Stopped process.", Log.Level.Verbose);
            transferFrm.ClearFiles();

            return true;
        }

        /// <summary>
        /// Starts the named process on the device; UploadUpdateImages calls it after firmware was
        /// replaced when no reboot or power-off will follow.
        /// </summary>
        private bool StartProcess(string _processName)
        {
            UpdateStatus("Starting process.");

            TransferForm transferFrm = new TransferForm(this.txtIPAddress.Text, true, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
            transferFrm.AddCommandScp(_processName, true);
            transferFrm.ShowDialog();

            if (!transferFrm.p_result)
            {
                transferFrm.ClearFiles();
                LogMe("", "z_msgStartProcessError", "z_capStartProcessError", MessageBoxIcon.Stop);
                return false;
            }

            Log.Instance.LogMsg("Started process.", Log.Level.Verbose);
            transferFrm.ClearFiles();

            return true;
        }

        /// <summary>
        /// Downloads every image except default_uImage to its cache path, the image id folder under
        /// _UpdateFolder plus the file name. A file already there is reused without contacting the
        /// server. Each missing file gets up to four attempts, i running from 0 to retryTimes. Once
        /// one image fails, success is false and the remaining images are skipped, so the method
        /// returns false.
        /// </summary>
        public bool DownloadUpdateImages(UpdateRequestResponse updateResponse)
        {
            bool success = true;
            int retryTimes = 3;

            UpdateStatus("Retrieved update firmware information, downloading files..");
            this.m_updateImageLocalPath = string.Empty;

            foreach (UpdateImage updateImage in updateResponse.updateImages)
            {
                // success guards the loop so no image is fetched after a failure; default_uImage
                // entries are never downloaded, and UploadUpdateImages never uploads them either.
                if (success && updateImage.imageType != UpdateImageType.default_uImage)
                {

                    this.m_updateImageLocalPath = Path.Combine(this._UpdateFolder, updateImage.id.ToString());

                    string destFilePath = Path.Combine(this.m_updateImageLocalPath, updateImage.fileName);

                    // The cache is keyed by image id and file name, so a later run that is offered
                    // the same image id reuses the file and only reports it as fetched from the
                    // cache.
                    if (File.Exists(destFilePath))
                    {
                        UpdateStatus(string.Format("File {0}/{1} (v{2}) fetched from local cache.", updateImage.filePath, updateImage.fileName, updateImage.version));
                    }
                    else
                    {
                        if (!Directory.Exists(this.m_updateImageLocalPath))
                            Directory.CreateDirectory(this.m_updateImageLocalPath);

                        FtpConnection ftpClient = ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar); // the field, so that Cancel aborts it
                        // Each image builds its connection from its own host and login, so images
                        // in one response may come from different servers.
                        ftpClient.SetupFTPParameters(updateImage.ftpHost, updateImage.ftpUserName, updateImage.ftpPassword);

                        for (int i = 0; i <= retryTimes; i++)
                        {
                            Log.Instance.LogMsg("Downloading " + updateImage.imageDescription + " (v" + updateImage.version + ")", Log.Level.Verbose);

                            if (i == 0)
                            {
                                UpdateStatus("Downloading " + updateImage.imageDescription);

                            }
                            else
                            {
                                UpdateStatus(string.Format("Downloading " + updateImage.imageDescription + " (retry {0}).", i));
                                // Retries start from a fresh connection with the same parameters
                                // instead of reusing the one that failed, again stored in the
                                // field so Cancel reaches it.
                                ftpClient = ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
                                ftpClient.SetupFTPParameters(updateImage.ftpHost, updateImage.ftpUserName, updateImage.ftpPassword);
                            }

                            // The outcome is read from p_Success after the call rather than from
                            // an exception; an exception from DownloadFile is not caught here and
                            // ends the whole download step.
                            ftpClient.DownloadFile(updateImage.filePath, destFilePath, updateImage.fileName);

                            if (ftpClient.p_Success)
                            {
                                Log.Instance.LogMsg(String.Format("File {0}/{1} (v{2}) downloaded.",
                                    updateImage.filePath, updateImage.fileName, updateImage.version), Log.Level.Verbose);
                                break;
                            }
                            else
                            {
                                if (i == retryTimes || ftpClient.p_Aborted) // last attempt or cancelled, give up
                                {
                                    // With retryTimes 3, failures on attempts 0, 1 and 2 only lead
                                    // to the next retry; a failure on attempt 3 shows this
                                    // message. A cancelled transfer ends here at once, even on
                                    // attempt 0.
                                    string msg = _ResManager.GetString("z_msgDeviceUpdateError", System.Globalization.CultureInfo.CurrentUICulture).Replace("\\n", "\n").Trim()
                                        + " " + "Could not download the " + updateImage.imageDescription + " from the FTP server, aborting update process.";
                                    MessageBox.Show(msg);
                                    Log.Instance.LogMsg(msg, Log.Level.Error);
                                    success = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // True only when every image needed was either found in the cache or downloaded.
            return success;
        }

        /// <summary>
        /// Uploads images in list order through one reused TransferForm, clearing its queue after
        /// each dialog so the next dialog runs only the new task. Per image it stops what will be
        /// replaced, uploads to a temporary name, copies over the target name and runs scripts or
        /// tars. A failed upload, copy or install throws, which skips the remaining images and
        /// reaches CheckForUpdates_New's outer handler.
        /// </summary>
        private bool UploadUpdateImages(List<UpdateImage> updateImages)
        {
            UpdateStatus("Files retrieved, uploading to device..");

            string fullSourceImagePath;
            TransferForm transferFrm = new TransferForm(this.txtIPAddress.Text, true, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));

            foreach (UpdateImage updateImage in updateImages)
            {
                this.m_updateImageLocalPath = Path.Combine(_UpdateFolder, updateImage.id.ToString());

                fullSourceImagePath = Path.Combine(this.m_updateImageLocalPath, updateImage.fileName);

                // Firmware images stop the running app and program images stop their target
                // process before the file is uploaded.
                if (updateImage.imageType == UpdateImageType.firmware)
                {
                    StopSDT270app();
                }
                else if (updateImage.imageType == UpdateImageType.program)
                {
                    StopProcess(updateImage.targetFileName);
                }

                // default_uImage entries are neither uploaded nor installed.
                if (updateImage.imageType != UpdateImageType.default_uImage)
                {

                    Log.Instance.LogMsg("Uploading " + updateImage.imageDescription + " (v" + updateImage.version + ")", Log.Level.Verbose);
                    UpdateStatus("Uploading " + updateImage.imageDescription + " (v" + updateImage.version + ")");
                    // The remote path is a plain string join, so targetFilePath has to end with a
                    // separator; for example a path of /sbin/ and a temp name app.update give
                    // /sbin/app.update.
                    transferFrm.AddUploadScpFile(fullSourceImagePath, updateImage.targetFilePath + updateImage.tempFileName);
                    transferFrm.ShowDialog();
                    transferFrm.ClearFiles();

                    if (!transferFrm.p_result)
                    {
                        throw new Exception(string.Format("Error uploading {0}", updateImage.imageDescription));
                    }
                    Log.Instance.LogMsg("Uploaded " + updateImage.imageDescription + " (v" + updateImage.version + ").", Log.Level.Verbose);
                    
                    // The copy into place is skipped for the setup-script type, which stays under
                    // its temporary name, and when the temp and target names match, because the
                    // upload then already wrote the target.
                    if (updateImage.imageType != UpdateImageType.script_sbin_fw_setupfile_sh && updateImage.tempFileName != updateImage.targetFileName)
                    {
                        Log.Instance.LogMsg("Replacing " + updateImage.imageTypeDisplayName + ".", Log.Level.Verbose);
                        UpdateStatus("Replacing " + updateImage.imageTypeDisplayName + ".");
                        transferFrm.AddCopyScpTask(updateImage.targetFilePath + updateImage.tempFileName, updateImage.targetFilePath + updateImage.targetFileName);
                        transferFrm.ShowDialog();
                        transferFrm.ClearFiles();
                        if (!transferFrm.p_result)
                        {
                            throw new Exception("Error copying " + updateImage.imageTypeDisplayName + ", aborting update process.");
                        }

                        Log.Instance.LogMsg(updateImage.imageTypeDisplayName + " replaced.", Log.Level.Verbose);
                    }

                    // Only scripts and tars have an install step; the other types are done once
                    // copied.
                    switch (updateImage.imageType)
                    {
                        case UpdateImageType.script:
                        case UpdateImageType.tar:
                            Log.Instance.LogMsg("Installing " + updateImage.imageTypeDisplayName + " (v" + updateImage.version + ").", Log.Level.Verbose);
                            transferFrm.ClearFiles();
                            UpdateStatus("Installing " + updateImage.imageTypeDisplayName + " (v" + updateImage.version + ").");
                            // A script image is not run by its own path: a fixed update command on
                            // the device is executed instead, while a tar is executed at its full
                            // target path.
                            if (updateImage.imageType == UpdateImageType.script)
                            {
                                transferFrm.AddSystemCommandScp("./../home/webservice.update", false);
                            }
                            else
                            {
                                transferFrm.AddSystemCommandScp(updateImage.fullTargetFilePath, false);
                            }
                            transferFrm.ShowDialog();
                            transferFrm.ClearFiles();

                            if (!transferFrm.p_result)
                            {
                                throw new Exception("Error Installing " + updateImage.imageTypeDisplayName + ", aborting update process.");
                            }
                            Log.Instance.LogMsg(updateImage.imageTypeDisplayName + " Installed.", Log.Level.Verbose);

                            break;
                        default:
                            break;
                    }
                }
            }
            // The app is restarted here only when firmware was replaced and no FPGA, kernel or
            // uboot image will lead to a reboot or power-off. Example: firmware plus a program
            // restarts the app; firmware plus a kernel leaves it stopped until the reboot.
            // Otherwise the method returns true.
            if (updateImages.Any(image => image.imageType == UpdateImageType.firmware) && !ExistFpgaKernelUboot(updateImages))
                return StartProcess("sdt270app");
            return true;
        }

        /// <summary>
        /// Shortest overload: no resource label, so the box shows only the extra text without
        /// caption or icon, and the log level is Error.
        /// </summary>
        private void LogMe(string _extraErrorMsg)
        {
            LogMe(_extraErrorMsg, "", "", Log.Level.Error, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Maps the log level to an icon: Warning to Warning, Error to Stop, anything else to
        /// Information. With no resource label the plain message box is used, so the icon is not
        /// shown.
        /// </summary>
        private void LogMe(string _extraErrorMsg, Log.Level _logLevel)
        {
            MessageBoxIcon icon;

            if (_logLevel == Log.Level.Warning)
                icon = MessageBoxIcon.Warning;
            else if (_logLevel == Log.Level.Error)
                icon = MessageBoxIcon.Stop;
            else
                icon = MessageBoxIcon.Information;

            LogMe(_extraErrorMsg, "", "", _logLevel, icon);
        }

        /// <summary>
        /// Takes the message text from the given resource label and logs at Error level.
        /// </summary>
        private void LogMe(string _extraErrorMsg, string _errorLabel, MessageBoxIcon _msgIcon)
        {
            LogMe(_extraErrorMsg, _errorLabel, "", Log.Level.Error, _msgIcon);
        }

        /// <summary>
        /// Used by the device-command helpers: text and caption both come from resources and the
        /// log level is Error.
        /// </summary>
        private void LogMe(string _extraErrorMsg, string _errorLabel, string _captionLabel, MessageBoxIcon _msgIcon)
        {
            LogMe(_extraErrorMsg, _errorLabel, _captionLabel, Log.Level.Error, _msgIcon);
        }

        /// <summary>
        /// Builds the message from an optional localized text and the extra text, shows it when
        /// ShowMessageBoxes allows, and always writes it to the status label and the log. Examples:
        /// label text Failed. with no extra gives "Failed. "; no label with extra x gives " x".
        /// </summary>
        private void LogMe(string _extraErrorMsg, string _errorLabel, string _captionLabel, Log.Level _logLevel, MessageBoxIcon _msgIcon)
        {
            string errorMsg = "";

            if (_errorLabel != "")
                errorMsg = _ResManager.GetString(_errorLabel, System.Globalization.CultureInfo.CurrentUICulture).Replace("\\n", "\n");

            string message = (errorMsg + " ").Trim() + " " + _extraErrorMsg;

            if (ShowMessageBoxes)
            {
                // Without a label no caption is looked up and the plain message box is shown.
                if (_errorLabel == "")
                {
                    MessageBox.Show(message);
                }
                else
                {
                    string caption = _ResManager.GetString(_captionLabel, System.Globalization.CultureInfo.CurrentUICulture).Replace("\\n", "\n");
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, _msgIcon);
                }
            }

            UpdateStatus(message);
            Log.Instance.LogMsg(message, _logLevel);
        }

        /// <summary>
        /// May be called from a worker thread by the FTP connection or the transfer handlers. In
        /// that case it re-invokes itself on the progress bar's thread through Invoke, which waits
        /// for completion, and returns; the second call sees InvokeRequired false and sets the
        /// values.
        /// </summary>
        public void SetupProgressBar(int min, int max, int value)
        {
            if (ultraProgressBar1.InvokeRequired)
            {
                SetupProgressBarCallback callback = new SetupProgressBarCallback(SetupProgressBar);
                ultraProgressBar1.Invoke(callback, new object[] { min, max, value });
                return;
            }

            ultraProgressBar1.Maximum = max;
            ultraProgressBar1.Minimum = min;
            ultraProgressBar1.Value = value;
        }

        /// <summary>
        /// Same marshaling as SetupProgressBar; only the value changes, within the range set
        /// earlier.
        /// </summary>
        public void UpdateProgressBar(int value)
        {
            if (ultraProgressBar1.InvokeRequired)
            {
                UpdateProgressBarCallback callback = new UpdateProgressBarCallback(UpdateProgressBar);
                ultraProgressBar1.Invoke(callback, new object[] { value });
                return;
            }

            ultraProgressBar1.Value = value;
        }

        /// <summary>
        /// Thread-safe label update used by the download, upload and LogMe code; methods that run
        /// on the UI thread also set lbl_UpdateStatus.Text directly.
        /// </summary>
        private void UpdateStatus(string message)
        {
            if (lbl_UpdateStatus.InvokeRequired)
            {
                UpdateStatusCallback callback = new UpdateStatusCallback(UpdateStatus);
                lbl_UpdateStatus.Invoke(callback, new object[] { message });
                return;
            }

            lbl_UpdateStatus.Text = message;
        }

        /// <summary>
        /// The bytes already transferred become both the minimum and the current value, so the bar
        /// starts empty: 0 of 5000 gives range 0 to 5000 at 0, while 1000 of 5000 gives range 1000
        /// to 5000 at 1000.
        /// </summary>
        public void sshCp_OnTransferStart(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            SetupProgressBar(transferredBytes, totalBytes, transferredBytes);
        }

        /// <summary>
        /// Progress and end handlers only move the value; the source, destination and message
        /// arguments are ignored.
        /// </summary>
        public void sshCp_OnTransferProgress(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            UpdateProgressBar(transferredBytes);
        }

        public void sshCp_OnTransferEnd(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            UpdateProgressBar(transferredBytes);
        }


        #region old code
       
        /// <summary>
        /// Downloads one fixed test file and reports ftp.p_Success through result. The connection
        /// replaces the ftp field, so Cancel can abort it. On an exception result keeps its
        /// incoming value and the status label shows an error.
        /// </summary>
        private void TestFTPTransfer(ref bool result)
        {
            string customerFilename = "sdt270app.r728";
            string createdFilename = @"ftpTestFile";
            string customerPath = "SDT270Firmware/Issue4";


            try
            {
                //by default are users able to cancel
                this.btn_Cancel.Text = "Cancel";

                this.ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
                ftp.SetupFTPParameters("ftp.updates.example", "FTP_USERNAME", "FTP_PASSWORD");
                Log.Instance.LogMsg(string.Format("using timeout {0}ms", ftp.p_Timeout), Log.Level.Verbose);

                Log.Instance.LogMsg(string.Format(@"downloading file {0} path {1}.", customerFilename, customerPath), Log.Level.Verbose);

                ftp.DownloadFile(customerPath, createdFilename, customerFilename);

                Log.Instance.LogMsg(string.Format(@"download complete.", null, null), Log.Level.Verbose);

                result = ftp.p_Success;
            }
            catch (Exception ex)
            {
                this.lbl_UpdateStatus.Text = "Error during the FTP test process.";
                Log.Instance.LogMsg("Error during the FTP test process: " + ex.Message, Log.Level.Verbose);
            }
        }

        /// <summary>
        /// Intercepts Ctrl+T to run a timed download test loop on the UI thread and then shows the
        /// log. Every key, Ctrl+T included, is passed on to base.ProcessDialogKey afterwards, so
        /// normal dialog key handling still happens.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // hidden shortcut to test FTP downloading in a loop
            // press hotkeys CTRL + T in this window to start the test
            if (keyData == (Keys.Control | Keys.T))
            {
                Log.Instance.LogMsg(string.Format(@"{0}.", "======================= FTP integrity test started ========================="), Log.Level.Verbose);
                Log.Instance.LogMsg(string.Format(@"{0}.", "Using test firmware information, downloading files in loop.."), Log.Level.Verbose);

                this.lbl_UpdateStatus.Text = "Using test firmware information, downloading files in loop..";
                this.lbl_UpdateStatus.Invalidate();

                // Runs ten test downloads, counting successes and keeping the stopwatches of the
                // fastest and slowest successful run.
                int count = 10; //number of download attempts
                int successCount = 0; //number of successful attempts
                System.Diagnostics.Stopwatch fastestTime = new System.Diagnostics.Stopwatch();
                System.Diagnostics.Stopwatch slowestTime = new System.Diagnostics.Stopwatch();



                for (int i = 1; i <= count; i++)
                {
                    // Starts false so a download that throws inside TestFTPTransfer counts as a
                    // failure.
                    bool downloaded = false;

                    System.Diagnostics.Stopwatch badge = new System.Diagnostics.Stopwatch();

                    lbl_UpdateStatus.Text = string.Format("FTP download loop {0} of {1}..", i, count);
                    lbl_UpdateStatus.Invalidate();

                    badge.Start();
                    TestFTPTransfer(ref downloaded);
                    badge.Stop();

                    Log.Instance.LogMsg(string.Format("loop{0} {1} in {2} seconds.", i, downloaded, badge.ElapsedMilliseconds / 1000.0), Log.Level.Verbose);

                    if (downloaded)
                    {
                        successCount++;

                        // The first success seeds both extremes; later successes replace them only
                        // when strictly faster or slower. Example: successful runs of 3.2 s, 2.8 s
                        // and 4.1 s report fastest 2.8 and slowest 4.1. With no success both
                        // stopwatches were never started and report 0.
                        if (successCount == 1)
                        {
                            fastestTime = badge;
                            slowestTime = badge;
                        }

                        if (badge.ElapsedMilliseconds < fastestTime.ElapsedMilliseconds)
                        {
                            fastestTime = badge;
                        }

                        if (badge.ElapsedMilliseconds > slowestTime.ElapsedMilliseconds)
                        {
                            slowestTime = badge;
                        }

                    }
                }

                // Dividing milliseconds by 1000.0 gives fractional seconds, so 2800 ms is shown as
                // 2.8.
                this.lbl_UpdateStatus.Text = string.Format(@"{0} of {1} successful transfers (fastest {2}sec - slowest {3}sec).", successCount, count, fastestTime.ElapsedMilliseconds / 1000.0, slowestTime.ElapsedMilliseconds / 1000.0);
                Log.Instance.LogMsg(string.Format(@"{0} of {1} successful transfers (fastest {2}sec - slowest {3}sec).", successCount, count, fastestTime.ElapsedMilliseconds / 1000.0, slowestTime.ElapsedMilliseconds / 1000.0), Log.Level.Verbose);
                Log.Instance.ViewLog();
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Update path driven by a WebConnection reply; the device counts as up to date when the
        /// reply names no firmware, FPGA, kernel or uboot file. Otherwise it installs tar archives
        /// one by one, downloads the main files under fixed local names and, with a kernel,
        /// libraries and programs. It then uploads libraries, programs, kernel, FPGA, uboot and
        /// firmware in that order and reboots or powers off. Any failure shows a message and
        /// returns.
        /// </summary>
        private void CheckForUpdates_New_Previous(XMLDeviceInfo xmldev)
        {
            web = new WebConnection(xmldev);

            //Start query to see if all is up-to-date
            web.GetXMLFile();
            Log.Instance.LogMsg("Got XML response.", Log.Level.Verbose);
            web.ParseXMLParameters();

            if (web.p_FirmwareFilename == null && web.p_FpgaFilename == null && web.p_KernelFilename == null && web.p_UbootFilename == null)
            {
                this.lbl_UpdateStatus.Text = "Retrieved update firmware information, everything up to date.";
                string msg = _ResManager.GetString("z_msgDeviceUpToDate", BLShared.CurrentUICulture).Replace("\\n", "\n");
                string cap = _ResManager.GetString("z_capDeviceUpToDate", BLShared.CurrentUICulture).Replace("\\n", "\n");

                MessageBox.Show(msg, cap,
                                 MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Up to four attempts per file, without the cancel check of DownloadUpdateImages
                // and with a single FTP server and login for all files.
                int retryTimes = 3;

                ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
                ftp.SetupFTPParameters(web.p_Server, web.p_Username, web.p_Password);

                TransferForm transferFrm = new TransferForm(this.txtIPAddress.Text, true, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));


                // Each tar archive is downloaded, uploaded to the device's home folder and
                // executed before the next one is fetched.
                if (web.p_tarImageList.Count > 0)
                {
                    for (int j = 0; j < web.p_tarImageList.Count; j++)
                    {
                        string fileName = web.p_tarImageList[j].p_fileName;

                        for (int i = 0; i <= retryTimes; i++)
                        {
                            Log.Instance.LogMsg(string.Format(@"Downloading archive {0}.", fileName), Log.Level.Verbose);
                            if (i == 0)
                            {
                                string message = string.Format(@"Downloading archive {0}.", fileName);
                                this.lbl_UpdateStatus.Text = message;
                            }
                            else
                            {
                                string message = string.Format(@"Downloading archive {0} (retry {1}).", fileName, i);
                                this.lbl_UpdateStatus.Text = message;
                                ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
                                ftp.SetupFTPParameters(web.p_Server, web.p_Username, web.p_Password);
                            }


                            ftp.DownloadFile(web.p_tarImageList[j].p_filePath, _UpdateFolder + @"\" + fileName, fileName);

                            if (ftp.p_Success)
                            {
                                Log.Instance.LogMsg(string.Format(@"file {0} path {1} downloaded.", fileName, web.p_tarImageList[j].p_filePath), Log.Level.Verbose);
                                break;
                            }
                            else
                            {
                                if (i == retryTimes) // last attempt, give up
                                {
                                    string message = string.Format(@"Could not download the archive {0} from the FTP server, aborting update process.", fileName);
                                    MessageBox.Show(message);

                                    string msg = _ResManager.GetString("String65", BLShared.CurrentUICulture).Replace("\\n", "\n");
                                    return;
                                }
                            }
                        }

                        Log.Instance.LogMsg(string.Format(@"Updating archive {0}", fileName), Log.Level.Verbose);

                        this.lbl_UpdateStatus.Text = string.Format(@"Uploading archive {0}", fileName);
                        this.lbl_UpdateStatus.Invalidate();
                        //1. upload the file
                        transferFrm.AddUploadScpFile(_UpdateFolder + fileName, "/home/" + fileName);
                        transferFrm.ShowDialog();

                        if (!transferFrm.p_result)
                        {
                            Log.Instance.LogMsg(string.Format(@"Error uploading archive {0}", fileName), Log.Level.Error);
                            transferFrm.ClearFiles();
                            string msg = _ResManager.GetString("String66", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string cap = _ResManager.GetString("z_capUPProgramError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        Log.Instance.LogMsg(string.Format(@"Uploaded archive {0}.", fileName), Log.Level.Verbose);
                        transferFrm.ClearFiles();

                        //2. install the archive
                        Log.Instance.LogMsg(string.Format(@"Installing archive {0}", fileName), Log.Level.Verbose);
                        this.lbl_UpdateStatus.Text = string.Format(@"Installing archive {0}", fileName);
                        this.lbl_UpdateStatus.Invalidate();

                        transferFrm.AddSystemCommandScp("/home/" + fileName, false);
                        transferFrm.ShowDialog();

                        if (!transferFrm.p_result)
                        {
                            Log.Instance.LogMsg(string.Format(@"Error installing archive {0}", fileName), Log.Level.Error);
                            transferFrm.ClearFiles();
                            string msg = _ResManager.GetString("String67", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string cap = _ResManager.GetString("z_capUPProgramError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        Log.Instance.LogMsg(fileName + @" installed.", Log.Level.Verbose);
                        transferFrm.ClearFiles();
                    }
                }


                // The four main files are stored under fixed local names in the cache root rather
                // than in per-id folders.
                if (web.p_FirmwareFilename != null)
                {
                    for (int i = 0; i <= retryTimes; i++)
                    {
                        Log.Instance.LogMsg(@"Downloading firmware.", Log.Level.Verbose);

                        if (i == 0)
                        {
                            string message = @"Downloading firmware.";
                            this.lbl_UpdateStatus.Text = message;
                        }
                        else
                        {
                            string message = string.Format(@"Downloading firmware (retry {0}).", i);
                            this.lbl_UpdateStatus.Text = message;
                            ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
                            ftp.SetupFTPParameters(web.p_Server, web.p_Username, web.p_Password);
                        }

                        this.lbl_UpdateStatus.Invalidate();
                        ftp.DownloadFile(web.p_FirmwarePath, _UpdateFolder + "firmware.sdt270", web.p_FirmwareFilename);

                        if (ftp.p_Success)
                        {
                            Log.Instance.LogMsg(string.Format(@"file {0} path {1} downloaded.", web.p_FirmwareFilename, web.p_FirmwarePath), Log.Level.Verbose);
                            break;
                        }
                        else
                        {
                            if (i == retryTimes) // last attempt, give up
                            {
                                string msg = _ResManager.GetString("z_msgDLFirmwareError", BLShared.CurrentUICulture).Replace("\\n", "\n");

                                string cap = _ResManager.GetString("z_capDLFirmwareError", BLShared.CurrentUICulture).Replace("\\n", "\n");

                                MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return;
                            }
                        }
                    }
                }

                if (web.p_FpgaFilename != null)
                {

                    for (int i = 0; i <= retryTimes; i++)
                    {
                        Log.Instance.LogMsg(@"Downloading bitstream.", Log.Level.Verbose);

                        if (i == 0)
                        {
                            string message = @"Downloading bitstream.";
                            this.lbl_UpdateStatus.Text = message;
                        }
                        else
                        {
                            string message = string.Format(@"Downloading bitstream (retry {0}).", i);
                            this.lbl_UpdateStatus.Text = message;
                            ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
                            ftp.SetupFTPParameters(web.p_Server, web.p_Username, web.p_Password);
                        }

                        this.lbl_UpdateStatus.Invalidate();
                        ftp.DownloadFile(web.p_FpgaPath, _UpdateFolder + "sdt270.bit", web.p_FpgaFilename);

                        if (ftp.p_Success)
                        {
                            Log.Instance.LogMsg(string.Format(@"file {0} path {1} downloaded.", web.p_FpgaFilename, web.p_FpgaPath), Log.Level.Verbose);
                            break;
                        }
                        else
                        {
                            if (i == retryTimes) // last attempt, give up
                            {
                                string msg =
                                    _ResManager.GetString("z_msgDLBitstreamError", BLShared.CurrentUICulture).Replace("\\n", "\n");

                                string cap = _ResManager.GetString("z_capDLBitstreamError", BLShared.CurrentUICulture).Replace("\\n", "\n");

                                MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return;
                            }
                        }
                    }
                }

                if (web.p_KernelFilename != null)
                {
                    for (int i = 0; i <= retryTimes; i++)
                    {
                        Log.Instance.LogMsg(@"Downloading kernel.", Log.Level.Verbose);
                        if (i == 0)
                        {
                            string message = @"Downloading kernel.";
                            this.lbl_UpdateStatus.Text = message;
                        }
                        else
                        {
                            string message = string.Format(@"Downloading kernel (retry {0}).", i);
                            this.lbl_UpdateStatus.Text = message;
                            ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
                            ftp.SetupFTPParameters(web.p_Server, web.p_Username, web.p_Password);
                        }


                        this.lbl_UpdateStatus.Invalidate();
                        ftp.DownloadFile(web.p_KernelPath, _UpdateFolder + @"uImage", web.p_KernelFilename);

                        if (ftp.p_Success)
                        {
                            Log.Instance.LogMsg(string.Format(@"file {0} path {1} downloaded.", web.p_KernelFilename, web.p_KernelPath), Log.Level.Verbose);
                            break;
                        }
                        else
                        {
                            if (i == retryTimes) // last attempt, give up
                            {
                                string msg =
                                    _ResManager.GetString("z_msgDLKernelError", BLShared.CurrentUICulture).Replace("\\n", "\n");

                                string cap = _ResManager.GetString("z_capDLKernelError", BLShared.CurrentUICulture).Replace("\\n", "\n");

                                MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return;
                            }
                        }
                    }
                }

                if (web.p_UbootFilename != null)
                {

                    for (int i = 0; i <= retryTimes; i++)
                    {
                        Log.Instance.LogMsg(@"Downloading boot loader.", Log.Level.Verbose);

                        if (i == 0)
                        {
                            string message = @"Downloading boot loader.";
                            this.lbl_UpdateStatus.Text = message;
                        }
                        else
                        {
                            string message = string.Format(@"Downloading boot loader (retry {0}).", i);
                            this.lbl_UpdateStatus.Text = message;
                            ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
                            ftp.SetupFTPParameters(web.p_Server, web.p_Username, web.p_Password);
                        }

                        this.lbl_UpdateStatus.Invalidate();
                        ftp.DownloadFile(web.p_UbootPath, _UpdateFolder + "u-boot.bin", web.p_UbootFilename);

                        if (ftp.p_Success)
                        {
                            Log.Instance.LogMsg(string.Format(@"file {0} path {1} downloaded.", web.p_UbootFilename, web.p_UbootPath), Log.Level.Verbose);
                            break;
                        }
                        else
                        {
                            if (i == retryTimes) // last attempt, give up
                            {
                                string msg =
                                    _ResManager.GetString("z_msgDLUbootError", BLShared.CurrentUICulture).Replace("\\n", "\n");

                                string cap = _ResManager.GetString("z_capDLUbootError", BLShared.CurrentUICulture).Replace("\\n", "\n");

                                MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return;
                            }
                        }
                    }
                }

                // Libraries and programs are downloaded only together with a kernel image.
                if (web.p_KernelFilename != null && web.p_libImageList.Count > 0)
                {
                    for (int j = 0; j < web.p_libImageList.Count; j++)
                    {
                        for (int i = 0; i <= retryTimes; i++)
                        {
                            string fileName = web.p_libImageList[j].p_fileName;
                            Log.Instance.LogMsg(string.Format(@"Downloading lib {0}.", fileName), Log.Level.Verbose);
                            if (i == 0)
                            {
                                string message = string.Format(@"Downloading lib {0}.", fileName);
                                this.lbl_UpdateStatus.Text = message;
                            }
                            else
                            {
                                string message = string.Format(@"Downloading lib {0} (retry {1}).", fileName, i);
                                this.lbl_UpdateStatus.Text = message;
                                ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
                                ftp.SetupFTPParameters(web.p_Server, web.p_Username, web.p_Password);
                            }

                            ftp.DownloadFile(web.p_libImageList[j].p_filePath, _UpdateFolder + @"\" + fileName, fileName);

                            if (ftp.p_Success)
                            {
                                Log.Instance.LogMsg(string.Format(@"file {0} path {1} downloaded.", fileName, web.p_libImageList[j].p_filePath), Log.Level.Verbose);
                                break;
                            }
                            else
                            {
                                if (i == retryTimes) // last attempt, give up
                                {
                                    string message = string.Format(@"Could not download the lib {0} from the FTP server, aborting update process.", fileName);
                                    MessageBox.Show(message);

                                    string msg = _ResManager.GetString("z_msgDeviceUpdateError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                                    return;
                                }
                            }
                        }
                    }
                }

                if (web.p_KernelFilename != null && web.p_programImageList.Count > 0)
                {
                    for (int j = 0; j < web.p_programImageList.Count; j++)
                    {
                        for (int i = 0; i <= retryTimes; i++)
                        {
                            string fileName = web.p_programImageList[j].p_fileName;
                            Log.Instance.LogMsg(string.Format(@"Downloading program {0}.", fileName), Log.Level.Verbose);
                            if (i == 0)
                            {
                                string message = string.Format(@"Downloading program {0}.", fileName);
                                this.lbl_UpdateStatus.Text = message;
                            }
                            else
                            {
                                string message = string.Format(@"Downloading program {0} (retry {1}).", fileName, i);
                                this.lbl_UpdateStatus.Text = message;
                                ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
                                ftp.SetupFTPParameters(web.p_Server, web.p_Username, web.p_Password);
                            }

                            ftp.DownloadFile(web.p_programImageList[j].p_filePath, _UpdateFolder + @"\" + fileName, fileName);

                            if (ftp.p_Success)
                            {
                                Log.Instance.LogMsg(string.Format(@"file {0} path {1} downloaded.", fileName, web.p_programImageList[j].p_filePath), Log.Level.Verbose);
                                break;
                            }
                            else
                            {
                                if (i == retryTimes) // last attempt, give up
                                {
                                    string message = string.Format(@"Could not download the program {0} from the FTP server, aborting update process.", fileName);
                                    MessageBox.Show(message);

                                    string msg = _ResManager.GetString("z_msgDeviceUpdateError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                                    return;
                                }
                            }
                        }
                    }
                }

                // Libraries are uploaded straight to their final folder, with no temporary name or
                // copy step.
                if (web.p_KernelFilename != null && web.p_libImageList.Count > 0)
                {


                    for (int j = 0; j < web.p_libImageList.Count; j++)
                    {
                        string fileName = web.p_libImageList[j].p_fileName;

                        Log.Instance.LogMsg(string.Format(@"Updating lib {0}", fileName), Log.Level.Verbose);
                        this.lbl_UpdateStatus.Text = string.Format(@"Uploading lib {0}", fileName);
                        this.lbl_UpdateStatus.Invalidate();
                        //1. upload the file
                        transferFrm.AddUploadScpFile(_UpdateFolder + fileName, "/lib/" + fileName);
                        transferFrm.ShowDialog();

                        if (!transferFrm.p_result)
                        {
                            Log.Instance.LogMsg(string.Format(@"Error uploading lib {0}", fileName), Log.Level.Error);
                            transferFrm.ClearFiles();
                            string msg = _ResManager.GetString("z_msgUPLibError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string cap = _ResManager.GetString("z_capUPLibError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        Log.Instance.LogMsg(string.Format(@"Uploaded lib {0}.", fileName), Log.Level.Verbose);
                        transferFrm.ClearFiles();
                    }
                }

                if (web.p_KernelFilename != null && web.p_programImageList.Count > 0)
                {

                    // The program name is the file name without its last extension: tool.bin gives
                    // tool, a.b.c gives a.b, and a name without a dot is kept. That name is both
                    // the process to stop and the target file name in the system binaries folder.
                    for (int j = 0; j < web.p_programImageList.Count; j++)
                    {
                        string fileName = web.p_programImageList[j].p_fileName;
                        int index = fileName.LastIndexOf('.');
                        string programName;
                        if (index >= 0)
                            programName = fileName.Remove(index);
                        else
                            programName = fileName;

                        Log.Instance.LogMsg(string.Format(@"Updating program {0}", programName), Log.Level.Verbose);

                        this.lbl_UpdateStatus.Text = string.Format(@"Stopping process {0}", programName);
                        this.lbl_UpdateStatus.Invalidate();
                        //1. stop the process
                        transferFrm.AddProcessScp(programName);
                        transferFrm.ShowDialog();

                        if (!transferFrm.p_result)
                        {
                            Log.Instance.LogMsg("Error closing process, aborting update process.", Log.Level.Error);
                            transferFrm.ClearFiles();
                            string msg = _ResManager.GetString("z_msgCloseProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string cap = _ResManager.GetString("z_capCloseProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        Log.Instance.LogMsg(@"Stopped process.", Log.Level.Verbose);
                        transferFrm.ClearFiles();

                        this.lbl_UpdateStatus.Text = string.Format(@"Uploading program {0}", programName);
                        this.lbl_UpdateStatus.Invalidate();
                        //2. upload the file
                        transferFrm.AddUploadScpFile(_UpdateFolder + fileName, "/sbin/" + programName);
                        transferFrm.ShowDialog();

                        if (!transferFrm.p_result)
                        {
                            Log.Instance.LogMsg(string.Format(@"Error uploading program {0}", programName), Log.Level.Error);
                            transferFrm.ClearFiles();
                            string msg = _ResManager.GetString("z_msgUPProgramError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string cap = _ResManager.GetString("z_capUPProgramError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        Log.Instance.LogMsg(string.Format(@"Uploaded program {0}.", fileName), Log.Level.Verbose);
                        transferFrm.ClearFiles();
                    }
                }

                // Kernel, FPGA, uboot and firmware use upload-then-copy: the file goes to a name
                // with an update suffix and is then copied over the live name, so a failed upload
                // does not touch the live file.
                if (web.p_KernelFilename != null)
                {
                    Log.Instance.LogMsg(@"Updating kernel.", Log.Level.Verbose);


                    this.lbl_UpdateStatus.Text = @"Uploading kernel.";
                    this.lbl_UpdateStatus.Invalidate();

                    //uImage
                    transferFrm.AddUploadScpFile(_UpdateFolder + @"uImage", @"/uboot/uImage.update");
                    transferFrm.ShowDialog();

                    if (!transferFrm.p_result)
                    {
                        Log.Instance.LogMsg(@"Error uploading kernel, aborting update process.", Log.Level.Error);
                        transferFrm.ClearFiles();
                        string msg = _ResManager.GetString("z_msgUPKernelError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string cap = _ResManager.GetString("z_capUPKernelError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    Log.Instance.LogMsg(@"Copying kernel.", Log.Level.Verbose);
                    transferFrm.ClearFiles();

                    this.lbl_UpdateStatus.Text = @"Copying kernel.";
                    this.lbl_UpdateStatus.Invalidate();

                    transferFrm.AddCopyScpTask(@"/uboot/uImage.update", @"/uboot/uImage");
                    transferFrm.ShowDialog();

                    if (!transferFrm.p_result)
                    {
                        Log.Instance.LogMsg(@"Error copying kernel, aborting update process.", Log.Level.Error);
                        transferFrm.ClearFiles();
                        string msg = _ResManager.GetString("z_msgCPKernelError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string cap = _ResManager.GetString("z_capCPKernelError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    Log.Instance.LogMsg(@"Copied kernel.", Log.Level.Verbose);
                    transferFrm.ClearFiles();

                }

                if (web.p_FpgaFilename != null)
                {

                    Log.Instance.LogMsg(@"Updating bitstream.", Log.Level.Verbose);


                    this.lbl_UpdateStatus.Text = @"Uploading FPGA bitstream.";
                    this.lbl_UpdateStatus.Invalidate();


                    // The FPGA target file differs between mk1 and mk2, chosen from
                    // DeviceTypeConnected as set from the PCB issue.
                    if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk1)
                    {
                        transferFrm.AddUploadScpFile(_UpdateFolder + @"sdt270.bit", @"/uboot/sdt270.bit.update");
                    }
                    else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk2)
                    {
                        transferFrm.AddUploadScpFile(_UpdateFolder + @"sdt270.bit", @"/uboot/sdt270mk2.bit.new.update");
                    }

                    transferFrm.ShowDialog();

                    if (!transferFrm.p_result)
                    {
                        Log.Instance.LogMsg(@"Error uploading bitstream, aborting update process.", Log.Level.Error);
                        transferFrm.ClearFiles();
                        string msg = _ResManager.GetString("z_msgUPBitstreamError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string cap = _ResManager.GetString("z_capUPBitstreamError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    Log.Instance.LogMsg(@"Uploaded FPGA bitstream.", Log.Level.Verbose);
                    transferFrm.ClearFiles();

                    this.lbl_UpdateStatus.Text = @"Copying bitstream.";
                    this.lbl_UpdateStatus.Invalidate();

                    if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk1)
                    {
                        transferFrm.AddCopyScpTask(@"/uboot/sdt270.bit.update", @"/uboot/sdt270.bit");
                    }
                    else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk2)
                    {
                        transferFrm.AddCopyScpTask(@"/uboot/sdt270mk2.bit.new.update", @"/uboot/sdt270mk2.bit.new");
                    }

                    transferFrm.ShowDialog();

                    if (!transferFrm.p_result)
                    {
                        Log.Instance.LogMsg(@"Error copying bitstream, aborting update process.", Log.Level.Error);
                        transferFrm.ClearFiles();
                        string msg = _ResManager.GetString("z_msgCPBitstreamError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string cap = _ResManager.GetString("z_capCPBitstreamError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    Log.Instance.LogMsg(@"Copied bitstream.", Log.Level.Verbose);
                    transferFrm.ClearFiles();

                }

                if (web.p_UbootFilename != null)
                {

                    Log.Instance.LogMsg(@"Updating boot loader.", Log.Level.Verbose);


                    this.lbl_UpdateStatus.Text = @"Uploading boot loader.";
                    this.lbl_UpdateStatus.Invalidate();

                    // The boot loader file is queued only for mk2 devices.
                    if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk2)
                    {
                        transferFrm.AddUploadScpFile(_UpdateFolder + "u-boot.bin", @"/uboot/u-boot.bin.new.update");
                    }

                    transferFrm.ShowDialog();

                    if (!transferFrm.p_result)
                    {
                        Log.Instance.LogMsg(@"Error uploading boot loader, aborting update process.", Log.Level.Error);
                        transferFrm.ClearFiles();
                        string msg = _ResManager.GetString("z_msgUPUbootError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string cap = _ResManager.GetString("z_capUPUbootError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    Log.Instance.LogMsg(@"Uploaded boot loader.", Log.Level.Verbose);
                    transferFrm.ClearFiles();

                    this.lbl_UpdateStatus.Text = @"Copying boot loader.";
                    this.lbl_UpdateStatus.Invalidate();

                    if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk2)
                    {
                        transferFrm.AddCopyScpTask(@"/uboot//u-boot.bin.new.update", @"/uboot//u-boot.bin.new");
                    }

                    transferFrm.ShowDialog();

                    if (!transferFrm.p_result)
                    {
                        Log.Instance.LogMsg(@"Error copying boot loader, aborting update process.", Log.Level.Error);
                        transferFrm.ClearFiles();
                        string msg = _ResManager.GetString("z_msgCPUbootError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string cap = _ResManager.GetString("z_capCPUbootError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    Log.Instance.LogMsg(@"Copied boot loader.", Log.Level.Verbose);
                    transferFrm.ClearFiles();

                }

                // Firmware order: upload to the update name, stop the running app, copy over the
                // live binary, then start the app only if no kernel, FPGA or uboot update will
                // reboot or power off the device.
                if (web.p_FirmwareFilename != null)
                {

                    Log.Instance.LogMsg(@"Updating firmware.", Log.Level.Verbose);


                    this.lbl_UpdateStatus.Text = @"Uploading firmware.";
                    this.lbl_UpdateStatus.Invalidate();

                    //2. upload the firmware
                    transferFrm.AddUploadScpFile(_UpdateFolder + "firmware.sdt270", @"/sbin/sdt270app.update");
                    transferFrm.ShowDialog();
                    Log.Instance.LogMsg(@"Uploaded firmware.", Log.Level.Verbose);

                    if (!transferFrm.p_result)
                    {
                        Log.Instance.LogMsg(@"Error uploading firmware, aborting update process.", Log.Level.Error);
                        transferFrm.ClearFiles();
                        string msg = _ResManager.GetString("z_msgUPFirmwareError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string cap = _ResManager.GetString("z_capUPFirmwareError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    transferFrm.ClearFiles();

                    this.lbl_UpdateStatus.Text = @"Stopping process.";
                    this.lbl_UpdateStatus.Invalidate();

                    transferFrm.AddProcessScp("sdt270app");
                    transferFrm.ShowDialog();

                    if (!transferFrm.p_result)
                    {
                        Log.Instance.LogMsg(@"Error closing process, aborting update process.", Log.Level.Error);
                        transferFrm.ClearFiles();
                        string msg = _ResManager.GetString("z_msgCloseProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string cap = _ResManager.GetString("z_capCloseProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    Log.Instance.LogMsg(@"Stopped process.", Log.Level.Verbose);
                    transferFrm.ClearFiles();

                    this.lbl_UpdateStatus.Text = @"Copying firmware.";
                    this.lbl_UpdateStatus.Invalidate();

                    transferFrm.AddCopyScpTask(@"/sbin/sdt270app.update", @"/sbin/sdt270app");
                    transferFrm.ShowDialog();

                    if (!transferFrm.p_result)
                    {
                        Log.Instance.LogMsg(@"Error copying firmware, aborting update process.", Log.Level.Error);
                        transferFrm.ClearFiles();
                        string msg = _ResManager.GetString("z_msgCPFirmwareError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string cap = _ResManager.GetString("z_capCPFirmwareError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    Log.Instance.LogMsg(@"Copied firmware.", Log.Level.Verbose);
                    transferFrm.ClearFiles();
                    if (web.p_KernelFilename == null && web.p_FpgaFilename == null && web.p_UbootFilename == null)
                    {
                        this.lbl_UpdateStatus.Text = @"Starting process.";
                        this.lbl_UpdateStatus.Invalidate();

                        transferFrm.AddCommandScp("sdt270app", true);
                        transferFrm.ShowDialog();

                        if (!transferFrm.p_result)
                        {
                            Log.Instance.LogMsg(@"Error starting process, aborting update process.", Log.Level.Error);
                            transferFrm.ClearFiles();
                            string msg = _ResManager.GetString("z_msgStartProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string cap = _ResManager.GetString("z_capStartProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        Log.Instance.LogMsg(@"Started process.", Log.Level.Verbose);
                        transferFrm.ClearFiles();
                    }
                }

                this.lbl_UpdateStatus.Text = @"Update completed.";
                this.lbl_UpdateStatus.Invalidate();
                Log.Instance.LogMsg(@"Update completed.", Log.Level.Verbose);

                // Same reboot or power-off choice as CheckForUpdates_New, here based on which file
                // names the reply contained.
                if (web.p_KernelFilename != null || web.p_FpgaFilename != null || web.p_UbootFilename != null)
                {
                    if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk1 ||
                        (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk2 && web.p_FpgaFilename == null))
                    {
                        Log.Instance.LogMsg("Please restart your SDT270.", Log.Level.Verbose);
                        this.lbl_UpdateStatus.Text = @"SDT270 will reboot.";
                        this.lbl_UpdateStatus.Invalidate();

                        transferFrm.AddSystemCommandScp("/sbin/reboot", false);
                        transferFrm.ShowDialog();

                        if (!transferFrm.p_result)
                        {
                            Log.Instance.LogMsg("Error restarting the device, aborting process.", Log.Level.Error);
                            transferFrm.ClearFiles();
                            string msg = _ResManager.GetString("z_msgStartProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string cap = _ResManager.GetString("z_capStartProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        Log.Instance.LogMsg("SDT270 restarted", Log.Level.Verbose);
                        transferFrm.ClearFiles();

                        string message = _ResManager.GetString("z_msgUpdateCompletedRestart", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string caption = _ResManager.GetString("z_capUpdateCompletedRestart", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.SDT270_mk2 && web.p_FpgaFilename != null)
                    {
                        Log.Instance.LogMsg("Shutting down the SDT270.", Log.Level.Verbose);
                        this.lbl_UpdateStatus.Text = @"SDT270 is shutting down.";
                        this.lbl_UpdateStatus.Invalidate();

                        transferFrm.AddSystemCommandScp("/sbin/poweroff", false);
                        transferFrm.ShowDialog();

                        if (!transferFrm.p_result)
                        {
                            Log.Instance.LogMsg("Error shutting down the device, aborting process.", Log.Level.Error);
                            transferFrm.ClearFiles();
                            string msg = _ResManager.GetString("z_msgShuttingDownError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string cap = _ResManager.GetString("z_capShuttingDownError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        Log.Instance.LogMsg("SDT270 is shut down", Log.Level.Verbose);
                        transferFrm.ClearFiles();

                        string message = _ResManager.GetString("z_msgUpdateCompletedPowerOff", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string caption = _ResManager.GetString("z_capUpdateCompletedPowerOff", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    Log.Instance.LogMsg("Msg Box Update completed.", Log.Level.Verbose);

                    string message = _ResManager.GetString("z_msgUpdateCompleted", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string caption = _ResManager.GetString("z_capUpdateCompleted", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // Shown after either outcome above, unless a failure returned earlier.
            if (web.p_customerMsg != null && web.p_customerMsg != string.Empty)
            {
                MessageBox.Show(web.p_customerMsg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        private void CheckForUpdates()
        {
        }

        #endregion
    }
}
