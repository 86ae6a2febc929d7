namespace UltraWave_Suite.Alarm
{
    partial class frmAlarm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblSensor = new System.Windows.Forms.Label();
            this.pExisting = new System.Windows.Forms.Panel();
            this.lblAlarms = new System.Windows.Forms.Label();
            this.cmbAlarms = new System.Windows.Forms.ComboBox();
            this.pNew = new System.Windows.Forms.Panel();
            this.lblAlarmName = new System.Windows.Forms.Label();
            this.txtAlarmName = new System.Windows.Forms.TextBox();
            this.lblTriggerField = new System.Windows.Forms.Label();
            this.cmbTriggerField = new System.Windows.Forms.ComboBox();
            this.chkSafe = new System.Windows.Forms.CheckBox();
            this.gbSafe = new System.Windows.Forms.GroupBox();
            this.lblLowerLimit = new System.Windows.Forms.Label();
            this.txtLowerLimit = new System.Windows.Forms.TextBox();
            this.chkIncludeLower = new System.Windows.Forms.CheckBox();
            this.lblUpperLimit = new System.Windows.Forms.Label();
            this.txtUpperLimit = new System.Windows.Forms.TextBox();
            this.chkIncludeUpper = new System.Windows.Forms.CheckBox();
            this.chkAbsolute = new System.Windows.Forms.CheckBox();
            this.gbAbsolute = new System.Windows.Forms.GroupBox();
            this.dgvAbsoluteLevels = new System.Windows.Forms.DataGridView();
            this.colValidOn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colThreshold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLevel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.chkRelative = new System.Windows.Forms.CheckBox();
            this.gbRelative = new System.Windows.Forms.GroupBox();
            this.lblRelativeMode = new System.Windows.Forms.Label();
            this.cmbRelativeMode = new System.Windows.Forms.ComboBox();
            this.lblReferenceValue = new System.Windows.Forms.Label();
            this.txtReferenceValue = new System.Windows.Forms.TextBox();
            this.dgvRelativeLevels = new System.Windows.Forms.DataGridView();
            this.colLevelType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colWarning = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDanger = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAbsoluteLevels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRelativeLevels)).BeginInit();
            this.SuspendLayout();
            // lblSensor
            this.lblSensor.Location = new System.Drawing.Point(12, 9);
            this.lblSensor.Size = new System.Drawing.Size(460, 20);
            // pExisting
            this.pExisting.Controls.Add(this.lblAlarms);
            this.pExisting.Controls.Add(this.cmbAlarms);
            this.pExisting.Location = new System.Drawing.Point(12, 32);
            this.pExisting.Size = new System.Drawing.Size(460, 40);
            this.lblAlarms.Location = new System.Drawing.Point(0, 8);
            this.lblAlarms.Size = new System.Drawing.Size(100, 20);
            this.lblAlarms.Text = "Alarm";
            this.cmbAlarms.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlarms.Location = new System.Drawing.Point(110, 5);
            this.cmbAlarms.Size = new System.Drawing.Size(340, 21);
            // pNew
            this.pNew.Controls.Add(this.lblAlarmName);
            this.pNew.Controls.Add(this.txtAlarmName);
            this.pNew.Controls.Add(this.lblTriggerField);
            this.pNew.Controls.Add(this.cmbTriggerField);
            this.pNew.Controls.Add(this.chkSafe);
            this.pNew.Controls.Add(this.gbSafe);
            this.pNew.Controls.Add(this.chkAbsolute);
            this.pNew.Controls.Add(this.gbAbsolute);
            this.pNew.Controls.Add(this.chkRelative);
            this.pNew.Controls.Add(this.gbRelative);
            this.pNew.Location = new System.Drawing.Point(12, 32);
            this.pNew.Size = new System.Drawing.Size(460, 480);
            this.lblAlarmName.Location = new System.Drawing.Point(0, 8);
            this.lblAlarmName.Size = new System.Drawing.Size(100, 20);
            this.lblAlarmName.Text = "Name";
            this.txtAlarmName.Location = new System.Drawing.Point(110, 5);
            this.txtAlarmName.MaxLength = 50;
            this.txtAlarmName.Size = new System.Drawing.Size(340, 20);
            this.lblTriggerField.Location = new System.Drawing.Point(0, 36);
            this.lblTriggerField.Size = new System.Drawing.Size(100, 20);
            this.lblTriggerField.Text = "Trigger on";
            this.cmbTriggerField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerField.Location = new System.Drawing.Point(110, 33);
            this.cmbTriggerField.Size = new System.Drawing.Size(200, 21);
            // safe band
            this.chkSafe.Location = new System.Drawing.Point(0, 62);
            this.chkSafe.Size = new System.Drawing.Size(200, 20);
            this.chkSafe.Text = "Safe band";
            this.chkSafe.CheckedChanged += new System.EventHandler(this.chkMode_CheckedChanged);
            this.gbSafe.Controls.Add(this.lblLowerLimit);
            this.gbSafe.Controls.Add(this.txtLowerLimit);
            this.gbSafe.Controls.Add(this.chkIncludeLower);
            this.gbSafe.Controls.Add(this.lblUpperLimit);
            this.gbSafe.Controls.Add(this.txtUpperLimit);
            this.gbSafe.Controls.Add(this.chkIncludeUpper);
            this.gbSafe.Enabled = false;
            this.gbSafe.Location = new System.Drawing.Point(0, 84);
            this.gbSafe.Size = new System.Drawing.Size(450, 70);
            this.lblLowerLimit.Location = new System.Drawing.Point(8, 18);
            this.lblLowerLimit.Size = new System.Drawing.Size(90, 20);
            this.lblLowerLimit.Text = "Lower limit";
            this.txtLowerLimit.Location = new System.Drawing.Point(100, 15);
            this.txtLowerLimit.Size = new System.Drawing.Size(100, 20);
            this.chkIncludeLower.Location = new System.Drawing.Point(210, 15);
            this.chkIncludeLower.Size = new System.Drawing.Size(200, 20);
            this.chkIncludeLower.Text = "Limit inside the band";
            this.lblUpperLimit.Location = new System.Drawing.Point(8, 44);
            this.lblUpperLimit.Size = new System.Drawing.Size(90, 20);
            this.lblUpperLimit.Text = "Upper limit";
            this.txtUpperLimit.Location = new System.Drawing.Point(100, 41);
            this.txtUpperLimit.Size = new System.Drawing.Size(100, 20);
            this.chkIncludeUpper.Location = new System.Drawing.Point(210, 41);
            this.chkIncludeUpper.Size = new System.Drawing.Size(200, 20);
            this.chkIncludeUpper.Text = "Limit inside the band";
            // absolute levels
            this.chkAbsolute.Location = new System.Drawing.Point(0, 160);
            this.chkAbsolute.Size = new System.Drawing.Size(200, 20);
            this.chkAbsolute.Text = "Absolute levels";
            this.chkAbsolute.CheckedChanged += new System.EventHandler(this.chkMode_CheckedChanged);
            this.gbAbsolute.Controls.Add(this.dgvAbsoluteLevels);
            this.gbAbsolute.Enabled = false;
            this.gbAbsolute.Location = new System.Drawing.Point(0, 182);
            this.gbAbsolute.Size = new System.Drawing.Size(450, 110);
            this.dgvAbsoluteLevels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colValidOn, this.colThreshold, this.colLevel });
            this.dgvAbsoluteLevels.Location = new System.Drawing.Point(8, 16);
            this.dgvAbsoluteLevels.Size = new System.Drawing.Size(434, 86);
            this.colValidOn.HeaderText = "Valid on readings";
            this.colThreshold.HeaderText = "Threshold";
            this.colLevel.HeaderText = "Level";
            // relative levels
            this.chkRelative.Location = new System.Drawing.Point(0, 298);
            this.chkRelative.Size = new System.Drawing.Size(200, 20);
            this.chkRelative.Text = "Relative levels";
            this.chkRelative.CheckedChanged += new System.EventHandler(this.chkMode_CheckedChanged);
            this.gbRelative.Controls.Add(this.lblRelativeMode);
            this.gbRelative.Controls.Add(this.cmbRelativeMode);
            this.gbRelative.Controls.Add(this.lblReferenceValue);
            this.gbRelative.Controls.Add(this.txtReferenceValue);
            this.gbRelative.Controls.Add(this.dgvRelativeLevels);
            this.gbRelative.Enabled = false;
            this.gbRelative.Location = new System.Drawing.Point(0, 320);
            this.gbRelative.Size = new System.Drawing.Size(450, 150);
            this.lblRelativeMode.Location = new System.Drawing.Point(8, 18);
            this.lblRelativeMode.Size = new System.Drawing.Size(90, 20);
            this.lblRelativeMode.Text = "From";
            this.cmbRelativeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRelativeMode.Location = new System.Drawing.Point(100, 15);
            this.cmbRelativeMode.Size = new System.Drawing.Size(180, 21);
            this.cmbRelativeMode.SelectedIndexChanged += new System.EventHandler(this.cmbRelativeMode_SelectedIndexChanged);
            this.lblReferenceValue.Location = new System.Drawing.Point(8, 44);
            this.lblReferenceValue.Size = new System.Drawing.Size(90, 20);
            this.lblReferenceValue.Text = "Reference";
            this.txtReferenceValue.Location = new System.Drawing.Point(100, 41);
            this.txtReferenceValue.Size = new System.Drawing.Size(100, 20);
            this.dgvRelativeLevels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colLevelType, this.colWarning, this.colDanger });
            this.dgvRelativeLevels.Location = new System.Drawing.Point(8, 68);
            this.dgvRelativeLevels.Size = new System.Drawing.Size(434, 74);
            this.colLevelType.HeaderText = "Growing";
            this.colWarning.HeaderText = "Warning difference";
            this.colDanger.HeaderText = "Danger difference";
            // buttons
            this.btnOK.Location = new System.Drawing.Point(316, 520);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(397, 520);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // frmAlarm
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 555);
            this.Controls.Add(this.lblSensor);
            this.Controls.Add(this.pExisting);
            this.Controls.Add(this.pNew);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dgvAbsoluteLevels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRelativeLevels)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblSensor;
        private System.Windows.Forms.Panel pExisting;
        private System.Windows.Forms.Label lblAlarms;
        private System.Windows.Forms.ComboBox cmbAlarms;
        private System.Windows.Forms.Panel pNew;
        private System.Windows.Forms.Label lblAlarmName;
        private System.Windows.Forms.TextBox txtAlarmName;
        private System.Windows.Forms.Label lblTriggerField;
        private System.Windows.Forms.ComboBox cmbTriggerField;
        private System.Windows.Forms.CheckBox chkSafe;
        private System.Windows.Forms.GroupBox gbSafe;
        private System.Windows.Forms.Label lblLowerLimit;
        private System.Windows.Forms.TextBox txtLowerLimit;
        private System.Windows.Forms.CheckBox chkIncludeLower;
        private System.Windows.Forms.Label lblUpperLimit;
        private System.Windows.Forms.TextBox txtUpperLimit;
        private System.Windows.Forms.CheckBox chkIncludeUpper;
        private System.Windows.Forms.CheckBox chkAbsolute;
        private System.Windows.Forms.GroupBox gbAbsolute;
        private System.Windows.Forms.DataGridView dgvAbsoluteLevels;
        private System.Windows.Forms.DataGridViewComboBoxColumn colValidOn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colThreshold;
        private System.Windows.Forms.DataGridViewComboBoxColumn colLevel;
        private System.Windows.Forms.CheckBox chkRelative;
        private System.Windows.Forms.GroupBox gbRelative;
        private System.Windows.Forms.Label lblRelativeMode;
        private System.Windows.Forms.ComboBox cmbRelativeMode;
        private System.Windows.Forms.Label lblReferenceValue;
        private System.Windows.Forms.TextBox txtReferenceValue;
        private System.Windows.Forms.DataGridView dgvRelativeLevels;
        private System.Windows.Forms.DataGridViewComboBoxColumn colLevelType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWarning;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDanger;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
