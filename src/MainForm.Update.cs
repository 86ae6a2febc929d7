using System;
using System.Drawing;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using SDT.SharedClasses;

namespace UltraWave_Suite
{
    /// <summary>
    /// The software-update notice: at the start the main window asks the Extranet for a newer
    /// version of this software and shows the UASupdate notice when its answer holds one.
    /// </summary>
    public partial class MainForm
    {
        private PopupTypes _Popup = PopupTypes.none;
        private Form _PopupForm;

        private void MainForm_Update_Load(object sender, EventArgs e)
        {
            ShowPopup(CheckForSoftwareUpdate());
        }

        /// <summary>
        /// UASupdate when the Extranet's answer holds a newer version; none when it doesn't or the
        /// Extranet can't be reached.
        /// </summary>
        private PopupTypes CheckForSoftwareUpdate()
        {
            try
            {
                UpdateRequestResponse response = new ExtranetProxyClient("", "").CreateSoftwareUpdateRequest(SDT.SharedClasses.Enums.Environment.prod);
                if (response.updateImages.Count > 0)
                    return PopupTypes.UASupdate;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("No software update information: " + ex.Message, Log.Level.Warning);
            }
            return PopupTypes.none;
        }

        /// <summary>
        /// Shows the notice of the type beside the main window, without waiting for it.
        /// </summary>
        private void ShowPopup(PopupTypes Popup)
        {
            _Popup = Popup;
            if (Popup != PopupTypes.UASupdate)
                return;

            _PopupForm = new Form();
            _PopupForm.Text = _ResManager.GetString("z_capUASupdate", BLShared.CurrentUICulture);
            _PopupForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            _PopupForm.StartPosition = FormStartPosition.CenterParent;
            _PopupForm.ClientSize = new Size(320, 60);
            Label message = new Label();
            message.Dock = DockStyle.Fill;
            message.TextAlign = ContentAlignment.MiddleCenter;
            message.Text = _ResManager.GetString("z_msgUASupdate", BLShared.CurrentUICulture).Replace("\\n", "\n");
            _PopupForm.Controls.Add(message);
            _PopupForm.Show(this);
        }
    }
}
