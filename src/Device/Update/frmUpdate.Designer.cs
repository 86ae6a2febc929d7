namespace UltraWave_Suite.Device.Update
{
    partial class frmUpdate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdate));
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.btn_CheckForUpdates = new System.Windows.Forms.Button();
            this.lbl_UpdateStatus = new System.Windows.Forms.Label();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_USB = new System.Windows.Forms.RadioButton();
            this.btn_Custom = new System.Windows.Forms.RadioButton();
            this.sdT2xxDriverCheckPanel1 = new SDT2xxDriverInstallation.UIControls.SDT2xxDriverCheckPanel();
            this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.SuspendLayout();
            // 
            // txtIPAddress
            // 
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            // 
            // btn_CheckForUpdates
            // 
            resources.ApplyResources(this.btn_CheckForUpdates, "btn_CheckForUpdates");
            this.btn_CheckForUpdates.Name = "btn_CheckForUpdates";
            this.btn_CheckForUpdates.UseVisualStyleBackColor = true;
            this.btn_CheckForUpdates.Click += new System.EventHandler(this.btnCheckForUpdates_Click);
            // 
            // lbl_UpdateStatus
            // 
            resources.ApplyResources(this.lbl_UpdateStatus, "lbl_UpdateStatus");
            this.lbl_UpdateStatus.Name = "lbl_UpdateStatus";
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_USB
            // 
            resources.ApplyResources(this.btn_USB, "btn_USB");
            this.btn_USB.Checked = true;
            this.btn_USB.Name = "btn_USB";
            this.btn_USB.TabStop = true;
            this.btn_USB.UseVisualStyleBackColor = true;
            this.btn_USB.CheckedChanged += new System.EventHandler(this.btn_USB_CheckedChanged);
            // 
            // btn_Custom
            // 
            resources.ApplyResources(this.btn_Custom, "btn_Custom");
            this.btn_Custom.Name = "btn_Custom";
            this.btn_Custom.UseVisualStyleBackColor = true;
            // 
            // sdT2xxDriverCheckPanel1
            // 
            resources.ApplyResources(this.sdT2xxDriverCheckPanel1, "sdT2xxDriverCheckPanel1");
            this.sdT2xxDriverCheckPanel1.BackColor = System.Drawing.Color.White;
            this.sdT2xxDriverCheckPanel1.Name = "sdT2xxDriverCheckPanel1";
            // 
            // ultraProgressBar1
            // 
            resources.ApplyResources(this.ultraProgressBar1, "ultraProgressBar1");
            this.ultraProgressBar1.Name = "ultraProgressBar1";
            // 
            // frmUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraProgressBar1);
            this.Controls.Add(this.sdT2xxDriverCheckPanel1);
            this.Controls.Add(this.btn_Custom);
            this.Controls.Add(this.btn_USB);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.lbl_UpdateStatus);
            this.Controls.Add(this.btn_CheckForUpdates);
            this.Controls.Add(this.txtIPAddress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdate";
            this.Load += new System.EventHandler(this.frmUpdate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Button btn_CheckForUpdates;
        private System.Windows.Forms.Label lbl_UpdateStatus;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.RadioButton btn_USB;
        private System.Windows.Forms.RadioButton btn_Custom;
        private SDT2xxDriverInstallation.UIControls.SDT2xxDriverCheckPanel sdT2xxDriverCheckPanel1;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
    }
}
