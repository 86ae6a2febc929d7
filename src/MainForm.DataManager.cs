using System;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.IXVILIO;

namespace UltraWave_Suite
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Imports a data-manager file into the database shown and shows the tree with the
        /// imported readings.
        /// </summary>
        private void tsmiImportDMData_Click(object sender, EventArgs e)
        {
            try
            {
                using (frmImportDMData form = new frmImportDMData())
                {
                    form.ShowDialog(this);
                    if (form.CurrentStatus == BLShared.UIStatus.Completted && BLShared.CurrentDatabaseID.HasValue)
                        DisplayDefaultDatabaseTree(BLShared.CurrentDatabaseID.Value);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "tsmiImportDMData_Click(object sender, EventArgs e)");
            }
        }
    }
}
