/*
 * Runs the handheld firmware update from the main window's Tools menu against files on disk.
 * Prepare writes the handheld's device information with the given firmware and kernel versions and
 * places image files in the Extranet folder. RunUpdate opens the update, presses Check and records
 * the message-box captions and the final status line, while a WinForms timer answers the dialogs
 * during the modal loops. The tests then compare the update folder, the handheld's home folder and
 * the commands recorded in commands.log.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Device.Synchronisation;
using UltraWave_Suite.Device.Update;
using Xunit;

namespace UltraWave_Suite.Tests
{
    [Collection("Database")]
    public class FirmwareUpdateTests
    {
        private static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The folder named by the handheldFolder setting under the output folder; the tests write
        /// its var/lock information and read its home folder and commands.log.
        /// </summary>
        private static readonly string Device = Path.Combine(Base, ConfigurationManager.AppSettings["handheldFolder"]);
        /// <summary>
        /// Images placed here are what the update finds to download.
        /// </summary>
        private static readonly string Extranet = Path.Combine(Base, "extranet");
        /// <summary>
        /// The folder downloaded images land in, one numbered subfolder per image.
        /// </summary>
        private static readonly string Cache = Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", "GARRALIA", "UAS", "Update");
        /// <summary>
        /// 64 &lt;&lt; 20 is 67,108,864 bytes (64 MiB): large enough that the download is still
        /// running when Cancel is pressed, and the progress maximum that identifies this download.
        /// </summary>
        private const int Download = 64 << 20;
        /// <summary>
        /// The file the handheld's address is stored in; the address tests look for it.
        /// </summary>
        private static readonly string DeviceXml = Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", "GARRALIA", "UAS", "device.xml");

        /// <summary>
        /// Opens the update from the Tools menu, picks the connection, presses Check and closes the
        /// message boxes; gives their captions and the status line the form ended with. With Cancel,
        /// Cancel is pressed once the download of an image of Download bytes has begun.
        /// </summary>
        private static List<string> RunUpdate(string CustomAddress, bool Cancel = false)
        {
            // The captions and status lines, in the order they appeared.
            List<string> shown = new List<string>();
            // Forms already handled, so a dialog still open on a later tick is not handled again.
            HashSet<Form> seen = new HashSet<Form>();
            // Set once the update dialog is found; the cancel check reads its progress bar.
            Form update = null;
            using (MainForm main = new MainForm())
            using (Timer timer = new Timer())
            {
                main.Show();
                // A WinForms timer ticks on the UI thread, also inside a modal dialog's message
                // loop, so it can reach the dialogs that the clicks open.
                timer.Interval = 1;
                timer.Tick += delegate
                {
                    ProgressBar progress = update == null ? null : StartTests.Field<ProgressBar>(update, "ultraProgressBar1");
                    // Cancel is pressed only when the bar's maximum is Download and it has moved;
                    // clearing Cancel makes it a single press.
                    if (Cancel && progress != null && progress.Maximum == Download && progress.Value > 0)
                    {
                        Cancel = false;
                        StartTests.Field<Button>(update, "btn_Cancel").PerformClick();
                    }
                    // Picks the most recently opened visible modal form not yet seen; TransferForm
                    // is never picked.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !(f is TransferForm) && !seen.Contains(f));
                    if (dialog == null)
                        return;
                    seen.Add(dialog);
                    // Any other dialog has its caption recorded and is closed with OK.
                    if (!(dialog is frmUpdate))
                    {
                        shown.Add(dialog.Text);
                        dialog.DialogResult = DialogResult.OK;
                        return;
                    }
                    update = dialog;
                    // BeginInvoke posts the work to the dialog's loop, so this tick returns first
                    // and later ticks can answer the dialogs the Check click opens.
                    dialog.BeginInvoke((MethodInvoker)delegate
                    {
                        if (CustomAddress != null)
                        {
                            StartTests.Field<RadioButton>(dialog, "btn_Custom").Checked = true;
                            StartTests.Field<TextBox>(dialog, "txtIPAddress").Text = CustomAddress;
                        }
                        StartTests.Field<Button>(dialog, "btn_CheckForUpdates").PerformClick();
                        // Read after the click returns, so it follows any captions recorded while
                        // the click ran.
                        shown.Add(StartTests.Field<Label>(dialog, "lbl_UpdateStatus").Text);
                        // Closing the update dialog lets the menu click below return.
                        dialog.Close();
                    });
                };
                timer.Start();
                ((ToolStripMenuItem)StartTests.Field<MenuStrip>(main, "msMain").Items.Cast<ToolStripMenuItem>().Single(i => i.Text == "Tools")
                    .DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Update handheld firmware...")).PerformClick();
                main.Close();
            }
            return shown;
        }

        /// <summary>
        /// Clears the handheld, extranet and update folders and device.xml so nothing from an
        /// earlier run remains, then writes fresh device information.
        /// </summary>
        private static void Prepare(int Firmware, int Kernel, params string[] Images)
        {
            foreach (string folder in new[] { Device, Extranet, Cache })
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            File.Delete(DeviceXml);
            Directory.CreateDirectory(Path.Combine(Device, "var", "lock"));
            // Only the firmware and kernel versions vary; the other fields are fixed.
            File.WriteAllText(Path.Combine(Device, "var", "lock", "sdt270appInfo.xml"), string.Format(
                "<DeviceInformation><FirmwareVersion>{0}</FirmwareVersion><KernelVersion>{1}</KernelVersion><FpgaVersion>3</FpgaVersion>" +
                "<UBootVersion>2</UBootVersion><PcbIssue>9</PcbIssue><SerialNr>A1</SerialNr></DeviceInformation>", Firmware, Kernel));
            Directory.CreateDirectory(Extranet);
            // Each image file holds "image " and its name, so its copies can be matched to it.
            foreach (string image in Images)
                File.WriteAllText(Path.Combine(Extranet, image), "image " + image);
        }

        private static string Commands()
        {
            string log = Path.Combine(Device, "commands.log");
            // Lines of commands.log, each followed by "|"; empty when the log was never written.
            return File.Exists(log) ? File.ReadAllText(log).Replace(Environment.NewLine, "|") : string.Empty;
        }

        /// <summary>
        /// Older firmware and kernel on the handheld: the newer images are downloaded into the
        /// update folder, uploaded to the handheld (the firmware and a program stopped first), put in
        /// place and installed, and the handheld
        /// (an SDT270 mk2 without a new FPGA bitstream) is rebooted. Each image has its own folder
        /// in the update folder. A new firmware alone is started again once it is in place.
        /// </summary>
        [Fact]
        public void UpdateDownloadsUploadsInstallsAndReboots()
        {
            // Firmware 10 is older than image 20 and kernel 4 older than image 5.
            Prepare(10, 4, "firmware_20.bin", "kernel_5.img", "program_6.bin", "tar_6.tar");
            try
            {
                List<string> shown = RunUpdate(null);
                Assert.Equal(new[] { "Update Completed", "Device will reboot." }, shown);
                string[] images = { "firmware_20.bin", "kernel_5.img", "program_6.bin", "tar_6.tar" };
                // The numbered subfolders start at 1 and follow the order the images are listed
                // here.
                for (int id = 1; id <= images.Length; id++)
                {
                    Assert.Equal("image " + images[id - 1], File.ReadAllText(Path.Combine(Cache, id.ToString(), images[id - 1])));
                    Assert.Equal("image " + images[id - 1], File.ReadAllText(Path.Combine(Device, "home", images[id - 1])));
                }
                Assert.Equal("/sbin/sdt270stop|cp /home/firmware_20.bin /home/firmware.bin|cp /home/kernel_5.img /home/kernel.img|" +
                    "killall program.bin|cp /home/program_6.bin /home/program.bin|" +
                    "cp /home/tar_6.tar /home/tar.tar|/home/tar.tar|/sbin/reboot|", Commands());

                // The kernel now equals image 5, so only the firmware is newer; the expected
                // commands restart the firmware instead of rebooting.
                Prepare(10, 5, "firmware_20.bin");
                Assert.Equal(new[] { "Update Completed", "Update completed." }, RunUpdate(null));
                Assert.Equal("/sbin/sdt270stop|cp /home/firmware_20.bin /home/firmware.bin|sdt270app &|", Commands());
            }
            finally
            {
                // The update folder is left in place; the next Prepare clears it.
                Directory.Delete(Extranet, true);
                Directory.Delete(Device, true);
            }
        }

        /// <summary>
        /// Cancel during a download stops the update: the image is neither kept nor sent.
        /// </summary>
        [Fact]
        public void CancelStopsTheDownload()
        {
            Prepare(10, 4);
            // A zero-filled image of Download bytes, so RunUpdate can cancel in the middle of its
            // download.
            File.WriteAllBytes(Path.Combine(Extranet, "firmware_20.bin"), new byte[Download]);
            try
            {
                // The first entry is a dialog with an empty caption; the status still shows the
                // download in progress.
                Assert.Equal(new[] { "", "Downloading firmware 20" }, RunUpdate(null, true));
                Assert.False(File.Exists(Path.Combine(Cache, "1", "firmware_20.bin")));
                Assert.False(Directory.Exists(Path.Combine(Device, "home")));
                Assert.Equal(string.Empty, Commands());
            }
            finally
            {
                Directory.Delete(Extranet, true);
                Directory.Delete(Device, true);
            }
        }

        /// <summary>
        /// Equal versions: up to date, nothing sent. A custom address with a field over 255 or
        /// too few fields is refused before the handheld is asked; a good one is remembered.
        /// </summary>
        [Fact]
        public void UpToDateAndCustomAddressChecked()
        {
            // The handheld's versions equal the offered images.
            Prepare(20, 5, "firmware_20.bin", "kernel_5.img");
            try
            {
                Assert.Equal(new[] { "Device Update", "Retrieved update firmware information, everything up to date." }, RunUpdate(null));
                Assert.False(Directory.Exists(Path.Combine(Device, "home")));
                Assert.Equal(string.Empty, Commands());

                // 300 is over 255 in one field; 10.0.1 has only three fields.
                foreach (string malformed in new[] { "192.168.1.300", "10.0.1" })
                {
                    // Removed so that its absence after the run shows the refused address was not
                    // stored.
                    File.Delete(DeviceXml);
                    Assert.Equal(new[] { "Invalid IP Address", "Getting device information." }, RunUpdate(malformed));
                    Assert.False(File.Exists(DeviceXml));
                }

                Assert.Equal("Device Update", RunUpdate("127.0.0.2")[0]);
                string address = string.Empty;
                // The good address is read back from where the update stored it.
                Assert.True(new Base_Classes.XML.XMLDeviceConnection().LoadSDT270IP(ref address));
                Assert.Equal("127.0.0.2", address);
            }
            finally
            {
                Directory.Delete(Extranet, true);
                Directory.Delete(Device, true);
            }
        }
    }
}
