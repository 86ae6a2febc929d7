/*
 * A dialog for choosing which readings trends show. It fills the event list, shows the limit
 * stored through MesParaBusinessLogic, and enables only the input of the chosen kind. On OK it
 * checks the input and saves the choice. CurrentStatus tells the caller whether the choice was
 * saved.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Event;

namespace UltraWave_Suite.MeasurementParameter
{
    /// <summary>
    /// The measurement parameters: all readings, the most recent N, a date range or the readings
    /// after an event. Shows the limit in force and saves the one chosen.
    /// </summary>
    public partial class frmMesParameter : Form
    {
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.MeasurementParameter.MesParaStrings", Assembly.GetExecutingAssembly());
        private MesParaBusinessLogic _MesParaBL = new MesParaBusinessLogic();

        public frmMesParameter()
        {
            InitializeComponent();
            // The status stays None on Cancel or when closed otherwise, and only a save on OK
            // changes it.
            CurrentStatus = BLShared.UIStatus.None;

            // Each item's value is the event id and its text is the date in the PC culture plus
            // the description. The items must exist before the From_Event case below selects one
            // by id.
            foreach (Event.Event vEvent in new EventBusinessLogic().RetrieveAllEvents())
                cmbEvents.Items.Add(vEvent.EventID, vEvent.EventDateTime.ToString("g", BLShared.PCCulture) + " " + vEvent.EventDescriptionToDisplay);

            string value;
            switch (_MesParaBL.RetrieveMeasurementLimit(out value))
            {
                case MesParaBusinessLogic.MeasurementLimits.Most_Recent:
                    int recent;
                    // A stored count that is not a number or is outside 1..100000 is ignored, and
                    // the field keeps its default of 10. Assigning such a value would make
                    // NumericUpDown throw.
                    if (int.TryParse(value, out recent) && recent >= numRecent.Minimum && recent <= numRecent.Maximum)
                        numRecent.Value = recent;
                    rbRecent.Checked = true;
                    break;
                case MesParaBusinessLogic.MeasurementLimits.Date_Range:
                    // The value must be two invariant "dd/MMM/yyyy HH:mm:ss" dates joined by a
                    // comma; otherwise ParseExact throws here in the constructor.
                    DateTime[] range = MesParaBusinessLogic.ParseDateRange(value);
                    dtpFrom.Value = range[0];
                    dtpTo.Value = range[1];
                    rbDateRange.Checked = true;
                    break;
                case MesParaBusinessLogic.MeasurementLimits.From_Event:
                    cmbEvents.Value = Convert.ToInt32(value);
                    rbFromEvent.Checked = true;
                    break;
                default:
                    rbAll.Checked = true;
                    break;
            }
            // Sets the enabled state of the inputs for the restored choice directly, so it does
            // not depend on which CheckedChanged events fired while loading.
            rbLimit_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Completted once the limit chosen is saved.
        /// </summary>
        public BLShared.UIStatus CurrentStatus { get; private set; }

        /// <summary>
        /// Only the input of the kind chosen can be edited.
        /// </summary>
        private void rbLimit_CheckedChanged(object sender, EventArgs e)
        {
            numRecent.Enabled = rbRecent.Checked;
            dtpFrom.Enabled = dtpTo.Enabled = rbDateRange.Checked;
            cmbEvents.Enabled = rbFromEvent.Checked;
        }

        /// <summary>
        /// Saves the limit chosen; a date range ending before it starts or no event chosen is
        /// refused and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                errMesParameter.Clear();
                // All is saved with an empty value, and SaveMeasurementLimit stores "1" for it.
                MesParaBusinessLogic.MeasurementLimits limit = MesParaBusinessLogic.MeasurementLimits.All;
                string value = string.Empty;
                if (rbRecent.Checked)
                {
                    limit = MesParaBusinessLogic.MeasurementLimits.Most_Recent;
                    value = Convert.ToInt32(numRecent.Value).ToString();
                }
                else if (rbDateRange.Checked)
                {
                    // Only the dates are compared, so a range of a single day is accepted. Both
                    // ends are saved at midnight, e.g. 5th to 5th becomes two dates at 00:00:00.
                    if (dtpFrom.Value.Date > dtpTo.Value.Date)
                    {
                        errMesParameter.SetError(dtpTo, _ResManager.GetString("String3", BLShared.CurrentUICulture));
                        return;
                    }
                    limit = MesParaBusinessLogic.MeasurementLimits.Date_Range;
                    value = MesParaBusinessLogic.DateRangeValue(dtpFrom.Value.Date, dtpTo.Value.Date);
                }
                else if (rbFromEvent.Checked)
                {
                    if (cmbEvents.Value == null)
                    {
                        errMesParameter.SetError(cmbEvents, _ResManager.GetString("String4", BLShared.CurrentUICulture));
                        return;
                    }
                    limit = MesParaBusinessLogic.MeasurementLimits.From_Event;
                    value = cmbEvents.Value.ToString();
                }

                // The return value of SaveMeasurementLimit decides the status, and the dialog
                // closes either way.
                if (_MesParaBL.SaveMeasurementLimit(limit, value))
                    CurrentStatus = BLShared.UIStatus.Completted;
                Close();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as SDTException carrying the message, the form name and
                // the method name.
                throw new SDTException(ex.Message, "frmMesParameter", "btnOK_Click(object sender, EventArgs e)");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
