namespace UltraWave_Suite.SurveyList
{
    partial class frmSurveyLists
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
            this.lblSurveyLists = new Infragistics.Win.Misc.UltraLabel();
            this.cmbSurveyLists = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.btnAdd = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.errSurveyLists = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errSurveyLists)).BeginInit();
            this.SuspendLayout();
            //
            // lblSurveyLists
            //
            this.lblSurveyLists.Location = new System.Drawing.Point(12, 15);
            this.lblSurveyLists.Name = "lblSurveyLists";
            this.lblSurveyLists.Size = new System.Drawing.Size(80, 16);
            this.lblSurveyLists.TabIndex = 0;
            this.lblSurveyLists.Text = "Survey list:";
            //
            // cmbSurveyLists
            //
            this.cmbSurveyLists.Location = new System.Drawing.Point(96, 12);
            this.cmbSurveyLists.Name = "cmbSurveyLists";
            this.cmbSurveyLists.Size = new System.Drawing.Size(220, 21);
            this.cmbSurveyLists.TabIndex = 1;
            //
            // btnAdd
            //
            this.btnAdd.Location = new System.Drawing.Point(160, 48);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(241, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // errSurveyLists
            //
            this.errSurveyLists.ContainerControl = this;
            //
            // frmSurveyLists
            //
            this.AcceptButton = this.btnAdd;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(340, 84);
            this.Controls.Add(this.lblSurveyLists);
            this.Controls.Add(this.cmbSurveyLists);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSurveyLists";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add to survey list";
            ((System.ComponentModel.ISupportInitialize)(this.errSurveyLists)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Infragistics.Win.Misc.UltraLabel lblSurveyLists;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbSurveyLists;
        private Infragistics.Win.Misc.UltraButton btnAdd;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private System.Windows.Forms.ErrorProvider errSurveyLists;
    }
}
