/*
 * Gives the main form one shared static mutex and a popup-kind enum.
 */
using System.Windows.Forms;

namespace UltraWave_Suite
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Unnamed and created unowned, so it synchronizes only threads within this process.
        /// </summary>
        public static System.Threading.Mutex mut = new System.Threading.Mutex();
        public enum PopupTypes
        {
            none,
            UASupdate
        }
    }
}
