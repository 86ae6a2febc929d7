namespace UltraWave_Suite.Bearing
{
    partial class frmBearingImport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container ();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (frmBearingImport));
            this.listView = new System.Windows.Forms.ListView ();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader ();
            this.panelBottom = new System.Windows.Forms.Panel ();
            this.cancelBtn = new System.Windows.Forms.Button ();
            this.ImportBtn = new System.Windows.Forms.Button ();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip (this.components);
            this.toolStripMenuItemNode = new System.Windows.Forms.ToolStripMenuItem ();
            this.toolStripMenuItemBearingName = new System.Windows.Forms.ToolStripMenuItem ();
            this.toolStripMenuItemBearingOD = new System.Windows.Forms.ToolStripMenuItem ();
            this.toolStripMenuItemBearingID = new System.Windows.Forms.ToolStripMenuItem ();
            this.toolStripMenuItemBearingWidth = new System.Windows.Forms.ToolStripMenuItem ();
            this.panel1 = new System.Windows.Forms.Panel ();
            this.cmbBearingUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor ();
            this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel ();
            this.cbSeparator = new System.Windows.Forms.ComboBox ();
            this.headerBtn = new System.Windows.Forms.CheckBox ();
            this.label1 = new System.Windows.Forms.Label ();
            this.panelBottom.SuspendLayout ();
            this.contextMenuStrip.SuspendLayout ();
            this.panel1.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBearingUnits)).BeginInit ();
            this.SuspendLayout ();
            // 
            // listView
            // 
            this.listView.BackColor = System.Drawing.Color.LightGray;
            this.listView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            resources.ApplyResources (this.listView, "listView");
            this.listView.HideSelection = false;
            this.listView.Items.AddRange (new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject ("listView.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject ("listView.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject ("listView.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject ("listView.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject ("listView.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject ("listView.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject ("listView.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject ("listView.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject ("listView.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject ("listView.Items9")))});
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Tag = "0";
            resources.ApplyResources (this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            this.columnHeader2.Tag = "0";
            resources.ApplyResources (this.columnHeader2, "columnHeader2");
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add (this.cancelBtn);
            this.panelBottom.Controls.Add (this.ImportBtn);
            resources.ApplyResources (this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // cancelBtn
            // 
            resources.ApplyResources (this.cancelBtn, "cancelBtn");
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // ImportBtn
            // 
            resources.ApplyResources (this.ImportBtn, "ImportBtn");
            this.ImportBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ImportBtn.Name = "ImportBtn";
            this.ImportBtn.UseVisualStyleBackColor = true;
            this.ImportBtn.Click += new System.EventHandler (this.ImportBtn_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemNode,
            this.toolStripMenuItemBearingName,
            this.toolStripMenuItemBearingOD,
            this.toolStripMenuItemBearingID,
            this.toolStripMenuItemBearingWidth});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources (this.contextMenuStrip, "contextMenuStrip");
            // 
            // toolStripMenuItemNode
            // 
            this.toolStripMenuItemNode.Name = "toolStripMenuItemNode";
            resources.ApplyResources (this.toolStripMenuItemNode, "toolStripMenuItemNode");
            this.toolStripMenuItemNode.Tag = "0";
            this.toolStripMenuItemNode.Click += new System.EventHandler (this.toolStripMenuItem_Click);
            // 
            // toolStripMenuItemBearingName
            // 
            this.toolStripMenuItemBearingName.Name = "toolStripMenuItemBearingName";
            resources.ApplyResources (this.toolStripMenuItemBearingName, "toolStripMenuItemBearingName");
            this.toolStripMenuItemBearingName.Tag = "1";
            this.toolStripMenuItemBearingName.Click += new System.EventHandler (this.toolStripMenuItem_Click);
            // 
            // toolStripMenuItemBearingOD
            // 
            this.toolStripMenuItemBearingOD.Name = "toolStripMenuItemBearingOD";
            resources.ApplyResources (this.toolStripMenuItemBearingOD, "toolStripMenuItemBearingOD");
            this.toolStripMenuItemBearingOD.Tag = "2";
            this.toolStripMenuItemBearingOD.Click += new System.EventHandler (this.toolStripMenuItem_Click);
            // 
            // toolStripMenuItemBearingID
            // 
            this.toolStripMenuItemBearingID.Name = "toolStripMenuItemBearingID";
            resources.ApplyResources (this.toolStripMenuItemBearingID, "toolStripMenuItemBearingID");
            this.toolStripMenuItemBearingID.Tag = "3";
            this.toolStripMenuItemBearingID.Click += new System.EventHandler (this.toolStripMenuItem_Click);
            // 
            // toolStripMenuItemBearingWidth
            // 
            this.toolStripMenuItemBearingWidth.Name = "toolStripMenuItemBearingWidth";
            resources.ApplyResources (this.toolStripMenuItemBearingWidth, "toolStripMenuItemBearingWidth");
            this.toolStripMenuItemBearingWidth.Tag = "4";
            this.toolStripMenuItemBearingWidth.Click += new System.EventHandler (this.toolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add (this.cmbBearingUnits);
            this.panel1.Controls.Add (this.ultraLabel16);
            this.panel1.Controls.Add (this.cbSeparator);
            this.panel1.Controls.Add (this.headerBtn);
            this.panel1.Controls.Add (this.label1);
            resources.ApplyResources (this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cmbBearingUnits
            // 
            this.cmbBearingUnits.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbBearingUnits.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmbBearingUnits.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbBearingUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources (this.cmbBearingUnits, "cmbBearingUnits");
            this.cmbBearingUnits.Name = "cmbBearingUnits";
            // 
            // ultraLabel16
            // 
            resources.ApplyResources (this.ultraLabel16, "ultraLabel16");
            this.ultraLabel16.Name = "ultraLabel16";
            // 
            // cbSeparator
            // 
            this.cbSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSeparator.FormattingEnabled = true;
            resources.ApplyResources (this.cbSeparator, "cbSeparator");
            this.cbSeparator.Name = "cbSeparator";
            // 
            // headerBtn
            // 
            resources.ApplyResources (this.headerBtn, "headerBtn");
            this.headerBtn.Name = "headerBtn";
            this.headerBtn.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources (this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // frmBearingImport
            // 
            this.AcceptButton = this.ImportBtn;
            resources.ApplyResources (this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ControlBox = false;
            this.Controls.Add (this.listView);
            this.Controls.Add (this.panel1);
            this.Controls.Add (this.panelBottom);
            this.Name = "frmBearingImport";
            this.panelBottom.ResumeLayout (false);
            this.contextMenuStrip.ResumeLayout (false);
            this.panel1.ResumeLayout (false);
            this.panel1.PerformLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBearingUnits)).EndInit ();
            this.ResumeLayout (false);

        }

        #endregion

        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button ImportBtn;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBearingName;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBearingOD;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBearingID;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBearingWidth;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNode;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbSeparator;
        private System.Windows.Forms.CheckBox headerBtn;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbBearingUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabel16;
    }
}
