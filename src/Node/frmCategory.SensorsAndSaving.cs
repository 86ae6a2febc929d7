/*
 * Fills the category form's sensor list, reconfigures the form when a sensor is chosen, derives
 * the soft ID to store, and creates or updates a category node. LoadSensorList binds basic or
 * extended sensor views, disables and reorders rows by the current user's ownership, hides some
 * rows and selects the first usable one. While it runs, the _RelodSensors flag keeps
 * ucSensorList_ValueChanged idle. ucSensorList_ValueChanged resets the mode and heterodyne/raw
 * choice, retrieves the sensor for the soft ID from GetSoftID, shows the panels for its group and
 * resizes the form. SaveCategory and UpdateCategory read the same controls into nullable values,
 * call GetSoftID again and pass everything to _NodeManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using Infragistics.Win.UltraWinGrid;
using UltraWave_Suite.Views.Sensor;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Filters;

namespace UltraWave_Suite.Node
{
    public partial class frmCategory : Form
    {
        /// <summary>
        /// load sensor model when click on didactic mode 
        /// or acclerometer mode 
        /// </summary>
        /// <param name="IsExtended"></param>
        private void LoadSensorList(bool IsExtended, bool IsRaw)
        {
            // if reload is in progress do not validate.
            _RelodSensors = true;
            // The flag set just above makes ucSensorList_ValueChanged return at once, so rebinding
            // the grid and moving rows below do not retrieve sensors or reshape the form for rows
            // passing through. It is cleared only just before the final selection.
            List<SensorView> ListOfSensors = new List<SensorView>();
            UltraWave_Suite.Login.LoginUserManager _loginUserManager = new UltraWave_Suite.Login.LoginUserManager();
            List<String> _userOwnedBasicSensorSoftID = new List<String>();

            // IsExtended picks the extended views, with IsRaw passed through to the retrieval, and
            // the extended owned list; otherwise the basic views and the basic owned list are
            // used.
            if (IsExtended)
            {
                ListOfSensors = _SensorManager.RetrieveExtendedSensorViews(IsRaw);
                _userOwnedBasicSensorSoftID = _loginUserManager.UserOwnedExtendedSensorSoftIDs(BLShared.CurrentUser.UserID.Value);

                // The two soft IDs are dropped from both the view list and the owned list, so they
                // neither appear in the grid nor count as owned when rows are reordered below.
                List<String> _SoftIDsToRemove = new List<String>();
                _SoftIDsToRemove.Add("0x0319");
                _SoftIDsToRemove.Add("0x0329");

                ListOfSensors.RemoveAll(_view => _SoftIDsToRemove.Contains(_view.SoftID));
                _userOwnedBasicSensorSoftID.RemoveAll(_softid => _SoftIDsToRemove.Contains(_softid));
            }
            else
            {
                ListOfSensors = _SensorManager.RetrieveBasicSensorViews();
                _userOwnedBasicSensorSoftID = _loginUserManager.UserOwnedBasicSensorSoftIDs(BLShared.CurrentUser.UserID.Value);
            }

            // SoftID is the value member, so ucSensorList.Value is the hex string that GetSoftID
            // parses; SensorName is the text the user sees.
            ucSensorList.ValueMember = "SoftID";
            ucSensorList.DisplayMember = "SensorName";
            ucSensorList.DataSource = ListOfSensors;
            ucSensorList.SuspendLayout();

            // The loop is used to resort the list according to user owned sensors 
            // even if user have not any owned basic or extended sensors.
            if (_loginUserManager.IsUserOwnedSoftIDsExists(BLShared.CurrentUser.UserID.Value))
            {
                // Rows whose SoftID is not in the owned list are disabled: they stay listed but
                // cannot be chosen, and the selection loop at the end skips them.
                for (int i = 0; i < ucSensorList.Rows.Count; i++)
                {
                    if (!_userOwnedBasicSensorSoftID.Contains(ucSensorList.Rows[i].Cells["SoftID"].Value.ToString()))
                        ucSensorList.Rows[i].Activation = Activation.Disabled;
                }

                // Owned rows are moved to the top in the order of the owned list. For owned IDs
                // ["A", "B"], the row with SoftID A is moved to index 0, then the row with B to
                // index 1. An owned ID with no matching row moves nothing, but its index j is
                // still consumed, so with A missing, B goes to index 1.
                for (int j = 0; j < _userOwnedBasicSensorSoftID.Count; j++)
                {
                    for (int i = 0; i < ucSensorList.Rows.Count; i++)
                    {
                        // check if grid contains sensor and user have owned it
                        // move this row to the first index of the grid.
                        if (_userOwnedBasicSensorSoftID[j] == ucSensorList.Rows[i].Cells["SoftID"].Value.ToString())
                            ucSensorList.Rows.Move(ucSensorList.Rows[i], j);
                    }
                }
            }

            // Hiding is separate from disabling, and the selection loop below skips hidden rows
            // just like disabled ones. The comparisons are exact string matches, so a SoftID
            // written with different letter case would not be hidden.
            for (int i = 0; i < ucSensorList.Rows.Count; i++)
            {
                #region Hide some softID that must not be visible

                if (ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0206"
                    || ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0207"
                    || ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0306"
                    || ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0307"
                    || ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0209"
                    || ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0309"
                    || ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0C02"
                    || ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A00"
                    )
                {
                    ucSensorList.Rows[i].Hidden = true;
                }
                #endregion end
                //  la sonde "0x0C01" devient AC1 et la sonde "0X0C02" est masquée
                if (ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0C01")
                    ucSensorList.Rows[i].Cells["SensorName"].Value = "AC1";
            }
            ucSensorList.ResumeLayout();
            // The name box is emptied here; ucSensorList_ValueChanged rebuilds it from the
            // selected sensor.
            txtCategoryName.Text = string.Empty;

            // The flag is cleared before a row is selected, so any value change raised from here
            // on goes through ucSensorList_ValueChanged normally.
            _RelodSensors = false;
            // Selects the first row that is neither disabled nor hidden and stops. If every row is
            // disabled or hidden, nothing is selected.
            for (int i = 0; i < ucSensorList.Rows.Count; i++)
            {
                if (ucSensorList.Rows[i].Activation == Activation.Disabled || ucSensorList.Rows[i].Hidden)
                    continue;
                if (i < ucSensorList.Rows.Count)
                {
                    ucSensorList.Rows[i].Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// fill the mode acquisition
        /// </summary>
        private void FillucMode()
        {
            // GetHashCode on an enum value returns its underlying number, so each item's data
            // value is the mode's numeric value; GetSoftID casts ucMode.Value back to
            // MeasurementMode. Static is added first, so it sits at index 0, the index
            // ucSensorList_ValueChanged resets to. The item texts come from resources for the
            // current UI culture.
            ucMode.Items.Add(MeasurementMode.Static.GetHashCode(), _ResManager.GetString("String81", BLShared.CurrentUICulture));
            ucMode.Items.Add(MeasurementMode.Dynamic.GetHashCode(), _ResManager.GetString("String82", BLShared.CurrentUICulture));
        }

        private void ucSensorList_ValueChanged(object sender, EventArgs e)
        {
            // The copy and paste buttons are hidden first, so they stay hidden even when the
            // handler returns early during a reload.
            cmdCopySettings.Visible = false;
            cmdPasteSettings.Visible = false;

            if (_RelodSensors)
                return;

            // The name parts are cleared so the name built at the end holds only the current
            // sensor's parts. _OutputBand is not cleared here; it is reset only in the branch for
            // non-basic groups.
            _Ext = string.Empty;
            _MeasNodeName = string.Empty;

            // The previous mode index is kept before the mode is forced to index 0 and radHet is
            // checked. GetSoftID reads both of these to compute the soft ID used for retrieval.
            int _modeIndex = ucMode.SelectedIndex;
            ucMode.SelectedIndex = 0;

            // clear layout
            radHet.Checked = true;
            radHet.Enabled = true;
            radRaw.Enabled = false;

            // Retrieve sensor
            _Sensor = _SensorManager.RetrieveSensor(GetSoftID());

            // Category for LubeSense (SoftID = 0x0222,0x0322,0x0422)
            cmdCopySettings.Visible = _Sensor != null && _Sensor.IsLubeSense;
            cmdPasteSettings.Visible = _Sensor != null && _Sensor.IsLubeSense; 
            // Paste is enabled only when a copied category detail is held in
            // CategoryDetail.CategoryDetailCopy.
            if (_Sensor != null && _Sensor.IsLubeSense) // LubeSense
                cmdPasteSettings.Enabled = CategoryDetail.CategoryDetailCopy != null;
            // End LubeSense

            if (_modeIndex == 0 && _Sensor != null)
                ShowDynamicSurveySettings(_Sensor);

            // Basic accelerometers are switched to raw with heterodyne disabled. This happens
            // after the sensor was retrieved, so it affects later GetSoftID calls, such as those
            // made when saving.
            if (_Sensor != null && _Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
            {
                radRaw.Checked = true;
                radRaw.Enabled = true;
                radHet.Enabled = false;
            }
            // New AC1, AC2 with only RAW
            if (_Sensor != null && (_Sensor.SoftID == "0x0209" || _Sensor.SoftID == "0x0219" || _Sensor.SoftID == "0x0229"))
            {
                // The three listed soft IDs get the same raw-only setup as basic accelerometers.
                radRaw.Checked = true;
                radRaw.Enabled = true;
                radHet.Enabled = false;
            }

            // With no sensor found, the panels keep their previous visibility and _MeasNodeName
            // stays empty, so the name becomes just _OutputBand.
            if (_Sensor != null)
            {
                _MeasNodeName = _Sensor.SensorName;

                // Basic accelerometer, acoustic and ultrasound sensors show the mode and survey
                // settings; every other group takes the didactic branch below.
                if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic
                    || _Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic
                    || _Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    #region SensorGroup
                    panel3.Visible = true;
                    groupBoxMode.Visible = true;

                    panelEmissivity.Visible = false;
                    panelTimeRMS.Visible = true;
                    ultraExpandableGroupBox1.Visible = false;

                    // Both output band controls are cleared before one of them is rebound, so
                    // nothing from a previously selected sensor lingers. Acoustic basic sensors
                    // get neither control bound.
                    FilterBusinessLogic _filtreBL = new FilterBusinessLogic();
                    ucOutputBand.Clear();
                    ucOutputBandAccelero.Clear();

                    if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        // The filter order is the value stored as band filter on save, and the
                        // filter name is shown. The first filter and first sample rate row are
                        // preselected. Because GetSoftID adds 1 only when index 1 is chosen, index
                        // 0 leaves the accelerometer's soft ID at its base value.
                        ucOutputBandAccelero.ValueMember = "p_FilterOrder";
                        ucOutputBandAccelero.DisplayMember = "p_FilterName";
                        ucOutputBandAccelero.DataSource = _filtreBL.GetFilterListVibration();
                        ucOutputBandAccelero.SelectedIndex = 0;
                        ucSamplerateList.Rows[0].Selected = true;
                        lbl_OutputBandAccelero.Visible = true;
                        ucOutputBandAccelero.Visible = true;

                        lblOutputBand.Visible = false;
                        ucOutputBand.Visible = false;

                        // LubeSense
                        panelGreaseType.Visible = false;
                        panelGreaseGun.Visible = false;
                        panelBearing.Visible = false;
                        panelCalculatedInfos.Visible = false;
                        // End LubeSense
                    }
                    else if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                    {
                        ucOutputBand.ValueMember = "p_FilterOrder";
                        ucOutputBand.DisplayMember = "p_FilterName";
                        // For ultrasound the list is bound and preselected but kept hidden, so its
                        // first entry is what SaveCategory and UpdateCategory store as band
                        // filter.
                        ucOutputBand.DataSource = _filtreBL.GetFilterListUltrasound(true);
                        ucOutputBand.SelectedIndex = 0;
                        ucSamplerateList.Rows[0].Selected = true;

                        lblOutputBand.Visible = false;
                        ucOutputBand.Visible = false;
                        lbl_OutputBandAccelero.Visible = false;
                        ucOutputBandAccelero.Visible = false;

                        // LubeSense
                        if (_Sensor.IsLubeSense)
                        {
                            // LubeSense sensors swap the time RMS panel for the grease type,
                            // grease gun, bearing and calculated panels, and the height code at
                            // the end then keeps room for them.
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
                        // End LubeSense
                    }
                    // The mode is editable for basic groups except the four listed soft IDs, which
                    // stay on the mode set above.
                    ucMode.ReadOnly = false;
                    if (_Sensor.SoftID == "0x0209" || _Sensor.SoftID == "0x0219" || _Sensor.SoftID == "0x0229" || _Sensor.SoftID == "0x0239")
                        ucMode.ReadOnly = true;
                    // _Ext becomes a suffix of the category name. For a static heterodyned sensor
                    // named S with an empty _OutputBand, the name is "S(ST-Ht)".
                    if (_Sensor.IsStaticHeterodyned)
                        _Ext = "(ST-Ht)";
                    else if (_Sensor.IsStaticRaw)
                        _Ext = "(ST-Rw)";
                    else
                        _Ext = "";
                    #endregion
                }
                else
                {
                    #region Didactics
                    // Other groups hide the mode, band and LubeSense panels, make the mode
                    // read-only and clear both name suffixes, so the name is the sensor name
                    // alone. Only temperature sensors show the emissivity panel.
                    ucOutputBand.Clear();
                    lblOutputBand.Visible = false;
                    ucOutputBand.Visible = false;

                    panel3.Visible = false;
                    panelTimeRMS.Visible = false;
                    panelEmissivity.Visible = _Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture;

                    lbl_OutputBandAccelero.Visible = false;
                    ucOutputBandAccelero.Visible = false;
                    _OutputBand = string.Empty;

                    ucMode.ReadOnly = true;
                    _Ext = string.Empty;

                    groupBoxMode.Visible = false;
                    ultraExpandableGroupBox1.Visible = false;

                    panelGreaseType.Visible = false;
                    panelGreaseGun.Visible = false;
                    panelBearing.Visible = false;
                    panelCalculatedInfos.Visible = false;
                    #endregion
                }

                // The sensor picture is loaded only when a sensor was retrieved.
                LoadSensorPic(_Sensor);
            }

            // The status and the name are set even when no sensor was retrieved.
            _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            txtCategoryName.Text = _MeasNodeName  + _OutputBand + _Ext;

            // The form shrinks by the height of each hidden optional panel, measured from the
            // stored original heights so repeated selections do not compound. Example: time RMS
            // visible, emissivity (30) hidden, and bearing (100) plus calculated infos (60) hidden
            // gives 190, subtracted from both the form and the survey group box.
            int iSubHeight = 0;
            #region Developped Temperature
            if (panelTimeRMS.Visible == false)
            {
                iSubHeight = iSubHeight + panelTimeRMS.Height;
            }
            if (panelEmissivity.Visible == false)
            {
                iSubHeight = iSubHeight + panelEmissivity.Height;
            }
            #endregion Developped
            #region LubeSense
            // The bearing panel's visibility stands for both the bearing and calculated panels,
            // which are shown and hidden together above. The grease type and grease gun panels do
            // not change the height.
            if (panelBearing.Visible == false)
            {
                iSubHeight = iSubHeight + (panelBearing.Height + panelCalculatedInfos.Height); // SubTraction of the Height of two Panels :  panelBearing & panelCalculatedInfos
            }
            #endregion LubeSense
            
            this.Height = _OriginalHeight - iSubHeight;
            groupBoxSurveySettings.Height = _OriginalGrpSurveyHeight - iSubHeight;
        }

        private string GetSoftID()
        {
            // Builds the soft ID from the selected row's hex SoftID; Convert.ToInt16 with base 16
            // accepts the 0x prefix. In dynamic mode, heterodyne adds 256 and raw adds 512. A
            // basic accelerometer with the second output band adds 1 more in raw or static mode.
            // Example: "0x0101" is 257, and dynamic raw with band index 1 gives 257 + 512 + 1 =
            // 770, formatted as "0x0302".
            string _softID = string.Empty;

            // ucMode.Value must be set, because casting a null value to the enum throws.
            // ucSensorList.Value and, outside heterodyne, SelectedRow must also be present.
            if ((MeasurementMode)ucMode.Value == MeasurementMode.Dynamic)
            {
                if (radHet.Checked == true)
                {
                    short _dec = Convert.ToInt16(ucSensorList.Value.ToString(), 16);
                    _dec += 256;
                    // X4 pads to four uppercase hex digits, so 513 becomes "0x0201", the same form
                    // as the soft ID strings compared elsewhere.
                    _softID = string.Format("0x{0:X4}", _dec);
                }
                else
                {
                    // traitement softID
                    short _dec = Convert.ToInt16(ucSensorList.Value.ToString(), 16);
                    _dec += 512;
                    // remplacement softID
                    if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString())
                        if (ucOutputBandAccelero.SelectedIndex == 1)
                            _dec += 1;
                    _softID = string.Format("0x{0:X4}", _dec);
                }

            }
            else
            {
                // Static mode keeps the base value and only adds 1 for a basic accelerometer on
                // the second output band, so "0x0101" becomes "0x0102".
                short _dec = Convert.ToInt16(ucSensorList.Value.ToString(), 16);
                if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString())
                    if (ucOutputBandAccelero.SelectedIndex == 1)
                        _dec += 1;
                _softID = string.Format("0x{0:X4}", _dec);

            }
            return _softID;
        }

        private bool SaveCategory()
        {
            // A selected sensor row is required. Every setting starts null and only those relevant
            // to the sensor's group or to LubeSense are filled, so the node manager receives null
            // for the rest.
            bool _success = false;
            MeasurementNode _category = null;
            Nullable<int> _sampleRate = null;
            Nullable<int> _bandFilter = null;
            Nullable<int> _extendTimeRMS = null;
            Nullable<Double> _emissivity = null;
            Nullable<int> _greaseType = null;
            Nullable<int> _bearing = null;
            Nullable<int> _bearingRotatingSpeed = null;
            Nullable<int> _bearingReplenishment = null;
            Nullable<int> _bearingGreaseQty = null;
            Nullable<int> _bearingGreaseNbShot = null;
            Nullable<int> _bearingNbShotStep1 = null;
            Nullable<int> _bearingNbShotStep2 = null;
            Nullable<int> _bearingNbShotOtherStep = null;
            Nullable<int> _bearingChurningTime = null;
            Nullable<int> _bearingGreaseGunType = null;

            // The group is read from the bound row's SensorGroupType cell and compared by enum
            // name.
            if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() ||
                ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString())
            {
                if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString()
                    && ucOutputBandAccelero.Value != null)
                    _bandFilter = Convert.ToInt32(ucOutputBandAccelero.Value);

                if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString()
                    && ucOutputBand.Value != null)
                    _bandFilter = Convert.ToInt32(ucOutputBand.Value);

                // The sample rate and time RMS are taken for both basic groups; an empty time RMS
                // box leaves null.
                if (ucSamplerateList.Value != null)
                    _sampleRate = Convert.ToInt32(ucSamplerateList.Value);

                if (txtTimeRMS.Value != null && txtTimeRMS.Value.ToString() != string.Empty)
                    _extendTimeRMS = Convert.ToInt32(txtTimeRMS.Value);
            }

            if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Tempreture.ToString())
            {
                // An empty emissivity defaults to 1 and is written back into the box, so the user
                // sees the value that is stored.
                if (txtEmissivity.Value == null || txtEmissivity.Value.ToString() == string.Empty)
                {
                    txtEmissivity.Value = 1;
                }

                if (txtEmissivity.Value != null)
                    _emissivity = Convert.ToDouble(txtEmissivity.Value);
            }

            // LubeSense -> Save/Update a category for LubeSense (Parameters : Grease type | Grease qty | bearing | Rotating speed | Grease refill)
            string _softId = GetSoftID();
            // The LubeSense check uses the soft ID derived from the current mode and
            // heterodyne/raw choice, so a sensor matches only in combinations that produce one of
            // the three IDs.
            if (_softId == "0x0222" || _softId == "0x0322" || _softId == "0x0422")
            {
                // The grease type, gun type and bearing combos must have a selected item, since
                // SelectedItem is dereferenced; only its data value may be null.
                if (cmbGreaseType.SelectedItem.DataValue != null)
                    _greaseType = Convert.ToInt32(cmbGreaseType.SelectedItem.DataValue);
                if (cmbGreaseGunType.SelectedItem.DataValue != null)
                    _bearingGreaseGunType = Convert.ToInt32(cmbGreaseGunType.SelectedItem.DataValue);
                if (cmbBearing.SelectedItem.DataValue != null)
                    _bearing = Convert.ToInt32(cmbBearing.SelectedItem.DataValue);

                if (txtBearingRotatingSpeed.Value != null)
                    _bearingRotatingSpeed = Convert.ToInt32(txtBearingRotatingSpeed.Value);

                if (txtChurningTime.Value != null)
                    _bearingChurningTime = Convert.ToInt32(txtChurningTime.Value);

                // The stored grease quantity comes from _CalculatedGreaseQtyInGram, not from the
                // grease quantity box. When no calculated value exists, it stays null.
                if (_CalculatedGreaseQtyInGram != null)
                {
                    int _qty = (Convert.ToInt32(txtGreaseQty.Value));
                    _bearingGreaseQty = Convert.ToInt32(_CalculatedGreaseQtyInGram);
                }

                if (txtGreaseNbShot.Value != null)
                    _bearingGreaseNbShot = Convert.ToInt32(txtGreaseNbShot.Value);

                if (txtNbShotStep1.Value != null)
                    _bearingNbShotStep1 = Convert.ToInt32(txtNbShotStep1.Value);
                if (txtNbShotStep2.Value != null)
                    _bearingNbShotStep2 = Convert.ToInt32(txtNbShotStep2.Value);

                if (txtNbShotOtherStep.Value != null)
                    _bearingNbShotOtherStep = Convert.ToInt32(txtNbShotOtherStep.Value);

                // ucReplenishment must have a selected item whose list object is a Replenishment;
                // its ID is the stored value.
                _bearingReplenishment = Convert.ToInt32(((Replenishment)ucReplenishment.SelectedItem.ListObject).ID);

                // For LubeSense, the acquisition time replaces any time RMS value as the extended
                // time RMS.
                if (txtAcquisitionTime.Value != null)
                    _extendTimeRMS = Convert.ToInt32(txtAcquisitionTime.Value);
            }
            // End LubeSense

            if (txtIntervel.Value == null || txtIntervel.Value.ToString() == string.Empty)
            {
                // Without an interval, the overload without interval arguments is used. GetSoftID
                // is computed again and gives the same result as above, since no control changed
                // in between.
                _category = _NodeManager.SaveAndRetrieveCategory(txtCategoryName.Text, Convert.ToInt32(_ParentNodeID), GetSoftID(), _sampleRate, _bandFilter, null, _emissivity, _extendTimeRMS, null, null, _greaseType, _bearing, _bearingRotatingSpeed, _bearingReplenishment, _bearingGreaseQty, _bearingGreaseNbShot, _bearingNbShotStep1, _bearingNbShotStep2, _bearingNbShotOtherStep, _bearingChurningTime, _bearingGreaseGunType);
            }
            else
            {
                // With an interval, its text must be an integer or Convert.ToInt32 throws a
                // FormatException. cmbIntervelType.Value must hold a CategoryIntervels value for
                // the cast.
                _category = _NodeManager.SaveAndRetrieveCategory(txtCategoryName.Text, Convert.ToInt32(_ParentNodeID), GetSoftID(), Convert.ToInt32(txtIntervel.Value.ToString()), (NodeBusinessLogic.CategoryIntervels)cmbIntervelType.Value, _sampleRate, _bandFilter, null, _emissivity, _extendTimeRMS, null, null, _greaseType, _bearing, _bearingRotatingSpeed, _bearingReplenishment, _bearingGreaseQty, _bearingGreaseNbShot, _bearingNbShotStep1, _bearingNbShotStep2, _bearingNbShotOtherStep, _bearingChurningTime, _bearingGreaseGunType);
            }

            // A null category means the save produced no node. On success, the new node's ID is
            // kept in _CategoryID for the rest of the form.
            if (_category != null)
            {
                _CategoryID = _category.NodeID;
                _success = true;
            }

            return _success;
        }

        private bool UpdateCategory()
        {
            // Gathers the same values as SaveCategory under the same rules, then returns the node
            // manager's update result directly instead of creating a node.
            Nullable<int> _sampleRate = null;
            Nullable<int> _bandFilter = null;
            Nullable<int> _extendTimeRMS = null;
            Nullable<Double> _emissivity = null;
            Nullable<int> _greaseType = null;
            Nullable<int> _bearing = null;
            Nullable<int> _bearingRotatingSpeed = null;
            Nullable<int> _bearingReplenishment = null;
            Nullable<int> _bearingGreaseQty = null;
            Nullable<int> _bearingGreaseNbShot = null;
            Nullable<int> _bearingNbShotStep1 = null;
            Nullable<int> _bearingNbShotStep2 = null;
            Nullable<int> _bearingNbShotOtherStep = null;
            Nullable<int> _bearingChurningTime = null;
            Nullable<int> _bearingGreaseGunType = null;

            if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() ||
                ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString())
            {
                if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString()
                    && ucOutputBandAccelero.Value != null)
                {
                    _bandFilter = Convert.ToInt32(ucOutputBandAccelero.Value);
                }
                if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString()
                    && ucOutputBand.Value != null)
                {
                    _bandFilter = Convert.ToInt32(ucOutputBand.Value);
                }

                if (ucSamplerateList.Value != null)
                    _sampleRate = Convert.ToInt32(ucSamplerateList.Value);

                if (txtTimeRMS.Value != null && txtTimeRMS.Value.ToString() != string.Empty)
                    _extendTimeRMS = Convert.ToInt32(txtTimeRMS.Value);
            }
            
            if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Tempreture.ToString())
            {
                // As in SaveCategory, an empty emissivity defaults to 1 and is written back into
                // the box.
                if (txtEmissivity.Value == null || txtEmissivity.Value.ToString() == string.Empty)
                {
                    txtEmissivity.Value = 1;
                }

                if (txtEmissivity.Value != null)
                    _emissivity = Convert.ToDouble(txtEmissivity.Value);
            }

            // LubeSense -> Save/Update a category for LubeSense (Parameters : Grease type | Grease qty | bearing | Rotating speed | Grease refill)
            string _softId = GetSoftID();
            if (_softId == "0x0222" || _softId == "0x0322" || _softId == "0x0422")
            {
                if (cmbGreaseType.SelectedItem.DataValue != null)
                    _greaseType = Convert.ToInt32(cmbGreaseType.SelectedItem.DataValue);
                if (cmbGreaseGunType.SelectedItem.DataValue != null)
                    _bearingGreaseGunType = Convert.ToInt32(cmbGreaseGunType.SelectedItem.DataValue);
                if (cmbBearing.SelectedItem.DataValue != null)
                    _bearing = Convert.ToInt32(cmbBearing.SelectedItem.DataValue);

                if (txtBearingRotatingSpeed.Value != null)
                    _bearingRotatingSpeed = Convert.ToInt32(txtBearingRotatingSpeed.Value);

                if (txtChurningTime.Value != null)
                    _bearingChurningTime = Convert.ToInt32(txtChurningTime.Value);

                // As in SaveCategory, the calculated quantity, not the text box, is what gets
                // stored.
                if(_CalculatedGreaseQtyInGram != null)
                {
                    int _qty = (Convert.ToInt32(txtGreaseQty.Value));
                    _bearingGreaseQty = Convert.ToInt32(_CalculatedGreaseQtyInGram);
                }

                if (txtGreaseNbShot.Value != null)
                    _bearingGreaseNbShot = Convert.ToInt32(txtGreaseNbShot.Value);

                if (txtNbShotStep1.Value != null)
                    _bearingNbShotStep1 = Convert.ToInt32(txtNbShotStep1.Value);
                if (txtNbShotStep2.Value != null)
                    _bearingNbShotStep2 = Convert.ToInt32(txtNbShotStep2.Value);

                if (txtNbShotOtherStep.Value != null)
                    _bearingNbShotOtherStep = Convert.ToInt32(txtNbShotOtherStep.Value);

                // Same precondition as in SaveCategory: a Replenishment item must be selected.
                _bearingReplenishment = Convert.ToInt32(((Replenishment)ucReplenishment.SelectedItem.ListObject).ID);

                if (txtAcquisitionTime.Value != null)
                    _extendTimeRMS = Convert.ToInt32(txtAcquisitionTime.Value);
            }
            // End LubeSense
            if (txtIntervel.Value == null || txtIntervel.Value.ToString() == string.Empty)
            {
                // The node ID is read from txtCategoryName.Tag, which must hold an integer string;
                // _uid and _CategoryOrder are passed along unchanged.
                return _NodeManager.UpdateCategory(_uid, Convert.ToInt32(txtCategoryName.Tag.ToString()), txtCategoryName.Text, Convert.ToInt32(_ParentNodeID), GetSoftID(), Convert.ToInt32(_CategoryOrder), _sampleRate, _bandFilter, null, _emissivity, _extendTimeRMS, null, null, _greaseType, _bearing, _bearingRotatingSpeed, _bearingReplenishment, _bearingGreaseQty, _bearingGreaseNbShot, _bearingNbShotStep1, _bearingNbShotStep2, _bearingNbShotOtherStep, _bearingChurningTime, _bearingGreaseGunType);
            }
            else
            {
                // The interval overload has the same parsing requirements for txtIntervel and
                // cmbIntervelType as in SaveCategory.
                return _NodeManager.UpdateCategory(_uid, Convert.ToInt32(txtCategoryName.Tag.ToString()), txtCategoryName.Text, Convert.ToInt32(_ParentNodeID), GetSoftID(), Convert.ToInt32(txtIntervel.Value.ToString()), (NodeBusinessLogic.CategoryIntervels)cmbIntervelType.Value, Convert.ToInt32(_CategoryOrder), _sampleRate, _bandFilter, null, _emissivity, _extendTimeRMS, null, null, _greaseType, _bearing, _bearingRotatingSpeed, _bearingReplenishment, _bearingGreaseQty, _bearingGreaseNbShot, _bearingNbShotStep1, _bearingNbShotStep2, _bearingNbShotOtherStep, _bearingChurningTime, _bearingGreaseGunType);
            }
        }
    }
}
