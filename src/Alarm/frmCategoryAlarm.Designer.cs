namespace UltraWave_Suite.Alarm
{
    partial class frmCategoryAlarm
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
            this.dgvPointsOnAlarm = new System.Windows.Forms.DataGridView();
            this.colCategoryID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReading = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPointsOnAlarm)).BeginInit();
            this.SuspendLayout();
            // dgvPointsOnAlarm
            this.dgvPointsOnAlarm.AllowUserToAddRows = false;
            this.dgvPointsOnAlarm.AllowUserToDeleteRows = false;
            this.dgvPointsOnAlarm.ReadOnly = true;
            this.dgvPointsOnAlarm.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colCategoryID, this.colPoint, this.colLevel, this.colReading });
            this.dgvPointsOnAlarm.Location = new System.Drawing.Point(12, 12);
            this.dgvPointsOnAlarm.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPointsOnAlarm.Size = new System.Drawing.Size(520, 300);
            this.dgvPointsOnAlarm.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPointsOnAlarm_CellDoubleClick);
            this.colCategoryID.Name = "CategoryID";
            this.colCategoryID.Visible = false;
            this.colPoint.Name = "Point";
            this.colPoint.Width = 220;
            this.colLevel.Name = "Level";
            this.colReading.Name = "Reading";
            this.colReading.Width = 140;
            // btnClose
            this.btnClose.Location = new System.Drawing.Point(457, 320);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // frmCategoryAlarm
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(544, 355);
            this.Controls.Add(this.dgvPointsOnAlarm);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dgvPointsOnAlarm)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvPointsOnAlarm;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCategoryID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReading;
        private System.Windows.Forms.Button btnClose;
    }
}
