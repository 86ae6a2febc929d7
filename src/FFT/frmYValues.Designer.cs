namespace UltraWave_Suite.FFT
{
    partial class frmYValues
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmYValues));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.utxtMin = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.utxtMax = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utxtMax)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.utxtMin);
            this.groupBox1.Controls.Add(this.utxtMax);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // utxtMin
            // 
            resources.ApplyResources(this.utxtMin, "utxtMin");
            this.utxtMin.MaskInput = "{double:-9.4}";
            this.utxtMin.Name = "utxtMin";
            this.utxtMin.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.utxtMin.PromptChar = ' ';
            // 
            // utxtMax
            // 
            resources.ApplyResources(this.utxtMax, "utxtMax");
            this.utxtMax.MaskInput = "{double:-9.4}";
            this.utxtMax.Name = "utxtMax";
            this.utxtMax.NullText = "0";
            this.utxtMax.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.utxtMax.PromptChar = ' ';
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // frmYValues
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmYValues";
            this.Load += new System.EventHandler(this.frmYValues_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmYValues_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utxtMax)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdOk;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor utxtMax;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor utxtMin;
    }
}
