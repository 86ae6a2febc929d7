// Stand-in for CrystalDecisions.Windows.Forms (the Crystal Reports viewer's controls, not served
// here): its toolstrip text box, used as a plain search box.
using System.Windows.Forms;

namespace CrystalDecisions.Windows.Forms
{
    public class CRToolStripTextBox : ToolStripTextBox
    {
    }
}
