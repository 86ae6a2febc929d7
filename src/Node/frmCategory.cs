/*
 * A Windows Forms dialog that creates or edits a measurement category under a parent node: sensor,
 * mode, sampling, interval and, for LubeSense sensors, grease, grease gun and bearing settings.
 * The constructors record the UI mode and the parent and category IDs, enable the dynamic-mode
 * controls when either of two licenses is present, and fill the samplerate lists before the form
 * is shown. frmCategory_Load wires the acquisition-time combo, fills every selection list and, in
 * EditEntry mode only, calls LoadCategory. LoadCategory maps the stored sensor soft ID back to the
 * entry shown on screen and copies the stored detail values into the controls. Callers read
 * CurrentStatus and MeasurementNodeID once the dialog closes.
 */
namespace UltraWave_Suite.Node
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using UltraWave_Suite.Bearing;
    using UltraWave_Suite.Base_Classes;
    using UltraWave_Suite.Base_Classes.License;
    using UltraWave_Suite.Grease;
    using UltraWave_Suite.GreaseGun;
    using UltraWave_Suite.Measurement;
    using UltraWave_Suite.Sensor;

    public partial class frmCategory : Form
    {
        /// <summary>
        /// Chooses the window caption in GetFormText, and decides in frmCategory_Load whether
        /// LoadCategory runs; only EditEntry loads stored data.
        /// </summary>
        private BLShared.UIModes _CurrentMode;
        /// <summary>
        /// Exposed through CurrentStatus; the constructors set it to None, and so does the last
        /// step of frmCategory_Load.
        /// </summary>
        private UltraWave_Suite.Base_Classes.BLShared.UIStatus _CurrentStatus;
        /// <summary>
        /// Null when the parameterless or parent-only constructor is used; LoadCategory passes it
        /// through Convert.ToInt32, which turns null into 0.
        /// </summary>
        private int? _CategoryID;
        private int? _ParentNodeID;
        /// <summary>
        /// Filled from the stored node order in LoadCategory; it stays null for new entries.
        /// </summary>
        private int? _CategoryOrder;
        private UltraWave_Suite.Sensor.Sensor _Sensor;
        private bool _RelodSensors;
        private BindingList<AcquisitionTime> bindingList;
        private bool _manualGreaseQty;
        private double? _MaxGreaseGunOutputInGram;
        /// <summary>
        /// Form and survey-group heights are captured at the start of frmCategory_Load, before
        /// anything can resize them.
        /// </summary>
        private int _OriginalHeight;
        private int _OriginalGrpSurveyHeight;
        private double? _GGOInGram;
        private double? _GGOInUnit;
        private int? _CalculatedGreaseQtyInGram;
        private double? _CalculatedGreaseQtyInUnit;
        private IContainer components;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraButton cmdSave;
        private Panel panel5;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox sensorPictureBox;
        private Panel panel3;
        private GroupBox groupBoxMode;
        private RadioButton radRaw;
        private RadioButton radHet;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucMode;
        private Panel panel4;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtCategoryName;
        private Label label1;
        private GroupBox groupBoxSurveySettings;
        private Panel panelEmissivity;
        private Label labelEmissivity;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtEmissivity;
        private Panel panelTimeRMS;
        private Label labelTimeRmsUnit;
        private Label labelTimeRMS;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtTimeRMS;
        private Panel panelInterval;
        private Label label2;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbIntervelType;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtIntervel;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraLabel ulExpertWarning;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucOutputBand;
        private Label lblOutputBand;
        private Infragistics.Win.UltraWinGrid.UltraCombo ucSamplerateList;
        private Label labelSamplerate;
        private Panel panelGreaseType;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbGreaseType;
        private Label labelGreaseType;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panelBearing;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtBearingOuterDiameter;
        private Label labelGreaseReplenishmentQty;
        private Label labelBearingODUnit;
        private Panel panelCalculatedInfos;
        private Label label3;
        private Infragistics.Win.UltraWinGrid.UltraCombo ucSensorList;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucOutputBandAccelero;
        private Label lbl_OutputBandAccelero;
        private Panel panelGreaseGun;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbGreaseGunType;
        private Label labelGreaseGun;
        private Label label9;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtBearingRotatingSpeed;
        private Label label8;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucReplenishment;
        private Label label7;
        private Label labelBearingWidthUnit;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtBearingWidth;
        private Label label6;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtBearingID;
        private Label label5;
        private Label label20;
        private Label labelRecommendation;
        private Label label18;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtChurningTime;
        private Label label17;
        private Label label16;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtNbShotOtherStep;
        private Label label15;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtNbShotStep2;
        private Label label14;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtNbShotStep1;
        private Label label13;
        private Label label12;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtGreaseNbShot;
        private Label label11;
        private Label labelCalulatedGreaseQtyUnit;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtGreaseQty;
        private Label label4;
        private Label labelBearingIDUnit;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbBearing;
        private Label label21;
        private ComboBox cbAcquisitionTime;
        private Label label10;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtAcquisitionTime;
        private ErrorProvider errorProvider;
        private Label labelGreaseGunOutput;
        private Infragistics.Win.Misc.UltraButton cmdPasteSettings;
        private Infragistics.Win.Misc.UltraButton cmdCopySettings;
        /// <summary>
        /// Localized captions and interval names are looked up here by key, always with
        /// BLShared.CurrentUICulture.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        private UltraWave_Suite.Sensor.SensorBusinessLogic _SensorManager = new UltraWave_Suite.Sensor.SensorBusinessLogic();
        private UltraWave_Suite.Bearing.BearingBusinessLogic _BearingManager = new UltraWave_Suite.Bearing.BearingBusinessLogic();

        /// <summary>
        /// Stays Guid.Empty until LoadCategory copies the stored node's m_guid.
        /// </summary>
        private Guid _uid = Guid.Empty;
        private string _MeasNodeName = string.Empty;
        private string _Ext = string.Empty;
        private string _OutputBand = string.Empty;
        private int _recommended_acquisition_time = 4;
        private int _minimum_acquisition_time = 2;

        /// <summary>
        /// There are four samplerate lists, one for each accelerometer band and one each for
        /// ultrasound heterodyne and raw. Each constructor fills all four once, before the form
        /// loads.
        /// </summary>
        private List<Samplerate> _samplerateList_accelero_10_1K = new List<Samplerate>();
        private List<Samplerate> _samplerateList_accelero_10_10K = new List<Samplerate>();
        private List<Samplerate> _samplerateList_US_Het = new List<Samplerate>();
        private List<Samplerate> _samplerateList_US_Raw = new List<Samplerate>();
        private List<Replenishment> _replenishmentList = new List<Replenishment>();

        /// <summary>
        /// The parameterless constructor starts in NewEntry with no parent or category ID. It is
        /// the only constructor that turns on contains-filtered auto-suggest for the bearing combo.
        /// </summary>
        public frmCategory()
        {
            this._CurrentMode = BLShared.UIModes.NewEntry;
            this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;

            // Must run before any control is touched below, because the controls are created here.
            this.InitializeComponent();

            this.cmbBearing.AutoSuggestFilterMode = Infragistics.Win.AutoSuggestFilterMode.Contains;
            this.cmbBearing.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.cmbBearing.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;

            // Dynamic-mode controls start disabled and hidden. The two license checks are
            // independent, so either license alone turns them back on.
            this.ucMode.Enabled = false;
            this.radHet.Visible = false;
            this.radRaw.Visible = false;

            if (LicenseLogic.p_DynamicNetworkUAS2License)
            {
                this.ucMode.Enabled = true;
                this.radHet.Visible = true;
                this.radRaw.Visible = true;
            }

            if (LicenseLogic.p_DealerUAS2License)
            {
                this.ucMode.Enabled = true;
                this.radHet.Visible = true;
                this.radRaw.Visible = true;
            }

            // Filled here rather than in Load, so the lists already exist when Load and any
            // selection handlers run.
            LoadSamplerateList_accelero_10_1K();
            LoadSamplerateList_accelero_10_10K();
            LoadSamplerateList_US_Het();
            LoadSamplerateList_US_Raw();
        }

        /// <summary>
        /// Used for a new category under ParentNodeID; _CategoryID stays null.
        /// </summary>
        public frmCategory(BLShared.UIModes CurrentMode, int ParentNodeID)
        {
            this._CurrentMode = CurrentMode;
            this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
            this._ParentNodeID = ParentNodeID;

            NodeBusinessLogic nodeBusinessLogic = new NodeBusinessLogic();

            this.InitializeComponent();

            this.ucMode.Enabled = false;
            this.radHet.Visible = false;
            this.radRaw.Visible = false;

            if (LicenseLogic.p_DynamicNetworkUAS2License)
            {
                this.ucMode.Enabled = true;
                this.radHet.Visible = true;
                this.radRaw.Visible = true;
            }

            if (LicenseLogic.p_DealerUAS2License)
            {
                this.ucMode.Enabled = true;
                this.radHet.Visible = true;
                this.radRaw.Visible = true;
            }

            LoadSamplerateList_accelero_10_1K();
            LoadSamplerateList_accelero_10_10K();
            LoadSamplerateList_US_Het();
            LoadSamplerateList_US_Raw();
        }

        /// <summary>
        /// The only constructor that sets _CategoryID, which LoadCategory needs to fetch the stored
        /// category in EditEntry mode.
        /// </summary>
        public frmCategory(BLShared.UIModes CurrentMode, int ParentNodeID, int CategoryID)
        {
            this._CurrentMode = CurrentMode;
            this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
            this._CategoryID = CategoryID;
            this._ParentNodeID = ParentNodeID;

            this.InitializeComponent();

            this.ucMode.Enabled = false;
            this.radHet.Visible = false;
            this.radRaw.Visible = false;

            if (LicenseLogic.p_DynamicNetworkUAS2License)
            {
                this.ucMode.Enabled = true;
                this.radHet.Visible = true;
                this.radRaw.Visible = true;
            }

            if (LicenseLogic.p_DealerUAS2License)
            {
                this.ucMode.Enabled = true;
                this.radHet.Visible = true;
                this.radRaw.Visible = true;
            }

            LoadSamplerateList_accelero_10_1K();
            LoadSamplerateList_accelero_10_10K();
            LoadSamplerateList_US_Het();
            LoadSamplerateList_US_Raw();
        }

        /// <summary>
        /// Load runs in a fixed order: remember sizes, wire events, fill every list, set defaults,
        /// then apply stored values in edit mode. The status is reset last.
        /// </summary>
        private void frmCategory_Load(object sender, EventArgs e)
        {
            this._OriginalHeight = this.Height;
            this._OriginalGrpSurveyHeight = this.groupBoxSurveySettings.Height;

            //Assign Methods to cbAccquisitionTime
            this.cbAcquisitionTime.DrawItem += new DrawItemEventHandler(this.cbAcquistionTime_DrawItem);
            // Owner-draw mode makes cbAcquistionTime_DrawItem paint every item of the
            // acquisition-time list.
            this.cbAcquisitionTime.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbAcquisitionTime.DropDown += new EventHandler(this.cbAcquisitionTime_DropDown);
            this.cbAcquisitionTime.DropDownClosed += new EventHandler(this.cbAcquisitionTime_DropDownClosed);
            this.cbAcquisitionTime.SelectionChangeCommitted += new EventHandler(this.cbAcquisitionTime_SelectionChangeCommitted);
            this.txtAcquisitionTime.Validating += new System.ComponentModel.CancelEventHandler(this.txtAcquisitionTime_Validating);

            this.labelRecommendation.Text = string.Empty;
            this.labelGreaseGunOutput.Text = string.Empty;

            // Hides the first right-hand button of the grease-gun combo.
            this.cmbGreaseGunType.ButtonsRight[0].Visible = false;

            this.Text = this.GetFormText();
            // Both copy and paste buttons are hidden. Paste is still enabled only when a copied
            // CategoryDetail is held in CategoryDetail.CategoryDetailCopy.
            this.cmdPasteSettings.Visible = false;
            this.cmdCopySettings.Visible = false;
            this.cmdPasteSettings.Enabled = CategoryDetail.CategoryDetailCopy != null;

            // Only the accelerometer band selector is shown. Both band combos start at their first
            // entry, and LoadCategory may switch the accelerometer one to index 1.
            this.lblOutputBand.Visible = false;
            this.ucOutputBand.Visible = false;
            this.ucOutputBand.SelectedIndex = 0;

            this.lbl_OutputBandAccelero.Visible = true;
            this.ucOutputBandAccelero.Visible = true;
            this.ucOutputBandAccelero.SelectedIndex = 0;

            // The mode combo is filled before the sensor list is loaded and before
            // ucMode.SelectedIndex is set further down.
            this.FillucMode();

            this.LoadSensorList(false, false);
            this.LoadReplenishment();

            // Each interval item uses the enum's integer value as its data value, which
            // LoadCategory later matches through IntervelType.GetHashCode().
            this.cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Hour.GetHashCode(), _ResManager.GetString("String77", BLShared.CurrentUICulture));
            this.cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Day.GetHashCode(), _ResManager.GetString("String78", BLShared.CurrentUICulture));
            this.cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Week.GetHashCode(), _ResManager.GetString("String79", BLShared.CurrentUICulture));
            this.cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Month.GetHashCode(), _ResManager.GetString("String80", BLShared.CurrentUICulture));
            // Month's integer value is used here as a list index. It selects Month only when the
            // enum values match the order in which the four items were added.
            this.cmbIntervelType.SelectedIndex = NodeBusinessLogic.CategoryIntervels.Month.GetHashCode();

            // Grease items store GreaseID as the value and GreaseType as the text. SelectedIndex
            // -1 leaves no grease chosen for a new entry.
            List<Grease> grease = GreaseBusinessLogic.GreaseList;
            for (int i = 0; i < grease.Count; i++)
            {
                this.cmbGreaseType.Items.Add(grease[i].GreaseID, grease[i].GreaseType);
            }
            this.cmbGreaseType.SelectedIndex = -1;

            List<GreaseGun> greaseGun = GreaseGunBusinessLogic.GreaseGunList;
            for (int i = 0; i < greaseGun.Count; i++)
            {
                // Grease guns are listed the same way, with GreaseGunID as the value and the name
                // as the text, and no item is preselected.
                this.cmbGreaseGunType.Items.Add(greaseGun[i].GreaseGunID, greaseGun[i].GreaseGunName);
            }
            this.cmbGreaseGunType.SelectedIndex = -1;

            // Binds the bearing list without selecting anything; LoadCategory selects the stored
            // bearing later.
            this.LoadBearingList(null);

            // The grease quantity label takes the grease unit. All three bearing dimension labels
            // share the same bearing unit.
            this.labelCalulatedGreaseQtyUnit.Text = SensorBusinessLogic.GreaseMeasureUnit();
            this.labelBearingODUnit.Text = SensorBusinessLogic.BearingMeasureUnit();
            this.labelBearingIDUnit.Text = SensorBusinessLogic.BearingMeasureUnit();
            this.labelBearingWidthUnit.Text = SensorBusinessLogic.BearingMeasureUnit();
            // Index 0 is the default mode; LoadCategory switches to 1 for extended (dynamic)
            // sensors.
            this.ucMode.SelectedIndex = 0;
            if (this._CurrentMode.Equals(BLShared.UIModes.EditEntry))
            {
                this.LoadCategory();
            }

            // Runs after LoadCategory, so the dialog always starts with status None however the
            // controls were filled.
            this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
        }

        /// <summary>
        /// Returns the category ID passed to the third constructor, or null otherwise.
        /// </summary>
        public int? MeasurementNodeID
        {
            get
            {
                return this._CategoryID;
            }
        }

        public UltraWave_Suite.Base_Classes.BLShared.UIStatus CurrentStatus
        {
            get
            {
                return this._CurrentStatus;
            }
        }

        /// <summary>
        /// String1 is the caption for NewEntry and String2 for EditEntry; every other mode falls
        /// back to String3.
        /// </summary>
        private string GetFormText()
        {
            string windowCaption = string.Empty;

            switch (this._CurrentMode)
            {
                case BLShared.UIModes.NewEntry:
                    windowCaption = this._ResManager.GetString("String1", BLShared.CurrentUICulture);
                    break;

                case BLShared.UIModes.EditEntry:
                    windowCaption = this._ResManager.GetString("String2", BLShared.CurrentUICulture);
                    break;

                default:
                    windowCaption = this._ResManager.GetString("String3", BLShared.CurrentUICulture);
                    break;
            }

            return windowCaption;
        }

        /// <summary>
        /// Fetches the stored category and fills the controls in order: sensor and mode, then
        /// identity, locking, interval and sampling, then the LubeSense-only fields.
        /// </summary>
        private void LoadCategory()
        {
            // Used only to check whether measurements already exist for this category, which
            // decides whether the sensor controls are locked.
            MeasurementBusinessLogic measurementBusinessLogic = new MeasurementBusinessLogic(Convert.ToInt32(this._CategoryID));
            MeasurementNode categoryNode = this._NodeManager.RetrieveCategory(Convert.ToInt32(this._CategoryID));
            string softwareId = string.Empty;
            // Soft IDs are parsed as hexadecimal, shifted back to the ID shown on screen, and
            // formatted as "0x" plus four uppercase hex digits before being set as the sensor list
            // value.
            if (categoryNode.CategoryDetail.CategorySensor.IsExtended)
            {
                if (categoryNode.CategoryDetail.CategorySensor.IsDynamicHeterodyned)
                {
                    // Heterodyned extended IDs are stored 0x100 above the displayed ID. For
                    // example, 0x0B01 becomes 0x0A01.
                    short sensorSID = Convert.ToInt16(categoryNode.CategoryDetail.CategorySensor.SoftID, 16);
                    sensorSID -= 256;

                    softwareId = string.Format("0x{0:X4}", sensorSID);
                    this.ucSensorList.Value = softwareId;
                    this.ucSensorList.Tag = categoryNode.CategoryDetail.DetailID;

                    this.ucMode.SelectedIndex = 1; // Dynamic
                    this.radHet.Checked = true;
                }
                else
                {
                    short sensorSID = Convert.ToInt16(categoryNode.CategoryDetail.CategorySensor.SoftID, 16);
                    // Raw extended IDs are stored 0x200 above the displayed ID. For example,
                    // 0x0E01 becomes 0x0C01.
                    sensorSID -= 512;

                    // See SW-39 : IT MUST HAVE ACCELERO 10 - 1KHz
                    if (categoryNode.CategoryDetail.CategorySensor.SoftID == "0x0E02")
                    {
                        // After the shift, 0x0E02 becomes 0x0C02 and the decrement makes it
                        // 0x0C01. Both accelerometer bands therefore show as the same sensor
                        // entry, and only the band combo tells them apart.
                        sensorSID--;  // Decrement to maintain legacy on screen
                    }

                    softwareId = string.Format("0x{0:X4}", sensorSID);
                    this.ucSensorList.Value = softwareId;
                    // The sensor list Tag keeps the stored detail ID alongside the displayed
                    // sensor.
                    this.ucSensorList.Tag = categoryNode.CategoryDetail.DetailID;

                    // Retrieve the accelero output band range 10 - 1KHz or 10 - 10KHz
                    if (categoryNode.CategoryDetail.CategorySensor.SoftID == "0x0E01")
                    {
                        this.ucOutputBandAccelero.SelectedIndex = 0; // 10 - 1KHz
                    }
                    if (categoryNode.CategoryDetail.CategorySensor.SoftID == "0x0E02")
                    {
                        this.ucOutputBandAccelero.SelectedIndex = 1; // 10 - 10KHz
                    }


                    this.ucMode.SelectedIndex = 1;  // Dynamic  
                    this.radRaw.Checked = true;
                }
            }
            else
            {
                // Static sensors are shown without any offset. The same accelerometer rule
                // applies: 0x0C02 is shown as 0x0C01, with band index 1.
                short sensorSID = Convert.ToInt16(categoryNode.CategoryDetail.CategorySensor.SoftID, 16);

                // See SW-39 : IT MUST HAVE ACCELERO 10 - 1KHz
                if (categoryNode.CategoryDetail.CategorySensor.SoftID == "0x0C02")
                {
                    sensorSID--;  // Decrement to maintain legacy on screen
                }

                softwareId = string.Format("0x{0:X4}", sensorSID);
                this.ucSensorList.Value = softwareId;
                this.ucSensorList.Tag = categoryNode.CategoryDetail.DetailID;

                // Retrieve the accelero output band range 10 - 1KHz or 10 - 10KHz
                if (categoryNode.CategoryDetail.CategorySensor.SoftID == "0x0C01")
                {
                    this.ucOutputBandAccelero.SelectedIndex = 0; // 10 - 1KHz
                }
                if (categoryNode.CategoryDetail.CategorySensor.SoftID == "0x0C02")
                {
                    this.ucOutputBandAccelero.SelectedIndex = 1; // 10 - 10KHz
                }


                this.ucMode.SelectedIndex = 0;  // Static raw
                // Accelerometer IDs force Raw and disable Het. Static-raw sensors disable Het but
                // leave Raw unchecked. Every other static sensor checks Het and disables Raw.
                if (categoryNode.CategoryDetail.CategorySensor.SoftID == "0x0C01" || categoryNode.CategoryDetail.CategorySensor.SoftID == "0x0C02")
                {
                    this.radHet.Checked = false;
                    this.radHet.Enabled = false;
                    this.radRaw.Checked = true;
                    this.radRaw.Enabled = true;
                }
                else if (categoryNode.CategoryDetail.CategorySensor.IsStaticRaw)
                {
                    this.radHet.Checked = false;
                    this.radHet.Enabled = false;
                    this.radRaw.Enabled = true;
                }
                else
                {
                    this.radHet.Checked = true;
                    this.radHet.Enabled = true;
                    this.radRaw.Enabled = false;
                }

                // SW-375  Sensor UL2000 tri emissivity is not kept when we do select it in  block 1 card 1 mode UL2000
                if (categoryNode.CategoryDetail.CategorySensor.SoftID == "0x0902" || categoryNode.CategoryDetail.CategorySensor.SoftID == "0x0903")
                {
                    this.txtEmissivity.Value = categoryNode.CategoryDetail.Emissivity;

                }
            }

            // The category name's Tag holds the node ID as a string.
            this._uid = categoryNode.m_guid;
            this.txtCategoryName.Text = categoryNode.NodeName;
            this.txtCategoryName.Tag = categoryNode.NodeID.ToString();
            this._CategoryOrder = categoryNode.NodeOrder;

            // Once measurements exist or alarms are attached, the sensor, mode group and
            // accelerometer band can no longer be changed in this dialog.
            if (measurementBusinessLogic.IsMeasurementAvailable() || categoryNode.AttachedAlarms.Count > 0)
            {
                this.ucSensorList.Enabled = false;
                this.groupBoxMode.Enabled = false;
                this.ucOutputBandAccelero.Enabled = false;
            }

            // Without a stored interval, both interval controls keep their defaults; for the type
            // combo that is the index set in Load.
            if (categoryNode.CategoryDetail.CategoryIntervel.HasValue)
            {
                this.txtIntervel.Value = categoryNode.CategoryDetail.CategoryIntervel;
                this.cmbIntervelType.Value = categoryNode.CategoryDetail.IntervelType.GetHashCode();
            }
            this.txtEmissivity.Value = categoryNode.CategoryDetail.Emissivity;
            this.txtTimeRMS.Value = categoryNode.CategoryDetail.Recordtime;
            this.ucSamplerateList.Value = categoryNode.CategoryDetail.Samplerate;

            // The grease, bearing and grease-gun fields are only filled for LubeSense sensors. A
            // missing grease, bearing or gun is marked with a red background or red borders, and a
            // stored value resets those colors.
            if (categoryNode.CategoryDetail.CategorySensor.IsLubeSense)
            {
                this.SetReplenishment(categoryNode.CategoryDetail.Replenishment);

                if (categoryNode.CategoryDetail.GreaseId.HasValue)
                {
                    this.cmbGreaseType.Value =
                          GreaseBusinessLogic.FindGrease(categoryNode.CategoryDetail.GreaseId.Value).GreaseID;
                    this.cmbGreaseType.Appearance.ResetBackColor();
                }
                else
                {
                    this.cmbGreaseType.Appearance.BackColor = Color.Red;
                }

                if (categoryNode.CategoryDetail.BearingID.HasValue)
                {
                    Bearing bearing =
                                    BearingBusinessLogic.FindBearing(
                                        categoryNode.CategoryDetail.BearingID.Value);
                    // An unknown bearing ID leaves the combo without a selection, but the red
                    // highlighting is still cleared because an ID is stored.
                    if (bearing != null)
                    {
                        this.cmbBearing.Value = bearing.BearingID;
                    }

                    this.cmbBearing.Appearance.ResetBackColor();
                    this.txtBearingID.Appearance.ResetBorderColor();
                    this.txtBearingOuterDiameter.Appearance.ResetBorderColor();
                    this.txtBearingWidth.Appearance.ResetBorderColor();
                    this.txtBearingRotatingSpeed.Appearance.ResetBorderColor();
                }
                else
                {
                    // Churning time is only read back when no bearing is stored.
                    this.txtChurningTime.Value = Convert.ToInt32(categoryNode.CategoryDetail.ChurningTime);

                    this.cmbBearing.Appearance.BackColor = Color.Red;
                    this.txtBearingID.Appearance.BorderColor = Color.Red;
                    this.txtBearingOuterDiameter.Appearance.BorderColor = Color.Red;
                    this.txtBearingWidth.Appearance.BorderColor = Color.Red;
                    this.txtBearingRotatingSpeed.Appearance.BorderColor = Color.Red;
                }

                if (categoryNode.CategoryDetail.BearingRotatingSpeed.HasValue)
                {
                    // setAcquisitionTime is called only when a rotating speed is stored, and only
                    // after the speed field already holds that value.
                    this.txtBearingRotatingSpeed.Value =
                        Convert.ToInt32(categoryNode.CategoryDetail.BearingRotatingSpeed.Value);

                    this.setAcquisitionTime();
                }

                if (categoryNode.CategoryDetail.GreaseGunId.HasValue)
                {
                    this.cmbGreaseGunType.Appearance.ResetBackColor();
                    this.cmbGreaseGunType.Value =
                          GreaseGunBusinessLogic.FindGreaseGun(categoryNode.CategoryDetail.GreaseGunId.Value).GreaseGunID;
                }
                else
                {
                    this.cmbGreaseGunType.Appearance.BackColor = Color.Red;
                }

                // Assigned after the setAcquisitionTime call, so the stored record time wins over
                // anything that call put in this field.
                this.txtAcquisitionTime.Value = categoryNode.CategoryDetail.Recordtime;

                if (categoryNode.CategoryDetail.MaxGreaseQty.HasValue)
                {
                    // The stored maximum grease quantity is handed over in grams as an integer.
                    this.setGreaseQtyFromGram(Convert.ToInt32(categoryNode.CategoryDetail.MaxGreaseQty));
                }
            }
        }

        /// <summary>
        /// Clears the combo and rebinds it to the current bearing list, showing BearingName and
        /// keeping BearingID as the value. It selects selectBearingID only when one is given; null
        /// leaves the combo without a selection.
        /// </summary>
        private void LoadBearingList(int? selectBearingID)
        {
            // Apply clear
            this.cmbBearing.Clear();

            List<Bearing> bearing = BearingBusinessLogic.BearingList;
            this.cmbBearing.DataSource = bearing;
            this.cmbBearing.DisplayMember = "BearingName";
            this.cmbBearing.ValueMember = "BearingID";
            if (selectBearingID.HasValue)
            {
                this.cmbBearing.Value = selectBearingID;
            }
        }
    }
}
