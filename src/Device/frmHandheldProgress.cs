using System.Drawing;
using System.Windows.Forms;

namespace UltraWave_Suite.Device
{
    /// <summary>
    /// The progress of a handheld upload or download: the step and its value, and the sub
    /// progress of a long step, fed by the five progress delegates of DeviceBusinessLogic.
    /// </summary>
    public class frmHandheldProgress : Form
    {
        private Label lblProgress = new Label { Dock = DockStyle.Top, Height = 24 };
        private ProgressBar pbProgress = new ProgressBar { Dock = DockStyle.Top, Maximum = 200 };
        private Label lblSubProgress = new Label { Dock = DockStyle.Top, Height = 24, Visible = false };
        private ProgressBar pbSubProgress = new ProgressBar { Dock = DockStyle.Top, Visible = false };

        public frmHandheldProgress(string Title)
        {
            Text = Title;
            ClientSize = new Size(420, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            // Top-docked controls stack from the last one added, so lblProgress shows first, then
            // its bar, then the sub label and sub bar.
            Controls.AddRange(new Control[] { pbSubProgress, lblSubProgress, pbProgress, lblProgress });
        }

        /// <summary>
        /// Hands the display's delegates to the transfer.
        /// </summary>
        public void Attach(DeviceBusinessLogic Device)
        {
            // Replaces any delegates already set on the device.
            Device.p_ProgressValueDelegate = ProgressValue;
            Device.p_ProgressStringDelegate = ProgressString;
            Device.p_SubProgressStringDelegate = SubProgressString;
            Device.p_SubProgressValueDelegate = SubProgressValue;
            Device.p_HideSubProgressDelegate = HideSubProgress;
        }

        public string p_ProgressText { get { return lblProgress.Text; } }

        private void ProgressValue(int value)
        {
            // ProgressBar.Value throws above Maximum (200 here), so larger values show as a full
            // bar.
            pbProgress.Value = System.Math.Min(value, pbProgress.Maximum);
            // Lets the form repaint between updates.
            Application.DoEvents();
        }

        private void ProgressString(string value)
        {
            lblProgress.Text = value;
            Application.DoEvents();
        }

        private void SubProgressString(string value, int maxvalue)
        {
            lblSubProgress.Text = value;
            // Reset first so each new sub step starts empty.
            pbSubProgress.Value = 0;
            // At least 1, so a step announced with zero or a negative count still gives the bar a
            // valid range.
            pbSubProgress.Maximum = System.Math.Max(maxvalue, 1);
            lblSubProgress.Visible = pbSubProgress.Visible = true;
            Application.DoEvents();
        }

        private void SubProgressValue(int value)
        {
            pbSubProgress.Value = System.Math.Min(value, pbSubProgress.Maximum);
            Application.DoEvents();
        }

        private void HideSubProgress()
        {
            lblSubProgress.Visible = pbSubProgress.Visible = false;
        }
    }
}
