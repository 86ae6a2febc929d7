// Stand-in for Infragistics' Infragistics.Win.UltraWinProgressBar (WinForms controls suite, not served here): the progress bar, a plain ProgressBar subclass.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
    public class UltraProgressBar : ProgressBar
    {
    }
}
