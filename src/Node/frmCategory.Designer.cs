using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace UltraWave_Suite.Node
{
    public partial class frmCategory : Form
    {
        /// <summary>
        /// Builds the dialog's controls; editor limits here (emissivity 0–1, interval 0–9999) bound
        /// user input.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCategory));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton("Left");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton3 = new Infragistics.Win.UltraWinEditors.EditorButton("Right");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton4 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton5 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Samplerate", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DisplayName");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SensorViews", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HardID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupUnit");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupType");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtCategoryName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxSurveySettings = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelInterval = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbIntervelType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.txtIntervel = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.panelTimeRMS = new System.Windows.Forms.Panel();
            this.labelTimeRmsUnit = new System.Windows.Forms.Label();
            this.labelTimeRMS = new System.Windows.Forms.Label();
            this.txtTimeRMS = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.panelEmissivity = new System.Windows.Forms.Panel();
            this.labelEmissivity = new System.Windows.Forms.Label();
            this.txtEmissivity = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.panelGreaseType = new System.Windows.Forms.Panel();
            this.cmbGreaseType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.labelGreaseType = new System.Windows.Forms.Label();
            this.panelGreaseGun = new System.Windows.Forms.Panel();
            this.labelGreaseGunOutput = new System.Windows.Forms.Label();
            this.cmbGreaseGunType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.labelGreaseGun = new System.Windows.Forms.Label();
            this.panelBearing = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbBearing = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label21 = new System.Windows.Forms.Label();
            this.labelBearingIDUnit = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtBearingID = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtBearingRotatingSpeed = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label8 = new System.Windows.Forms.Label();
            this.ucReplenishment = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label7 = new System.Windows.Forms.Label();
            this.labelBearingWidthUnit = new System.Windows.Forms.Label();
            this.txtBearingWidth = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label6 = new System.Windows.Forms.Label();
            this.labelBearingODUnit = new System.Windows.Forms.Label();
            this.txtBearingOuterDiameter = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.labelGreaseReplenishmentQty = new System.Windows.Forms.Label();
            this.txtAcquisitionTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.cbAcquisitionTime = new System.Windows.Forms.ComboBox();
            this.panelCalculatedInfos = new System.Windows.Forms.Panel();
            this.labelRecommendation = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtChurningTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtNbShotOtherStep = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label15 = new System.Windows.Forms.Label();
            this.txtNbShotStep2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label14 = new System.Windows.Forms.Label();
            this.txtNbShotStep1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtGreaseNbShot = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label11 = new System.Windows.Forms.Label();
            this.labelCalulatedGreaseQtyUnit = new System.Windows.Forms.Label();
            this.txtGreaseQty = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label4 = new System.Windows.Forms.Label();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ulExpertWarning = new Infragistics.Win.Misc.UltraLabel();
            this.ucOutputBand = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblOutputBand = new System.Windows.Forms.Label();
            this.ucSamplerateList = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.labelSamplerate = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBoxMode = new System.Windows.Forms.GroupBox();
            this.radRaw = new System.Windows.Forms.RadioButton();
            this.radHet = new System.Windows.Forms.RadioButton();
            this.ucMode = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.ucSensorList = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ucOutputBandAccelero = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lbl_OutputBandAccelero = new System.Windows.Forms.Label();
            this.sensorPictureBox = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmdCopySettings = new Infragistics.Win.Misc.UltraButton();
            this.cmdPasteSettings = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategoryName)).BeginInit();
            this.groupBoxSurveySettings.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervelType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervel)).BeginInit();
            this.panelTimeRMS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeRMS)).BeginInit();
            this.panelEmissivity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmissivity)).BeginInit();
            this.panelGreaseType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGreaseType)).BeginInit();
            this.panelGreaseGun.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGreaseGunType)).BeginInit();
            this.panelBearing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBearing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBearingID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBearingRotatingSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucReplenishment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBearingWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBearingOuterDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcquisitionTime)).BeginInit();
            this.panelCalculatedInfos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtChurningTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbShotOtherStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbShotStep2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbShotStep1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGreaseNbShot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGreaseQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOutputBand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSamplerateList)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBoxMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucMode)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucSensorList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucOutputBandAccelero)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.ultraGroupBox1.Appearance = appearance1;
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.ultraGroupBox1.Controls.Add(this.panel4);
            this.ultraGroupBox1.Controls.Add(this.panel3);
            this.ultraGroupBox1.Controls.Add(this.panel5);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.txtCategoryName);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.groupBoxSurveySettings);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // txtCategoryName
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            this.txtCategoryName.Appearance = appearance2;
            this.txtCategoryName.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtCategoryName, "txtCategoryName");
            this.txtCategoryName.MaxLength = 50;
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.ReadOnly = true;
            this.txtCategoryName.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBoxSurveySettings
            // 
            this.groupBoxSurveySettings.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxSurveySettings.Controls.Add(this.flowLayoutPanel1);
            this.groupBoxSurveySettings.Controls.Add(this.ultraExpandableGroupBox1);
            this.groupBoxSurveySettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.groupBoxSurveySettings, "groupBoxSurveySettings");
            this.groupBoxSurveySettings.Name = "groupBoxSurveySettings";
            this.groupBoxSurveySettings.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.panelInterval);
            this.flowLayoutPanel1.Controls.Add(this.panelTimeRMS);
            this.flowLayoutPanel1.Controls.Add(this.panelEmissivity);
            this.flowLayoutPanel1.Controls.Add(this.panelGreaseType);
            this.flowLayoutPanel1.Controls.Add(this.panelGreaseGun);
            this.flowLayoutPanel1.Controls.Add(this.panelBearing);
            this.flowLayoutPanel1.Controls.Add(this.panelCalculatedInfos);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panelInterval
            // 
            resources.ApplyResources(this.panelInterval, "panelInterval");
            this.panelInterval.BackColor = System.Drawing.Color.Transparent;
            this.panelInterval.Controls.Add(this.label2);
            this.panelInterval.Controls.Add(this.cmbIntervelType);
            this.panelInterval.Controls.Add(this.txtIntervel);
            this.panelInterval.Name = "panelInterval";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbIntervelType
            // 
            this.cmbIntervelType.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Windows7;
            this.cmbIntervelType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbIntervelType, "cmbIntervelType");
            this.cmbIntervelType.Name = "cmbIntervelType";
            // 
            // txtIntervel
            // 
            this.txtIntervel.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtIntervel, "txtIntervel");
            this.txtIntervel.MaxValue = 9999;
            this.txtIntervel.MinValue = 0;
            this.txtIntervel.Name = "txtIntervel";
            this.txtIntervel.Nullable = true;
            this.txtIntervel.PromptChar = ' ';
            this.txtIntervel.Value = null;
            this.txtIntervel.ValueChanged += new System.EventHandler(this.txtIntervel_ValueChanged);
            // 
            // panelTimeRMS
            // 
            resources.ApplyResources(this.panelTimeRMS, "panelTimeRMS");
            this.panelTimeRMS.Controls.Add(this.labelTimeRmsUnit);
            this.panelTimeRMS.Controls.Add(this.labelTimeRMS);
            this.panelTimeRMS.Controls.Add(this.txtTimeRMS);
            this.panelTimeRMS.Name = "panelTimeRMS";
            // 
            // labelTimeRmsUnit
            // 
            resources.ApplyResources(this.labelTimeRmsUnit, "labelTimeRmsUnit");
            this.labelTimeRmsUnit.Name = "labelTimeRmsUnit";
            // 
            // labelTimeRMS
            // 
            resources.ApplyResources(this.labelTimeRMS, "labelTimeRMS");
            this.labelTimeRMS.Name = "labelTimeRMS";
            // 
            // txtTimeRMS
            // 
            this.txtTimeRMS.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.txtTimeRMS.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtTimeRMS, "txtTimeRMS");
            this.txtTimeRMS.MaxValue = 80;
            this.txtTimeRMS.MinValue = 0;
            this.txtTimeRMS.Name = "txtTimeRMS";
            this.txtTimeRMS.PromptChar = ' ';
            // 
            // panelEmissivity
            // 
            resources.ApplyResources(this.panelEmissivity, "panelEmissivity");
            this.panelEmissivity.Controls.Add(this.labelEmissivity);
            this.panelEmissivity.Controls.Add(this.txtEmissivity);
            this.panelEmissivity.Name = "panelEmissivity";
            // 
            // labelEmissivity
            // 
            resources.ApplyResources(this.labelEmissivity, "labelEmissivity");
            this.labelEmissivity.Name = "labelEmissivity";
            // 
            // txtEmissivity
            // 
            this.txtEmissivity.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.txtEmissivity.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtEmissivity, "txtEmissivity");
            this.txtEmissivity.MaxValue = 1;
            this.txtEmissivity.MinValue = 0;
            this.txtEmissivity.Name = "txtEmissivity";
            this.txtEmissivity.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtEmissivity.PromptChar = ' ';
            this.txtEmissivity.Value = 1D;
            // 
            // panelGreaseType
            // 
            resources.ApplyResources(this.panelGreaseType, "panelGreaseType");
            this.panelGreaseType.Controls.Add(this.cmbGreaseType);
            this.panelGreaseType.Controls.Add(this.labelGreaseType);
            this.panelGreaseType.Name = "panelGreaseType";
            // 
            // cmbGreaseType
            // 
            this.cmbGreaseType.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Windows7;
            this.cmbGreaseType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbGreaseType, "cmbGreaseType");
            this.cmbGreaseType.Name = "cmbGreaseType";
            this.cmbGreaseType.ValueChanged += new System.EventHandler(this.cmbGreaseType_ValueChanged);
            // 
            // labelGreaseType
            // 
            resources.ApplyResources(this.labelGreaseType, "labelGreaseType");
            this.labelGreaseType.Name = "labelGreaseType";
            // 
            // panelGreaseGun
            // 
            resources.ApplyResources(this.panelGreaseGun, "panelGreaseGun");
            this.panelGreaseGun.Controls.Add(this.labelGreaseGunOutput);
            this.panelGreaseGun.Controls.Add(this.cmbGreaseGunType);
            this.panelGreaseGun.Controls.Add(this.labelGreaseGun);
            this.panelGreaseGun.Name = "panelGreaseGun";
            // 
            // labelGreaseGunOutput
            // 
            resources.ApplyResources(this.labelGreaseGunOutput, "labelGreaseGunOutput");
            this.labelGreaseGunOutput.Name = "labelGreaseGunOutput";
            // 
            // cmbGreaseGunType
            // 
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            appearance3.BorderColor = System.Drawing.Color.Red;
            this.cmbGreaseGunType.ButtonAppearance = appearance3;
            appearance4.Image = global::UltraWave_Suite.Properties.Resources.edit;
            editorButton1.Appearance = appearance4;
            resources.ApplyResources(editorButton1, "editorButton1");
            this.cmbGreaseGunType.ButtonsRight.Add(editorButton1);
            this.cmbGreaseGunType.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Windows7;
            this.cmbGreaseGunType.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorderless;
            this.cmbGreaseGunType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbGreaseGunType, "cmbGreaseGunType");
            this.cmbGreaseGunType.Name = "cmbGreaseGunType";
            this.cmbGreaseGunType.ValueChanged += new System.EventHandler(this.cmbGreaseGunType_ValueChanged);
            this.cmbGreaseGunType.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.cmbGreaseGunType_EditorButtonClick);
            // 
            // labelGreaseGun
            // 
            resources.ApplyResources(this.labelGreaseGun, "labelGreaseGun");
            this.labelGreaseGun.Name = "labelGreaseGun";
            // 
            // panelBearing
            // 
            resources.ApplyResources(this.panelBearing, "panelBearing");
            this.panelBearing.Controls.Add(this.label10);
            this.panelBearing.Controls.Add(this.cmbBearing);
            this.panelBearing.Controls.Add(this.label21);
            this.panelBearing.Controls.Add(this.labelBearingIDUnit);
            this.panelBearing.Controls.Add(this.label20);
            this.panelBearing.Controls.Add(this.txtBearingID);
            this.panelBearing.Controls.Add(this.label5);
            this.panelBearing.Controls.Add(this.label9);
            this.panelBearing.Controls.Add(this.txtBearingRotatingSpeed);
            this.panelBearing.Controls.Add(this.label8);
            this.panelBearing.Controls.Add(this.ucReplenishment);
            this.panelBearing.Controls.Add(this.label7);
            this.panelBearing.Controls.Add(this.labelBearingWidthUnit);
            this.panelBearing.Controls.Add(this.txtBearingWidth);
            this.panelBearing.Controls.Add(this.label6);
            this.panelBearing.Controls.Add(this.labelBearingODUnit);
            this.panelBearing.Controls.Add(this.txtBearingOuterDiameter);
            this.panelBearing.Controls.Add(this.labelGreaseReplenishmentQty);
            this.panelBearing.Controls.Add(this.txtAcquisitionTime);
            this.panelBearing.Controls.Add(this.cbAcquisitionTime);
            this.panelBearing.Name = "panelBearing";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Name = "label10";
            // 
            // cmbBearing
            // 
            appearance5.Image = global::UltraWave_Suite.Properties.Resources.search_f2;
            editorButton2.Appearance = appearance5;
            editorButton2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Windows7;
            editorButton2.Key = "Left";
            editorButton2.Tag = ((short)(0));
            editorButton2.Visible = false;
            this.cmbBearing.ButtonsLeft.Add(editorButton2);
            appearance6.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            appearance6.ForeColor = System.Drawing.Color.RoyalBlue;
            appearance6.Image = global::UltraWave_Suite.Properties.Resources.edit;
            editorButton3.Appearance = appearance6;
            editorButton3.Key = "Right";
            editorButton3.Tag = ((short)(1));
            resources.ApplyResources(editorButton3, "editorButton3");
            this.cmbBearing.ButtonsRight.Add(editorButton3);
            this.cmbBearing.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Windows7;
            this.cmbBearing.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbBearing, "cmbBearing");
            this.cmbBearing.Name = "cmbBearing";
            this.cmbBearing.ValueChanged += new System.EventHandler(this.cmbBearing_ValueChanged);
            this.cmbBearing.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.cmbBearing_EditorButtonClick);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // labelBearingIDUnit
            // 
            resources.ApplyResources(this.labelBearingIDUnit, "labelBearingIDUnit");
            this.labelBearingIDUnit.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelBearingIDUnit.Name = "labelBearingIDUnit";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // txtBearingID
            // 
            this.txtBearingID.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.txtBearingID.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtBearingID, "txtBearingID");
            this.txtBearingID.MaxValue = 100000;
            this.txtBearingID.MinValue = 0;
            this.txtBearingID.Name = "txtBearingID";
            this.txtBearingID.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtBearingID.PromptChar = ' ';
            this.txtBearingID.ReadOnly = true;
            this.txtBearingID.TabStop = false;
            this.txtBearingID.ValueChanged += new System.EventHandler(this.txtBearingID_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label5.Name = "label5";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtBearingRotatingSpeed
            // 
            this.txtBearingRotatingSpeed.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.txtBearingRotatingSpeed.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtBearingRotatingSpeed, "txtBearingRotatingSpeed");
            this.txtBearingRotatingSpeed.MaxValue = 100000;
            this.txtBearingRotatingSpeed.MinValue = 0;
            this.txtBearingRotatingSpeed.Name = "txtBearingRotatingSpeed";
            this.txtBearingRotatingSpeed.PromptChar = ' ';
            this.txtBearingRotatingSpeed.ValueChanged += new System.EventHandler(this.txtBearingRotatingSpeed_ValueChanged);
            this.txtBearingRotatingSpeed.AfterExitEditMode += new System.EventHandler(this.txtBearingRotatingSpeed_AfterExitEditMode);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // ucReplenishment
            // 
            this.ucReplenishment.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem1, "valueListItem3");
            valueListItem1.ForceApplyResources = "";
            valueListItem2.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem2, "valueListItem4");
            valueListItem2.ForceApplyResources = "";
            this.ucReplenishment.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            resources.ApplyResources(this.ucReplenishment, "ucReplenishment");
            this.ucReplenishment.Name = "ucReplenishment";
            this.ucReplenishment.ValueChanged += new System.EventHandler(this.ucReplenishment_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // labelBearingWidthUnit
            // 
            resources.ApplyResources(this.labelBearingWidthUnit, "labelBearingWidthUnit");
            this.labelBearingWidthUnit.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelBearingWidthUnit.Name = "labelBearingWidthUnit";
            // 
            // txtBearingWidth
            // 
            this.txtBearingWidth.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.txtBearingWidth.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtBearingWidth, "txtBearingWidth");
            this.txtBearingWidth.MaxValue = 100000;
            this.txtBearingWidth.MinValue = 0;
            this.txtBearingWidth.Name = "txtBearingWidth";
            this.txtBearingWidth.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtBearingWidth.PromptChar = ' ';
            this.txtBearingWidth.ReadOnly = true;
            this.txtBearingWidth.TabStop = false;
            this.txtBearingWidth.ValueChanged += new System.EventHandler(this.txtBearingWidth_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label6.Name = "label6";
            // 
            // labelBearingODUnit
            // 
            resources.ApplyResources(this.labelBearingODUnit, "labelBearingODUnit");
            this.labelBearingODUnit.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelBearingODUnit.Name = "labelBearingODUnit";
            // 
            // txtBearingOuterDiameter
            // 
            this.txtBearingOuterDiameter.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.txtBearingOuterDiameter.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtBearingOuterDiameter, "txtBearingOuterDiameter");
            this.txtBearingOuterDiameter.MaxValue = 100000;
            this.txtBearingOuterDiameter.MinValue = 0;
            this.txtBearingOuterDiameter.Name = "txtBearingOuterDiameter";
            this.txtBearingOuterDiameter.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtBearingOuterDiameter.PromptChar = ' ';
            this.txtBearingOuterDiameter.ReadOnly = true;
            this.txtBearingOuterDiameter.TabStop = false;
            this.txtBearingOuterDiameter.ValueChanged += new System.EventHandler(this.txtBearingOuterDiameter_ValueChanged);
            // 
            // labelGreaseReplenishmentQty
            // 
            resources.ApplyResources(this.labelGreaseReplenishmentQty, "labelGreaseReplenishmentQty");
            this.labelGreaseReplenishmentQty.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelGreaseReplenishmentQty.Name = "labelGreaseReplenishmentQty";
            // 
            // txtAcquisitionTime
            // 
            this.txtAcquisitionTime.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.txtAcquisitionTime.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtAcquisitionTime, "txtAcquisitionTime");
            this.txtAcquisitionTime.MaxValue = 80;
            this.txtAcquisitionTime.MinValue = 0;
            this.txtAcquisitionTime.Name = "txtAcquisitionTime";
            this.txtAcquisitionTime.PromptChar = ' ';
            // 
            // cbAcquisitionTime
            // 
            this.cbAcquisitionTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAcquisitionTime.FormattingEnabled = true;
            resources.ApplyResources(this.cbAcquisitionTime, "cbAcquisitionTime");
            this.cbAcquisitionTime.Name = "cbAcquisitionTime";
            // 
            // panelCalculatedInfos
            // 
            resources.ApplyResources(this.panelCalculatedInfos, "panelCalculatedInfos");
            this.panelCalculatedInfos.Controls.Add(this.labelRecommendation);
            this.panelCalculatedInfos.Controls.Add(this.label18);
            this.panelCalculatedInfos.Controls.Add(this.txtChurningTime);
            this.panelCalculatedInfos.Controls.Add(this.label17);
            this.panelCalculatedInfos.Controls.Add(this.label16);
            this.panelCalculatedInfos.Controls.Add(this.txtNbShotOtherStep);
            this.panelCalculatedInfos.Controls.Add(this.label15);
            this.panelCalculatedInfos.Controls.Add(this.txtNbShotStep2);
            this.panelCalculatedInfos.Controls.Add(this.label14);
            this.panelCalculatedInfos.Controls.Add(this.txtNbShotStep1);
            this.panelCalculatedInfos.Controls.Add(this.label13);
            this.panelCalculatedInfos.Controls.Add(this.label12);
            this.panelCalculatedInfos.Controls.Add(this.txtGreaseNbShot);
            this.panelCalculatedInfos.Controls.Add(this.label11);
            this.panelCalculatedInfos.Controls.Add(this.labelCalulatedGreaseQtyUnit);
            this.panelCalculatedInfos.Controls.Add(this.txtGreaseQty);
            this.panelCalculatedInfos.Controls.Add(this.label4);
            this.panelCalculatedInfos.Name = "panelCalculatedInfos";
            // 
            // labelRecommendation
            // 
            resources.ApplyResources(this.labelRecommendation, "labelRecommendation");
            this.labelRecommendation.Name = "labelRecommendation";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label18.Name = "label18";
            // 
            // txtChurningTime
            // 
            this.txtChurningTime.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.txtChurningTime.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtChurningTime, "txtChurningTime");
            this.txtChurningTime.MaxValue = 100000;
            this.txtChurningTime.MinValue = 0;
            this.txtChurningTime.Name = "txtChurningTime";
            this.txtChurningTime.PromptChar = ' ';
            this.txtChurningTime.ReadOnly = true;
            this.txtChurningTime.TabStop = false;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label16.Name = "label16";
            // 
            // txtNbShotOtherStep
            // 
            this.txtNbShotOtherStep.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.txtNbShotOtherStep.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtNbShotOtherStep, "txtNbShotOtherStep");
            this.txtNbShotOtherStep.MaxValue = 100000;
            this.txtNbShotOtherStep.MinValue = 0;
            this.txtNbShotOtherStep.Name = "txtNbShotOtherStep";
            this.txtNbShotOtherStep.PromptChar = ' ';
            this.txtNbShotOtherStep.ReadOnly = true;
            this.txtNbShotOtherStep.TabStop = false;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Name = "label15";
            // 
            // txtNbShotStep2
            // 
            this.txtNbShotStep2.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.txtNbShotStep2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtNbShotStep2, "txtNbShotStep2");
            this.txtNbShotStep2.MaxValue = 100000;
            this.txtNbShotStep2.MinValue = 0;
            this.txtNbShotStep2.Name = "txtNbShotStep2";
            this.txtNbShotStep2.PromptChar = ' ';
            this.txtNbShotStep2.ReadOnly = true;
            this.txtNbShotStep2.TabStop = false;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label14.Name = "label14";
            // 
            // txtNbShotStep1
            // 
            this.txtNbShotStep1.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.txtNbShotStep1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtNbShotStep1, "txtNbShotStep1");
            this.txtNbShotStep1.MaxValue = 100000;
            this.txtNbShotStep1.MinValue = 0;
            this.txtNbShotStep1.Name = "txtNbShotStep1";
            this.txtNbShotStep1.PromptChar = ' ';
            this.txtNbShotStep1.ReadOnly = true;
            this.txtNbShotStep1.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label12.Name = "label12";
            // 
            // txtGreaseNbShot
            // 
            this.txtGreaseNbShot.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.txtGreaseNbShot.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            resources.ApplyResources(this.txtGreaseNbShot, "txtGreaseNbShot");
            this.txtGreaseNbShot.MaxValue = 100000;
            this.txtGreaseNbShot.MinValue = 0;
            this.txtGreaseNbShot.Name = "txtGreaseNbShot";
            this.txtGreaseNbShot.PromptChar = ' ';
            this.txtGreaseNbShot.ReadOnly = true;
            this.txtGreaseNbShot.TabStop = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Name = "label11";
            // 
            // labelCalulatedGreaseQtyUnit
            // 
            resources.ApplyResources(this.labelCalulatedGreaseQtyUnit, "labelCalulatedGreaseQtyUnit");
            this.labelCalulatedGreaseQtyUnit.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelCalulatedGreaseQtyUnit.Name = "labelCalulatedGreaseQtyUnit";
            // 
            // txtGreaseQty
            // 
            appearance10.BackColor = System.Drawing.Color.Gainsboro;
            this.txtGreaseQty.Appearance = appearance10;
            this.txtGreaseQty.BackColor = System.Drawing.Color.Gainsboro;
            appearance11.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints1")));
            appearance11.Image = global::UltraWave_Suite.Properties.Resources.edit;
            editorButton4.Appearance = appearance11;
            editorButton4.Tag = "1";
            resources.ApplyResources(editorButton4, "editorButton4");
            this.txtGreaseQty.ButtonsLeft.Add(editorButton4);
            appearance12.Image = global::UltraWave_Suite.Properties.Resources.restore_f2;
            editorButton5.Appearance = appearance12;
            editorButton5.Tag = "2";
            resources.ApplyResources(editorButton5, "editorButton5");
            this.txtGreaseQty.ButtonsRight.Add(editorButton5);
            resources.ApplyResources(this.txtGreaseQty, "txtGreaseQty");
            this.txtGreaseQty.MaskInput = "nnnn.nn";
            this.txtGreaseQty.MaxValue = 9999.99D;
            this.txtGreaseQty.MinValue = 0;
            this.txtGreaseQty.Name = "txtGreaseQty";
            this.txtGreaseQty.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtGreaseQty.PromptChar = ' ';
            this.txtGreaseQty.ReadOnly = true;
            this.txtGreaseQty.TabStop = false;
            this.txtGreaseQty.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtGreaseQty_EditorButtonClick);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label4.Name = "label4";
            // 
            // ultraExpandableGroupBox1
            // 
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(372, 124);
            resources.ApplyResources(this.ultraExpandableGroupBox1, "ultraExpandableGroupBox1");
            this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ulExpertWarning);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ucOutputBand);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblOutputBand);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ucSamplerateList);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.labelSamplerate);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            // 
            // ulExpertWarning
            // 
            resources.ApplyResources(this.ulExpertWarning, "ulExpertWarning");
            this.ulExpertWarning.Name = "ulExpertWarning";
            // 
            // ucOutputBand
            // 
            this.ucOutputBand.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            this.ucOutputBand.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.ucOutputBand, "ucOutputBand");
            this.ucOutputBand.Name = "ucOutputBand";
            // 
            // lblOutputBand
            // 
            resources.ApplyResources(this.lblOutputBand, "lblOutputBand");
            this.lblOutputBand.Name = "lblOutputBand";
            // 
            // ucSamplerateList
            // 
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ucSamplerateList.DisplayLayout.Appearance = appearance13;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn7.Header.VisiblePosition = 0;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn8.Header.VisiblePosition = 1;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn7,
            ultraGridColumn8});
            this.ucSamplerateList.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ucSamplerateList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucSamplerateList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26.BorderColor = System.Drawing.SystemColors.Window;
            this.ucSamplerateList.DisplayLayout.GroupByBox.Appearance = appearance26;
            appearance27.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucSamplerateList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance27;
            this.ucSamplerateList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucSamplerateList.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.ucSamplerateList.DisplayLayout.MaxColScrollRegions = 1;
            this.ucSamplerateList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucSamplerateList.DisplayLayout.Override.ActiveCellAppearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.Highlight;
            appearance30.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ucSamplerateList.DisplayLayout.Override.ActiveRowAppearance = appearance30;
            this.ucSamplerateList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucSamplerateList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            this.ucSamplerateList.DisplayLayout.Override.CardAreaAppearance = appearance31;
            appearance32.BorderColor = System.Drawing.Color.Silver;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ucSamplerateList.DisplayLayout.Override.CellAppearance = appearance32;
            this.ucSamplerateList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucSamplerateList.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.ucSamplerateList.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            this.ucSamplerateList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucSamplerateList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance34.BackColor = System.Drawing.SystemColors.Window;
            appearance34.BorderColor = System.Drawing.Color.Silver;
            this.ucSamplerateList.DisplayLayout.Override.RowAppearance = appearance34;
            this.ucSamplerateList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance35.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ucSamplerateList.DisplayLayout.Override.TemplateAddRowAppearance = appearance35;
            this.ucSamplerateList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucSamplerateList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucSamplerateList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucSamplerateList.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.UltraFlat;
            this.ucSamplerateList.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.ucSamplerateList, "ucSamplerateList");
            this.ucSamplerateList.Name = "ucSamplerateList";
            // 
            // labelSamplerate
            // 
            resources.ApplyResources(this.labelSamplerate, "labelSamplerate");
            this.labelSamplerate.Name = "labelSamplerate";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.groupBoxMode);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // groupBoxMode
            // 
            this.groupBoxMode.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxMode.Controls.Add(this.radRaw);
            this.groupBoxMode.Controls.Add(this.radHet);
            this.groupBoxMode.Controls.Add(this.ucMode);
            resources.ApplyResources(this.groupBoxMode, "groupBoxMode");
            this.groupBoxMode.Name = "groupBoxMode";
            this.groupBoxMode.TabStop = false;
            // 
            // radRaw
            // 
            resources.ApplyResources(this.radRaw, "radRaw");
            this.radRaw.Name = "radRaw";
            this.radRaw.UseVisualStyleBackColor = true;
            this.radRaw.CheckedChanged += new System.EventHandler(this.radRaw_CheckedChanged);
            // 
            // radHet
            // 
            resources.ApplyResources(this.radHet, "radHet");
            this.radHet.Checked = true;
            this.radHet.Name = "radHet";
            this.radHet.TabStop = true;
            this.radHet.UseVisualStyleBackColor = true;
            this.radHet.CheckedChanged += new System.EventHandler(this.radHet_CheckedChanged);
            // 
            // ucMode
            // 
            this.ucMode.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.ucMode, "ucMode");
            this.ucMode.Name = "ucMode";
            this.ucMode.ValueChanged += new System.EventHandler(this.ucMode_ValueChanged);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.ucSensorList);
            this.panel5.Controls.Add(this.ucOutputBandAccelero);
            this.panel5.Controls.Add(this.lbl_OutputBandAccelero);
            this.panel5.Controls.Add(this.sensorPictureBox);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ucSensorList
            // 
            appearance36.BackColor = System.Drawing.SystemColors.Window;
            appearance36.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ucSensorList.DisplayLayout.Appearance = appearance36;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn11.Header.VisiblePosition = 0;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn12.Header.VisiblePosition = 1;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn13.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn13.Header, "ultraGridColumn11.Header");
            ultraGridColumn13.Header.VisiblePosition = 2;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn13.Width = 77;
            ultraGridColumn13.ForceApplyResources = "Header";
            ultraGridColumn16.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn16.Header, "ultraGridColumn12.Header");
            ultraGridColumn16.Header.VisiblePosition = 3;
            ultraGridColumn16.Width = 127;
            ultraGridColumn16.ForceApplyResources = "Header";
            ultraGridColumn17.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn17.Header.VisiblePosition = 4;
            ultraGridColumn17.Hidden = true;
            ultraGridColumn18.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn18.Header.VisiblePosition = 5;
            ultraGridColumn18.Hidden = true;
            ultraGridColumn19.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn19.Header.VisiblePosition = 6;
            ultraGridColumn19.Hidden = true;
            ultraGridColumn20.Header.VisiblePosition = 7;
            ultraGridColumn20.Hidden = true;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20});
            this.ucSensorList.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ucSensorList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucSensorList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance39.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance39.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance39.BorderColor = System.Drawing.SystemColors.Window;
            this.ucSensorList.DisplayLayout.GroupByBox.Appearance = appearance39;
            appearance40.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucSensorList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance40;
            this.ucSensorList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance41.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance41.BackColor2 = System.Drawing.SystemColors.Control;
            appearance41.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance41.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucSensorList.DisplayLayout.GroupByBox.PromptAppearance = appearance41;
            this.ucSensorList.DisplayLayout.MaxColScrollRegions = 1;
            this.ucSensorList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance42.BackColor = System.Drawing.SystemColors.Window;
            appearance42.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucSensorList.DisplayLayout.Override.ActiveCellAppearance = appearance42;
            appearance43.BackColor = System.Drawing.SystemColors.Highlight;
            appearance43.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ucSensorList.DisplayLayout.Override.ActiveRowAppearance = appearance43;
            this.ucSensorList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucSensorList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance44.BackColor = System.Drawing.SystemColors.Window;
            this.ucSensorList.DisplayLayout.Override.CardAreaAppearance = appearance44;
            appearance45.BorderColor = System.Drawing.Color.Silver;
            appearance45.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ucSensorList.DisplayLayout.Override.CellAppearance = appearance45;
            this.ucSensorList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucSensorList.DisplayLayout.Override.CellPadding = 0;
            appearance46.BackColor = System.Drawing.SystemColors.Control;
            appearance46.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance46.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance46.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance46.BorderColor = System.Drawing.SystemColors.Window;
            this.ucSensorList.DisplayLayout.Override.GroupByRowAppearance = appearance46;
            resources.ApplyResources(appearance47, "appearance30");
            this.ucSensorList.DisplayLayout.Override.HeaderAppearance = appearance47;
            this.ucSensorList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucSensorList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance48.BackColor = System.Drawing.SystemColors.Window;
            appearance48.BorderColor = System.Drawing.Color.Silver;
            this.ucSensorList.DisplayLayout.Override.RowAppearance = appearance48;
            this.ucSensorList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance49.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ucSensorList.DisplayLayout.Override.TemplateAddRowAppearance = appearance49;
            this.ucSensorList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucSensorList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucSensorList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucSensorList.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.ucSensorList, "ucSensorList");
            this.ucSensorList.Name = "ucSensorList";
            this.ucSensorList.ValueChanged += new System.EventHandler(this.ucSensorList_ValueChanged);
            // 
            // ucOutputBandAccelero
            // 
            this.ucOutputBandAccelero.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.ucOutputBandAccelero, "ucOutputBandAccelero");
            this.ucOutputBandAccelero.Name = "ucOutputBandAccelero";
            this.ucOutputBandAccelero.ValueChanged += new System.EventHandler(this.ucOutputBandAccelero_ValueChanged);
            // 
            // lbl_OutputBandAccelero
            // 
            resources.ApplyResources(this.lbl_OutputBandAccelero, "lbl_OutputBandAccelero");
            this.lbl_OutputBandAccelero.Name = "lbl_OutputBandAccelero";
            // 
            // sensorPictureBox
            // 
            this.sensorPictureBox.BorderShadowColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.sensorPictureBox, "sensorPictureBox");
            this.sensorPictureBox.Name = "sensorPictureBox";
            // 
            // cmdSave
            // 
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // cmdCopySettings
            // 
            resources.ApplyResources(this.cmdCopySettings, "cmdCopySettings");
            this.cmdCopySettings.Name = "cmdCopySettings";
            this.cmdCopySettings.Click += new System.EventHandler(this.cmdCopySettings_Click);
            // 
            // cmdPasteSettings
            // 
            resources.ApplyResources(this.cmdPasteSettings, "cmdPasteSettings");
            this.cmdPasteSettings.Name = "cmdPasteSettings";
            this.cmdPasteSettings.Click += new System.EventHandler(this.cmdPasteSettings_Click);
            // 
            // frmCategory
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.cmdPasteSettings);
            this.Controls.Add(this.cmdCopySettings);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.ultraGroupBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCategory";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCategory_FormClosing);
            this.Load += new System.EventHandler(this.frmCategory_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCategory_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategoryName)).EndInit();
            this.groupBoxSurveySettings.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panelInterval.ResumeLayout(false);
            this.panelInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervelType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervel)).EndInit();
            this.panelTimeRMS.ResumeLayout(false);
            this.panelTimeRMS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeRMS)).EndInit();
            this.panelEmissivity.ResumeLayout(false);
            this.panelEmissivity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmissivity)).EndInit();
            this.panelGreaseType.ResumeLayout(false);
            this.panelGreaseType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGreaseType)).EndInit();
            this.panelGreaseGun.ResumeLayout(false);
            this.panelGreaseGun.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGreaseGunType)).EndInit();
            this.panelBearing.ResumeLayout(false);
            this.panelBearing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBearing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBearingID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBearingRotatingSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucReplenishment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBearingWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBearingOuterDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcquisitionTime)).EndInit();
            this.panelCalculatedInfos.ResumeLayout(false);
            this.panelCalculatedInfos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtChurningTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbShotOtherStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbShotStep2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbShotStep1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGreaseNbShot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGreaseQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOutputBand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSamplerateList)).EndInit();
            this.panel3.ResumeLayout(false);
            this.groupBoxMode.ResumeLayout(false);
            this.groupBoxMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucMode)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucSensorList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucOutputBandAccelero)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
