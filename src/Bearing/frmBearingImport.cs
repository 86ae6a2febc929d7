/*
 * Loads delimited bearing data from a file, the clipboard or the bundled bearing database, shows
 * it in a list view, and saves the rows as bearings. The user gives each column a role through a
 * header context menu. Each source appends its lines to _List and calls Import, which rebuilds the
 * columns and rows with the chosen separator. Changing the separator runs Import again on the same
 * lines. A header click stores the column in _clickedColumn so the menu handler can tag it with a
 * role number from 1 to 4. ImportBtn_Click checks that all four roles are assigned, converts inch
 * sizes, and passes each named row to the business logic.
 */
#region using
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UltraWave_Suite.Properties;
#endregion
namespace UltraWave_Suite.Bearing
{
    public partial class frmBearingImport : Form
    {
        #region Members

        private readonly List<CSVSeparator> _separatorList = new List<CSVSeparator> ();
        /// <summary>
        /// Raw source lines shared by every import method and by Import. Nothing in this class
        /// clears it, so a second import adds its lines after those already held.
        /// </summary>
        private readonly List<string> _List = new List<string> ();
        /// <summary>
        /// The column whose header was last clicked; toolStripMenuItem_Click writes the chosen role
        /// into it.
        /// </summary>
        private ColumnHeader _clickedColumn = null;
        /// <summary>
        /// When true, ImportBtn_Click skips the first row even if the header box is unchecked. Only
        /// the resource import sets it, and a separator change resets it.
        /// </summary>
        private bool _skipFirstLine = false;
        /// <summary>
        /// Receives each imported bearing through SaveOrUpdateBearing.
        /// </summary>
        private BearingBusinessLogic _BearingManager;
        #endregion

        #region Constructors
        public frmBearingImport (BearingBusinessLogic bearingManager)
        {
            InitializeComponent ();
            listView.View = View.Details;
            listView.FullRowSelect = false;
            listView.MultiSelect = false;
            listView.ColumnClick += new ColumnClickEventHandler (ListView_ColumnClick);
            // Removes the sample columns and rows loaded by InitializeComponent, so the grid
            // starts empty.
            listView.Columns.Clear ();
            listView.Items.Clear ();
            cbSeparator.Items.Add (new CSVSeparator (';', "Dot"));
            cbSeparator.Items.Add (new CSVSeparator (',', "Comma"));
            cbSeparator.Items.Add (new CSVSeparator ('\t', "Tab"));
            cbSeparator.Items.Add (new CSVSeparator (' ', "Space"));
            cbSeparator.ValueMember = "Value";
            cbSeparator.DisplayMember = "DisplayName";
            // The default is chosen before the handler is attached, so it does not trigger Import
            // on an empty list.
            cbSeparator.SelectedIndex = 0;
            cbSeparator.SelectedIndexChanged += new EventHandler (CbSeparator_SelectedIndexChanged);
            _BearingManager = bearingManager;
            // With no dialog result, a click on Import does not close the form, even after a
            // successful save.
            ImportBtn.DialogResult = DialogResult.None;
            cmbBearingUnits.Items.Add ((int)UltraWave_Suite.Sensor.SensorBusinessLogic.BearingUnits.mm, UltraWave_Suite.Sensor.SensorBusinessLogic.BearingUnits.mm.ToString ());
            cmbBearingUnits.Items.Add ((int)UltraWave_Suite.Sensor.SensorBusinessLogic.BearingUnits.inch, UltraWave_Suite.Sensor.SensorBusinessLogic.BearingUnits.inch.ToString ());
            // Index 0 selects mm, so sizes are kept unconverted unless the user picks inch.
            cmbBearingUnits.SelectedIndex = 0;
        }

        #endregion

        #region Separator

        /// <summary>
        /// Pairs a split character with the text shown in cbSeparator; SelectedSeparator reads it
        /// back from the selected item.
        /// </summary>
        private struct CSVSeparator
        {
            #region Members
            private char _separator;
            private string _displayName;
            #endregion

            #region Constructors
            public CSVSeparator (char _separator, string _displayName)
            {
                this._separator = _separator;
                this._displayName = _displayName;
            }
            #endregion

            #region Properties

            public char Separator { get { return _separator; } }
            public string DisplayName { get { return _displayName; } }

            #endregion
        }

        private void CbSeparator_SelectedIndexChanged (object sender, EventArgs e)
        {
            _skipFirstLine = false;
            // The grid is rebuilt from the same lines, so any column roles assigned earlier are
            // lost.
            Import (SelectedSeparator ());
        }


