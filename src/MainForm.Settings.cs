using System;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite
{
    public partial class MainForm
    {
        /// <summary>
        /// Opens the default settings; once they are closed, the tree takes the chosen look and
        /// the measurement grid shows its values in the chosen units.
        /// </summary>
        private void tsmiDefaultSettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (BLShared.LayoutSettings == null)
                {
                    BLShared.LayoutSettings = new Base_Classes.LayoutConfig.LayoutSettings();
                    BLShared.LayoutSettings.ConnectorStyle = utMainTree.NodeConnectorStyle;
                }
                using (frmDefaultSettings form = new frmDefaultSettings())
                    form.ShowDialog(this);
                Grease.GreaseBusinessLogic.RefreshGreaseListCache();
                GreaseGun.GreaseGunBusinessLogic.RefreshGreaseGunListCache();
                utMainTree.NodeConnectorStyle = BLShared.LayoutSettings.ConnectorStyle;
                LoadMeasurements();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "tsmiDefaultSettings_Click(object sender, EventArgs e)");
            }
        }
    }
}
