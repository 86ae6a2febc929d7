namespace UltraWave_Suite.MeasurementParameter
{
    partial class frmMesParameter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.rbRecent = new System.Windows.Forms.RadioButton();
            this.numRecent = new System.Windows.Forms.NumericUpDown();
            this.rbDateRange = new System.Windows.Forms.RadioButton();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.rbFromEvent = new System.Windows.Forms.RadioButton();
            this.cmbEvents = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.errMesParameter = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numRecent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errMesParameter)).BeginInit();
            this.SuspendLayout();
            //
            // rbAll
            //
            this.rbAll.Location = new System.Drawing.Point(12, 12);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(160, 20);
            this.rbAll.TabIndex = 0;
            this.rbAll.Text = "All readings";
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbLimit_CheckedChanged);
            //
            // rbRecent
            //
            this.rbRecent.Location = new System.Drawing.Point(12, 40);
            this.rbRecent.Name = "rbRecent";
            this.rbRecent.Size = new System.Drawing.Size(160, 20);
            this.rbRecent.TabIndex = 1;
            this.rbRecent.Text = "The most recent readings:";
            this.rbRecent.CheckedChanged += new System.EventHandler(this.rbLimit_CheckedChanged);
            //
            // numRecent
            //
            this.numRecent.Location = new System.Drawing.Point(180, 40);
            this.numRecent.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numRecent.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRecent.Name = "numRecent";
            this.numRecent.Size = new System.Drawing.Size(80, 20);
            this.numRecent.TabIndex = 2;
            this.numRecent.Value = new decimal(new int[] { 10, 0, 0, 0 });
            //
            // rbDateRange
            //
            this.rbDateRange.Location = new System.Drawing.Point(12, 68);
            this.rbDateRange.Name = "rbDateRange";
            this.rbDateRange.Size = new System.Drawing.Size(160, 20);
            this.rbDateRange.TabIndex = 3;
            this.rbDateRange.Text = "Readings from the day:";
            this.rbDateRange.CheckedChanged += new System.EventHandler(this.rbLimit_CheckedChanged);
            //
            // dtpFrom
            //
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(180, 68);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(100, 20);
            this.dtpFrom.TabIndex = 4;
            //
            // lblTo
            //
            this.lblTo.Location = new System.Drawing.Point(286, 71);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 16);
            this.lblTo.TabIndex = 5;
            this.lblTo.Text = "to";
            //
            // dtpTo
            //
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(310, 68);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(100, 20);
            this.dtpTo.TabIndex = 6;
            //
            // rbFromEvent
            //
            this.rbFromEvent.Location = new System.Drawing.Point(12, 96);
            this.rbFromEvent.Name = "rbFromEvent";
            this.rbFromEvent.Size = new System.Drawing.Size(160, 20);
            this.rbFromEvent.TabIndex = 7;
            this.rbFromEvent.Text = "Readings after the event:";
            this.rbFromEvent.CheckedChanged += new System.EventHandler(this.rbLimit_CheckedChanged);
            //
            // cmbEvents
            //
            this.cmbEvents.Location = new System.Drawing.Point(180, 96);
            this.cmbEvents.Name = "cmbEvents";
            this.cmbEvents.Size = new System.Drawing.Size(230, 21);
            this.cmbEvents.TabIndex = 8;
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(254, 132);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(335, 132);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // errMesParameter
            //
            this.errMesParameter.ContainerControl = this;
            //
            // frmMesParameter
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(430, 168);
            this.Controls.Add(this.rbAll);
            this.Controls.Add(this.rbRecent);
            this.Controls.Add(this.numRecent);
            this.Controls.Add(this.rbDateRange);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.rbFromEvent);
            this.Controls.Add(this.cmbEvents);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMesParameter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Measurement parameters";
            ((System.ComponentModel.ISupportInitialize)(this.numRecent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errMesParameter)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.RadioButton rbRecent;
        private System.Windows.Forms.NumericUpDown numRecent;
        private System.Windows.Forms.RadioButton rbDateRange;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.RadioButton rbFromEvent;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbEvents;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private System.Windows.Forms.ErrorProvider errMesParameter;
    }
}