        #endregion

        #region Events

        private void ListView_ColumnClick (object sender, ColumnClickEventArgs e)
        {

            // New columns carry a boxed int 0 in Tag, and menu items carry strings. The equality
            // test below compares references, so an item is checked only after that column was
            // given the same item's Tag.
            _clickedColumn = listView.Columns[e.Column];
            foreach (ToolStripMenuItem menuItem in contextMenuStrip.Items)
            {
                menuItem.Checked = (menuItem.Tag == _clickedColumn.Tag);
            }

            Point pt = this.PointToClient(Cursor.Position);
            contextMenuStrip.Show (listView, pt);
        }

        #endregion

        #region Import

        private char SelectedSeparator ()
        {
            return ((CSVSeparator)cbSeparator.SelectedItem).Separator;
        }

        /// <summary>
        /// The first line fixes the column count: one "None" column per field, with Tag 0 meaning
        /// unassigned. For example, "a;b;c" with ';' gives three columns.
        /// </summary>
        private void BuilColumns (string line, char separator)
        {
            var values = line.Split (new char[] { separator });
            foreach (var item in values)
            {
                ColumnHeader colHeader = listView.Columns.Add ("None");
                colHeader.Tag = 0;
                colHeader.Width = 100;
            }
        }

        public void ImportFromFile (string fileName)
        {
            System.IO.StreamReader reader = null;
            try
            {
                _skipFirstLine = false;
                // Encoding.Default is the system ANSI code page. A missing file throws here and is
                // reported by the catch below.
                reader = new System.IO.StreamReader (new System.IO.FileStream (fileName, System.IO.FileMode.Open), System.Text.Encoding.Default);
                // Every line is read before the grid is built, so a file is shown only after it
                // has been read completely.
                while (!reader.EndOfStream)
                {
                    _List.Add (reader.ReadLine ());
                }
                Import (SelectedSeparator ());
            }
            catch (Exception e)
            {
                MessageBox.Show (e.Message, "Error reading a file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (reader != null)
                    reader.Close ();
            }
        }

        public void ImportFromClipboard ()
        {

            try
            {
                _skipFirstLine = false;
                if (Clipboard.ContainsText ())
                {
                    // Empty entries are dropped, so CRLF text yields no empty rows.
                    foreach (string line in Clipboard.GetText ().Split (new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        _List.Add (line);
                    }
                    Import (SelectedSeparator ());
                }
            }
            catch (Exception e)
            {
                MessageBox.Show (e.Message, "Error reading a file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Uses the embedded database, decoded as UTF-8 and always split on ';'. The first row is
        /// treated as a header through _skipFirstLine.
        /// </summary>
        public void ImportFromResource ()
        {
            try
            {
                _skipFirstLine = true;
                string[] bearingDatabaseEntries = System.Text.Encoding.UTF8.GetString (Resources.bearing_database).Split (new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in bearingDatabaseEntries)
                {
                    _List.Add (line);
                }
                Import (';');

            }
            catch (Exception e)
            {
                MessageBox.Show (e.Message, "Error reading resource file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Clears the grid and rebuilds it from _List. The first field of each line becomes the
        /// item text and the rest become subitems. For example, "x;1;2" gives item "x" with
        /// subitems "1" and "2". An empty line splits into one empty field, so data[0] always
        /// exists. Rows with more fields than the first line keep extra subitems that have no
        /// column.
        /// </summary>
        private void Import (char separator)
        {
            try
            {
                this.listView.Items.Clear ();
                this.listView.Columns.Clear ();
                if (_List.Count > 0)
                {
                    BuilColumns (_List[0], separator);
                }

                foreach (string line in _List)
                {
                    string[] data = line.Split (new char[] { separator });
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem (data[0]);
                    for (int i = 1; i < data.Count (); i++)
                    {
                        item.SubItems.Add (data[i]);
                    }
                    listView.Items.Add (item);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show (e.Message, "Error importing data", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// Assigns the chosen role to the clicked column: its Tag number and header text. Other
        /// columns are not cleared, so two columns can share a role. In that case ImportItem keeps
        /// the value from the rightmost one. The item with Tag "0" marks the column as ignored.
        /// </summary>
        private void toolStripMenuItem_Click (object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            item.Checked = true;
            _clickedColumn.Tag = item.Tag;
            _clickedColumn.Text = item.Text;
            foreach (ToolStripMenuItem menuItem in contextMenuStrip.Items)
            {
                if (menuItem != item) menuItem.Checked = false;
            }
        }



        /// <summary>
        /// Convert.ToInt16 accepts both the int 0 set by BuilColumns and the string tags from the
        /// menu. If roles are missing, only the first one is reported, checked in the order name,
        /// outer diameter, inner diameter, width.
        /// </summary>
        private bool CanImport ()
        {
            bool name = false;
            bool od = false;
            bool id = false;
            bool width = false;

            foreach (ColumnHeader col in listView.Columns)
            {
                if (Convert.ToInt16 (col.Tag) == 1) name = true;       //Bearing name
                else if (Convert.ToInt16 (col.Tag) == 2) od = true;    //Bearing OD
                else if (Convert.ToInt16 (col.Tag) == 3) id = true;    //Bearing ID
                else if (Convert.ToInt16 (col.Tag) == 4) width = true; //Bearing width
            }

            if (!name)
            {
                MessageBox.Show ("Select column that hold bearing name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (!od)
            {
                MessageBox.Show ("Select column that hold bearing outer diameter", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (!id)
            {
                MessageBox.Show ("Select column that hold bearing inner diameter", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (!width)
            {
                MessageBox.Show ("Select column that hold bearing width", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the value unchanged for mm. For inch, it divides by the factor
        /// MeasurementBusinessLogic gives for the selected unit. Any failure is rethrown as
        /// SDTException.
        /// </summary>
        public double ConvertBearingValue (double bearingValue)
        {
            try
            {
                double bearingValue_mm = bearingValue;
                if (Convert.ToInt32 (cmbBearingUnits.Value) == (int)UltraWave_Suite.Sensor.SensorBusinessLogic.BearingUnits.inch)//we are using inch
                {
                    bearingValue_mm = bearingValue_mm / UltraWave_Suite.Measurement.MeasurementBusinessLogic.BearingUnitConvertFactor(Convert.ToInt32 (cmbBearingUnits.Value));
                }
                return bearingValue_mm;
            }
            catch (Exception er)
            {
                throw new SDTException (er.Message, "frmBearingImport", "ConvertBearingValue(double bearingValue)");
            }
        }
        /// <summary>
        /// SubItems[0] is the item's own text, so col.Index addresses every column the same way. A
        /// row shorter than the first line, or a size that cannot be parsed with the current
        /// culture, throws here.
        /// </summary>
        private void ImportItem (ListViewItem item)
        {
            Bearing bearingItem = new UltraWave_Suite.Bearing.Bearing ();

            foreach (ColumnHeader col in listView.Columns)
            {
                if (Convert.ToInt16 (col.Tag) == 1) bearingItem.BearingName = item.SubItems[col.Index].Text;
                else if (Convert.ToInt16 (col.Tag) == 2) bearingItem.BearingOuterDiameter = ConvertBearingValue (Convert.ToDouble (item.SubItems[col.Index].Text));//Bearing OD
                else if (Convert.ToInt16 (col.Tag) == 3) bearingItem.BearingInnerDiameter = ConvertBearingValue (Convert.ToDouble (item.SubItems[col.Index].Text));//Bearing ID
                else if (Convert.ToInt16 (col.Tag) == 4) bearingItem.BearingWidth = ConvertBearingValue (Convert.ToDouble (item.SubItems[col.Index].Text));//Bearing width
            }

            // A row whose name cell is empty is not saved.
            if (bearingItem.BearingName != string.Empty)//if bearing name is empty we ignore it
            {
                _BearingManager.SaveOrUpdateBearing (bearingItem);
            }

        }

        /// <summary>
        /// Saves rows in grid order. A row that throws stops the loop, and the rows saved before it
        /// stay saved. The finally block restores the cursor in every case.
        /// </summary>
        private void ImportBtn_Click (object sender, EventArgs e)
        {
            try
            {
                if (CanImport ())
                {
                    bool isFirstItem = false;
                    this.Cursor = Cursors.WaitCursor;
                    foreach (ListViewItem item in listView.Items)
                    {
                        // Only the first row can be skipped, when the header box is checked or the
                        // data came from the resource.
                        if (!isFirstItem)
                        {
                            isFirstItem = true;
                            if (headerBtn.Checked || _skipFirstLine) continue;
                        }
                        ImportItem (item);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show (er.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }






    }
}
