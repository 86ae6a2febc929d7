/*
 * Shows and fills a settings form with the stored system defaults. When the form loads, it sets up
 * the two list views, fills every combo box from business-logic lists, the serial ports on this
 * machine or fixed enum members, and builds the basic and extended sensor trees. It then calls
 * LoadDefaultSettings to apply the stored values over those controls, and lists the greases and
 * grease guns last. The combos and trees must be filled before LoadDefaultSettings runs, because
 * it selects combo entries by value and finds tree nodes by key. The two browse handlers open an
 * image picker and show the chosen image through LoadPicturebox, which records the image ID in the
 * picture box's Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
namespace UltraWave_Suite.SystemConfig
{
    using UltraWave_Suite.Base_Classes.LayoutConfig;

    public partial class frmDefaultSettings : System.Windows.Forms.Form
    {
        #region Event Handlers
        private void frmDefaultSettings_Load(object sender, EventArgs e)
        {
            // Gives the grease list view one unnamed column so it shows as a plain single-column
            // list.
            ColumnHeader h = new ColumnHeader();
            h.Text = "";
            h.Name = "col1";
            // Sizes the column from the list view's width at load time, less 25 pixels. For
            // example, a list view 200 pixels wide gets a 175-pixel column.
            h.Width = this.listViewGrease.Size.Width - 25;
            this.listViewGrease.Columns.Add(h);
            this.listViewGrease.Scrollable = true;
            // The column only appears in Details view, and hiding the header leaves just the item
            // rows.
            this.listViewGrease.View = View.Details;
            this.listViewGrease.HeaderStyle = ColumnHeaderStyle.None;



            // Sets up the grease gun list view the same way as the grease list above, with its own
            // column object.
            ColumnHeader h2 = new ColumnHeader();
            h2.Text = "";
            h2.Name = "col1";
            h2.Width = this.listViewGreaseGun.Size.Width - 25;
            this.listViewGreaseGun.Columns.Add(h2);
            this.listViewGreaseGun.Scrollable = true;
            this.listViewGreaseGun.View = View.Details;
            this.listViewGreaseGun.HeaderStyle = ColumnHeaderStyle.None;

            UltraWave_Suite.Node.NodeBusinessLogic _NodeManager = new UltraWave_Suite.Node.NodeBusinessLogic();
            List<UltraWave_Suite.Views.Node.DatabaseView> DBViewList = _NodeManager.RetrieveDatabaseViews();

            // Binding the database combo here comes before LoadDefaultSettings, which then selects
            // the stored database by setting Value.
            this.cmbDatabase.DataSource = DBViewList;


            UltraWave_Suite.SystemReference.SysRefBusinessLogic _SysRefManager = new UltraWave_Suite.SystemReference.SysRefBusinessLogic();
            List<UltraWave_Suite.SystemReference.FFTPoint> FFTPointList = _SysRefManager.RetrieveFFTPoints();

            // Binds the FFT sample and window function lists, so the stored defaults can later be
            // matched against their values.
            this.cmbNoOfSamples.DataSource = FFTPointList;

            List<UltraWave_Suite.SystemReference.WindowType> WinTypeList = _SysRefManager.RetrieveWindowTypes();

            this.cmbWinFunction.DataSource = WinTypeList;


            //Getting serial ports
            string[] mySerialPorts = System.IO.Ports.SerialPort.GetPortNames();

            // Ports come from SerialPort.GetPortNames, so only ports present on this machine are
            // offered. With no ports, both port combos stay empty.
            for (int i = 0; i < mySerialPorts.Length; i++)
            {

                // Each port name is both the item value and its display text, so a stored port
                // string such as "COM3" selects the entry directly.
                this.cmbGarralia170Port.Items.Add(mySerialPorts[i], mySerialPorts[i]);
                this.cmbGarralia270Port.Items.Add(mySerialPorts[i], mySerialPorts[i]);
            }

            // For an int-based enum, GetHashCode returns the member's underlying integer. The
            // stored default, converted with Convert.ToInt32, therefore matches this item value.
            this.cmbPaperSize.Items.Add(SysConfigBusinessLogic.PaperSizes.A4.GetHashCode(), SysConfigBusinessLogic.PaperSizes.A4.ToString());
            this.cmbPaperSize.Items.Add(SysConfigBusinessLogic.PaperSizes.Letter.GetHashCode(), SysConfigBusinessLogic.PaperSizes.Letter.ToString());


            this.cmbTempUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.TemparetureUnits.Celcius.GetHashCode(), UltraWave_Suite.Sensor.SensorBusinessLogic.TemparetureUnits.Celcius.ToString());
            this.cmbTempUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.TemparetureUnits.Fahrenheit.GetHashCode(), UltraWave_Suite.Sensor.SensorBusinessLogic.TemparetureUnits.Fahrenheit.ToString());

            this.cmbGreaseUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.GreaseUnits.g.GetHashCode(), UltraWave_Suite.Sensor.SensorBusinessLogic.GreaseUnits.g.ToString());
            this.cmbGreaseUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.GreaseUnits.oz.GetHashCode(), UltraWave_Suite.Sensor.SensorBusinessLogic.GreaseUnits.oz.ToString());


            // Unlike the paper size, temperature and grease combos, the unit combos from here on
            // show fixed labels instead of the enum member names, while keeping the enum integer
            // as the value.
            this.cmbAccelerationUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.AccelerationUnits.g.GetHashCode(), "g");

            this.cmbAccelerationUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared.GetHashCode(), "mm/s²");

            this.cmbAccelerationUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.AccelerationUnits.InchPerSecSquared.GetHashCode(), "inch/s²");


            this.cmbVelocityUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.VelocityUnits.MillimeterSecond.GetHashCode(), "mm/s");

            this.cmbVelocityUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.VelocityUnits.InchPerSecond.GetHashCode(), "inch/s");


            this.cmbFreqUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.FrequencyUnits.Hertz.GetHashCode(), "Hz");

            this.cmbFreqUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.FrequencyUnits.CPM.GetHashCode(), "cpm");


            this.cmbBearingUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.BearingUnits.mm.GetHashCode(), "mm");

            this.cmbBearingUnits.Items.Add(UltraWave_Suite.Sensor.SensorBusinessLogic.BearingUnits.inch.GetHashCode(), "inch");



            // Sensor trees are built next, before the stored per-user sensor choices are applied
            // in LoadDefaultSettings.
            UltraWave_Suite.Sensor.SensorBusinessLogic sensorManager = new UltraWave_Suite.Sensor.SensorBusinessLogic();

            List<UltraWave_Suite.Views.Sensor.SensorView> BasicSensor = sensorManager.RetrieveBasicSensorViews();

            for (int i = 0; i < BasicSensor.Count; i++)
            {
                // The SoftID is the node key and the sensor name is its text. LoadDefaultSettings
                // later finds nodes by this key.
                UltraTreeNode anode = new UltraTreeNode(BasicSensor[i].SoftID, BasicSensor[i].SensorName);
                // Every node starts checked. LoadDefaultSettings unchecks the ones the current
                // user does not own, and only when that user has owned IDs at all.
                anode.CheckedState = System.Windows.Forms.CheckState.Checked;

                // The nodes with these SoftIDs are still added, so they keep a key and a checked
                // state, but they are not displayed.
                if ((BasicSensor[i].SoftID == "0x0206") 
                    || (BasicSensor[i].SoftID == "0x0207") 
                    || (BasicSensor[i].SoftID == "0x0209")
                    || (BasicSensor[i].SoftID == "0x0C02")
                    || (BasicSensor[i].SoftID == "0x0A00"))
                {
                    anode.Visible = false;
                }

                // Replaces the retrieved sensor name with a fixed label for this one SoftID.
                if (BasicSensor[i].SoftID == "0x0C01")
                    anode.Text = "AC1";

                this.utBasic.Nodes.Add(anode);
            }
            
            List<UltraWave_Suite.Views.Sensor.SensorView> ExtSensor = sensorManager.RetrieveExtendedSensorViews();

            for (int i = 0; i < ExtSensor.Count; i++)
            {
                // The extended sensor tree is built the same way as the basic tree, with its own
                // set of hidden SoftIDs.
                UltraTreeNode anode = new UltraTreeNode(ExtSensor[i].SoftID, ExtSensor[i].SensorName);
                anode.CheckedState = System.Windows.Forms.CheckState.Checked;

                if ((ExtSensor[i].SoftID == "0x0306") 
                    || (ExtSensor[i].SoftID == "0x0307")
                    || (ExtSensor[i].SoftID == "0x0309")
                    || (ExtSensor[i].SoftID == "0x0319")
                    || (ExtSensor[i].SoftID == "0x0E02")
                    || (ExtSensor[i].SoftID == "0x0329"))
                {
                    anode.Visible = false;
                }

                this.utExt.Nodes.Add(anode);
            }

            // Runs after all combos and trees are populated, so that the stored values and user
            // sensor choices have items to match.
            this.LoadDefaultSettings();


            // The grease list is read from a static property of GreaseBusinessLogic, not from the
            // instance field held by this form.
            List<UltraWave_Suite.Grease.Grease> GreaseList = UltraWave_Suite.Grease.GreaseBusinessLogic.GreaseList;

            for (int i = 0; i < GreaseList.Count; i++)
            {
                ListViewItem item = new ListViewItem();
                // The item's Name is the grease type, so items can be looked up by that key. The
                // Tag keeps the grease object itself.
                item.Text = GreaseList[i].GreaseType;
                item.Name = GreaseList[i].GreaseType;
                item.Tag = GreaseList[i];
                listViewGrease.Items.Add(item);
            }


            // Grease guns are listed the same way, keyed and displayed by gun name, with the
            // object stored in Tag.
            List<UltraWave_Suite.GreaseGun.GreaseGun> GreaseGunList = UltraWave_Suite.GreaseGun.GreaseGunBusinessLogic.GreaseGunList;

            for (int i = 0; i < GreaseGunList.Count; i++)
            {
                ListViewItem item = new ListViewItem();
                item.Text = GreaseGunList[i].GreaseGunName;
                item.Name = GreaseGunList[i].GreaseGunName;
                item.Tag = GreaseGunList[i];
                listViewGreaseGun.Items.Add(item);
            }

        }

        //Image Browse button click
        private void cmdBrowseDBIcon_Click(object sender, System.EventArgs e)
        {
            // Opens the image picker modally, limited to node images and in selection mode.
            UltraWave_Suite.SystemImage.frmImages _frmImages = new UltraWave_Suite.SystemImage.frmImages(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NodeImage, UltraWave_Suite.SystemImage.ImageBusinessLogic.ControlMode.SelectImage);
            _frmImages.ShowDialog();
            // Only a Completted status from the picker changes the icon. Any other outcome leaves
            // the current image as it was.
            if (_frmImages.CurrentStatus == UltraWave_Suite.Base_Classes.BLShared.UIStatus.Completted)
            {
                // The selected ID goes through Convert.ToInt32 before the lookup, so the picker's
                // value must be numeric.
                this.LoadPicturebox(this.upicDBIcon, Convert.ToInt32(_frmImages.SelectedImageID));
            }
        }

        //Image Browse button click
        private void cmdBrowsePinIcon_Click(object sender, System.EventArgs e)
        {
            // Same flow as the database icon browse, but the result goes to the navigation pin
            // picture box.
            UltraWave_Suite.SystemImage.frmImages _frmImages = new UltraWave_Suite.SystemImage.frmImages(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NodeImage, UltraWave_Suite.SystemImage.ImageBusinessLogic.ControlMode.SelectImage);
            _frmImages.ShowDialog();
            if (_frmImages.CurrentStatus == UltraWave_Suite.Base_Classes.BLShared.UIStatus.Completted)
            {
                this.LoadPicturebox(this.upicPinIcon, Convert.ToInt32(_frmImages.SelectedImageID));
            }
        }
        #endregion

        #region Methods And Functions

        /// <summary>
        /// Load picture to the given Picturebox, if the image exists
        /// </summary>
        private void LoadPicturebox(UltraPictureBox PictureBox, int ImageID)
        {
            // Looks up the image by ID. If none is found, the picture box keeps its previous image
            // and Tag.
            UltraWave_Suite.SystemImage.ImageBusinessLogic _ImageManager = new UltraWave_Suite.SystemImage.ImageBusinessLogic();

            UltraWave_Suite.SystemImage.SysImage _SysImage = _ImageManager.RetrieveImage(ImageID);

            if (_SysImage != null)
            {
                PictureBox.Image = _SysImage.OriginalSystemImage;
                // The Tag holds the image ID as a string, so the current icon's ID can be read
                // back from the control.
                PictureBox.Tag = _SysImage.ImageID.ToString();
            }
        }

        /// <summary>
        /// Load the Default Settings to UI
        /// </summary>
        private void LoadDefaultSettings()
        {
            // Each block below reads one stored setting as a string. An empty string means no
            // default is stored, and the control then keeps its designer state unless an else
            // branch sets one.
            string defaultValue = string.Empty;

            //Load Default Database
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DatabaseID);
            if (defaultValue != string.Empty)
            {
                // Convert.ToInt32 throws FormatException if the stored text is not numeric, and
                // that would end the rest of the loading.
                this.cmbDatabase.Value = Convert.ToInt32(defaultValue);
                defaultValue = string.Empty;
            }

            //Loading Database Icon
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DatabaseIconID);
            if (defaultValue != string.Empty)
            {
                // Icon defaults are stored image IDs and are shown through LoadPicturebox. An ID
                // with no matching image leaves the box unchanged.
                this.LoadPicturebox(this.upicDBIcon, Convert.ToInt32(defaultValue));
                defaultValue = string.Empty;
            }

            //Loading Navigation pin Icon
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.NavigationPinIcon);
            if (defaultValue != string.Empty)
            {
                this.LoadPicturebox(this.upicPinIcon, Convert.ToInt32(defaultValue));
                defaultValue = string.Empty;
            }

            //Loading FFT Sample Numbers
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FFTSampleNumber);
            if (defaultValue != string.Empty)
            {
                // The FFT sample count, window function and COM ports are set as raw strings,
                // while the blocks further down convert the stored text to int first.
                this.cmbNoOfSamples.Value = defaultValue;
                defaultValue = string.Empty;
            }

            //Loading FFT Window Function Type
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType);
            if (defaultValue != string.Empty)
            {
                this.cmbWinFunction.Value = defaultValue;
                defaultValue = string.Empty;
            }

            //Loading Default IXVILIO Port
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.GARRALIA170COMPort);
            if (defaultValue != string.Empty)
            {
                this.cmbGarralia170Port.Value = defaultValue;
                defaultValue = string.Empty;
            }

            //Loading Default GARRALIA270 Port
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.GARRALIA270COMPort);
            if (defaultValue != string.Empty)
            {
                this.cmbGarralia270Port.Value = defaultValue;
                defaultValue = string.Empty;
            }

            //Loading Default report paper size setting
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.ReportPaperSize);
            if (defaultValue != string.Empty)
            {
                // Paper size, temperature and grease units are stored as enum integers and matched
                // to the combo values added in the Load handler.
                this.cmbPaperSize.Value = Convert.ToInt32(defaultValue);
                defaultValue = string.Empty;
            }

            //Loading Default temperature unit setting
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
            if (defaultValue != string.Empty)
            {
                this.cmbTempUnits.Value = Convert.ToInt32(defaultValue);
                defaultValue = string.Empty;
            }

            //Loading Default Grease unit setting
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.GreaseUnit);
            if (defaultValue != string.Empty)
            {
                this.cmbGreaseUnits.Value = Convert.ToInt32(defaultValue);
                defaultValue = string.Empty;
            }

            //Loading Default Bearing unit setting
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.BearingUnit);
            if (defaultValue != string.Empty)
            {
                this.cmbBearingUnits.Value = Convert.ToInt32(defaultValue);
                defaultValue = string.Empty;
            }
            else
            {
                // Bearing, acceleration and frequency units fall back to the first item when
                // nothing is stored, which is mm, g and Hz in the order added. The other unit
                // combos are left unselected instead.
                this.cmbBearingUnits.SelectedIndex = 0;
            }

            //Loading Default Acceleration unit setting
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);
            if (defaultValue != string.Empty)
            {
                this.cmbAccelerationUnits.Value = Convert.ToInt32(defaultValue);
                defaultValue = string.Empty;
            }
            else
            {
                this.cmbAccelerationUnits.SelectedIndex = 0;
            }

            //Loading Default Velocity unit setting
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
            if (defaultValue != string.Empty)
            {
                this.cmbVelocityUnits.Value = Convert.ToInt32(defaultValue);
                defaultValue = string.Empty;
            }

            //Loading Default Frequency unit setting
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FrequencyUnit);
            if (defaultValue != string.Empty)
            {
                this.cmbFreqUnits.Value = Convert.ToInt32(defaultValue);
                defaultValue = string.Empty;
            }
            else
            {
                this.cmbFreqUnits.SelectedIndex = 0;
            }

            //Loading LUBExpert Mode
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.LUBExpertMode);
            if (defaultValue != string.Empty)
            {
                // The mode is stored as a number: "1" becomes 1, then true, then Checked, and "0"
                // becomes Unchecked. Any non-zero number counts as checked.
                this.checkBoxLubexpertMode.CheckState = Convert.ToBoolean(Convert.ToInt32(defaultValue)) ? CheckState.Checked : CheckState.Unchecked;
                defaultValue = string.Empty;
            }

            //Loading Default time domain number of points setting
            defaultValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints);
            if (defaultValue != string.Empty)
            {
                this.utbTdPoints.Value = Convert.ToInt32(defaultValue);
                // The label text comes from the "String1" resource in the current UI culture, with
                // the track bar's new value put in its placeholder.
                this.ulblNoPoints.Text = string.Format(this._ResManager.GetString("String1", Base_Classes.BLShared.CurrentUICulture), this.utbTdPoints.Value.ToString());
                defaultValue = string.Empty;
            }

            // The following steps apply only if the current user owns some soft IDs. Otherwise
            // every sensor node stays checked and in load order.
            UltraWave_Suite.Login.LoginUserManager _loginManager = new UltraWave_Suite.Login.LoginUserManager();

            //User Wise Sensor Management
            if (_loginManager.IsUserOwnedSoftIDsExists(Base_Classes.BLShared.CurrentUser.UserID.Value))
            {
                //Basic Sensor
                List<string> basicList=_loginManager.UserOwnedBasicSensorSoftIDs(Base_Classes.BLShared.CurrentUser.UserID.Value);


                // Unchecks each basic node whose key is not in the user's list. Hidden nodes are
                // unchecked too if they are not listed.
                for (int i = 0; i < this.utBasic.Nodes.Count; i++)
                {
                    if (!basicList.Contains(this.utBasic.Nodes[i].Key))
                    {
                        this.utBasic.Nodes[i].CheckedState = CheckState.Unchecked;
                    }
                }

                // Moves each owned, visible node to the position equal to its index in the user's
                // list, so that list sets the display order. For example, with the list ["A","B"],
                // A moves to position 0 and then B to position 1.
                for (int i = 0; i < basicList.Count; i++)
                {
                    // Looks the node up by key, which is the SoftID assigned when the tree was
                    // built.
                    UltraTreeNode node = this.utBasic.Nodes[basicList[i]];

                    if (node.Visible)
                        node.Reposition(this.utBasic.Nodes, i);
                }

                //Extended Sensor
                List<string> extList = _loginManager.UserOwnedExtendedSensorSoftIDs(Base_Classes.BLShared.CurrentUser.UserID.Value);

                // The extended tree gets the same uncheck and reorder steps, using the user's
                // extended ID list.
                for (int i = 0; i < this.utExt.Nodes.Count; i++)
                {
                    if (!extList.Contains(this.utExt.Nodes[i].Key))
                    {
                        this.utExt.Nodes[i].CheckedState = CheckState.Unchecked;
                    }
                }

                for (int i = 0; i < extList.Count; i++)
                {
                    UltraTreeNode node = this.utExt.Nodes[extList[i]];
                    if (node.Visible)
                        node.Reposition(this.utExt.Nodes, i);
                }
            }

            // When a proxy setting exists, both checkboxes and all the text fields are filled from
            // it. Without one, only the two checkboxes are cleared, and the text boxes keep what
            // they had.
            if (_ConfigManager.ProxySetting != null)
            {
                this.ucApplyProxySettings.Checked =_ConfigManager.ProxySetting.ProxySettingsEnabled;
                this.txtAddress.Text = _ConfigManager.ProxySetting.Address;
                this.txtPort.Text = _ConfigManager.ProxySetting.Port;

                this.ucEnableProxyAuth.Checked = _ConfigManager.ProxySetting.AuthenticationEnabled;
                this.txtUserName.Text = _ConfigManager.ProxySetting.UserName;
                this.txtPassword.Text = _ConfigManager.ProxySetting.Password;
                this.txtDomain.Text = _ConfigManager.ProxySetting.Domain;
            }
            else
            {
                this.ucEnableProxyAuth.Checked = false;
                this.ucApplyProxySettings.Checked = false;
            }

            // The layout radio buttons are set only when shared layout settings are present.
            // Otherwise they keep their designer state.
            if (Base_Classes.BLShared.LayoutSettings != null)
            {
                NodeConnectorStyle style = Base_Classes.BLShared.LayoutSettings.ConnectorStyle;

                switch (style)
                {
                    // Custom has no button of its own, so it shows as None. A style not listed
                    // here leaves every connector radio button untouched.
                    case NodeConnectorStyle.None:
                    case NodeConnectorStyle.Custom:
                        this.rbNone.Checked = true;
                        break;
                    case NodeConnectorStyle.Dotted:
                        this.rbDotted.Checked = true;
                        break;
                    case NodeConnectorStyle.Dashed:
                        this.rbDashed.Checked = true;
                        break;
                    case NodeConnectorStyle.Solid:
                        this.rbSolid.Checked = true;
                        break;
                    case NodeConnectorStyle.Inset:
                        this.rbInsert.Checked = true;
                        break;
                    case NodeConnectorStyle.Raised:
                        this.rbRaised.Checked = true;
                        break;
                }
                // The dashboard type can be null. Null and every value except Lubrication select
                // the Standard button.
                TreeViewDashboardType? treeviewDashboardType = Base_Classes.BLShared.LayoutSettings.TreeviewDashboardType;
                if (treeviewDashboardType == TreeViewDashboardType.Lubrication)
                {
                    this.rbLubrication.Checked = true;
                    // Returning here skips the Standard selection. Nothing else follows in the
                    // method, so no other loading is cut short.
                    return;
                }
                this.rbStandard.Checked = true;
            }
            
        }
        #endregion

        #region Constructors and Properties

        /// <summary>
        /// Returns the form's list instance itself, so callers see and can change its contents.
        /// </summary>
        public List<UltraWave_Suite.GreaseGun.GreaseGun> ListGreaseGunFixedAmountOfGrease
        {
            get { return _listGreaseGunFixedAmountOfGrease; }
        }

        /// <summary>
        /// InitializeComponent creates the controls. The field initializers below have already run
        /// by then, and the Load handler only fires later, when the form is shown.
        /// </summary>
        public frmDefaultSettings()
        {
            InitializeComponent();
        }

        private SysConfigBusinessLogic.SysConfigTypes _CofigType = SysConfigBusinessLogic.SysConfigTypes.Default;
        /// <summary>
        /// Looks up the localized strings by the SysCnfgStrings base name in the executing
        /// assembly. LoadDefaultSettings uses it for the track bar label.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.SystemConfig.SysCnfgStrings", System.Reflection.Assembly.GetExecutingAssembly());

        private string _DragSource = string.Empty;

        /// <summary>
        /// The configuration manager is created with the form and supplies both the stored defaults
        /// and the proxy setting read in LoadDefaultSettings.
        /// </summary>
        private SysConfigBusinessLogic _ConfigManager = new SysConfigBusinessLogic();

        private UltraWave_Suite.Grease.GreaseBusinessLogic _GreaseManager = new UltraWave_Suite.Grease.GreaseBusinessLogic();

        private UltraWave_Suite.GreaseGun.GreaseGunBusinessLogic _GreaseGunManager = new UltraWave_Suite.GreaseGun.GreaseGunBusinessLogic();

        /// <summary>
        /// These ListViewItem lists are created empty with each new form instance and are kept for
        /// the form's lifetime.
        /// </summary>
        List<ListViewItem> listGreaseToUpdate = new List<ListViewItem>();
        List<ListViewItem> listGreaseToDelete = new List<ListViewItem>();

        List<ListViewItem> listGreaseGunToAdd = new List<ListViewItem>();

        List<ListViewItem> listGreaseGunToUpdate = new List<ListViewItem>();
        List<ListViewItem> listGreaseGunToDelete = new List<ListViewItem>();

        /// <summary>
        /// The backing list for ListGreaseGunFixedAmountOfGrease. It starts empty with each form
        /// instance.
        /// </summary>
        private List<UltraWave_Suite.GreaseGun.GreaseGun> _listGreaseGunFixedAmountOfGrease = new List<UltraWave_Suite.GreaseGun.GreaseGun>();
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        #endregion
    }
}
