namespace UltraWave_Suite.SystemConfig
{
	partial class frmDefaultSettings
	{
		#region Infragistics Windows Designer generated code
		/// <summary>
		/// Required method for Windows Form Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDefaultSettings));
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("DatabaseList", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DatabaseID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DatabaseName");
			Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Samples", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PointID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PointNumber");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PointLines");
			Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Windows", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WindowTypeID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WindowTypeCode");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WindowTypeName");
			Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTree.Override _utExt_Override = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.UltraWinTree.Override _utBasic_Override = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.cmdBrowsePinIcon = new Infragistics.Win.Misc.UltraButton();
			this.cmdBrowseDBIcon = new Infragistics.Win.Misc.UltraButton();
			this.upicPinIcon = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.upicDBIcon = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.cmbDatabase = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox6 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ulblNoPoints = new Infragistics.Win.Misc.UltraLabel();
			this.utbTdPoints = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
			this.ultraGroupBox5 = new Infragistics.Win.Misc.UltraGroupBox();
			this.cmbNoOfSamples = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.cmbWinFunction = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox9 = new Infragistics.Win.Misc.UltraGroupBox();
			this.cmbBearingUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
			this.cmbFreqUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel18 = new Infragistics.Win.Misc.UltraLabel();
			this.cmbGreaseUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
			this.cmbAccelerationUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
			this.cmbVelocityUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
			this.cmbTempUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
			this.cmbGarralia270Port = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.cmbGarralia170Port = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
			this.cmbPaperSize = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.checkBoxLubexpertMode = new System.Windows.Forms.CheckBox();
			this.picBoxSensor = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.chkExt = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkBasic = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
			this.utExt = new Infragistics.Win.UltraWinTree.UltraTree();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.utBasic = new Infragistics.Win.UltraWinTree.UltraTree();
			this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ucApplyProxySettings = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ugProxySettings = new Infragistics.Win.Misc.UltraGroupBox();
			this.ugAuth = new Infragistics.Win.Misc.UltraGroupBox();
			this.txtDomain = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtUserName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtPort = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ucEnableProxyAuth = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.txtAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox11 = new Infragistics.Win.Misc.UltraGroupBox();
			this.rbLubrication = new System.Windows.Forms.RadioButton();
			this.rbStandard = new System.Windows.Forms.RadioButton();
			this.ultraLabel23 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGroupBox7 = new Infragistics.Win.Misc.UltraGroupBox();
			this.rbRaised = new System.Windows.Forms.RadioButton();
			this.rbInsert = new System.Windows.Forms.RadioButton();
			this.rbSolid = new System.Windows.Forms.RadioButton();
			this.rbDashed = new System.Windows.Forms.RadioButton();
			this.rbDotted = new System.Windows.Forms.RadioButton();
			this.rbNone = new System.Windows.Forms.RadioButton();
			this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox8 = new Infragistics.Win.Misc.UltraGroupBox();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.listViewGrease = new System.Windows.Forms.ListView();
			this.tbEditGrease = new System.Windows.Forms.TextBox();
			this.btnEditGrease = new System.Windows.Forms.Button();
			this.tbAddGrease = new System.Windows.Forms.TextBox();
			this.btnAddGrease = new System.Windows.Forms.Button();
			this.ultraLabel17 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox10 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraLabel21 = new Infragistics.Win.Misc.UltraLabel();
			this.tbGreaseGunName = new System.Windows.Forms.TextBox();
			this.btn_moveDownGreaseGun = new System.Windows.Forms.Button();
			this.btn_deleteGreaseGun = new System.Windows.Forms.Button();
			this.btn_moveUpGreaseGun = new System.Windows.Forms.Button();
			this.listViewGreaseGun = new System.Windows.Forms.ListView();
			this.btn_editGreaseGun = new System.Windows.Forms.Button();
			this.btn_addGreaseGun = new System.Windows.Forms.Button();
			this.ultraLabel22 = new Infragistics.Win.Misc.UltraLabel();
			this.lblAmountGrease = new Infragistics.Win.Misc.UltraLabel();
			this.tfAmountGreaseHalfStrokeForGun = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraLabel20 = new Infragistics.Win.Misc.UltraLabel();
			this.utabDefaults = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.cmdSave = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbDatabase)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).BeginInit();
			this.ultraGroupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.utbTdPoints)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).BeginInit();
			this.ultraGroupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbNoOfSamples)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbWinFunction)).BeginInit();
			this.ultraTabPageControl9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox9)).BeginInit();
			this.ultraGroupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbBearingUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbFreqUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbGreaseUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbAccelerationUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbVelocityUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTempUnits)).BeginInit();
			this.ultraTabPageControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
			this.ultraGroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbGarralia270Port)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbGarralia170Port)).BeginInit();
			this.ultraTabPageControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
			this.ultraGroupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbPaperSize)).BeginInit();
			this.ultraTabPageControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkExt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBasic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utExt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utBasic)).BeginInit();
			this.ultraTabPageControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ucApplyProxySettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugProxySettings)).BeginInit();
			this.ugProxySettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugAuth)).BeginInit();
			this.ugAuth.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ucEnableProxyAuth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAddress)).BeginInit();
			this.ultraTabPageControl7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox11)).BeginInit();
			this.ultraGroupBox11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
			this.ultraGroupBox7.SuspendLayout();
			this.ultraTabPageControl8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox8)).BeginInit();
			this.ultraGroupBox8.SuspendLayout();
			this.ultraTabPageControl10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox10)).BeginInit();
			this.ultraGroupBox10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tfAmountGreaseHalfStrokeForGun)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utabDefaults)).BeginInit();
			this.utabDefaults.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox1);
			resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.cmdBrowsePinIcon);
			this.ultraGroupBox1.Controls.Add(this.cmdBrowseDBIcon);
			this.ultraGroupBox1.Controls.Add(this.upicPinIcon);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
			this.ultraGroupBox1.Controls.Add(this.upicDBIcon);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
			this.ultraGroupBox1.Controls.Add(this.cmbDatabase);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel6);
			resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			// 
			// cmdBrowsePinIcon
			// 
			this.cmdBrowsePinIcon.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			resources.ApplyResources(this.cmdBrowsePinIcon, "cmdBrowsePinIcon");
			this.cmdBrowsePinIcon.Name = "cmdBrowsePinIcon";
			this.cmdBrowsePinIcon.Click += new System.EventHandler(this.cmdBrowsePinIcon_Click);
			// 
			// cmdBrowseDBIcon
			// 
			this.cmdBrowseDBIcon.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			resources.ApplyResources(this.cmdBrowseDBIcon, "cmdBrowseDBIcon");
			this.cmdBrowseDBIcon.Name = "cmdBrowseDBIcon";
			this.cmdBrowseDBIcon.Click += new System.EventHandler(this.cmdBrowseDBIcon_Click);
			// 
			// upicPinIcon
			// 
			this.upicPinIcon.BorderShadowColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.upicPinIcon, "upicPinIcon");
			this.upicPinIcon.Name = "upicPinIcon";
			// 
			// ultraLabel4
			// 
			resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
			this.ultraLabel4.Name = "ultraLabel4";
			// 
			// upicDBIcon
			// 
			this.upicDBIcon.BorderShadowColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.upicDBIcon, "upicDBIcon");
			this.upicDBIcon.Name = "upicDBIcon";
			// 
			// ultraLabel3
			// 
			resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
			this.ultraLabel3.Name = "ultraLabel3";
			// 
			// cmbDatabase
			// 
			this.cmbDatabase.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			appearance28.BackColor = System.Drawing.SystemColors.Window;
			appearance28.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.cmbDatabase.DisplayLayout.Appearance = appearance28;
			this.cmbDatabase.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridBand2.ColHeadersVisible = false;
			ultraGridColumn17.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn17.Header.VisiblePosition = 0;
			ultraGridColumn17.Hidden = true;
			ultraGridColumn18.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn18.Header.VisiblePosition = 1;
			ultraGridColumn18.Width = 193;
			resources.ApplyResources(ultraGridColumn18.Header, "ultraGridColumn10.Header");
			ultraGridColumn18.ForceApplyResources = "Header";
			ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn17,
            ultraGridColumn18});
			this.cmbDatabase.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
			this.cmbDatabase.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.cmbDatabase.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance67.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance67.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance67.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance67.BorderColor = System.Drawing.SystemColors.Window;
			this.cmbDatabase.DisplayLayout.GroupByBox.Appearance = appearance67;
			appearance69.ForeColor = System.Drawing.SystemColors.GrayText;
			this.cmbDatabase.DisplayLayout.GroupByBox.BandLabelAppearance = appearance69;
			this.cmbDatabase.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance72.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance72.BackColor2 = System.Drawing.SystemColors.Control;
			appearance72.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance72.ForeColor = System.Drawing.SystemColors.GrayText;
			this.cmbDatabase.DisplayLayout.GroupByBox.PromptAppearance = appearance72;
			this.cmbDatabase.DisplayLayout.MaxColScrollRegions = 1;
			this.cmbDatabase.DisplayLayout.MaxRowScrollRegions = 1;
			appearance73.BackColor = System.Drawing.SystemColors.Window;
			appearance73.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmbDatabase.DisplayLayout.Override.ActiveCellAppearance = appearance73;
			appearance74.BackColor = System.Drawing.SystemColors.Highlight;
			appearance74.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.cmbDatabase.DisplayLayout.Override.ActiveRowAppearance = appearance74;
			this.cmbDatabase.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.cmbDatabase.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance75.BackColor = System.Drawing.SystemColors.Window;
			this.cmbDatabase.DisplayLayout.Override.CardAreaAppearance = appearance75;
			appearance76.BorderColor = System.Drawing.Color.Silver;
			appearance76.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.cmbDatabase.DisplayLayout.Override.CellAppearance = appearance76;
			this.cmbDatabase.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.cmbDatabase.DisplayLayout.Override.CellPadding = 0;
			appearance77.BackColor = System.Drawing.SystemColors.Control;
			appearance77.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance77.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance77.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance77.BorderColor = System.Drawing.SystemColors.Window;
			this.cmbDatabase.DisplayLayout.Override.GroupByRowAppearance = appearance77;
			resources.ApplyResources(appearance3, "appearance10");
			this.cmbDatabase.DisplayLayout.Override.HeaderAppearance = appearance3;
			this.cmbDatabase.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.cmbDatabase.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.Color.Silver;
			this.cmbDatabase.DisplayLayout.Override.RowAppearance = appearance1;
			this.cmbDatabase.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance31.BackColor = System.Drawing.SystemColors.ControlLight;
			this.cmbDatabase.DisplayLayout.Override.TemplateAddRowAppearance = appearance31;
			this.cmbDatabase.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.cmbDatabase.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.cmbDatabase.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.cmbDatabase.DisplayMember = "DatabaseName";
			this.cmbDatabase.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cmbDatabase.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			resources.ApplyResources(this.cmbDatabase, "cmbDatabase");
			this.cmbDatabase.Name = "cmbDatabase";
			this.cmbDatabase.ValueMember = "DatabaseID";
			// 
			// ultraLabel6
			// 
			resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
			this.ultraLabel6.Name = "ultraLabel6";
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox2);
			resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Controls.Add(this.ultraGroupBox6);
			this.ultraGroupBox2.Controls.Add(this.ultraGroupBox5);
			resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			// 
			// ultraGroupBox6
			// 
			this.ultraGroupBox6.Controls.Add(this.ulblNoPoints);
			this.ultraGroupBox6.Controls.Add(this.utbTdPoints);
			resources.ApplyResources(this.ultraGroupBox6, "ultraGroupBox6");
			this.ultraGroupBox6.Name = "ultraGroupBox6";
			// 
			// ulblNoPoints
			// 
			resources.ApplyResources(this.ulblNoPoints, "ulblNoPoints");
			this.ulblNoPoints.Name = "ulblNoPoints";
			// 
			// utbTdPoints
			// 
			this.utbTdPoints.LargeChange = 50;
			resources.ApplyResources(this.utbTdPoints, "utbTdPoints");
			this.utbTdPoints.MaxValue = 20000;
			this.utbTdPoints.MidpointSettings.Value = 15000;
			this.utbTdPoints.MinValue = 10000;
			this.utbTdPoints.Name = "utbTdPoints";
			this.utbTdPoints.Value = 10000;
			this.utbTdPoints.ValueObject = 10000;
			this.utbTdPoints.ViewStyle = Infragistics.Win.UltraWinEditors.TrackBarViewStyle.Office2007;
			this.utbTdPoints.ValueChanged += new System.EventHandler(this.utbTdPoints_ValueChanged);
			// 
			// ultraGroupBox5
			// 
			this.ultraGroupBox5.Controls.Add(this.cmbNoOfSamples);
			this.ultraGroupBox5.Controls.Add(this.cmbWinFunction);
			this.ultraGroupBox5.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox5.Controls.Add(this.ultraLabel2);
			resources.ApplyResources(this.ultraGroupBox5, "ultraGroupBox5");
			this.ultraGroupBox5.Name = "ultraGroupBox5";
			// 
			// cmbNoOfSamples
			// 
			this.cmbNoOfSamples.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			appearance78.BackColor = System.Drawing.SystemColors.Window;
			appearance78.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.cmbNoOfSamples.DisplayLayout.Appearance = appearance78;
			this.cmbNoOfSamples.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridBand3.ColHeadersVisible = false;
			ultraGridColumn21.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn21.Header.VisiblePosition = 0;
			ultraGridColumn21.Hidden = true;
			ultraGridColumn22.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn22.Header.VisiblePosition = 1;
			ultraGridColumn22.Hidden = true;
			ultraGridColumn19.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn19.Header.Caption = resources.GetString("resource.Caption");
			ultraGridColumn19.Header.VisiblePosition = 2;
			ultraGridColumn19.Width = 161;
			ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn19});
			this.cmbNoOfSamples.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
			this.cmbNoOfSamples.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.cmbNoOfSamples.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance79.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance79.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance79.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance79.BorderColor = System.Drawing.SystemColors.Window;
			this.cmbNoOfSamples.DisplayLayout.GroupByBox.Appearance = appearance79;
			appearance80.ForeColor = System.Drawing.SystemColors.GrayText;
			this.cmbNoOfSamples.DisplayLayout.GroupByBox.BandLabelAppearance = appearance80;
			this.cmbNoOfSamples.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance81.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance81.BackColor2 = System.Drawing.SystemColors.Control;
			appearance81.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance81.ForeColor = System.Drawing.SystemColors.GrayText;
			this.cmbNoOfSamples.DisplayLayout.GroupByBox.PromptAppearance = appearance81;
			this.cmbNoOfSamples.DisplayLayout.MaxColScrollRegions = 1;
			this.cmbNoOfSamples.DisplayLayout.MaxRowScrollRegions = 1;
			appearance82.BackColor = System.Drawing.SystemColors.Window;
			appearance82.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmbNoOfSamples.DisplayLayout.Override.ActiveCellAppearance = appearance82;
			appearance83.BackColor = System.Drawing.SystemColors.Highlight;
			appearance83.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.cmbNoOfSamples.DisplayLayout.Override.ActiveRowAppearance = appearance83;
			this.cmbNoOfSamples.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.cmbNoOfSamples.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance84.BackColor = System.Drawing.SystemColors.Window;
			this.cmbNoOfSamples.DisplayLayout.Override.CardAreaAppearance = appearance84;
			appearance85.BorderColor = System.Drawing.Color.Silver;
			appearance85.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.cmbNoOfSamples.DisplayLayout.Override.CellAppearance = appearance85;
			this.cmbNoOfSamples.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.cmbNoOfSamples.DisplayLayout.Override.CellPadding = 0;
			appearance86.BackColor = System.Drawing.SystemColors.Control;
			appearance86.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance86.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance86.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance86.BorderColor = System.Drawing.SystemColors.Window;
			this.cmbNoOfSamples.DisplayLayout.Override.GroupByRowAppearance = appearance86;
			resources.ApplyResources(appearance99, "appearance22");
			this.cmbNoOfSamples.DisplayLayout.Override.HeaderAppearance = appearance99;
			this.cmbNoOfSamples.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.cmbNoOfSamples.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance87.BackColor = System.Drawing.SystemColors.Window;
			appearance87.BorderColor = System.Drawing.Color.Silver;
			this.cmbNoOfSamples.DisplayLayout.Override.RowAppearance = appearance87;
			this.cmbNoOfSamples.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance88.BackColor = System.Drawing.SystemColors.ControlLight;
			this.cmbNoOfSamples.DisplayLayout.Override.TemplateAddRowAppearance = appearance88;
			this.cmbNoOfSamples.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.cmbNoOfSamples.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.cmbNoOfSamples.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.cmbNoOfSamples.DisplayMember = "PointLines";
			this.cmbNoOfSamples.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cmbNoOfSamples.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			resources.ApplyResources(this.cmbNoOfSamples, "cmbNoOfSamples");
			this.cmbNoOfSamples.Name = "cmbNoOfSamples";
			this.cmbNoOfSamples.ValueMember = "PointNumber";
			// 
			// cmbWinFunction
			// 
			this.cmbWinFunction.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			appearance89.BackColor = System.Drawing.SystemColors.Window;
			appearance89.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.cmbWinFunction.DisplayLayout.Appearance = appearance89;
			this.cmbWinFunction.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridBand4.ColHeadersVisible = false;
			ultraGridColumn31.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn31.Header.VisiblePosition = 0;
			ultraGridColumn31.Hidden = true;
			ultraGridColumn39.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn39.Header.VisiblePosition = 1;
			ultraGridColumn39.Hidden = true;
			ultraGridColumn33.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn33.Header.Caption = resources.GetString("resource.Caption1");
			ultraGridColumn33.Header.VisiblePosition = 2;
			ultraGridColumn33.Width = 161;
			ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn31,
            ultraGridColumn39,
            ultraGridColumn33});
			this.cmbWinFunction.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
			this.cmbWinFunction.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.cmbWinFunction.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance90.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance90.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance90.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance90.BorderColor = System.Drawing.SystemColors.Window;
			this.cmbWinFunction.DisplayLayout.GroupByBox.Appearance = appearance90;
			appearance91.ForeColor = System.Drawing.SystemColors.GrayText;
			this.cmbWinFunction.DisplayLayout.GroupByBox.BandLabelAppearance = appearance91;
			this.cmbWinFunction.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance92.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance92.BackColor2 = System.Drawing.SystemColors.Control;
			appearance92.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance92.ForeColor = System.Drawing.SystemColors.GrayText;
			this.cmbWinFunction.DisplayLayout.GroupByBox.PromptAppearance = appearance92;
			this.cmbWinFunction.DisplayLayout.MaxColScrollRegions = 1;
			this.cmbWinFunction.DisplayLayout.MaxRowScrollRegions = 1;
			appearance93.BackColor = System.Drawing.SystemColors.Window;
			appearance93.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmbWinFunction.DisplayLayout.Override.ActiveCellAppearance = appearance93;
			appearance94.BackColor = System.Drawing.SystemColors.Highlight;
			appearance94.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.cmbWinFunction.DisplayLayout.Override.ActiveRowAppearance = appearance94;
			this.cmbWinFunction.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.cmbWinFunction.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance95.BackColor = System.Drawing.SystemColors.Window;
			this.cmbWinFunction.DisplayLayout.Override.CardAreaAppearance = appearance95;
			appearance96.BorderColor = System.Drawing.Color.Silver;
			appearance96.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.cmbWinFunction.DisplayLayout.Override.CellAppearance = appearance96;
			this.cmbWinFunction.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.cmbWinFunction.DisplayLayout.Override.CellPadding = 0;
			appearance97.BackColor = System.Drawing.SystemColors.Control;
			appearance97.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance97.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance97.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance97.BorderColor = System.Drawing.SystemColors.Window;
			this.cmbWinFunction.DisplayLayout.Override.GroupByRowAppearance = appearance97;
			resources.ApplyResources(appearance33, "appearance34");
			this.cmbWinFunction.DisplayLayout.Override.HeaderAppearance = appearance33;
			this.cmbWinFunction.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.cmbWinFunction.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance98.BackColor = System.Drawing.SystemColors.Window;
			appearance98.BorderColor = System.Drawing.Color.Silver;
			this.cmbWinFunction.DisplayLayout.Override.RowAppearance = appearance98;
			this.cmbWinFunction.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance30.BackColor = System.Drawing.SystemColors.ControlLight;
			this.cmbWinFunction.DisplayLayout.Override.TemplateAddRowAppearance = appearance30;
			this.cmbWinFunction.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.cmbWinFunction.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.cmbWinFunction.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.cmbWinFunction.DisplayMember = "WindowTypeName";
			this.cmbWinFunction.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cmbWinFunction.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			resources.ApplyResources(this.cmbWinFunction, "cmbWinFunction");
			this.cmbWinFunction.Name = "cmbWinFunction";
			this.cmbWinFunction.ValueMember = "WindowTypeCode";
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			this.ultraLabel1.Name = "ultraLabel1";
			// 
			// ultraLabel2
			// 
			resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
			this.ultraLabel2.Name = "ultraLabel2";
			// 
			// ultraTabPageControl9
			// 
			this.ultraTabPageControl9.Controls.Add(this.ultraGroupBox9);
			resources.ApplyResources(this.ultraTabPageControl9, "ultraTabPageControl9");
			this.ultraTabPageControl9.Name = "ultraTabPageControl9";
			// 
			// ultraGroupBox9
			// 
			this.ultraGroupBox9.Controls.Add(this.cmbBearingUnits);
			this.ultraGroupBox9.Controls.Add(this.ultraLabel16);
			this.ultraGroupBox9.Controls.Add(this.cmbFreqUnits);
			this.ultraGroupBox9.Controls.Add(this.ultraLabel18);
			this.ultraGroupBox9.Controls.Add(this.cmbGreaseUnits);
			this.ultraGroupBox9.Controls.Add(this.ultraLabel15);
			this.ultraGroupBox9.Controls.Add(this.cmbAccelerationUnits);
			this.ultraGroupBox9.Controls.Add(this.ultraLabel14);
			this.ultraGroupBox9.Controls.Add(this.cmbVelocityUnits);
			this.ultraGroupBox9.Controls.Add(this.ultraLabel12);
			this.ultraGroupBox9.Controls.Add(this.cmbTempUnits);
			this.ultraGroupBox9.Controls.Add(this.ultraLabel8);
			resources.ApplyResources(this.ultraGroupBox9, "ultraGroupBox9");
			this.ultraGroupBox9.Name = "ultraGroupBox9";
			// 
			// cmbBearingUnits
			// 
			this.cmbBearingUnits.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.cmbBearingUnits.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			this.cmbBearingUnits.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cmbBearingUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbBearingUnits, "cmbBearingUnits");
			this.cmbBearingUnits.Name = "cmbBearingUnits";
			this.cmbBearingUnits.ValueChanged += new System.EventHandler(this.cmbBearingUnits_ValueChanged);
			// 
			// ultraLabel16
			// 
			resources.ApplyResources(this.ultraLabel16, "ultraLabel16");
			this.ultraLabel16.Name = "ultraLabel16";
			// 
			// cmbFreqUnits
			// 
			this.cmbFreqUnits.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.cmbFreqUnits.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			this.cmbFreqUnits.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cmbFreqUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbFreqUnits, "cmbFreqUnits");
			this.cmbFreqUnits.Name = "cmbFreqUnits";
			// 
			// ultraLabel18
			// 
			resources.ApplyResources(this.ultraLabel18, "ultraLabel18");
			this.ultraLabel18.Name = "ultraLabel18";
			// 
			// cmbGreaseUnits
			// 
			this.cmbGreaseUnits.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.cmbGreaseUnits.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			this.cmbGreaseUnits.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cmbGreaseUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbGreaseUnits, "cmbGreaseUnits");
			this.cmbGreaseUnits.Name = "cmbGreaseUnits";
			this.cmbGreaseUnits.ValueChanged += new System.EventHandler(this.cmbGreaseUnits_ValueChanged);
			// 
			// ultraLabel15
			// 
			resources.ApplyResources(this.ultraLabel15, "ultraLabel15");
			this.ultraLabel15.Name = "ultraLabel15";
			// 
			// cmbAccelerationUnits
			// 
			this.cmbAccelerationUnits.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.cmbAccelerationUnits.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			this.cmbAccelerationUnits.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cmbAccelerationUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbAccelerationUnits, "cmbAccelerationUnits");
			this.cmbAccelerationUnits.Name = "cmbAccelerationUnits";
			// 
			// ultraLabel14
			// 
			resources.ApplyResources(this.ultraLabel14, "ultraLabel14");
			this.ultraLabel14.Name = "ultraLabel14";
			// 
			// cmbVelocityUnits
			// 
			this.cmbVelocityUnits.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.cmbVelocityUnits.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			this.cmbVelocityUnits.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cmbVelocityUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbVelocityUnits, "cmbVelocityUnits");
			this.cmbVelocityUnits.Name = "cmbVelocityUnits";
			// 
			// ultraLabel12
			// 
			resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
			this.ultraLabel12.Name = "ultraLabel12";
			// 
			// cmbTempUnits
			// 
			this.cmbTempUnits.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.cmbTempUnits.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			this.cmbTempUnits.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cmbTempUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbTempUnits, "cmbTempUnits");
			this.cmbTempUnits.Name = "cmbTempUnits";
			// 
			// ultraLabel8
			// 
			resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
			this.ultraLabel8.Name = "ultraLabel8";
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.ultraGroupBox3);
			resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			// 
			// ultraGroupBox3
			// 
			this.ultraGroupBox3.Controls.Add(this.cmbGarralia270Port);
			this.ultraGroupBox3.Controls.Add(this.cmbGarralia170Port);
			this.ultraGroupBox3.Controls.Add(this.ultraLabel5);
			this.ultraGroupBox3.Controls.Add(this.ultraLabel7);
			resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			// 
			// cmbGarralia270Port
			// 
			this.cmbGarralia270Port.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.cmbGarralia270Port.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cmbGarralia270Port.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbGarralia270Port, "cmbGarralia270Port");
			this.cmbGarralia270Port.Name = "cmbGarralia270Port";
			// 
			// cmbGarralia170Port
			// 
			this.cmbGarralia170Port.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.cmbGarralia170Port.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cmbGarralia170Port.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbGarralia170Port, "cmbGarralia170Port");
			this.cmbGarralia170Port.Name = "cmbGarralia170Port";
			// 
			// ultraLabel5
			// 
			resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
			this.ultraLabel5.Name = "ultraLabel5";
			// 
			// ultraLabel7
			// 
			resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
			this.ultraLabel7.Name = "ultraLabel7";
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.Controls.Add(this.ultraGroupBox4);
			resources.ApplyResources(this.ultraTabPageControl4, "ultraTabPageControl4");
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			// 
			// ultraGroupBox4
			// 
			this.ultraGroupBox4.Controls.Add(this.cmbPaperSize);
			this.ultraGroupBox4.Controls.Add(this.ultraLabel9);
			resources.ApplyResources(this.ultraGroupBox4, "ultraGroupBox4");
			this.ultraGroupBox4.Name = "ultraGroupBox4";
			// 
			// cmbPaperSize
			// 
			this.cmbPaperSize.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.cmbPaperSize.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cmbPaperSize.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbPaperSize, "cmbPaperSize");
			this.cmbPaperSize.Name = "cmbPaperSize";
			// 
			// ultraLabel9
			// 
			resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
			this.ultraLabel9.Name = "ultraLabel9";
			// 
			// ultraTabPageControl5
			// 
			this.ultraTabPageControl5.Controls.Add(this.pictureBox1);
			this.ultraTabPageControl5.Controls.Add(this.checkBoxLubexpertMode);
			this.ultraTabPageControl5.Controls.Add(this.picBoxSensor);
			this.ultraTabPageControl5.Controls.Add(this.chkExt);
			this.ultraTabPageControl5.Controls.Add(this.chkBasic);
			this.ultraTabPageControl5.Controls.Add(this.ultraLabel11);
			this.ultraTabPageControl5.Controls.Add(this.utExt);
			this.ultraTabPageControl5.Controls.Add(this.ultraLabel10);
			this.ultraTabPageControl5.Controls.Add(this.utBasic);
			resources.ApplyResources(this.ultraTabPageControl5, "ultraTabPageControl5");
			this.ultraTabPageControl5.Name = "ultraTabPageControl5";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::UltraWave_Suite.Properties.Resources.LUBEexpert_logo_2;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// checkBoxLubexpertMode
			// 
			resources.ApplyResources(this.checkBoxLubexpertMode, "checkBoxLubexpertMode");
			this.checkBoxLubexpertMode.Name = "checkBoxLubexpertMode";
			this.checkBoxLubexpertMode.UseVisualStyleBackColor = true;
			this.checkBoxLubexpertMode.CheckStateChanged += new System.EventHandler(this.checkBoxLubexpertMode_CheckStateChanged);
			// 
			// picBoxSensor
			// 
			this.picBoxSensor.BackColor = System.Drawing.Color.Transparent;
			this.picBoxSensor.BorderShadowColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.picBoxSensor, "picBoxSensor");
			this.picBoxSensor.Name = "picBoxSensor";
			// 
			// chkExt
			// 
			this.chkExt.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			resources.ApplyResources(this.chkExt, "chkExt");
			this.chkExt.Name = "chkExt";
			this.chkExt.Style = Infragistics.Win.EditCheckStyle.Button;
			this.chkExt.CheckedChanged += new System.EventHandler(this.chkExt_CheckedChanged);
			// 
			// chkBasic
			// 
			this.chkBasic.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			resources.ApplyResources(this.chkBasic, "chkBasic");
			this.chkBasic.Name = "chkBasic";
			this.chkBasic.Style = Infragistics.Win.EditCheckStyle.Button;
			this.chkBasic.CheckedChanged += new System.EventHandler(this.chkBasic_CheckedChanged);
			// 
			// ultraLabel11
			// 
			resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
			this.ultraLabel11.Name = "ultraLabel11";
			// 
			// utExt
			// 
			this.utExt.AllowDrop = true;
			this.utExt.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.utExt.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
			this.utExt.DrawsFocusRect = Infragistics.Win.DefaultableBoolean.False;
			resources.ApplyResources(this.utExt, "utExt");
			this.utExt.Name = "utExt";
			_utExt_Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
			_utExt_Override.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
			_utExt_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.SingleAutoDrag;
			this.utExt.Override = _utExt_Override;
			this.utExt.Tag = "Ext";
			this.utExt.SelectionDragStart += new System.EventHandler(this.utExt_SelectionDragStart);
			this.utExt.DragDrop += new System.Windows.Forms.DragEventHandler(this.utExt_DragDrop);
			this.utExt.DragOver += new System.Windows.Forms.DragEventHandler(this.utExt_DragOver);
			// 
			// ultraLabel10
			// 
			resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
			this.ultraLabel10.Name = "ultraLabel10";
			// 
			// utBasic
			// 
			this.utBasic.AllowDrop = true;
			this.utBasic.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.utBasic.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
			this.utBasic.DrawsFocusRect = Infragistics.Win.DefaultableBoolean.False;
			resources.ApplyResources(this.utBasic, "utBasic");
			this.utBasic.Name = "utBasic";
			_utBasic_Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
			_utBasic_Override.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
			_utBasic_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.SingleAutoDrag;
			this.utBasic.Override = _utBasic_Override;
			this.utBasic.Tag = "Basic";
			this.utBasic.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.utBasic_AfterSelect);
			this.utBasic.SelectionDragStart += new System.EventHandler(this.utBasic_SelectionDragStart);
			this.utBasic.DragDrop += new System.Windows.Forms.DragEventHandler(this.utBasic_DragDrop);
			this.utBasic.DragOver += new System.Windows.Forms.DragEventHandler(this.utBasic_DragOver);
			this.utBasic.Leave += new System.EventHandler(this.utBasic_Leave);
			// 
			// ultraTabPageControl6
			// 
			this.ultraTabPageControl6.Controls.Add(this.ucApplyProxySettings);
			this.ultraTabPageControl6.Controls.Add(this.ugProxySettings);
			resources.ApplyResources(this.ultraTabPageControl6, "ultraTabPageControl6");
			this.ultraTabPageControl6.Name = "ultraTabPageControl6";
			// 
			// ucApplyProxySettings
			// 
			this.ucApplyProxySettings.Checked = true;
			this.ucApplyProxySettings.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.ucApplyProxySettings, "ucApplyProxySettings");
			this.ucApplyProxySettings.Name = "ucApplyProxySettings";
			this.ucApplyProxySettings.CheckedChanged += new System.EventHandler(this.ucApplyProxySettings_CheckedChanged);
			// 
			// ugProxySettings
			// 
			this.ugProxySettings.Controls.Add(this.ugAuth);
			this.ugProxySettings.Controls.Add(this.txtPort);
			this.ugProxySettings.Controls.Add(this.ucEnableProxyAuth);
			this.ugProxySettings.Controls.Add(this.txtAddress);
			this.ugProxySettings.Controls.Add(this.label1);
			this.ugProxySettings.Controls.Add(this.label3);
			resources.ApplyResources(this.ugProxySettings, "ugProxySettings");
			this.ugProxySettings.Name = "ugProxySettings";
			// 
			// ugAuth
			// 
			this.ugAuth.Controls.Add(this.txtDomain);
			this.ugAuth.Controls.Add(this.txtPassword);
			this.ugAuth.Controls.Add(this.txtUserName);
			this.ugAuth.Controls.Add(this.label5);
			this.ugAuth.Controls.Add(this.label4);
			this.ugAuth.Controls.Add(this.label2);
			resources.ApplyResources(this.ugAuth, "ugAuth");
			this.ugAuth.Name = "ugAuth";
			// 
			// txtDomain
			// 
			appearance42.BackColor = System.Drawing.Color.White;
			this.txtDomain.Appearance = appearance42;
			this.txtDomain.BackColor = System.Drawing.Color.White;
			this.txtDomain.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.txtDomain.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			resources.ApplyResources(this.txtDomain, "txtDomain");
			this.txtDomain.MaxLength = 50;
			this.txtDomain.Name = "txtDomain";
			// 
			// txtPassword
			// 
			appearance12.BackColor = System.Drawing.Color.White;
			this.txtPassword.Appearance = appearance12;
			this.txtPassword.BackColor = System.Drawing.Color.White;
			this.txtPassword.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.txtPassword.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.MaxLength = 50;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			// 
			// txtUserName
			// 
			appearance36.BackColor = System.Drawing.Color.White;
			this.txtUserName.Appearance = appearance36;
			this.txtUserName.BackColor = System.Drawing.Color.White;
			this.txtUserName.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.txtUserName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			resources.ApplyResources(this.txtUserName, "txtUserName");
			this.txtUserName.MaxLength = 50;
			this.txtUserName.Name = "txtUserName";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtPort
			// 
			this.txtPort.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.txtPort.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			resources.ApplyResources(this.txtPort, "txtPort");
			this.txtPort.MinValue = 0;
			this.txtPort.Name = "txtPort";
			this.txtPort.Nullable = true;
			this.txtPort.PromptChar = ' ';
			this.txtPort.Value = null;
			// 
			// ucEnableProxyAuth
			// 
			this.ucEnableProxyAuth.Checked = true;
			this.ucEnableProxyAuth.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.ucEnableProxyAuth, "ucEnableProxyAuth");
			this.ucEnableProxyAuth.Name = "ucEnableProxyAuth";
			this.ucEnableProxyAuth.CheckedChanged += new System.EventHandler(this.ucEnableProxyAuth_CheckedChanged);
			// 
			// txtAddress
			// 
			appearance4.BackColor = System.Drawing.Color.White;
			this.txtAddress.Appearance = appearance4;
			this.txtAddress.BackColor = System.Drawing.Color.White;
			this.txtAddress.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.txtAddress.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			resources.ApplyResources(this.txtAddress, "txtAddress");
			this.txtAddress.MaxLength = 50;
			this.txtAddress.Name = "txtAddress";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// ultraTabPageControl7
			// 
			this.ultraTabPageControl7.Controls.Add(this.ultraGroupBox11);
			this.ultraTabPageControl7.Controls.Add(this.ultraGroupBox7);
			resources.ApplyResources(this.ultraTabPageControl7, "ultraTabPageControl7");
			this.ultraTabPageControl7.Name = "ultraTabPageControl7";
			// 
			// ultraGroupBox11
			// 
			this.ultraGroupBox11.Controls.Add(this.rbLubrication);
			this.ultraGroupBox11.Controls.Add(this.rbStandard);
			this.ultraGroupBox11.Controls.Add(this.ultraLabel23);
			resources.ApplyResources(this.ultraGroupBox11, "ultraGroupBox11");
			this.ultraGroupBox11.Name = "ultraGroupBox11";
			// 
			// rbLubrication
			// 
			resources.ApplyResources(this.rbLubrication, "rbLubrication");
			this.rbLubrication.Name = "rbLubrication";
			this.rbLubrication.TabStop = true;
			this.rbLubrication.UseVisualStyleBackColor = true;
			// 
			// rbStandard
			// 
			resources.ApplyResources(this.rbStandard, "rbStandard");
			this.rbStandard.Name = "rbStandard";
			this.rbStandard.TabStop = true;
			this.rbStandard.UseVisualStyleBackColor = true;
			// 
			// ultraLabel23
			// 
			resources.ApplyResources(this.ultraLabel23, "ultraLabel23");
			this.ultraLabel23.Name = "ultraLabel23";
			// 
			// ultraGroupBox7
			// 
			this.ultraGroupBox7.Controls.Add(this.rbRaised);
			this.ultraGroupBox7.Controls.Add(this.rbInsert);
			this.ultraGroupBox7.Controls.Add(this.rbSolid);
			this.ultraGroupBox7.Controls.Add(this.rbDashed);
			this.ultraGroupBox7.Controls.Add(this.rbDotted);
			this.ultraGroupBox7.Controls.Add(this.rbNone);
			this.ultraGroupBox7.Controls.Add(this.ultraLabel13);
			resources.ApplyResources(this.ultraGroupBox7, "ultraGroupBox7");
			this.ultraGroupBox7.Name = "ultraGroupBox7";
			// 
			// rbRaised
			// 
			resources.ApplyResources(this.rbRaised, "rbRaised");
			this.rbRaised.Name = "rbRaised";
			this.rbRaised.TabStop = true;
			this.rbRaised.UseVisualStyleBackColor = true;
			// 
			// rbInsert
			// 
			resources.ApplyResources(this.rbInsert, "rbInsert");
			this.rbInsert.Name = "rbInsert";
			this.rbInsert.TabStop = true;
			this.rbInsert.UseVisualStyleBackColor = true;
			// 
			// rbSolid
			// 
			resources.ApplyResources(this.rbSolid, "rbSolid");
			this.rbSolid.Name = "rbSolid";
			this.rbSolid.TabStop = true;
			this.rbSolid.UseVisualStyleBackColor = true;
			// 
			// rbDashed
			// 
			resources.ApplyResources(this.rbDashed, "rbDashed");
			this.rbDashed.Name = "rbDashed";
			this.rbDashed.TabStop = true;
			this.rbDashed.UseVisualStyleBackColor = true;
			// 
			// rbDotted
			// 
			resources.ApplyResources(this.rbDotted, "rbDotted");
			this.rbDotted.Name = "rbDotted";
			this.rbDotted.TabStop = true;
			this.rbDotted.UseVisualStyleBackColor = true;
			// 
			// rbNone
			// 
			resources.ApplyResources(this.rbNone, "rbNone");
			this.rbNone.Name = "rbNone";
			this.rbNone.TabStop = true;
			this.rbNone.UseVisualStyleBackColor = true;
			// 
			// ultraLabel13
			// 
			resources.ApplyResources(this.ultraLabel13, "ultraLabel13");
			this.ultraLabel13.Name = "ultraLabel13";
			// 
			// ultraTabPageControl8
			// 
			this.ultraTabPageControl8.Controls.Add(this.ultraGroupBox8);
			resources.ApplyResources(this.ultraTabPageControl8, "ultraTabPageControl8");
			this.ultraTabPageControl8.Name = "ultraTabPageControl8";
			// 
			// ultraGroupBox8
			// 
			this.ultraGroupBox8.Controls.Add(this.btnMoveDown);
			this.ultraGroupBox8.Controls.Add(this.btnDelete);
			this.ultraGroupBox8.Controls.Add(this.btnMoveUp);
			this.ultraGroupBox8.Controls.Add(this.listViewGrease);
			this.ultraGroupBox8.Controls.Add(this.tbEditGrease);
			this.ultraGroupBox8.Controls.Add(this.btnEditGrease);
			this.ultraGroupBox8.Controls.Add(this.tbAddGrease);
			this.ultraGroupBox8.Controls.Add(this.btnAddGrease);
			this.ultraGroupBox8.Controls.Add(this.ultraLabel17);
			resources.ApplyResources(this.ultraGroupBox8, "ultraGroupBox8");
			this.ultraGroupBox8.Name = "ultraGroupBox8";
			// 
			// btnMoveDown
			// 
			resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnMoveUp
			// 
			resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			// 
			// listViewGrease
			// 
			this.listViewGrease.FullRowSelect = true;
			this.listViewGrease.HideSelection = false;
			resources.ApplyResources(this.listViewGrease, "listViewGrease");
			this.listViewGrease.MultiSelect = false;
			this.listViewGrease.Name = "listViewGrease";
			this.listViewGrease.ShowGroups = false;
			this.listViewGrease.UseCompatibleStateImageBehavior = false;
			this.listViewGrease.View = System.Windows.Forms.View.Details;
			this.listViewGrease.SelectedIndexChanged += new System.EventHandler(this.listViewGrease_SelectedIndexChanged);
			// 
			// tbEditGrease
			// 
			resources.ApplyResources(this.tbEditGrease, "tbEditGrease");
			this.tbEditGrease.Name = "tbEditGrease";
			// 
			// btnEditGrease
			// 
			resources.ApplyResources(this.btnEditGrease, "btnEditGrease");
			this.btnEditGrease.Name = "btnEditGrease";
			this.btnEditGrease.UseVisualStyleBackColor = true;
			this.btnEditGrease.Click += new System.EventHandler(this.btnEditGrease_Click);
			// 
			// tbAddGrease
			// 
			resources.ApplyResources(this.tbAddGrease, "tbAddGrease");
			this.tbAddGrease.Name = "tbAddGrease";
			// 
			// btnAddGrease
			// 
			resources.ApplyResources(this.btnAddGrease, "btnAddGrease");
			this.btnAddGrease.Name = "btnAddGrease";
			this.btnAddGrease.UseVisualStyleBackColor = true;
			this.btnAddGrease.Click += new System.EventHandler(this.btnAddGrease_Click);
			// 
			// ultraLabel17
			// 
			resources.ApplyResources(this.ultraLabel17, "ultraLabel17");
			this.ultraLabel17.Name = "ultraLabel17";
			this.ultraLabel17.WrapText = false;
			// 
			// ultraTabPageControl10
			// 
			this.ultraTabPageControl10.Controls.Add(this.ultraGroupBox10);
			resources.ApplyResources(this.ultraTabPageControl10, "ultraTabPageControl10");
			this.ultraTabPageControl10.Name = "ultraTabPageControl10";
			// 
			// ultraGroupBox10
			// 
			this.ultraGroupBox10.Controls.Add(this.ultraLabel21);
			this.ultraGroupBox10.Controls.Add(this.tbGreaseGunName);
			this.ultraGroupBox10.Controls.Add(this.btn_moveDownGreaseGun);
			this.ultraGroupBox10.Controls.Add(this.btn_deleteGreaseGun);
			this.ultraGroupBox10.Controls.Add(this.btn_moveUpGreaseGun);
			this.ultraGroupBox10.Controls.Add(this.listViewGreaseGun);
			this.ultraGroupBox10.Controls.Add(this.btn_editGreaseGun);
			this.ultraGroupBox10.Controls.Add(this.btn_addGreaseGun);
			this.ultraGroupBox10.Controls.Add(this.ultraLabel22);
			this.ultraGroupBox10.Controls.Add(this.lblAmountGrease);
			this.ultraGroupBox10.Controls.Add(this.tfAmountGreaseHalfStrokeForGun);
			this.ultraGroupBox10.Controls.Add(this.ultraLabel20);
			resources.ApplyResources(this.ultraGroupBox10, "ultraGroupBox10");
			this.ultraGroupBox10.Name = "ultraGroupBox10";
			// 
			// ultraLabel21
			// 
			resources.ApplyResources(this.ultraLabel21, "ultraLabel21");
			this.ultraLabel21.Name = "ultraLabel21";
			// 
			// tbGreaseGunName
			// 
			resources.ApplyResources(this.tbGreaseGunName, "tbGreaseGunName");
			this.tbGreaseGunName.Name = "tbGreaseGunName";
			// 
			// btn_moveDownGreaseGun
			// 
			resources.ApplyResources(this.btn_moveDownGreaseGun, "btn_moveDownGreaseGun");
			this.btn_moveDownGreaseGun.Name = "btn_moveDownGreaseGun";
			this.btn_moveDownGreaseGun.UseVisualStyleBackColor = true;
			this.btn_moveDownGreaseGun.Click += new System.EventHandler(this.btn_moveDownGreaseGun_Click);
			// 
			// btn_deleteGreaseGun
			// 
			resources.ApplyResources(this.btn_deleteGreaseGun, "btn_deleteGreaseGun");
			this.btn_deleteGreaseGun.Name = "btn_deleteGreaseGun";
			this.btn_deleteGreaseGun.UseVisualStyleBackColor = true;
			this.btn_deleteGreaseGun.Click += new System.EventHandler(this.btn_deleteGreaseGun_Click);
			// 
			// btn_moveUpGreaseGun
			// 
			resources.ApplyResources(this.btn_moveUpGreaseGun, "btn_moveUpGreaseGun");
			this.btn_moveUpGreaseGun.Name = "btn_moveUpGreaseGun";
			this.btn_moveUpGreaseGun.UseVisualStyleBackColor = true;
			this.btn_moveUpGreaseGun.Click += new System.EventHandler(this.btn_moveUpGreaseGun_Click);
			// 
			// listViewGreaseGun
			// 
			this.listViewGreaseGun.FullRowSelect = true;
			this.listViewGreaseGun.HideSelection = false;
			resources.ApplyResources(this.listViewGreaseGun, "listViewGreaseGun");
			this.listViewGreaseGun.MultiSelect = false;
			this.listViewGreaseGun.Name = "listViewGreaseGun";
			this.listViewGreaseGun.ShowGroups = false;
			this.listViewGreaseGun.UseCompatibleStateImageBehavior = false;
			this.listViewGreaseGun.View = System.Windows.Forms.View.Details;
			this.listViewGreaseGun.SelectedIndexChanged += new System.EventHandler(this.listViewGreaseGun_SelectedIndexChanged);
			// 
			// btn_editGreaseGun
			// 
			resources.ApplyResources(this.btn_editGreaseGun, "btn_editGreaseGun");
			this.btn_editGreaseGun.Name = "btn_editGreaseGun";
			this.btn_editGreaseGun.UseVisualStyleBackColor = true;
			this.btn_editGreaseGun.Click += new System.EventHandler(this.btn_editGreaseGun_Click);
			// 
			// btn_addGreaseGun
			// 
			resources.ApplyResources(this.btn_addGreaseGun, "btn_addGreaseGun");
			this.btn_addGreaseGun.Name = "btn_addGreaseGun";
			this.btn_addGreaseGun.UseVisualStyleBackColor = true;
			this.btn_addGreaseGun.Click += new System.EventHandler(this.btn_addGreaseGun_Click);
			// 
			// ultraLabel22
			// 
			resources.ApplyResources(this.ultraLabel22, "ultraLabel22");
			this.ultraLabel22.Name = "ultraLabel22";
			this.ultraLabel22.WrapText = false;
			// 
			// lblAmountGrease
			// 
			resources.ApplyResources(this.lblAmountGrease, "lblAmountGrease");
			this.lblAmountGrease.Name = "lblAmountGrease";
			// 
			// tfAmountGreaseHalfStrokeForGun
			// 
			this.tfAmountGreaseHalfStrokeForGun.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
			this.tfAmountGreaseHalfStrokeForGun.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			resources.ApplyResources(this.tfAmountGreaseHalfStrokeForGun, "tfAmountGreaseHalfStrokeForGun");
			this.tfAmountGreaseHalfStrokeForGun.MaskInput = "nnn.nn";
			this.tfAmountGreaseHalfStrokeForGun.MaxValue = 999.9D;
			this.tfAmountGreaseHalfStrokeForGun.MinValue = 0;
			this.tfAmountGreaseHalfStrokeForGun.Name = "tfAmountGreaseHalfStrokeForGun";
			this.tfAmountGreaseHalfStrokeForGun.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.tfAmountGreaseHalfStrokeForGun.PromptChar = ' ';
			// 
			// ultraLabel20
			// 
			resources.ApplyResources(this.ultraLabel20, "ultraLabel20");
			this.ultraLabel20.Name = "ultraLabel20";
			// 
			// utabDefaults
			// 
			// 
			// utabDefaults.SharedControlsPage
			// 
			this.utabDefaults.Controls.Add(this.ultraTabSharedControlsPage1);
			this.utabDefaults.Controls.Add(this.ultraTabPageControl1);
			this.utabDefaults.Controls.Add(this.ultraTabPageControl2);
			this.utabDefaults.Controls.Add(this.ultraTabPageControl3);
			this.utabDefaults.Controls.Add(this.ultraTabPageControl4);
			this.utabDefaults.Controls.Add(this.ultraTabPageControl5);
			this.utabDefaults.Controls.Add(this.ultraTabPageControl6);
			this.utabDefaults.Controls.Add(this.ultraTabPageControl7);
			this.utabDefaults.Controls.Add(this.ultraTabPageControl8);
			this.utabDefaults.Controls.Add(this.ultraTabPageControl9);
			this.utabDefaults.Controls.Add(this.ultraTabPageControl10);
			resources.ApplyResources(this.utabDefaults, "utabDefaults");
			this.utabDefaults.Name = "utabDefaults";
			this.utabDefaults.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.utabDefaults.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
			this.utabDefaults.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowAutoSize;
			ultraTab1.Key = "tpGeneral";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			resources.ApplyResources(ultraTab1, "ultraTab1");
			ultraTab1.ForceApplyResources = "";
			ultraTab2.Key = "tpFFT";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			resources.ApplyResources(ultraTab2, "ultraTab2");
			ultraTab2.ForceApplyResources = "";
			ultraTab9.Key = "kUnits";
			ultraTab9.TabPage = this.ultraTabPageControl9;
			resources.ApplyResources(ultraTab9, "ultraTab9");
			ultraTab9.ForceApplyResources = "";
			ultraTab3.Key = "tpComPort";
			ultraTab3.TabPage = this.ultraTabPageControl3;
			resources.ApplyResources(ultraTab3, "ultraTab3");
			ultraTab3.Visible = false;
			ultraTab3.ForceApplyResources = "";
			ultraTab4.Key = "kPrinter";
			ultraTab4.TabPage = this.ultraTabPageControl4;
			resources.ApplyResources(ultraTab4, "ultraTab4");
			ultraTab4.ForceApplyResources = "";
			ultraTab5.Key = "kSensors";
			ultraTab5.TabPage = this.ultraTabPageControl5;
			resources.ApplyResources(ultraTab5, "ultraTab5");
			ultraTab5.ForceApplyResources = "";
			ultraTab6.Key = "kConnection";
			ultraTab6.TabPage = this.ultraTabPageControl6;
			resources.ApplyResources(ultraTab6, "ultraTab6");
			ultraTab6.ForceApplyResources = "";
			ultraTab7.Key = "kTreeView";
			ultraTab7.TabPage = this.ultraTabPageControl7;
			resources.ApplyResources(ultraTab7, "ultraTab7");
			ultraTab7.ForceApplyResources = "";
			ultraTab8.Key = "kLubricants";
			ultraTab8.TabPage = this.ultraTabPageControl8;
			resources.ApplyResources(ultraTab8, "ultraTab8");
			ultraTab8.ForceApplyResources = "";
			ultraTab10.Key = "kGreaseguns";
			ultraTab10.TabPage = this.ultraTabPageControl10;
			resources.ApplyResources(ultraTab10, "ultraTab10");
			ultraTab10.ForceApplyResources = "";
			this.utabDefaults.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab9,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab10});
			this.utabDefaults.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2003;
			// 
			// ultraTabSharedControlsPage1
			// 
			resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			// 
			// cmdSave
			// 
			this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			resources.ApplyResources(this.cmdSave, "cmdSave");
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// frmDefaultSettings
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.utabDefaults);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDefaultSettings";
			this.Load += new System.EventHandler(this.frmDefaultSettings_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDefaultSettings_KeyDown);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbDatabase)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).EndInit();
			this.ultraGroupBox6.ResumeLayout(false);
			this.ultraGroupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.utbTdPoints)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).EndInit();
			this.ultraGroupBox5.ResumeLayout(false);
			this.ultraGroupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbNoOfSamples)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbWinFunction)).EndInit();
			this.ultraTabPageControl9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox9)).EndInit();
			this.ultraGroupBox9.ResumeLayout(false);
			this.ultraGroupBox9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbBearingUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbFreqUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbGreaseUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbAccelerationUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbVelocityUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTempUnits)).EndInit();
			this.ultraTabPageControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
			this.ultraGroupBox3.ResumeLayout(false);
			this.ultraGroupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbGarralia270Port)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbGarralia170Port)).EndInit();
			this.ultraTabPageControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
			this.ultraGroupBox4.ResumeLayout(false);
			this.ultraGroupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbPaperSize)).EndInit();
			this.ultraTabPageControl5.ResumeLayout(false);
			this.ultraTabPageControl5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkExt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBasic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utExt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utBasic)).EndInit();
			this.ultraTabPageControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ucApplyProxySettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugProxySettings)).EndInit();
			this.ugProxySettings.ResumeLayout(false);
			this.ugProxySettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugAuth)).EndInit();
			this.ugAuth.ResumeLayout(false);
			this.ugAuth.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ucEnableProxyAuth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAddress)).EndInit();
			this.ultraTabPageControl7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox11)).EndInit();
			this.ultraGroupBox11.ResumeLayout(false);
			this.ultraGroupBox11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
			this.ultraGroupBox7.ResumeLayout(false);
			this.ultraGroupBox7.PerformLayout();
			this.ultraTabPageControl8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox8)).EndInit();
			this.ultraGroupBox8.ResumeLayout(false);
			this.ultraGroupBox8.PerformLayout();
			this.ultraTabPageControl10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox10)).EndInit();
			this.ultraGroupBox10.ResumeLayout(false);
			this.ultraGroupBox10.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tfAmountGreaseHalfStrokeForGun)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utabDefaults)).EndInit();
			this.utabDefaults.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		/// <summary>
		/// The value is the hidden DatabaseID column and the text shown is DatabaseName. Because it
		/// is a DropDownList, only listed databases can be chosen.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbDatabase;
		private Infragistics.Win.Misc.UltraButton cmdBrowseDBIcon;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox upicPinIcon;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox upicDBIcon;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraButton cmdBrowsePinIcon;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox5;
		/// <summary>
		/// The value is the hidden PointNumber column, while the list shows PointLines.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbNoOfSamples;
		/// <summary>
		/// The value is the hidden WindowTypeCode column, while the list shows WindowTypeName.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbWinFunction;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		/// <summary>
		/// The tab for this page ("tpComPort") is hidden, so the two port combos are not reachable
		/// by the user.
		/// </summary>
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbGarralia170Port;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbPaperSize;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbGarralia270Port;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		/// <summary>
		/// Tagged "Basic" and accepts drops; single selection with auto-drag starts the drag
		/// handlers.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTree utBasic;
		/// <summary>
		/// Tab order is set by the AddRange list, not page numbering: the units page (key "kUnits")
		/// comes third.
		/// </summary>
		private Infragistics.Win.UltraWinTabControl.UltraTabControl utabDefaults;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		/// <summary>
		/// Tagged "Ext"; drag and drop works the same as in utBasic.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTree utExt;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBasic;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkExt;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox6;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox9;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbTempUnits;
		private Infragistics.Win.Misc.UltraLabel ultraLabel12;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbVelocityUnits;
		private Infragistics.Win.Misc.UltraLabel ultraLabel14;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbAccelerationUnits;
		private Infragistics.Win.Misc.UltraLabel ultraLabel15;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbGreaseUnits;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbBearingUnits;
		private Infragistics.Win.Misc.UltraLabel ultraLabel16;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbFreqUnits;
		private Infragistics.Win.Misc.UltraLabel ultraLabel18;
		private Infragistics.Win.Misc.UltraButton cmdSave;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		private Infragistics.Win.Misc.UltraLabel ulblNoPoints;
		/// <summary>
		/// Ranges from 10000 to 20000 and starts at the minimum. LargeChange moves it 50 at a time,
		/// so ten large steps go from 10000 to 10500.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraTrackBar utbTdPoints;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox picBoxSensor;
		/// <summary>
		/// Starts checked.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucApplyProxySettings;
		private Infragistics.Win.Misc.UltraGroupBox ugProxySettings;
		private System.Windows.Forms.CheckBox checkBoxLubexpertMode;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Starts checked.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucEnableProxyAuth;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAddress;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDomain;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPassword;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserName;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Nullable and starts as null, so no port is set until one is typed. Only a lower bound of
		/// 0 is set here.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtPort;
		private Infragistics.Win.Misc.UltraGroupBox ugAuth;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox7;
		private System.Windows.Forms.RadioButton rbRaised;
		private System.Windows.Forms.RadioButton rbInsert;
		private System.Windows.Forms.RadioButton rbSolid;
		private System.Windows.Forms.RadioButton rbDashed;
		private System.Windows.Forms.RadioButton rbDotted;
		private System.Windows.Forms.RadioButton rbNone;
		private Infragistics.Win.Misc.UltraLabel ultraLabel13;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox8;
		private System.Windows.Forms.Button btnMoveDown;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnMoveUp;
		/// <summary>
		/// Single selection with the selection kept visible, so the move, edit and delete buttons
		/// act on one item.
		/// </summary>
		private System.Windows.Forms.ListView listViewGrease;
		private System.Windows.Forms.TextBox tbEditGrease;
		private System.Windows.Forms.Button btnEditGrease;
		private System.Windows.Forms.TextBox tbAddGrease;
		private System.Windows.Forms.Button btnAddGrease;
		private Infragistics.Win.Misc.UltraLabel ultraLabel17;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox11;
		private System.Windows.Forms.RadioButton rbLubrication;
		private System.Windows.Forms.RadioButton rbStandard;
		private Infragistics.Win.Misc.UltraLabel ultraLabel23;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox10;
		private Infragistics.Win.Misc.UltraLabel ultraLabel21;
		private System.Windows.Forms.TextBox tbGreaseGunName;
		private System.Windows.Forms.Button btn_moveDownGreaseGun;
		private System.Windows.Forms.Button btn_deleteGreaseGun;
		private System.Windows.Forms.Button btn_moveUpGreaseGun;
		/// <summary>
		/// Single selection, as in listViewGrease.
		/// </summary>
		private System.Windows.Forms.ListView listViewGreaseGun;
		private System.Windows.Forms.Button btn_editGreaseGun;
		private System.Windows.Forms.Button btn_addGreaseGun;
		private Infragistics.Win.Misc.UltraLabel ultraLabel22;
		private Infragistics.Win.Misc.UltraLabel lblAmountGrease;
		/// <summary>
		/// Accepts 0 to 999.9 as a double. The "nnn.nn" mask lets the user type up to three whole
		/// and two fractional digits.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor tfAmountGreaseHalfStrokeForGun;
		private Infragistics.Win.Misc.UltraLabel ultraLabel20;
	}
}
