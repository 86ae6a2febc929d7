using System;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite
{
    /// <summary>
    /// The Tools menu's "Default settings": the settings dialog, then the tree and the grid shown
    /// again so the units and the tree's look chosen hold at once.
    /// </summary>
    public partial class MainForm
    {
        private void tsmiDefaultSettings_Click(object sender, EventArgs e)
        {
            try
            {
                using (frmDefaultSettings form = new frmDefaultSettings())
                    form.ShowDialog(this);
                if (BLShared.CurrentDatabaseID.HasValue)
                    DisplayDefaultDatabaseTree(BLShared.CurrentDatabaseID.Value);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "tsmiDefaultSettings_Click(object sender, EventArgs e)");
            }
        }
    }
}
