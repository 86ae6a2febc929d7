using System;
using UltraWave_Suite.Device.Update;

namespace UltraWave_Suite
{
    public partial class MainForm
    {
        /// <summary>
        /// Opens the handheld firmware update (mode 1: the update images the Extranet offers).
        /// </summary>
        private void tsmiUpdateFirmware_Click(object sender, EventArgs e)
        {
            try
            {
                using (frmUpdate form = new frmUpdate(1))
                    form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "tsmiUpdateFirmware_Click(object sender, EventArgs e)");
            }
        }
    }
}
