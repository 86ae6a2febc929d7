/*
 * Shows the cached bearings in a list and lets the user add, edit, delete, import from a file or
 * the clipboard, filter by name and pick one bearing, with selectBtn closing the form with
 * DialogResult.OK. Each row stores its Bearing in Tag, and every handler reads the bearing back
 * from there, so rows must always carry a Bearing. Rows are built from
 * BearingBusinessLogic.BearingList, while saves, updates, deletes, reference checks and imports go
 * through the _BearingManager instance. SelectedBearing reads the chosen row and SelectBearing
 * preselects one by ID. The constructor must run InitializeComponent before it renames the column
 * headers and fills the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Bearing
{
	/// <summary>
  /// Summary description for frmBearing.
	/// </summary>
	public class frmBearing : System.Windows.Forms.Form
	{
    /// <summary>
    /// The main column holds the name. Sub-item columns 0 to 2 hold the display strings for outer
    /// diameter, inner diameter and width, and column 3 holds the description. InitializeComponent
    /// sets single selection, no in-place editing and no sorting, so a row's Index matches the
    /// order in which rows were added.
    /// </summary>
    private Infragistics.Win.UltraWinListView.UltraListView listViewBearings;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button closeBtn;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.Button selectBtn;
    private System.Windows.Forms.ToolStripButton toolStripButtonAdd;
    private System.Windows.Forms.ToolStripButton toolStripButtonEdit;
    private System.Windows.Forms.ToolStripButton toolStripButtonDel;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
    private System.Windows.Forms.ToolStripButton toolStripButtonPaste;
    private System.Windows.Forms.ToolStrip toolStripAction;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private CrystalDecisions.Windows.Forms.CRToolStripTextBox crToolStripTextBoxSearch;
    private System.Windows.Forms.ToolStripLabel toolStripButton1;
    private System.ComponentModel.IContainer components;
    //----- Dadurch wird ResourceManager für die Ressourcen (Stringtabelle) geholt
    private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Bearing.BearingStrings", System.Reflection.Assembly.GetExecutingAssembly());
    /// <summary>
    /// This one instance is passed to every frmBearingImport this form creates. The rows themselves
    /// are read from the static BearingList, not from this instance.
    /// </summary>
    private BearingBusinessLogic _BearingManager = new BearingBusinessLogic();
    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------

		public frmBearing()
		{
      // The designer code creates the four sub-item columns and loads their header text from
      // resources, so the header edits below need it to run first.
      InitializeComponent();
      //--------------------------------------------------------------------------
      //----- Aufbau der Liste "Bearings"
      //--------------------------------------------------------------------------
      selectBtn.Enabled = false;
      listViewBearings.Items.Clear();

      // Adds the measure unit in parentheses to the three dimension headers, so a header "X"
      // becomes "X (unit)". The text is appended once per constructed form, because every new form
      // reloads the base header text from resources.
      listViewBearings.SubItemColumns[0].Text = listViewBearings.SubItemColumns[0].Text + " (" + SensorBusinessLogic.BearingMeasureUnit() + ")";
      listViewBearings.SubItemColumns[1].Text = listViewBearings.SubItemColumns[1].Text + " (" + SensorBusinessLogic.BearingMeasureUnit() + ")";
      listViewBearings.SubItemColumns[2].Text = listViewBearings.SubItemColumns[2].Text + " (" + SensorBusinessLogic.BearingMeasureUnit() + ")";

      // The double-click handler is attached here in code, not in InitializeComponent, after the
      // first fill of the list.
      LoadBearingList();
      this.listViewBearings.ItemDoubleClick += new ItemDoubleClickEventHandler(this.ListViewBearings_ItemDoubleClick);
      //--------------------------------------------------------------------------
      //--------------------------------------------------------------------------
		}
    //---------------------------------------------------------------------------
    //----- fill the list from the cached bearings
    //---------------------------------------------------------------------------
    private void LoadBearingList()
    {
      // The list is filled from BearingList, and again after an import. Adds, edits and deletes
      // change both the rows here and the database through _BearingManager.
      listViewBearings.Items.Clear();
      // The rows show the ...ToShow display values, but the Bearing in Tag keeps the raw values,
      // which the edit handler later sends to the database.
      List<Bearing> bearings = BearingBusinessLogic.BearingList;
      for (int i = 0; i < bearings.Count; i++)
      {
        UltraListViewItem item = new UltraListViewItem(bearings[i].BearingName, new object[] {  bearings[i].BearingOuterDiameterToShow,
          bearings[i].BearingInnerDiameterToShow, bearings[i].BearingWidthToShow, bearings[i].BearingDescription });
        // This Tag link is how SelectedBearing, SelectBearing, the edit and delete handlers and
        // the search filter find the Bearing behind a row.
        item.Tag = bearings[i];
        this.listViewBearings.Items.Add(item);
      }
      //----- first List entry is selected
      if (bearings.Count > 0)
        listViewBearings.SelectedItems.Add(listViewBearings.Items[0]);
    }
		//--------------------------------------------------------------------------
    //--------------------------------------------------------------------------
    private void frmBearing_Load(object sender, System.EventArgs e)
    {
      // FilterIndex is 1-based, so 1 preselects the csv entry. RestoreDirectory puts the process's
      // current directory back after the dialog closes.
      openFileDialog.InitialDirectory = "c:\\";
      openFileDialog.Filter = "csv files (*.csv)|*.csv|txt files (*.txt)|*.txt|All files (*.*)|*.*";
      openFileDialog.FilterIndex = 1;
      openFileDialog.RestoreDirectory = true;
      toolStripButtonPaste.Visible = false;
    }
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //------ get the selected bearing
    //---------------------------------------------------------------------------
    public Bearing SelectedBearing()
    {
      // Returns null when no row is selected, or when the selected row's Tag is null or is not a
      // Bearing, because the as cast then gives null.
      if (listViewBearings.SelectedItems.Count == 1)
      {
        // get the index of the selected item
        int selectedBearingIndex = listViewBearings.SelectedItems[0].Index;
        if (listViewBearings.SelectedItems[0].Tag != null)
        {
          // get the tag of the selected bearing
          return listViewBearings.SelectedItems[0].Tag as Bearing;
        }
      }
      return null;
    }
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //-----  select a Bearing by ID
    //---------------------------------------------------------------------------
    public void SelectBearing(int bearingId)
    {
      // Scans the rows in order and selects the first one whose BearingID equals bearingId. If no
      // row matches, the current selection stays as it is. A row whose Tag is not a Bearing would
      // throw here, because the as cast gives null before BearingID is read.
      for (int i = 0; i < listViewBearings.Items.Count; i++)
      {
        if ((listViewBearings.Items[i].Tag as UltraWave_Suite.Bearing.Bearing).BearingID == bearingId)
        {
          listViewBearings.SelectedItems.Clear();
          listViewBearings.SelectedItems.Add(listViewBearings.Items[i]);
          // Activate makes the row the active item and Focus gives the list keyboard focus, so the
          // chosen row is marked and ready for keyboard use.
          listViewBearings.Items[i].Activate();
          listViewBearings.Focus();
          break;
        }
      }
    }
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //----- add a new List item with values from the edit dialog
    //---------------------------------------------------------------------------
    private void btn_addBearing_Click(object sender, System.EventArgs e)
    {
      frmBearingEdit frm = new frmBearingEdit();
      // Any result other than Cancel counts as accepted, unlike the edit handler, which requires
      // OK.
      if (frm.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
      {
        Bearing bearing = frm.GetBearing();
        // if list contains bearing name, that's not accepted
        bool nameExists = false;
        // The check is an exact, case-sensitive comparison against every row. Rows hidden by the
        // search filter are still in Items, so they are checked as well.
        foreach (UltraListViewItem existingItem in listViewBearings.Items)
        {
          if (existingItem.Text == bearing.BearingName)
            nameExists = true;
        }
        if (nameExists)
        {
          // Shows the duplicate-name message and returns. The new bearing is then neither added to
          // the list nor saved.
          System.Windows.Forms.MessageBox.Show(_ResManager.GetString("String12", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }
        // add to list
        UltraListViewItem item = new UltraListViewItem(bearing.BearingName, new object[] {  bearing.BearingOuterDiameterToShow,
          bearing.BearingInnerDiameterToShow, bearing.BearingWidthToShow, bearing.BearingDescription});
        item.Tag = bearing;
        // The row is added before the save, and SaveBearing's return value becomes the new
        // BearingID, which the delete and edit handlers need before they touch the database.
        this.listViewBearings.Items.Add(item);
        // save to database and get ID from database
        bearing.BearingID = _BearingManager.SaveBearing(bearing);
        // update bearing tag
        item.Tag = bearing;
        // Selects and activates the new row so it becomes the current selection.
        listViewBearings.SelectedItems.Clear();
        listViewBearings.SelectedItems.Add(item);
        listViewBearings.Focus();
        item.Activate();
      }
    }
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //----- remove from list - remove from database
    //---------------------------------------------------------------------------
    private void btn_deleteBearing_Click(object sender, System.EventArgs e)
    {
      // Only a Bearing with a non-null BearingID goes through the checks, the confirmation and the
      // database delete. A row whose Tag is null, is not a Bearing or has no ID falls through and
      // is only removed from the list.
      if (listViewBearings.SelectedItems.Count == 1)
      {
        UltraListViewItem SelectedBearing = listViewBearings.SelectedItems[0];
        if (SelectedBearing.Tag != null)
        {
          Bearing bRef = SelectedBearing.Tag as Bearing;
          if (bRef != null)
          {
            if (bRef.BearingID != null)
            {
              //check if bearing is referenced by procedure
              if (_BearingManager.IsBearingReferenced(Convert.ToInt32(bRef.BearingID)))
              {
                //referenced bearings cannot be deleted
                //tell the user
                System.Windows.Forms.MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture), _ResManager.GetString("String11", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
              }
              if (bRef.BearingStatus == Bearing.BearingStatusEnum.bsInternal)
              {
                //factory bearing cannot be deleted
                //tell the user
                System.Windows.Forms.MessageBox.Show(_ResManager.GetString("String2", BLShared.CurrentUICulture), _ResManager.GetString("String11", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
              }
              // ask the user
              if (System.Windows.Forms.MessageBox.Show(_ResManager.GetString("String1", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
              {
                //remove bearing from database
                _BearingManager.DeleteBearing(Convert.ToInt32(bRef.BearingID));
              }
              else
              {
                // If the user cancels, the row stays and the database is untouched.
                return;
              }
            }
          }
        }
        // get index of item to delete
        int index = SelectedBearing.Index;
        // begin control update
        this.listViewBearings.BeginUpdate();
        // remove selected item
        listViewBearings.Items.Remove(SelectedBearing);
        // select next item in the list
        if (listViewBearings.Items.Count > index)
        {
          listViewBearings.SelectedItems.Clear();
          listViewBearings.SelectedItems.Add(listViewBearings.Items[index]);
          listViewBearings.Items[index].Activate();
        }
        else if (listViewBearings.Items.Count == index & listViewBearings.Items.Count > 0)
        {
          listViewBearings.SelectedItems.Clear();
          listViewBearings.SelectedItems.Add(listViewBearings.Items[index - 1]);
          listViewBearings.Items[index - 1].Activate();
        }
        // end control update
        this.listViewBearings.EndUpdate();
        listViewBearings.Focus();
      }
    }
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---- edit the properties of the Bearing in the selected list entry
    //---------------------------------------------------------------------------
    private void btn_editBearing_Click(object sender, System.EventArgs e)
    {
      if (listViewBearings.SelectedItems.Count == 1)
      {
        UltraListViewItem SelectedBearing = listViewBearings.SelectedItems[0];
        if (SelectedBearing.Tag != null)
        {
          Bearing bRef = listViewBearings.SelectedItems[0].Tag as Bearing;
          if (bRef != null)
          {
            // Bearings without an ID cannot be edited. The edit dialog gets the existing object,
            // and only an OK result is applied.
            if (bRef.BearingID != null)
            {
              frmBearingEdit frm = new frmBearingEdit(bRef);
              if (frm.ShowDialog() == DialogResult.OK)
              {
                // Unlike adding, there is no duplicate-name check here. The row's Tag is not
                // reassigned, so the row keeps bRef as its Tag.
                Bearing bearing = frm.GetBearing();
                SelectedBearing.Value = bearing.BearingName;
                SelectedBearing.SubItems[0].Value = bearing.BearingOuterDiameterToShow;
                SelectedBearing.SubItems[1].Value = bearing.BearingInnerDiameterToShow;
                SelectedBearing.SubItems[2].Value = bearing.BearingWidthToShow;
                SelectedBearing.SubItems[3].Value = bearing.BearingDescription;
                // Passes the name just written to the row, the row's current Index, and the raw
                // dimension values converted to double, not the ...ToShow display strings shown in
                // the row.
                _BearingManager.UpdateBearing(Convert.ToInt32(bearing.BearingID), SelectedBearing.Text, SelectedBearing.Index, Convert.ToDouble(bearing.BearingOuterDiameter), Convert.ToDouble(bearing.BearingInnerDiameter), Convert.ToDouble(bearing.BearingWidth), bearing.BearingDescription);
              }
            }
          }
        }
      }
    }
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    private void listViewBearings_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (listViewBearings.SelectedItems.Count == 1)
      {
        if (listViewBearings.SelectedItems[0].Tag != null)
        {
          Bearing bearing = listViewBearings.SelectedItems[0].Tag as Bearing;
        }
      }
    }
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //----- close form -----
    //---------------------------------------------------------------------------
    private void closeBtn_Click(object sender, System.EventArgs e)
    {
      // closeBtn has DialogResult Cancel, so a caller using ShowDialog gets Cancel back.
      Close();
    }
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //----- toolstrip actions from here
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //--- open bearing list from a text file (handled by frmBearingImport) -----
    //---------------------------------------------------------------------------
    private void toolStripButtonOpen_Click(object sender, System.EventArgs e)
    {
      // ImportFromFile runs before the import dialog is shown. The list is rebuilt from
      // BearingList after that dialog closes, whatever result it returned.
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        // The import form gets this form's _BearingManager, so both forms use the same instance.
        frmBearingImport frm = new frmBearingImport(_BearingManager);
        frm.ImportFromFile(openFileDialog.FileName);
        frm.ShowDialog();
        LoadBearingList();
      }
    }
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //----- paste bearing list from clipboard as text (handled by frmBearingImport) -----
    //---------------------------------------------------------------------------
    private void toolStripButtonPaste_Click(object sender, System.EventArgs e)
    {
      // Works like the file import, with clipboard text as the source.
      frmBearingImport frm = new frmBearingImport(_BearingManager);
      frm.ImportFromClipboard();
      frm.ShowDialog();
      LoadBearingList();
    }
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //----- If an item is selected in the list -----
    //---------------------------------------------------------------------------
    private void listViewBearings_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
    {
      // Enables selection on any selection change. Nothing in this form disables selectBtn again
      // after the constructor.
      selectBtn.Enabled = true;
    }

    private void crToolStripTextBoxSearch_TextChanged(object sender, EventArgs e)
    {
      try
      {
        // Hides rows instead of removing them, so the duplicate-name check and SelectBearing still
        // see hidden rows. The finally block makes sure EndUpdate runs even if a row's Tag is not
        // a Bearing and the loop throws.
        listViewBearings.BeginUpdate();
        for (int i = 0; i < listViewBearings.Items.Count; i++)
        {
          // String.Contains is an ordinal, case-sensitive substring match. An empty search text
          // matches every name, so clearing the box shows all rows again.
          if ((listViewBearings.Items[i].Tag as Bearing).BearingName.Contains(crToolStripTextBoxSearch.Text))
            listViewBearings.Items[i].Visible = true;
          else
            listViewBearings.Items[i].Visible = false;
        }
      }
      finally
      {
        listViewBearings.EndUpdate();
      }
    }

    private void ListViewBearings_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
    {
      // Clicking selectBtn closes a modal form with DialogResult.OK, so a double-click works as
      // pick and close.
      this.selectBtn.PerformClick();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // InitializeComponent never assigns components, so the null check is what keeps this call
        // from failing.
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #region Windows Form Designer generated code
    /// <summary>
    /// Designer-generated setup that takes text and layout from the form's resources. It sets
    /// selectBtn to OK and closeBtn to Cancel, wires the toolbar buttons to the add, edit, delete,
    /// open and paste handlers, and turns off the control box, so the form closes only through its
    /// buttons.
    /// </summary>
    private void InitializeComponent()
    {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UltraWave_Suite.Bearing.frmBearing));
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("SubItemColumn 0");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("SubItemColumn 1");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn3 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("SubItemColumn 2");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn4 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("SubItemColumn 3");
            this.listViewBearings = new Infragistics.Win.UltraWinListView.UltraListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.selectBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripAction = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripLabel();
            this.crToolStripTextBoxSearch = new CrystalDecisions.Windows.Forms.CRToolStripTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.listViewBearings)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStripAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewBearings
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Control;
            this.listViewBearings.Appearance = appearance1;
            resources.ApplyResources(this.listViewBearings, "listViewBearings");
            this.listViewBearings.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.listViewBearings.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.listViewBearings.MainColumn.Text = resources.GetString("listViewBearings.MainColumn.Text");
            this.listViewBearings.MainColumn.Width = 100;
            this.listViewBearings.Name = "listViewBearings";
            ultraListViewSubItemColumn1.Key = "SubItemColumn 0";
            resources.ApplyResources(ultraListViewSubItemColumn1, "ultraListViewSubItemColumn1");
            ultraListViewSubItemColumn1.Width = 80;
            ultraListViewSubItemColumn2.Key = "SubItemColumn 1";
            resources.ApplyResources(ultraListViewSubItemColumn2, "ultraListViewSubItemColumn2");
            ultraListViewSubItemColumn2.Width = 80;
            ultraListViewSubItemColumn3.Key = "SubItemColumn 2";
            resources.ApplyResources(ultraListViewSubItemColumn3, "ultraListViewSubItemColumn3");
            ultraListViewSubItemColumn3.Width = 80;
            ultraListViewSubItemColumn4.AllowSizing = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewSubItemColumn4.Key = "SubItemColumn 3";
            resources.ApplyResources(ultraListViewSubItemColumn4, "ultraListViewSubItemColumn4");
            ultraListViewSubItemColumn4.Width = 300;
            this.listViewBearings.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1,
            ultraListViewSubItemColumn2,
            ultraListViewSubItemColumn3,
            ultraListViewSubItemColumn4});
            this.listViewBearings.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.listViewBearings.ViewSettingsDetails.AllowColumnMoving = false;
            this.listViewBearings.ViewSettingsDetails.AllowColumnSorting = false;
            this.listViewBearings.ViewSettingsDetails.ColumnHeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.listViewBearings.ViewSettingsDetails.ColumnHeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.listViewBearings.ViewSettingsDetails.ColumnsShowSortIndicators = false;
            this.listViewBearings.ViewSettingsDetails.FullRowSelect = true;
            this.listViewBearings.ItemSelectionChanged += new Infragistics.Win.UltraWinListView.ItemSelectionChangedEventHandler(this.listViewBearings_ItemSelectionChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.selectBtn);
            this.panel1.Controls.Add(this.closeBtn);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // selectBtn
            // 
            this.selectBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.selectBtn, "selectBtn");
            this.selectBtn.Name = "selectBtn";
            this.selectBtn.UseVisualStyleBackColor = true;
            // 
            // closeBtn
            // 
            resources.ApplyResources(this.closeBtn, "closeBtn");
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // toolStripButtonAdd
            // 
            this.toolStripButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAdd.Image = global::UltraWave_Suite.Properties.Resources.New_32x32;
            resources.ApplyResources(this.toolStripButtonAdd, "toolStripButtonAdd");
            this.toolStripButtonAdd.Name = "toolStripButtonAdd";
            this.toolStripButtonAdd.Click += new System.EventHandler(this.btn_addBearing_Click);
            // 
            // toolStripButtonEdit
            // 
            this.toolStripButtonEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEdit.Image = global::UltraWave_Suite.Properties.Resources.Text_Document_32x32;
            resources.ApplyResources(this.toolStripButtonEdit, "toolStripButtonEdit");
            this.toolStripButtonEdit.Name = "toolStripButtonEdit";
            this.toolStripButtonEdit.Click += new System.EventHandler(this.btn_editBearing_Click);
            // 
            // toolStripButtonDel
            // 
            this.toolStripButtonDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDel.Image = global::UltraWave_Suite.Properties.Resources.Delete_32x32;
            resources.ApplyResources(this.toolStripButtonDel, "toolStripButtonDel");
            this.toolStripButtonDel.Name = "toolStripButtonDel";
            this.toolStripButtonDel.Click += new System.EventHandler(this.btn_deleteBearing_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpen.Image = global::UltraWave_Suite.Properties.Resources.Open_32x32;
            resources.ApplyResources(this.toolStripButtonOpen, "toolStripButtonOpen");
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.toolStripButtonOpen_Click);
            // 
            // toolStripButtonPaste
            // 
            this.toolStripButtonPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPaste.Image = global::UltraWave_Suite.Properties.Resources.Paste_32x32;
            resources.ApplyResources(this.toolStripButtonPaste, "toolStripButtonPaste");
            this.toolStripButtonPaste.Name = "toolStripButtonPaste";
            this.toolStripButtonPaste.Click += new System.EventHandler(this.toolStripButtonPaste_Click);
            // 
            // toolStripAction
            // 
            this.toolStripAction.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripAction.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAdd,
            this.toolStripButtonEdit,
            this.toolStripButtonDel,
            this.toolStripSeparator1,
            this.toolStripButtonOpen,
            this.toolStripButtonPaste,
            this.toolStripSeparator2,
            this.toolStripButton1,
            this.crToolStripTextBoxSearch});
            resources.ApplyResources(this.toolStripAction, "toolStripAction");
            this.toolStripAction.Name = "toolStripAction";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            // 
            // crToolStripTextBoxSearch
            // 
            resources.ApplyResources(this.crToolStripTextBoxSearch, "crToolStripTextBoxSearch");
            this.crToolStripTextBoxSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crToolStripTextBoxSearch.Name = "crToolStripTextBoxSearch";
            this.crToolStripTextBoxSearch.TextChanged += new System.EventHandler(this.crToolStripTextBoxSearch_TextChanged);
            // 
            // frmBearing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.listViewBearings);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStripAction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmBearing";
            this.Load += new System.EventHandler(this.frmBearing_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listViewBearings)).EndInit();
            this.panel1.ResumeLayout(false);
            this.toolStripAction.ResumeLayout(false);
            this.toolStripAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion
  }
}
