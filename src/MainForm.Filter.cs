using System;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace UltraWave_Suite
{
    /// <summary>
    /// The filter box of the measurement grid (shown by the bottom pane's kFilter): rows none of
    /// whose cells hold the text typed are hidden, and so skipped by the bottom pane's actions.
    /// </summary>
    public partial class MainForm : Form
    {
        private void txtDavFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (UltraGridRow row in ugMeasurementList.Rows)
                    row.Hidden = !MatchesDavFilter(row);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "txtDavFilter_TextChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Rows loaded while a filter is typed in are filtered as well.
        /// </summary>
        private void ugMeasurementList_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            e.Row.Hidden = !MatchesDavFilter(e.Row);
        }

        /// <summary>
        /// True when the filter is empty or some cell's text holds it, whatever the case.
        /// </summary>
        private bool MatchesDavFilter(UltraGridRow Row)
        {
            string filter = txtDavFilter.Text.Trim();
            if (filter.Length == 0)
                return true;
            foreach (UltraGridCell cell in Row.Cells)
                if (CultureInfo.CurrentCulture.CompareInfo.IndexOf(cell.Text, filter, CompareOptions.IgnoreCase) >= 0)
                    return true;
            return false;
        }
    }
}
