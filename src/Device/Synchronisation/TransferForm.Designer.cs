namespace UltraWave_Suite.Device.Synchronisation
{
    partial class TransferForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblTask = new System.Windows.Forms.Label();
            this.pbTransfer = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            //
            // lblTask
            //
            this.lblTask.Location = new System.Drawing.Point(12, 9);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(360, 30);
            this.lblTask.TabIndex = 0;
            //
            // pbTransfer
            //
            this.pbTransfer.Location = new System.Drawing.Point(12, 44);
            this.pbTransfer.Name = "pbTransfer";
            this.pbTransfer.Size = new System.Drawing.Size(360, 20);
            this.pbTransfer.TabIndex = 1;
            //
            // TransferForm
            //
            this.ClientSize = new System.Drawing.Size(384, 76);
            this.Controls.Add(this.lblTask);
            this.Controls.Add(this.pbTransfer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transfer with the handheld";
            this.VisibleChanged += new System.EventHandler(this.TransferForm_VisibleChanged);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblTask;
        private System.Windows.Forms.ProgressBar pbTransfer;
    }
}
