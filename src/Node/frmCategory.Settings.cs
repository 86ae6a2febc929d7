/*
 * Validates and saves a measurement category for a chosen sensor, lays the form out for the
 * selected measurement mode and sensor group, and derives lubrication figures from bearing and
 * grease gun inputs. The category name shown in txtCategoryName is always _MeasNodeName +
 * _OutputBand + _Ext, and the mode, radio and band handlers each rewrite whichever of those three
 * parts they own before rebuilding it. _CurrentStatus is shared by every handler: edits set
 * ModifyInProgress, which makes frmCategory_FormClosing ask before closing, and Save sets
 * Completted just before it closes the form. The sample-rate and replenishment lists must be
 * filled before the handlers that bind them and select their first row. GetMaxNbShot and
 * GetStepNbShot read _GGOInGram and _CalculatedGreaseQtyInGram, and GetMaxGreaseQtyInGram clears
 * the latter when its inputs are incomplete.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Filters;
using UltraWave_Suite.GreaseGun;
using UltraWave_Suite.Measurement;


namespace UltraWave_Suite.Node
{
    public partial class frmCategory : Form
    {
        #region Function
        /// <summary>
        /// Runs the field checks in a fixed order and stops at the first one that fails, showing a
        /// localized warning and leaving the form open. Only when every check passes does it hand
        /// off to SaveCategory or UpdateCategory, chosen by _CurrentMode. If the mode is neither
        /// NewEntry nor EditEntry, nothing is saved and the form stays open.
        /// </summary>
        private void Save()
        {
            try
            {
                // A sensor row must be chosen first, because GetSoftID and every later check
                // depend on the selected sensor.
                if (ucSensorList.Value == null)
                {
                    MessageBox.Show(_ResManager.GetString("String4", BLShared.CurrentUICulture), 
                                    _ResManager.GetString("String5", BLShared.CurrentUICulture), 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Warning);
                    return;
                }

                // These extra checks apply to the lubrication sensor, SoftID 0x0222, and its 0x0322
                // and 0x0422 variants, whose save reads the same choices.
                if (GetSoftID() == "0x0222" || GetSoftID() == "0x0322" || GetSoftID() == "0x0422")
                {
                    // For these SoftIDs the grease type, grease gun and bearing are required,
                    // checked in that order, and the first one missing ends the save.
                    if (cmbGreaseType.Value == null)
                    {
                        MessageBox.Show(_ResManager.GetString("String84", BLShared.CurrentUICulture),
                                        _ResManager.GetString("String83", BLShared.CurrentUICulture),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        return;
                    }

                    if (cmbGreaseGunType.Value == null)
                    {
                        MessageBox.Show(_ResManager.GetString("String90", BLShared.CurrentUICulture),
                                        _ResManager.GetString("String89", BLShared.CurrentUICulture),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        return;
                    }

                    if (cmbBearing.Value == null)
                    {
                        // The resource text stores line breaks as a backslash followed by n, so
                        // Replace turns them into real newlines before display; the later messages
                        // do the same.
                        MessageBox.Show(_ResManager.GetString("String92", BLShared.CurrentUICulture).Replace("\\n", "\n"),
                                        _ResManager.GetString("String93", BLShared.CurrentUICulture),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        return;
                    }

                    // A gun whose half-stroke amount is null or zero is refused. FindGreaseGun is
                    // called twice here with the same id taken from the combo's DataValue.
                    if (GreaseGunBusinessLogic.FindGreaseGun(
                            Convert.ToInt32(cmbGreaseGunType.SelectedItem.DataValue)
                        ).AmountOfGreaseHalfStroke == null || GreaseGunBusinessLogic.FindGreaseGun(
                            Convert.ToInt32(cmbGreaseGunType.SelectedItem.DataValue)).AmountOfGreaseHalfStroke == 0.00)
                    {
                        MessageBox.Show(_ResManager.GetString("String88", BLShared.CurrentUICulture).Replace("\\n", "\n"),
                                        _ResManager.GetString("String87", BLShared.CurrentUICulture),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        return;
                    }

                    // The limit is _minimum_acquisition_time as stored by setAcquisitionTime. For
                    // example, a rotating speed of 30 gives a minimum of 14, so an acquisition
                    // time of 10 is refused. With no speed entered the minimum is 2.
                    if (Convert.ToInt32(txtAcquisitionTime.Value) < _minimum_acquisition_time)
                    {
                        MessageBox.Show(_ResManager.GetString("String97", BLShared.CurrentUICulture).Replace("\\n", "\n"),
                                        _ResManager.GetString("String96", BLShared.CurrentUICulture),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (_CurrentMode.Equals(BLShared.UIModes.NewEntry))
                {
                    // A false result from SaveCategory or UpdateCategory keeps the form open and
                    // leaves the status unchanged, so a later close still prompts if edits were
                    // pending.
                    if (SaveCategory())
                    {
                        // The status is set before Close so frmCategory_FormClosing, which only
                        // prompts while ModifyInProgress, does not ask about the changes that were
                        // just saved.
                        _CurrentStatus = BLShared.UIStatus.Completted;
                        this.Close();
                    }
                }
                else if (_CurrentMode.Equals(BLShared.UIModes.EditEntry))
                {
                    if (this.UpdateCategory())
                    {
                        _CurrentStatus = BLShared.UIStatus.Completted;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one raised inside SaveCategory or UpdateCategory, is
                // rethrown as SDTException carrying only the message and the form and method
                // labels given here.
                throw new SDTException(ex.Message, "frmCategory", "SaveCategory()");
            }
        }

        /// <summary>
        /// CheckGreaseGunOutput gates the save. When it returns false nothing is saved, and focus
        /// moves to the grease gun combo so the user can change the selection.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckGreaseGunOutput())
                {
                    Save();
                }
                else
                {
                    cmbGreaseGunType.Focus();
                }
            }
            catch (Exception ex)
            {
                throw new SDTException(ex.Message, "frmCategory", "SaveCategory()");
            }
        }
        #endregion

        #region Event

            /// <summary>
            /// An edit that leaves the box empty is turned into a null value, so code that tests
            /// Value for null treats a cleared interval as not set. The form is marked modified in
            /// either case.
            /// </summary>
            private void txtIntervel_ValueChanged(object sender, EventArgs e)
            {
                if (txtIntervel.Value != null && (txtIntervel.Value).ToString() == System.String.Empty)
                {
                    txtIntervel.Value = null;
                }

                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }

            /// <summary>
            /// Shared handler for controls that only need to flag unsaved changes, which later
            /// makes closing ask for confirmation.
            /// </summary>
            private void ValueChanged(object sender, EventArgs e)
            {
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }

            /// <summary>
            /// Escape closes through the normal closing path, so pending changes still raise the
            /// confirmation prompt. Enter calls Save directly, without the CheckGreaseGunOutput
            /// step that cmdSave_Click runs first.
            /// </summary>
            private void frmCategory_KeyDown(object sender, KeyEventArgs e)
            {
                
                try
                {
                    if (e.KeyCode == Keys.Escape)
                    {
                        this.Close();
                    }
                    else if (e.KeyCode == Keys.Enter)
                    {
                        Save();
                    }
                }
                catch (Exception ex)
                {
                    throw new SDTException(ex.Message, "frmCategory", "frmCategory_KeyDown(object sender, KeyEventArgs e)");
                }
            }

            /// <summary>
            /// Asks only while changes are pending. Answering No cancels the close, and Yes lets
            /// the form close without saving.
            /// </summary>
            private void frmCategory_FormClosing(object sender, FormClosingEventArgs e)
            {
                try
                {
                    if (_CurrentStatus == BLShared.UIStatus.ModifyInProgress)
                    {
                        if (MessageBox.Show(_ResManager.GetString("String6", BLShared.CurrentUICulture), 
                                            _ResManager.GetString("String7", BLShared.CurrentUICulture), 
                                            MessageBoxButtons.YesNo, 
                                            MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            e.Cancel = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new SDTException(ex.Message, "frmCategory", "frmCategory_FormClosing(object sender, FormClosingEventArgs e)");
                }
            }

            #endregion

            #region Method

            /// <summary>
            /// Picks the list behind ucSamplerateList from the sensor's group and SoftID, binding
            /// each row's Value and showing its DisplayName. Accelerometer SoftIDs outside the four
            /// listed, Ultrasound_Extended sensors that are neither dynamic heterodyned nor raw,
            /// and any other group keep the current data source. The expandable group box is hidden
            /// in every case.
            /// </summary>
            private void ShowDynamicSurveySettings(Sensor.Sensor selectedSensor)
            {     
                ucSamplerateList.ValueMember = "Value";
                ucSamplerateList.DisplayMember = "DisplayName";

                if (selectedSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended ||
                    selectedSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                {
                    if (selectedSensor.SoftID == "0x0C01" || selectedSensor.SoftID == "0x0E01")
                    {
                        ucSamplerateList.DataSource = _samplerateList_accelero_10_1K;
                    } else if (selectedSensor.SoftID == "0x0C02" || selectedSensor.SoftID == "0x0E02") {
                        ucSamplerateList.DataSource = _samplerateList_accelero_10_10K;
                    }
                }
                else if (selectedSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                {
                    // Heterodyned is tested first, so a sensor flagged as both heterodyned and raw
                    // gets the heterodyned list.
                    if (selectedSensor.IsDynamicHeterodyned)
                    {
                        ucSamplerateList.DataSource = _samplerateList_US_Het;
                    }
                    else if (selectedSensor.IsDynamicRaw)
                    {
                        ucSamplerateList.DataSource = _samplerateList_US_Raw;
                    }
                }
                else if (selectedSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    ucSamplerateList.DataSource = _samplerateList_US_Het;
                }

                ultraExpandableGroupBox1.Visible = false;
            }
        
        /// <summary>
        /// Each loader appends one Samplerate, a numeric value with its display text, to its list.
        /// ucMode_ValueChanged and ucOutputBandAccelero_ValueChanged select Rows[0] of the bound
        /// list, so the list needs an entry before those handlers run.
        /// </summary>
        private void LoadSamplerateList_accelero_10_1K() {
            _samplerateList_accelero_10_1K.Add(
                new Samplerate(8, "8K")
            );
        }

        private void LoadSamplerateList_accelero_10_10K()
        {
            _samplerateList_accelero_10_10K.Add(
                new Samplerate(32, "32K")
            );
        }

        private void LoadSamplerateList_US_Het()
        {
            _samplerateList_US_Het.Add(new Samplerate(8, "8K"));
        }

        private void LoadSamplerateList_US_Raw()
        {
            _samplerateList_US_Raw.Add(new Samplerate(128, "128K"));
        }

        /// <summary>
        /// Resets _OutputBand on every call so an earlier band never carries into the name. With no
        /// selection it returns early, without marking the form modified. Only Accelerometer_Basic
        /// sensors contribute band text. For every other group _OutputBand stays empty, and because
        /// the name is rebuilt only when node name, band and extension are all non-empty, the name
        /// is then left as it was.
        /// </summary>
        private void ucOutputBand_ValueChanged(object sender, EventArgs e)
        {
            _OutputBand = string.Empty;
            if (ucOutputBand.SelectedIndex < 0)
            {
                return;
            }
            if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) {
                    _OutputBand = (ucOutputBandAccelero.Items[ucOutputBandAccelero.SelectedIndex].DataValue).
                                                                ToString();
            } else {
                _OutputBand = "";
            }
            

            if (_MeasNodeName != string.Empty && _OutputBand != string.Empty && _Ext != string.Empty)
            {
                txtCategoryName.Text = _MeasNodeName + _OutputBand + _Ext;
            }
            _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Runs on both check and uncheck, but only the checked side acts. Choosing heterodyned
        /// disables the raw option until ucMode_ValueChanged enables it again. The extension
        /// depends on whether ucMode is Static. For Ultrasound_Basic, the band list is rebound to
        /// GetFilterListUltrasound(true) before the first band is selected. The form is marked
        /// modified in all cases.
        /// </summary>
        private void radHet_CheckedChanged(object sender, EventArgs e)
        {
            if (radHet.Checked)
            {
                radRaw.Checked = false;
                radRaw.Enabled = false;
                radHet.Enabled = true;
                if ((MeasurementMode)ucMode.Value == MeasurementMode.Static)
                {
                    _Ext = "(ST-Ht)";
                }
                else
                {
                    _Ext = "(DY-Ht)";

                }
                if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    FilterBusinessLogic ftl = new FilterBusinessLogic();
                    ucOutputBand.Clear();
                    ucOutputBand.ValueMember = "p_FilterOrder";
                    ucOutputBand.DisplayMember = "p_FilterName";
                    ucOutputBand.DataSource = ftl.GetFilterListUltrasound(true);
                }
                // Selecting index 0 can raise ucOutputBand_ValueChanged, which recomputes
                // _OutputBand before the name is rebuilt on the next line.
                ucOutputBand.SelectedIndex = 0;
                txtCategoryName.Text = _MeasNodeName + _OutputBand + _Ext;
            }
            _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Mirrors radHet_CheckedChanged: checking raw disables the heterodyned option, sets the
        /// raw extension for Static or dynamic mode, and for Ultrasound_Basic rebinds the band list
        /// with GetFilterListUltrasound(false).
        /// </summary>
        private void radRaw_CheckedChanged(object sender, EventArgs e)
        {
            if (radRaw.Checked)
            {
                radHet.Checked = false;
                radHet.Enabled = false;
                radRaw.Enabled = true;
                if ((MeasurementMode)ucMode.Value == MeasurementMode.Static)
                {
                    _Ext = "(ST-Rw)";
                }
                else
                {
                    _Ext = "(DY-Rw)";
                }
                
                if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    FilterBusinessLogic ftl = new FilterBusinessLogic();
                    ucOutputBand.Clear();
                    ucOutputBand.ValueMember = "p_FilterOrder";
                    ucOutputBand.DisplayMember = "p_FilterName";
                    ucOutputBand.DataSource = ftl.GetFilterListUltrasound(false);
                }
                ucOutputBand.SelectedIndex = 0;
                txtCategoryName.Text = _MeasNodeName + _OutputBand + _Ext;
            }
            _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Reconfigures the form for the selected mode: which of raw or heterodyned is allowed,
        /// which lubrication or RMS time panels show, the name extension, the RMS time default, the
        /// sample-rate list and finally the window height. Unlike the radio handlers, it takes the
        /// extension from the sensor's own flags.
        /// </summary>
        private void ucMode_ValueChanged(object sender, EventArgs e)
        {
            // With no sensor chosen (every row disabled or hidden) there is nothing to lay out;
            // Save refuses that state with its own message.
            if (ucSensorList.Value == null)
                return;

            if ((MeasurementMode)ucMode.Value == MeasurementMode.Static)
            {
                // In Static mode the RMS time minimum is 1, but only the three Basic groups reset
                // its value to 1; dynamic mode sets it to 3.
                txtTimeRMS.MinValue = 1;
                _Sensor = _SensorManager.RetrieveSensor(GetSoftID());

                // Only the Basic groups get a raw or heterodyned setting: raw for
                // Accelerometer_Basic and heterodyned for the others. Any other group is forced to
                // heterodyned with an empty extension, so its name becomes node name plus band
                // only.
                if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                    _Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                    _Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        // Setting Checked can raise the radio handlers, which write their own
                        // extension. The _Ext assignment further down runs after them and so wins,
                        // taking its value from IsStaticHeterodyned rather than from the radio
                        // choice.
                        radRaw.Checked = true;
                        radRaw.Enabled = true;
                        radHet.Enabled = false;

                    }
                    else
                    {
                        radHet.Checked = true;
                        radHet.Enabled = true;
                        radRaw.Enabled = false;
                    }

                    _Sensor = _SensorManager.RetrieveSensor(GetSoftID());
                    // Lubrication sensors swap the RMS time panel for the grease, bearing and
                    // calculated-info panels. The visibility set here drives the height
                    // calculation at the end of the method.
                    if (_Sensor.IsLubeSense)
                    {
                        panelGreaseType.Visible = true;
                        panelGreaseGun.Visible = true;
                        panelBearing.Visible = true;
                        panelCalculatedInfos.Visible = true;
                        panelTimeRMS.Visible = false;
                    }
                    else
                    {
                        panelGreaseType.Visible = false;
                        panelGreaseGun.Visible = false;
                        panelBearing.Visible = false;
                        panelCalculatedInfos.Visible = false;
                        panelTimeRMS.Visible = true;
                    }
                    
                    if (_Sensor.IsStaticHeterodyned)
                    {
                        _Ext = "(ST-Ht)";
                    }
                    else
                    {
                        _Ext = "(ST-Rw)";
                    }
                    txtTimeRMS.Value = 1;                    
                }
                else
                {
                    radHet.Checked = true;
                    radHet.Enabled = true;
                    radRaw.Enabled = false;
                    _Ext = string.Empty;
                } 
            }
            else
            {
                // Dynamic mode decides raw or heterodyned by comparing the SensorGroupType cell of
                // the selected grid row as text, not from _Sensor, which is fetched afterwards.
                if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString()
                    ==
                    SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString())
                {
                    radRaw.Checked = true;
                    radRaw.Enabled = true;
                    radHet.Enabled = false;

                }
                else
                {
                    radHet.Checked = true;
                    radHet.Enabled = true;
                    radRaw.Enabled = false;
                }

                _Sensor = _SensorManager.RetrieveSensor(GetSoftID());
                if (_Sensor.IsLubeSense)
                {
                    panelGreaseType.Visible = true;
                    panelGreaseGun.Visible = true;
                    panelBearing.Visible = true;
                    panelCalculatedInfos.Visible = true;
                    panelTimeRMS.Visible = false;
                }
                else
                {
                    panelGreaseType.Visible = false;
                    panelGreaseGun.Visible = false;
                    panelBearing.Visible = false;
                    panelCalculatedInfos.Visible = false;
                    panelTimeRMS.Visible = true;
                }

                // The dynamic extension comes from IsDynamicHeterodyned, and any sensor not
                // flagged heterodyned is labelled raw.
                if (_Sensor.IsDynamicHeterodyned)
                {
                    _Ext = "(DY-Ht)";
                }
                else
                {
                    _Ext = "(DY-Rw)";
                }

                txtTimeRMS.MinValue = 1;
                txtTimeRMS.Value = 3;

            }

            // The sensor is fetched again so the sample-rate choice uses the current SoftID
            // whichever branch ran. For Basic groups the first sample-rate row is then selected,
            // so the chosen list must hold at least one row.
            _Sensor = _SensorManager.RetrieveSensor(GetSoftID());
            ShowDynamicSurveySettings(_Sensor);
            if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                _Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                _Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
            {
                ucSamplerateList.Rows[0].Selected = true;
            }

            txtCategoryName.Text = _MeasNodeName + _OutputBand + _Ext;
            _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            
            // Heights of hidden panels are summed and subtracted from the stored original heights
            // of both the form and the survey group box. Each call therefore starts from the same
            // base, and repeated mode changes do not keep shrinking the window. For example, a
            // sensor that is not for lubrication hides panelBearing, which removes the bearing and
            // calculated-info heights, plus the emissivity height if that panel is hidden. A
            // lubrication sensor hides panelTimeRMS instead. This method never changes
            // panelEmissivity's visibility.
            int panelHeight = 0;
            if (!panelTimeRMS.Visible)
            {
                panelHeight += this.panelTimeRMS.Height;
            }
            if (!panelEmissivity.Visible)
            {
                panelHeight += this.panelEmissivity.Height;
            }
            if (!panelBearing.Visible)
            {
                panelHeight += this.panelBearing.Height + this.panelCalculatedInfos.Height;
            }

            this.Height = _OriginalHeight - panelHeight;
            this.groupBoxSurveySettings.Height = _OriginalGrpSurveyHeight - panelHeight;
        }

        /// <summary>
        /// _OutputBand is emptied and never filled here, so the name built below is node name plus
        /// extension only. For Accelerometer_Basic the node name is replaced by the sensor's name,
        /// and the sample-rate list is refreshed with its first row selected. An empty selection
        /// returns before the form is marked modified.
        /// </summary>
        private void ucOutputBandAccelero_ValueChanged(object sender, EventArgs e)
        {
            _OutputBand = string.Empty;
            _OutputBand = "";
            if (ucOutputBandAccelero.SelectedIndex < 0)
            {
                return;
            }

            if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString()
            ==
            SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString())
            {
                _Sensor = _SensorManager.RetrieveSensor(GetSoftID());
                _MeasNodeName = _Sensor.SensorName;
                ShowDynamicSurveySettings(_Sensor);
                ucSamplerateList.Rows[0].Selected = true;
            }

            if (_MeasNodeName != string.Empty && _Ext != string.Empty)
            {
                txtCategoryName.Text = _MeasNodeName + "" + _Ext;
            }
            _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Maps the sensor's SoftID to the name of an image resource, with the case comments
        /// grouping IDs that share one picture across serial-number ranges. Any ID not listed falls
        /// back to the generic image.
        /// </summary>
        private void LoadSensorPic(Sensor.Sensor selectedSensor)
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager("UltraWave_Suite.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            String picName = String.Empty;

            switch (selectedSensor.SoftID)
            {
                // Ultrasonic Sherlog (0.2-0.9MHz)
                case "0x020A": // SN range 0
                case "0x030A": // SN range 1
                case "0x040A": // SN range 2
                    picName = "intSensorUS";
                    break;
                //Ultrasonic Sherlog
                case "0x0208": // SN range 0
                case "0x0308": // SN range 1
                case "0x0408": // SN range 2
                    picName = "extSensorSherlog";
                    break;
                //Ultrasonic FlexID 2
                case "0x0220":
                case "0x0320":
                case "0x0420":
                    picName = "extSensorFlexID2";
                    break;
                //Ultrasonic parabolic
                case "0x020B": // SN range 0
                case "0x030B": // SN range 1
                    picName = "extSensorPara";
                    break;
                //Ultrasonic parabolic Dish2
                case "0x0211": // SN range 0
                case "0x0311": // SN range 1
                case "0x0411": // SN range 2
                    picName = "extSensorParaDish2";
                    break;
                //Ultrasonic closed 0.2-0.9MHz(1.8)
                case "0x0203": // SN range 0
                case "0x0303": // SN range 1
                case "0x0403": // SN range 2
                    picName = "extSensorClosed18";
                    break;
                //Ultrasonic closed 0.2-1.4MHz(0.8)
                case "0x0202": // SN range 0
                case "0x0302": // SN range 1
                case "0x0402": // SN range 2
                    picName = "extSensorClosed08";
                    break;
                //Ultrasonic open 10mm
                case "0x0204": // SN range 0
                case "0x0304": // SN range 1
                case "0x0404": // SN range 2
                    picName = "extSensorOpen10mm";
                    break;
                //Ultrasonic open 16mm
                case "0x0205": // SN range 0
                case "0x0305": // SN range 1
                case "0x0405": // SN range 2
                    picName = "extSensorOpen16mm";
                    break;
                //Ultrasonic Cable
                case "0x0201": // SN range 0
                case "0x0301": // SN range 1
                case "0x0401": // SN range 2
                    picName = "newextSensorCableLemoBnc";
                    break;


                //Ultrasonic Needle
                case "0x0219": // SN range 0: 1-10 (May-Jun 2018)
                case "0x0229": // SN range 0: 11-20 (May-Jun 2018)
                case "0x0239": // SN range 0: 21-30 (May-Jun 2018)
                case "0x0319": // SN range 1: 1-10 (May-Jun 2018)
                case "0x0329": // SN range 1: 11-20 (May-Jun 2018)
                case "0x0339": // SN range 1: 21-30 (May-Jun 2018)
                    picName = "extSensNeedle";
                    break;

                //Ultrasonic RS1 Needle
                case "0x020C": // SN range 0
                case "0x030C": // SN range 1
                case "0x040C": // SN range 2
                case "0x020E": // SN range 0
                case "0x030E": // SN range 1
                case "0x040E": // SN range 2
                case "0x020F": // SN range 0
                case "0x030F": // SN range 1
                case "0x040F": // SN range 2
                case "0x0210": // SN range 0
                case "0x0310": // SN range 1
                case "0x0410": // SN range 2
                case "0x0214": // SN range 0
                case "0x0314": // SN range 1
                case "0x0414": // SN range 2
                case "0x0215": // SN range 0
                case "0x0315": // SN range 1
                case "0x0415": // SN range 2
                case "0x0216": // SN range 0
                case "0x0316": // SN range 1
                case "0x0416": // SN range 2
                case "0x0217": // SN range 0
                case "0x0317": // SN range 1
                case "0x0417": // SN range 2
                    picName = "extSensRS1Needle";
                    break;
                //Ultrasonic RS1 Threaded
                case "0x0221": // SN range 0
                case "0x0321": // SN range 1
                case "0x0421": // SN range 2
                case "0x020D": // SN range 0
                case "0x030D": // SN range 1
                case "0x040D": // SN range 2
                    picName = "extSensorRS1Threaded";
                    break;
                //lubesense
                case "0x0222": // SN range 0
                case "0x0322": // SN range 1
                case "0x0422": // SN range 2
                    picName = "extSensorLUBEsense1";
                    break;
                //accelerometer
                case "0x0C01": // SN range 0
                case "0x0E01": // SN range 1
                case "0x0C02": // SN range 0
                case "0x0E02": // SN range 1
                    picName = "accelerometer";
                    break;
                //Vhf Cable
                case "0x0801":
                    picName = "extSensorRPM";
                    break;
                case "0x0802":
                    picName = "intSensorRPM";
                    break;
                //Temperature Noncontacting
                case "0x0902":
                    picName = "extSensorPyro";
                    break;
                case "0x0903":
                    picName = "intSensorPyro";
                    break;
                case "0x0B01":
                    picName = "generic";
                    break;
                //MFL SENSOR LOW
                case "0x0A01": // SN range 0
                case "0x0A02": // SN range 1
                case "0x0A03": // SN range 2
                    picName = "extSensorMflLowPres";
                    break;
                //MFL SENSOR HIGH
                case "0x0A04": // SN range 0
                case "0x0A05": // SN range 1
                    picName = "extSensorMflHighPres";
                    break;
                //ENCODER
                case "0x0601":
                    picName = "extSensordBA";
                    break;
                // Temperature thermocouple
                case "0x0901":
                    picName = "extSensorThermocoupleIF";
                    break;
                default:
                    picName = "generic";
                    break;
            }

            // The image is looked up by name in the assembly's Properties.Resources.
            // ResourceManager.GetObject returns null for a name it does not hold; the picture box
            // then shows nothing while the panel stays visible.
            if (picName != System.String.Empty)
            {
                Image img = (Image)resources.GetObject(picName);
                sensorPictureBox.Image = img;
                panel5.Visible = true;
            }else {
                sensorPictureBox.Image = null;
                panel5.Visible = false;
            }
        }

        /// <summary>
        /// Offers two replenishment choices, labelled from resources: id 0 with factor 0.005 and id
        /// 1 with factor 0.002. The first one is selected. The combo is cleared, and the entries
        /// are appended to _replenishmentList. GetMaxGreaseQtyInGram multiplies the bearing
        /// dimensions by the selected factor.
        /// </summary>
        private void LoadReplenishment()
        {
            ucReplenishment.Clear();
            _replenishmentList.Add(new Replenishment(0, 0.005, _ResManager.GetString("String103", BLShared.CurrentUICulture)));
            _replenishmentList.Add(new Replenishment(1, 0.002, _ResManager.GetString("String104", BLShared.CurrentUICulture)));

            ucReplenishment.DisplayMember = "DisplayName";
            ucReplenishment.ValueMember = "id";
            ucReplenishment.DataSource = _replenishmentList;
            ucReplenishment.SelectedIndex = 0;
        }

        /// <summary>
        /// Selects a stored replenishment by its id, since the ValueMember is id. A null id keeps
        /// the current selection, which after LoadReplenishment is the first entry.
        /// </summary>
        private void SetReplenishment(int? _replenishment)
        {
            if (_replenishment != null)
            {
                ucReplenishment.Value = _replenishment;
            }
            
        }

        /// <summary>
        /// Returns the selected gun's half-stroke amount passed through ConvertGreaseValue with
        /// false, or null when no gun is selected. GetGreaseGunOutputInGram returns the same amount
        /// without conversion.
        /// </summary>
        private double? GetGreaseGunOutput()
        {
            if (cmbGreaseGunType.SelectedItem != null && cmbGreaseGunType.SelectedItem.DataValue != null)
                return MeasurementBusinessLogic.ConvertGreaseValue(Convert.ToDouble(GreaseGunBusinessLogic.FindGreaseGun(
                            Convert.ToInt32(cmbGreaseGunType.SelectedItem.DataValue)
                        ).AmountOfGreaseHalfStroke), false);
            return null;
        }

        private double? GetGreaseGunOutputInGram()
        {
            if (cmbGreaseGunType.SelectedItem != null && cmbGreaseGunType.SelectedItem.DataValue != null)
                return Convert.ToDouble(GreaseGunBusinessLogic.FindGreaseGun(
                            Convert.ToInt32(cmbGreaseGunType.SelectedItem.DataValue)
                        ).AmountOfGreaseHalfStroke);
            return null;
        }

        /// <summary>
        /// Needs a bearing, a positive _GGOInGram, an outer diameter and a width. Otherwise it
        /// clears _CalculatedGreaseQtyInGram and returns null. The quantity is outer diameter times
        /// width times the replenishment factor, floored to a whole number of strokes and then
        /// floored back to a whole quantity, with each step raised to at least 1. Example: OD 100,
        /// width 20 and factor 0.005 give 10. At 0.6 per stroke that is 16.67, floored to 16
        /// strokes, and 16 × 0.6 = 9.6, floored to 9.
        /// </summary>
        private int? GetMaxGreaseQtyInGram()
        {
            if (cmbBearing.Value != null && _GGOInGram != null && Convert.ToDouble(_GGOInGram) > 0.0 && txtBearingOuterDiameter.Value != null && txtBearingWidth.Value != null)
            {
                int tmp = 0;
                Replenishment rep = (Replenishment)ucReplenishment.SelectedItem.ListObject; 
                tmp = (int)Math.Floor(GetBearingODInmm() * GetBearingWithInmm() * rep.Value / Convert.ToDouble(_GGOInGram));

                if (tmp == 0)
                    tmp = 1;

                tmp = (int)Math.Floor(tmp * Convert.ToDouble(_GGOInGram));

                if (tmp == 0)
                    tmp = 1;

                // Console trace only; it does not affect the returned value.
                Console.WriteLine(String.Format(" GGO: {0}. Qty: {1}", _GGOInGram, tmp));

                return tmp;
            }
            _CalculatedGreaseQtyInGram = null;
            return null;
        }

        private double GetGreaseQtyInGram()
        {
            return MeasurementBusinessLogic.ConvertGreaseValue(Convert.ToDouble(txtGreaseQty.Value), true);
        }

        private double GetBearingODInmm()
        {
            return MeasurementBusinessLogic.ConvertBearingValue(Convert.ToDouble(txtBearingOuterDiameter.Value), true);
        }

        private double GetBearingIDInmm()
        {
            return MeasurementBusinessLogic.ConvertBearingValue(Convert.ToDouble(txtBearingID.Value), true);
        }

        private double GetBearingWithInmm()
        {
            return MeasurementBusinessLogic.ConvertBearingValue(Convert.ToDouble(txtBearingWidth.Value), true);
        }

        /// <summary>
        /// Divides the calculated quantity by the per-stroke output and rounds to the nearest
        /// integer, for example 9 / 0.6 = 15. Math.Round's default rounds halves to even, so 2.5
        /// becomes 2. Returns null when either value is missing or the output is not positive.
        /// </summary>
        private int? GetMaxNbShot()
        {
            if (_GGOInGram != null && _CalculatedGreaseQtyInGram != null && Convert.ToDouble(_GGOInGram) > 0.0)
            {
                int maxNbShot = Convert.ToInt32(Math.Round(Convert.ToDouble(_CalculatedGreaseQtyInGram) /  Convert.ToDouble(_GGOInGram)));
                return maxNbShot;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the two entries of the acquisition-time combo: a minimum shown in red and a
        /// recommended value in green. Without a rotating speed these are 2 and 4. With a speed,
        /// the minimum is 60 divided by the speed, times 7, truncated, and the recommendation comes
        /// from the speed bands below. The minimum is then kept at no less than 2 and no more than
        /// the recommendation.
        /// </summary>
        private void setAcquisitionTime()
        {
            List<AcquisitionTime> list = new List<AcquisitionTime>();
            _recommended_acquisition_time = 4;
            _minimum_acquisition_time = 2;

            if (txtBearingRotatingSpeed.Value != null)
            {
                int speed = Convert.ToInt32(txtBearingRotatingSpeed.Value);
                double diviseur = ((60.0 / speed) * 7);

                // Examples: speed 30 gives 14 with a recommendation of 45, kept as is. Speed 5
                // gives 84 against a recommendation of 80, so the minimum becomes 80. Speed 3000
                // gives 0.14, which truncates to 0 and is raised to 2.
                _minimum_acquisition_time = (int)diviseur;
                
                if (speed <= 9) // recommended calculation for speed 1-9
                {
                    _recommended_acquisition_time = 80;
                }
                else if (speed <= 24) // recommended calculation for speed 10-24 ...
                {
                    _recommended_acquisition_time = 60;
                }
                else if (speed <= 49)
                {
                    _recommended_acquisition_time = 45;
                }
                else if (speed <= 74)
                {
                    _recommended_acquisition_time = 35;
                }
                else if (speed <= 99)
                {
                    _recommended_acquisition_time = 25;
                }
                else if (speed <= 249)
                {
                    _recommended_acquisition_time = 20;
                }
                else if (speed <= 499)
                {
                    _recommended_acquisition_time = 15;
                }
                else if (speed <= 749)
                {
                    _recommended_acquisition_time = 12;
                }
                else if (speed <= 999)
                {
                    _recommended_acquisition_time = 9;
                }
                else if (speed <= 1499)
                {
                    _recommended_acquisition_time = 7;
                }
                else if (speed <= 1999)
                {
                    _recommended_acquisition_time = 6;
                }
                else if (speed <= 3000)
                {
                    _recommended_acquisition_time = 5;
                }
                else
                {
                    _recommended_acquisition_time = 4;
                }
               
                if (_minimum_acquisition_time < 2) {
                    _minimum_acquisition_time = 2;
                }

                if (_minimum_acquisition_time > _recommended_acquisition_time) {
                    _minimum_acquisition_time = _recommended_acquisition_time;
                }
            }

            list.Add(new AcquisitionTime(_ResManager.GetString("String94", BLShared.CurrentUICulture), _minimum_acquisition_time, Color.Red));
            list.Add(new AcquisitionTime(_ResManager.GetString("String95", BLShared.CurrentUICulture), _recommended_acquisition_time, Color.Green));

            // A new BindingList replaces the previous binding on every call, so the combo shows
            // only the two values just computed.
            bindingList = new BindingList<AcquisitionTime>(list);

            cbAcquisitionTime.DataSource = bindingList;
            cbAcquisitionTime.DisplayMember = "DisplayName";
            cbAcquisitionTime.ValueMember = "Value";            
        }

        /// <summary>
        /// Maps the value from GetSpeed to a time. Below 46000 it returns 18, and each further band
        /// of 6000 returns 2 less, down to 8 for values up to and including 76000. Above 76000, or
        /// when GetSpeed returns null, it returns 7. Example: a mean diameter of 75 at 800 gives
        /// 60000, which falls in the band below 64000 and returns 12.
        /// </summary>
        private int GetChurningTime()
        {
            int? Speed = GetSpeed();
            if (Speed != null)
            {
                if (Speed < 46000)
                {
                    return 18;
                }
                else if (Speed < 52000)
                {
                    return 16;
                }
                else if (Speed < 58000)
                {
                    return 14;
                }
                else if (Speed < 64000)
                {
                    return 12;
                }
                else if (Speed < 70000)
                {
                    return 10;
                }
                else if (Speed <= 76000)
                {
                    return 8;
                }
            }

            return 7;
        }

        /// <summary>
        /// Step 1 takes 0.25, step 2 takes 0.15 and any other step 0.1, divides that by the
        /// per-stroke output, and multiplies by the calculated quantity. The result is floored and
        /// never drops below 1. With a quantity of 9 and an output of 0.6: step 1 gives 3.75 → 3,
        /// step 2 gives 2.25 → 2, and step 3 gives 1.5 → 1. Missing or non-positive inputs return
        /// 1.
        /// </summary>
        private int GetStepNbShot(int step)
        {
            int result = 1;
            double denumerator = 1.0;
            if (_GGOInGram != null && _CalculatedGreaseQtyInGram != null && Convert.ToDouble(_GGOInGram) > 0.0)
            {
                if (step == 1) {
                    denumerator = 0.25 / Convert.ToDouble(_GGOInGram);
                } else if (step == 2) {
                    denumerator = 0.15 / Convert.ToDouble(_GGOInGram);
                } else {
                    denumerator = 0.1 / Convert.ToDouble(_GGOInGram);
                }
                
                result = (int)Math.Floor(Convert.ToDouble(_CalculatedGreaseQtyInGram) * denumerator);

                if (result < 1)
                    result = 1;
            }

            return result;
        }

        /// <summary>
        /// Multiplies the mean of the converted outer and inner diameters by the rotating speed and
        /// floors the double result to int. Returns null if any of the three boxes is empty.
        /// Example: 100 and 50 give 75, and at 800 that is 60000.
        /// </summary>
        private int? GetSpeed()
        {
            if (txtBearingOuterDiameter.Value != null && txtBearingID.Value != null && txtBearingRotatingSpeed.Value != null)
            {
                int result = (int)Math.Floor(((GetBearingODInmm() + GetBearingIDInmm()) / 2) * Convert.ToInt32(txtBearingRotatingSpeed.Value));
                Console.WriteLine("Speed: " + result);
                return result;
            } else {
                return null;
            }
        }
        #endregion

    }
}
