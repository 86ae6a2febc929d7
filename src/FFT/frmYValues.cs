/*
 * A dialog that edits a maximum and minimum Y value. The caller sets MaxValue and MinValue before
 * the form loads, and Load copies them into the two numeric editors. Apply writes the editors back
 * and sets bChanged only when the maximum is not below the minimum, then closes the form. The OK
 * button and Enter both run Apply, while Escape closes without changing anything. In Amplitude
 * mode, editing the maximum mirrors its negation into the minimum.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.FFT
{
    /// <summary>
    /// GUI for modifying YValues on graphs in all Dynamics Domain and for modifying FFT graph
    /// </summary>
    public partial class frmYValues : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplies the localized text for the warning shown when the maximum is below the minimum.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.FFT.FFTStrings", Assembly.GetExecutingAssembly());

        // Store the input values in the class so the Change event can copy the
        // inputs to the output
        public bool bChanged;
        /// <summary>
        /// Hold the range passed in before Load and, once bChanged is true, the range the user
        /// accepted.
        /// </summary>
        public double MaxValue;
        public double MinValue;

        /// <summary>
        /// Set at construction; only Amplitude turns on mirroring of the maximum into the minimum.
        /// </summary>
        private DynamicMode _Mode;

        /// <summary>
        /// Default constructor
        /// </summary>
        public frmYValues(DynamicMode Mode)
        {
            _Mode = Mode;
            InitializeComponent();
        }

        /// <summary>
        /// Event Handler for Load
        /// </summary>
        private void frmYValues_Load(object sender, EventArgs e)
        {
            try
            {
                utxtMax.Value = MaxValue;
                utxtMin.Value = MinValue;

                utxtMax.Focus();
                // The handler is attached only after both editors are filled, so setting utxtMax
                // above cannot overwrite the loaded MinValue with a mirrored value.
                bChanged = false;
                if (_Mode == DynamicMode.Amplitude)
                {
                    utxtMax.ValueChanged += new EventHandler(Max_ValueChanged);
                }
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "frmYValues", "frmYValues_Load(object sender, EventArgs e)");
            }
        }

        private void Apply()
        {
            try
            {
                // Values are compared through their text form; with a reversed range such as max 1
                // and min 5, the warning appears and the form stays open with bChanged unchanged.
                if (Convert.ToDouble(utxtMax.Value.ToString()) < Convert.ToDouble(utxtMin.Value.ToString()))
                {
                    string isMessageToDisplay = _ResManager.GetString("String3", BLShared.CurrentUICulture);
                    string isCaptionText = _ResManager.GetString("String4", BLShared.CurrentUICulture);
                    MessageBox.Show(isMessageToDisplay, isCaptionText, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MaxValue = Convert.ToDouble(utxtMax.Value.ToString());
                    MinValue = Convert.ToDouble(utxtMin.Value.ToString());
                    bChanged = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "frmYValues", "Apply()");
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            Apply();
        }

        private void frmYValues_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape leaves MaxValue, MinValue and bChanged as they were.
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    Apply();
                }
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "frmYValues", "frmYValues_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        private void Max_ValueChanged(object sender, EventArgs e)
        {
            if (!bChanged)
            {
                // Makes the range symmetric around zero: a maximum of 2.5 sets the minimum to
                // -2.5. After Apply sets bChanged, further changes no longer mirror.
                utxtMin.Value = Convert.ToDouble(utxtMax.Value.ToString()) * -1;
            }
        }
    }
}
