namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    partial class GraphOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphOptions));
            this.tabOptions = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.lstOverlay = new System.Windows.Forms.ListView();
            this.chkOnlyLoaded = new System.Windows.Forms.CheckBox();
            this.chkNewWindow = new System.Windows.Forms.CheckBox();
            this.cmdPlot = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMainCategory = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdApplySetting = new System.Windows.Forms.Button();
            this.tabOptions.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabOptions
            // 
            resources.ApplyResources(this.tabOptions, "tabOptions");
            this.tabOptions.Controls.Add(this.tabPage1);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            this.tabOptions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabOptions_KeyDown);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.chkOnlyLoaded);
            this.groupBox1.Controls.Add(this.chkNewWindow);
            this.groupBox1.Controls.Add(this.cmdPlot);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtMainCategory);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ultraLabel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.panelFilter);
            this.panel1.Controls.Add(this.lstOverlay);
            this.panel1.Name = "panel1";
            // 
            // panelFilter
            // 
            resources.ApplyResources(this.panelFilter, "panelFilter");
            this.panelFilter.Controls.Add(this.pictureBox1);
            this.panelFilter.Controls.Add(this.textBoxFilter);
            this.panelFilter.Name = "panelFilter";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::UltraWave_Suite.Properties.Resources.SDT_Filter_Icon3;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // textBoxFilter
            // 
            resources.ApplyResources(this.textBoxFilter, "textBoxFilter");
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
            // 
            // lstOverlay
            // 
            resources.ApplyResources(this.lstOverlay, "lstOverlay");
            this.lstOverlay.CheckBoxes = true;
            this.lstOverlay.FullRowSelect = true;
            this.lstOverlay.MultiSelect = false;
            this.lstOverlay.Name = "lstOverlay";
            this.lstOverlay.UseCompatibleStateImageBehavior = false;
            this.lstOverlay.View = System.Windows.Forms.View.List;
            this.lstOverlay.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstOverlay_ItemCheck);
            // 
            // chkOnlyLoaded
            // 
            resources.ApplyResources(this.chkOnlyLoaded, "chkOnlyLoaded");
            this.chkOnlyLoaded.Name = "chkOnlyLoaded";
            this.chkOnlyLoaded.UseVisualStyleBackColor = true;
            this.chkOnlyLoaded.CheckedChanged += new System.EventHandler(this.chkOnlyLoaded_CheckedChanged);
            // 
            // chkNewWindow
            // 
            resources.ApplyResources(this.chkNewWindow, "chkNewWindow");
            this.chkNewWindow.Checked = true;
            this.chkNewWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNewWindow.Name = "chkNewWindow";
            this.chkNewWindow.UseVisualStyleBackColor = true;
            // 
            // cmdPlot
            // 
            this.cmdPlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdPlot.FormattingEnabled = true;
            this.cmdPlot.Items.AddRange(new object[] {
            resources.GetString("cmdPlot.Items"),
            resources.GetString("cmdPlot.Items1"),
            resources.GetString("cmdPlot.Items2")});
            resources.ApplyResources(this.cmdPlot, "cmdPlot");
            this.cmdPlot.Name = "cmdPlot";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtMainCategory
            // 
            this.txtMainCategory.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtMainCategory, "txtMainCategory");
            this.txtMainCategory.Name = "txtMainCategory";
            this.txtMainCategory.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // cmdApplySetting
            // 
            resources.ApplyResources(this.cmdApplySetting, "cmdApplySetting");
            this.cmdApplySetting.Name = "cmdApplySetting";
            this.cmdApplySetting.UseVisualStyleBackColor = true;
            this.cmdApplySetting.Click += new System.EventHandler(this.cmdApplySetting_Click);
            // 
            // GraphOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdApplySetting);
            this.Controls.Add(this.tabOptions);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphOptions";
            this.Load += new System.EventHandler(this.GraphOptions_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphOptions_KeyDown);
            this.tabOptions.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelFilter.ResumeLayout(false);
            this.panelFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabOptions;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMainCategory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdApplySetting;
        private System.Windows.Forms.ComboBox cmdPlot;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkNewWindow;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelFilter;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.CheckBox chkOnlyLoaded;
        private System.Windows.Forms.ListView lstOverlay;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
