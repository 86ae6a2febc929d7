namespace UltraWave_Suite
{
    partial class MainForm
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
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem6 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem7 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem8 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem9 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem10 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem11 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem12 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem13 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem14 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.tsmiTools = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMainTree = new System.Windows.Forms.ContextMenuStrip();
            this.tsmiNewCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImportDMData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUpdateFirmware = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUploadToHandheld = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDownloadFromHandheld = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDefaultSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.splitTrees = new System.Windows.Forms.SplitContainer();
            this.utMainTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.tabSurveyLists = new System.Windows.Forms.TabControl();
            this.tpSDT270 = new System.Windows.Forms.TabPage();
            this.utSDT270 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.tpIXVILIO = new System.Windows.Forms.TabPage();
            this.utIXVILIO = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ugMeasurementList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pDavFilter = new System.Windows.Forms.Panel();
            this.txtDavFilter = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblDavFilter = new System.Windows.Forms.Label();
            this.ueBottomPaneGroup = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.cmsMeasurementList = new System.Windows.Forms.ContextMenuStrip();
            this.tsmiAddToList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddToSDT270List = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddToIXVILIOList = new System.Windows.Forms.ToolStripMenuItem();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitTrees.Panel1.SuspendLayout();
            this.splitTrees.Panel2.SuspendLayout();
            this.splitTrees.SuspendLayout();
            this.tabSurveyLists.SuspendLayout();
            this.tpSDT270.SuspendLayout();
            this.tpIXVILIO.SuspendLayout();
            this.pDavFilter.SuspendLayout();
            this.msMain.SuspendLayout();
            this.cmsMeasurementList.SuspendLayout();
            this.SuspendLayout();
            //
            // msMain
            //
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTools});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(1000, 24);
            this.msMain.TabIndex = 1;
            //
            // tsmiTools
            //
            this.tsmiTools.Name = "tsmiTools";
            this.tsmiTools.Size = new System.Drawing.Size(46, 20);
            this.tsmiTools.Text = "Tools";
            this.tsmiTools.DropDownItems.Add(this.tsmiImportDMData);
            this.tsmiTools.DropDownItems.Add(this.tsmiUpdateFirmware);
            this.tsmiTools.DropDownItems.Add(this.tsmiDefaultSettings);
            //
            // tsmiImportDMData
            //
            this.tsmiImportDMData.Name = "tsmiImportDMData";
            this.tsmiImportDMData.Size = new System.Drawing.Size(220, 22);
            this.tsmiImportDMData.Text = "Import data-manager file...";
            this.tsmiImportDMData.Click += new System.EventHandler(this.tsmiImportDMData_Click);
            //
            // tsmiUpdateFirmware
            //
            this.tsmiUpdateFirmware.Name = "tsmiUpdateFirmware";
            this.tsmiUpdateFirmware.Size = new System.Drawing.Size(220, 22);
            this.tsmiUpdateFirmware.Text = "Update handheld firmware...";
            this.tsmiUpdateFirmware.Click += new System.EventHandler(this.tsmiUpdateFirmware_Click);
            //
            // tsmiUploadToHandheld
            //
            this.tsmiTools.DropDownItems.Add(this.tsmiUploadToHandheld);
            this.tsmiUploadToHandheld.Name = "tsmiUploadToHandheld";
            this.tsmiUploadToHandheld.Size = new System.Drawing.Size(220, 22);
            this.tsmiUploadToHandheld.Text = "Upload to handheld";
            this.tsmiUploadToHandheld.Click += new System.EventHandler(this.tsmiUploadToHandheld_Click);
            //
            // tsmiDownloadFromHandheld
            //
            this.tsmiTools.DropDownItems.Add(this.tsmiDownloadFromHandheld);
            this.tsmiDownloadFromHandheld.Name = "tsmiDownloadFromHandheld";
            this.tsmiDownloadFromHandheld.Size = new System.Drawing.Size(220, 22);
            this.tsmiDownloadFromHandheld.Text = "Download from handheld";
            this.tsmiDownloadFromHandheld.Click += new System.EventHandler(this.tsmiDownloadFromHandheld_Click);
            // tsmiDefaultSettings
            //
            this.tsmiDefaultSettings.Name = "tsmiDefaultSettings";
            this.tsmiDefaultSettings.Size = new System.Drawing.Size(220, 22);
            this.tsmiDefaultSettings.Text = "Default settings...";
            this.tsmiDefaultSettings.Click += new System.EventHandler(this.tsmiDefaultSettings_Click);
            //
            // splitMain
            //
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.splitTrees);
            this.splitMain.Panel2.Controls.Add(this.ugMeasurementList);
            this.splitMain.Panel2.Controls.Add(this.pDavFilter);
            this.splitMain.Panel2.Controls.Add(this.ueBottomPaneGroup);
            this.splitMain.Size = new System.Drawing.Size(1000, 650);
            this.splitMain.SplitterDistance = 300;
            this.splitMain.TabIndex = 0;
            //
            // splitTrees
            //
            this.splitTrees.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTrees.Location = new System.Drawing.Point(0, 0);
            this.splitTrees.Name = "splitTrees";
            this.splitTrees.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitTrees.Panel1.Controls.Add(this.utMainTree);
            this.splitTrees.Panel2.Controls.Add(this.tabSurveyLists);
            this.splitTrees.Size = new System.Drawing.Size(300, 650);
            this.splitTrees.SplitterDistance = 420;
            this.splitTrees.TabIndex = 0;
            //
            // utMainTree
            //
            this.utMainTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utMainTree.Location = new System.Drawing.Point(0, 0);
            this.utMainTree.Name = "utMainTree";
            this.utMainTree.Size = new System.Drawing.Size(300, 420);
            this.utMainTree.TabIndex = 0;
            this.utMainTree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.utMainTree_AfterSelect);
            this.utMainTree.ContextMenuStrip = this.cmsMainTree;
            //
            // cmsMainTree: measurement points of the tree node
            //
            this.cmsMainTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewCategory,
            this.tsmiEditCategory});
            this.cmsMainTree.Name = "cmsMainTree";
            this.cmsMainTree.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMainTree_Opening);
            this.tsmiNewCategory.Name = "tsmiNewCategory";
            this.tsmiNewCategory.Text = "New measurement point";
            this.tsmiNewCategory.Click += new System.EventHandler(this.tsmiNewCategory_Click);
            this.tsmiEditCategory.Name = "tsmiEditCategory";
            this.tsmiEditCategory.Text = "Edit measurement point";
            this.tsmiEditCategory.Click += new System.EventHandler(this.tsmiEditCategory_Click);
            //
            // tabSurveyLists
            //
            this.tabSurveyLists.Controls.Add(this.tpSDT270);
            this.tabSurveyLists.Controls.Add(this.tpIXVILIO);
            this.tabSurveyLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSurveyLists.Location = new System.Drawing.Point(0, 0);
            this.tabSurveyLists.Name = "tabSurveyLists";
            this.tabSurveyLists.SelectedIndex = 0;
            this.tabSurveyLists.Size = new System.Drawing.Size(300, 226);
            this.tabSurveyLists.TabIndex = 0;
            //
            // tpSDT270
            //
            this.tpSDT270.Controls.Add(this.utSDT270);
            this.tpSDT270.Location = new System.Drawing.Point(4, 22);
            this.tpSDT270.Name = "tpSDT270";
            this.tpSDT270.Size = new System.Drawing.Size(292, 200);
            this.tpSDT270.TabIndex = 0;
            this.tpSDT270.Text = "SDT270 lists";
            //
            // utSDT270
            //
            this.utSDT270.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utSDT270.Location = new System.Drawing.Point(0, 0);
            this.utSDT270.Name = "utSDT270";
            this.utSDT270.Size = new System.Drawing.Size(292, 200);
            this.utSDT270.TabIndex = 0;
            //
            // tpIXVILIO
            //
            this.tpIXVILIO.Controls.Add(this.utIXVILIO);
            this.tpIXVILIO.Location = new System.Drawing.Point(4, 22);
            this.tpIXVILIO.Name = "tpIXVILIO";
            this.tpIXVILIO.Size = new System.Drawing.Size(292, 200);
            this.tpIXVILIO.TabIndex = 1;
            this.tpIXVILIO.Text = "IXVILIO lists";
            //
            // utIXVILIO
            //
            this.utIXVILIO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utIXVILIO.Location = new System.Drawing.Point(0, 0);
            this.utIXVILIO.Name = "utIXVILIO";
            this.utIXVILIO.Size = new System.Drawing.Size(292, 200);
            this.utIXVILIO.TabIndex = 0;
            //
            // ugMeasurementList
            //
            this.ugMeasurementList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugMeasurementList.Location = new System.Drawing.Point(0, 30);
            this.ugMeasurementList.Name = "ugMeasurementList";
            this.ugMeasurementList.Size = new System.Drawing.Size(696, 520);
            this.ugMeasurementList.TabIndex = 1;
            this.ugMeasurementList.ContextMenuStrip = this.cmsMeasurementList;
            this.ugMeasurementList.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugMeasurementList_InitializeRow);
            //
            // cmsMeasurementList
            //
            this.cmsMeasurementList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddToList});
            this.cmsMeasurementList.Name = "cmsMeasurementList";
            this.cmsMeasurementList.Size = new System.Drawing.Size(150, 26);
            //
            // tsmiAddToList
            //
            this.tsmiAddToList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddToSDT270List, this.tsmiAddToIXVILIOList});
            this.tsmiAddToList.Name = "tsmiAddToList";
            this.tsmiAddToList.Size = new System.Drawing.Size(149, 22);
            this.tsmiAddToList.Text = "Add to list";
            //
            // tsmiAddToSDT270List
            //
            this.tsmiAddToSDT270List.Name = "tsmiAddToSDT270List";
            this.tsmiAddToSDT270List.Size = new System.Drawing.Size(149, 22);
            this.tsmiAddToSDT270List.Text = "SDT270 list";
            //
            // tsmiAddToIXVILIOList
            //
            this.tsmiAddToIXVILIOList.Name = "tsmiAddToIXVILIOList";
            this.tsmiAddToIXVILIOList.Size = new System.Drawing.Size(149, 22);
            this.tsmiAddToIXVILIOList.Text = "IXVILIO list";
            //
            // pDavFilter
            //
            this.pDavFilter.Controls.Add(this.txtDavFilter);
            this.pDavFilter.Controls.Add(this.lblDavFilter);
            this.pDavFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pDavFilter.Location = new System.Drawing.Point(0, 0);
            this.pDavFilter.Name = "pDavFilter";
            this.pDavFilter.Size = new System.Drawing.Size(696, 30);
            this.pDavFilter.TabIndex = 0;
            this.pDavFilter.Visible = false;
            //
            // lblDavFilter
            //
            this.lblDavFilter.Location = new System.Drawing.Point(6, 8);
            this.lblDavFilter.Name = "lblDavFilter";
            this.lblDavFilter.Size = new System.Drawing.Size(60, 16);
            this.lblDavFilter.TabIndex = 0;
            this.lblDavFilter.Text = "Filter:";
            //
            // txtDavFilter
            //
            this.txtDavFilter.Location = new System.Drawing.Point(70, 5);
            this.txtDavFilter.Name = "txtDavFilter";
            this.txtDavFilter.Size = new System.Drawing.Size(300, 21);
            this.txtDavFilter.TabIndex = 1;
            this.txtDavFilter.TextChanged += new System.EventHandler(this.txtDavFilter_TextChanged);
            //
            // ueBottomPaneGroup
            //
            ultraExplorerBarItem1.Key = "kFilter";
            ultraExplorerBarItem1.Text = "Filter";
            ultraExplorerBarItem2.Key = "kParameters";
            ultraExplorerBarItem2.Text = "Measurement parameters";
            ultraExplorerBarItem3.Key = "kPointsonAlarm";
            ultraExplorerBarItem3.Text = "Points on alarm";
            ultraExplorerBarItem4.Key = "kAttachwithExisting";
            ultraExplorerBarItem4.Text = "Attach existing alarm";
            ultraExplorerBarItem5.Key = "kAttachwithNew";
            ultraExplorerBarItem5.Text = "Attach new alarm";
            ultraExplorerBarItem6.Key = "kDetachAll";
            ultraExplorerBarItem6.Text = "Detach all alarms";
            ultraExplorerBarItem7.Key = "kAttachwithExistingList";
            ultraExplorerBarItem7.Text = "Add to SDT270 list";
            ultraExplorerBarItem8.Key = "k170AddExistingSurvey";
            ultraExplorerBarItem8.Text = "Add to IXVILIO list";
            ultraExplorerBarItem9.Key = "kAttachwithNewList";
            ultraExplorerBarItem9.Text = "Add to new SDT270 list";
            ultraExplorerBarItem10.Key = "k170AddtoNewSurvey";
            ultraExplorerBarItem10.Text = "Add to new IXVILIO list";
            ultraExplorerBarItem11.Key = "kSetInterval";
            ultraExplorerBarItem11.Text = "Set interval";
            ultraExplorerBarItem12.Key = "kBasicTrending";
            ultraExplorerBarItem12.Text = "Basic trending";
            ultraExplorerBarItem13.Key = "kTimeDomain";
            ultraExplorerBarItem13.Text = "Time domain";
            ultraExplorerBarItem14.Key = "kFrequencyDomain";
            ultraExplorerBarItem14.Text = "Frequency domain";
            ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem1, ultraExplorerBarItem2, ultraExplorerBarItem3, ultraExplorerBarItem4, ultraExplorerBarItem5, ultraExplorerBarItem6, ultraExplorerBarItem7, ultraExplorerBarItem8, ultraExplorerBarItem9, ultraExplorerBarItem10, ultraExplorerBarItem11, ultraExplorerBarItem12, ultraExplorerBarItem13, ultraExplorerBarItem14});
            ultraExplorerBarGroup1.Text = "Measurements";
            this.ueBottomPaneGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ueBottomPaneGroup.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1});
            this.ueBottomPaneGroup.Location = new System.Drawing.Point(0, 550);
            this.ueBottomPaneGroup.Name = "ueBottomPaneGroup";
            this.ueBottomPaneGroup.Size = new System.Drawing.Size(696, 100);
            this.ueBottomPaneGroup.TabIndex = 2;
            this.ueBottomPaneGroup.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.ueBottomPaneGroup_ItemClick);
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.msMain);
            this.MainMenuStrip = this.msMain;
            this.Name = "MainForm";
            this.Text = "UltraWave Suite";
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.splitTrees.Panel1.ResumeLayout(false);
            this.splitTrees.Panel2.ResumeLayout(false);
            this.splitTrees.ResumeLayout(false);
            this.tabSurveyLists.ResumeLayout(false);
            this.tpSDT270.ResumeLayout(false);
            this.tpIXVILIO.ResumeLayout(false);
            this.pDavFilter.ResumeLayout(false);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.cmsMeasurementList.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiTools;
        private System.Windows.Forms.ContextMenuStrip cmsMainTree;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewCategory;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditCategory;
        private System.Windows.Forms.ToolStripMenuItem tsmiImportDMData;
        private System.Windows.Forms.ToolStripMenuItem tsmiUpdateFirmware;
        private System.Windows.Forms.ToolStripMenuItem tsmiUploadToHandheld;
        private System.Windows.Forms.ToolStripMenuItem tsmiDownloadFromHandheld;
        private System.Windows.Forms.ToolStripMenuItem tsmiDefaultSettings;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.SplitContainer splitTrees;
        private Infragistics.Win.UltraWinTree.UltraTree utMainTree;
        private System.Windows.Forms.TabControl tabSurveyLists;
        private System.Windows.Forms.TabPage tpSDT270;
        private Infragistics.Win.UltraWinTree.UltraTree utSDT270;
        private System.Windows.Forms.TabPage tpIXVILIO;
        private Infragistics.Win.UltraWinTree.UltraTree utIXVILIO;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugMeasurementList;
        private System.Windows.Forms.Panel pDavFilter;
        private System.Windows.Forms.Label lblDavFilter;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDavFilter;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ueBottomPaneGroup;
        private System.Windows.Forms.ContextMenuStrip cmsMeasurementList;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddToList;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddToSDT270List;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddToIXVILIOList;
    }
}
