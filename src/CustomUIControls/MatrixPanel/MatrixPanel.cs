/*
 * Shows a list of matrix lines in a read-only grid, one row per line: the first column holds the
 * sensor name and the next four or five hold indicator values as formatted-text markup, coloured
 * by alarm level. The constructor stores the list and calls Refresh, which builds a DataTable
 * through GetGridData, binds it and sizes the columns. While building rows, GetGridData clears
 * m_singleMeasurementNode when a second sensor name appears. ClickCell reads that flag and the
 * stored list to pass an indicator's trigger field to m_RefreshStaticTrendCurves, and MouseMove
 * shows a hand cursor over non-empty indicator cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.ReadingsMatrix.Model;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.CustomUIControls.MatrixPanel
{
    public partial class MatrixPanel : UserControl
    {
        /// <summary>
        /// Last list passed to Refresh; ClickCell reads its first element, so it must hold at least
        /// one line before an indicator cell is clicked.
        /// </summary>
        List<MatrixLine> m_MatrixLineList;
        /// <summary>
        /// Starts true; GetGridData sets it to false when a row after the first starts a new sensor
        /// name, which disables click handling in ClickCell.
        /// </summary>
        private bool m_singleMeasurementNode = true;

        /// <summary>
        /// Resource lookups for the label text go through this manager, using the culture held in
        /// BLShared.CurrentUICulture.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.customUIControls.MatrixPanel.MatrixStrings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Set by the owning code; ClickCell invokes it with the trigger field of the clicked
        /// indicator column.
        /// </summary>
        public RefreshStaticTrendCurvesDelegate m_RefreshStaticTrendCurves;
        public MatrixPanel(List<MatrixLine> MatrixLineList)
        {
            InitializeComponent();

            // Replaces the alternate-row colour set in InitializeComponent with a light grey (240,
            // 240, 240).
            this.ultraGrid1.DisplayLayout.Override.RowAlternateAppearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);

            m_MatrixLineList = MatrixLineList;

            // Must run after InitializeComponent, because Refresh binds data to the grid and then
            // styles its columns.
            Refresh(MatrixLineList);

            label1.Text = _ResManager.GetString("String1", BLShared.CurrentUICulture);


        }

        /// <summary>
        /// Read-only view of the flag computed in GetGridData.
        /// </summary>
        public bool SingleMeasurementNode
        {
            get
            {
                return m_singleMeasurementNode;
            }
        }


        /// <summary>
        /// Rebinds the grid to a newly built table. Columns 0 to 4 are always present because
        /// GetGridData always adds I0 to I4. A sixth column exists only when some line has
        /// Indicator5, hence the count check. FormattedText style lets the cells render the font
        /// and line-break markup, and CellMultiLine keeps the br-separated lines visible. The
        /// sensor column is 100 wide and each indicator column 80.
        /// </summary>
        public void Refresh(List<MatrixLine> MatrixLineList)
        {
            m_MatrixLineList = MatrixLineList;
            DataSet Myds = GetGridData(MatrixLineList);
            this.ultraGrid1.DataSource = Myds.Tables["ReadingsMatrix"];
            UltraGridColumn mycol = this.ultraGrid1.DisplayLayout.Bands[0].Columns[0];
            mycol.Style = ColumnStyle.FormattedText;
            mycol.CellMultiLine = DefaultableBoolean.True;
            mycol.Width = 100;

            mycol = this.ultraGrid1.DisplayLayout.Bands[0].Columns[1];
            mycol.Style = ColumnStyle.FormattedText;
            mycol.CellMultiLine = DefaultableBoolean.True;
            mycol.Width = 80;

            mycol = this.ultraGrid1.DisplayLayout.Bands[0].Columns[2];
            mycol.Style = ColumnStyle.FormattedText;
            mycol.CellMultiLine = DefaultableBoolean.True;
            mycol.Width = 80;

            mycol = this.ultraGrid1.DisplayLayout.Bands[0].Columns[3];
            mycol.Style = ColumnStyle.FormattedText;
            mycol.CellMultiLine = DefaultableBoolean.True;
            mycol.Width = 80;

            mycol = this.ultraGrid1.DisplayLayout.Bands[0].Columns[4];
            mycol.Style = ColumnStyle.FormattedText;
            mycol.CellMultiLine = DefaultableBoolean.True;
            mycol.Width = 80;

            if (this.ultraGrid1.DisplayLayout.Bands[0].Columns.Count == 6)
            {
                mycol = this.ultraGrid1.DisplayLayout.Bands[0].Columns[5];
                mycol.Style = ColumnStyle.FormattedText;
                mycol.CellMultiLine = DefaultableBoolean.True;
                mycol.Width = 80;
            }
        }

        /// <summary>
        /// Returns true at the first line whose Indicator5 is set; an empty list gives false, so
        /// the I5 column is then left out.
        /// </summary>
        private bool IsIndicator5Used(List<MatrixLine> MatrixLineList)
        {
            bool returnValue = false;
            //verify if I5 is used

            for (int i = 0; i < MatrixLineList.Count; i++)
            {
                if (MatrixLineList[i].Indicator5 != null)
                {
                    returnValue = true;
                    break;
                }
            }

            return returnValue;
        }
        
        /// <summary>
        /// Builds one row per matrix line; every cell is a markup string. A row shows the sensor
        /// name only when it is the first row or its name differs from the previous line's name.
        /// For example, sensors A, A, B give rows "A", empty, "B" and clear m_singleMeasurementNode
        /// at the third row; A, B, A show the name in all three rows. An indicator that is null
        /// leaves its cell unassigned.
        /// </summary>
        private DataSet GetGridData(List<MatrixLine> MatrixLineList)
        {
            bool isIndicator5Used = IsIndicator5Used(MatrixLineList);

            DataSet ds = new DataSet();

            // The table name must match the "ReadingsMatrix" lookup in Refresh.
            DataTable Readings = new DataTable("ReadingsMatrix");
            Readings.Columns.Add("I0", typeof(string));
            Readings.Columns.Add("I1", typeof(string));
            Readings.Columns.Add("I2", typeof(string));
            Readings.Columns.Add("I3", typeof(string));
            Readings.Columns.Add("I4", typeof(string));
            // Column I5 exists only when some line uses Indicator5, so the DRLine[5] writes below
            // are guarded by isIndicator5Used to stay within the table's columns.
            if (isIndicator5Used)
            {
                Readings.Columns.Add("I5", typeof(string));
            }

            for (int i = 0; i < MatrixLineList.Count; i++)
            {
                DataRow DRLine = null;
                DRLine = Readings.NewRow();

                SensorBusinessLogic SB = new SensorBusinessLogic();

                string MeasurementNode = string.Empty;


                string SensorGroupUnits = SB.RetrieveSensorGroup(Convert.ToInt32(MatrixLineList[i].Measurement.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                // With a measurement alarm level, the sensor name takes that level's colour, and
                // each indicator is coloured by its own alarm level when it has one.
                if (MatrixLineList[i].Measurement.AlarmLevel != null)
                {
                    // Showing the name only when it changes leaves repeated rows of one sensor
                    // blank in the first column, so consecutive lines read as one group.
                    if (i == 0 || (i > 0 && MatrixLineList[i].Measurement.CategoryDetail.CategorySensor.SensorName != MatrixLineList[i - 1].Measurement.CategoryDetail.CategorySensor.SensorName))
                    {
                        // The name is written in 10pt, smaller than the 14pt indicator values.
                        DRLine[0] = "<font color = \"" + MatrixLineList[i].Measurement.AlarmLevel.LevelColor.ColorName + "\" size=\"10pt\">" + MatrixLineList[i].Measurement.CategoryDetail.CategorySensor.SensorName + "</font>";
                        if (i > 0)
                        {
                            this.m_singleMeasurementNode = false;
                        }
                    }
                    else
                    {
                        DRLine[0] = string.Empty;
                    }

                    if (MatrixLineList[i].Indicator1 != null)
                    {
                        if (MatrixLineList[i].Indicator1.IndicatorAlarmLevel != null)
                        {
                            // Layout of an indicator cell: the value in bold 14pt, then the unit,
                            // a line break, the indicator's ToString text and two trailing breaks
                            // that add space below.
                            DRLine[1] = "<font color = \"" + MatrixLineList[i].Indicator1.IndicatorAlarmLevel.LevelColor.ColorName + "\" size =\"14pt\"><b>" + MatrixLineList[i].Indicator1.IndicatorValueFormatted + "</b></font> " + MatrixLineList[i].Indicator1.IndicatorUnit + " <br/>" + MatrixLineList[i].Indicator1.ToString() + "<br/><br/>";
                        }
                        else
                        {
                            DRLine[1] = "<font size=\"14pt\"><b>" + MatrixLineList[i].Indicator1.IndicatorValueFormatted + "</b></font> " + MatrixLineList[i].Indicator1.IndicatorUnit + " <br/>" + MatrixLineList[i].Indicator1.ToString() + "<br/><br/>";
                        }
                    }
                    if (MatrixLineList[i].Indicator2 != null)
                    {
                        if (MatrixLineList[i].Indicator2.IndicatorAlarmLevel != null)
                        {
                            DRLine[2] = "<font color = \"" + MatrixLineList[i].Indicator2.IndicatorAlarmLevel.LevelColor.ColorName + "\" size=\"14pt\"><b>" + MatrixLineList[i].Indicator2.IndicatorValueFormatted + "</b></font> " + MatrixLineList[i].Indicator2.IndicatorUnit + " <br/>" + MatrixLineList[i].Indicator2.ToString() + "<br/><br/>";
                        }
                        else
                        {
                            DRLine[2] = "<font size=\"14pt\"><b>" + MatrixLineList[i].Indicator2.IndicatorValueFormatted + "</b></font> " + MatrixLineList[i].Indicator2.IndicatorUnit + " <br/>" + MatrixLineList[i].Indicator2.ToString() + "<br/><br/>";
                        }
                    }
                    if (MatrixLineList[i].Indicator3 != null)
                    {
                        if (MatrixLineList[i].Indicator3.IndicatorAlarmLevel != null)
                        {
                            DRLine[3] = "<font color = \"" + MatrixLineList[i].Indicator3.IndicatorAlarmLevel.LevelColor.ColorName + "\" size=\"14pt\"><b>" + MatrixLineList[i].Indicator3.IndicatorValueFormatted + "</b></font> " + MatrixLineList[i].Indicator3.IndicatorUnit + " <br/>" + MatrixLineList[i].Indicator3.ToString() + "<br/><br/>";
                        }
                        else
                        {
                            DRLine[3] = "<font size=\"14pt\"><b>" + MatrixLineList[i].Indicator3.IndicatorValueFormatted + "</b></font> " + MatrixLineList[i].Indicator3.IndicatorUnit + " <br/>" + MatrixLineList[i].Indicator3.ToString() + "<br/><br/>";
                        }
                    }
                    if (MatrixLineList[i].Indicator4 != null)
                    {
                        if (MatrixLineList[i].Indicator4.IndicatorAlarmLevel != null)
                        {
                            // Unlike the other indicators, Indicator4's markup carries no unit
                            // after the value.
                            DRLine[4] = "<font color = \"" + MatrixLineList[i].Indicator4.IndicatorAlarmLevel.LevelColor.ColorName + "\" size=\"14pt\"><b>" + MatrixLineList[i].Indicator4.IndicatorValueFormatted + "</b></font> <br/>" + MatrixLineList[i].Indicator4.ToString() + "<br/><br/>";
                        }
                        else
                        {
                            DRLine[4] = "<font size=\"14pt\"><b>" + MatrixLineList[i].Indicator4.IndicatorValueFormatted + "</b></font> <br/>" + MatrixLineList[i].Indicator4.ToString() + "<br/><br/>";
                        }
                    }


                    // isIndicator5Used is true whenever any line has Indicator5, which is what
                    // guarantees that column 5 exists for this write.
                    if(MatrixLineList[i].Indicator5 != null && isIndicator5Used)
                    {
                        if (MatrixLineList[i].Indicator5.IndicatorAlarmLevel != null)
                        {
                            DRLine[5] = "<font color = \"" + MatrixLineList[i].Indicator5.IndicatorAlarmLevel.LevelColor.ColorName + "\" size=\"14pt\"><b>" + MatrixLineList[i].Indicator5.IndicatorValueFormatted + "</b></font> " + MatrixLineList[i].Indicator5.IndicatorUnit + " <br/>" + MatrixLineList[i].Indicator5.ToString() + "<br/><br/>";
                        }
                        else
                        {
                            DRLine[5] = "<font size=\"14pt\"><b>" + MatrixLineList[i].Indicator5.IndicatorValueFormatted + "</b></font> " + MatrixLineList[i].Indicator5.IndicatorUnit + " <br/>" + MatrixLineList[i].Indicator5.ToString() + "<br/><br/>";
                        }
                    }


                }
                else
                {
                    // Without a measurement alarm level, neither the name nor any indicator gets a
                    // colour, even when an indicator has its own alarm level.
                    if (i == 0 || (i > 0 && MatrixLineList[i].Measurement.CategoryDetail.CategorySensor.SensorName != MatrixLineList[i - 1].Measurement.CategoryDetail.CategorySensor.SensorName))
                    {
                        DRLine[0] = "<font size=\"10pt\">" + MatrixLineList[i].Measurement.CategoryDetail.CategorySensor.SensorName + "</font>";
                        if (i > 0)
                        {
                            this.m_singleMeasurementNode = false;
                        }
                    }
                    else
                    {
                        DRLine[0] = string.Empty;
                    }
                    if (MatrixLineList[i].Indicator1 != null)
                    {
                        DRLine[1] = "<font size=\"14pt\"><b>" + MatrixLineList[i].Indicator1.IndicatorValueFormatted + "</b></font> " + MatrixLineList[i].Indicator1.IndicatorUnit + " <br/>" + MatrixLineList[i].Indicator1.ToString() + "<br/><br/>";
                    }

                    if (MatrixLineList[i].Indicator2 != null)
                    {
                        DRLine[2] = "<font size=\"14pt\"><b>" + MatrixLineList[i].Indicator2.IndicatorValueFormatted + "</b></font> " + MatrixLineList[i].Indicator2.IndicatorUnit + " <br/>" + MatrixLineList[i].Indicator2.ToString() + "<br/><br/>";
                    }
                    if (MatrixLineList[i].Indicator3 != null)
                    {
                        DRLine[3] = "<font size=\"14pt\"><b>" + MatrixLineList[i].Indicator3.IndicatorValueFormatted + "</b></font> " + MatrixLineList[i].Indicator3.IndicatorUnit + " <br/>" + MatrixLineList[i].Indicator3.ToString() + "<br/><br/>";
                    }
                    if (MatrixLineList[i].Indicator4 != null)
                    {
                        DRLine[4] = "<font size=\"14pt\"><b>" + MatrixLineList[i].Indicator4.IndicatorValueFormatted + "</b></font> <br/>" + MatrixLineList[i].Indicator4.ToString() + "<br/><br/>";
                    }

                    if (MatrixLineList[i].Indicator5 != null && isIndicator5Used)
                    {
                        DRLine[5] = "<font size=\"14pt\"><b>" + MatrixLineList[i].Indicator5.IndicatorValueFormatted + "</b></font> " + MatrixLineList[i].Indicator5.IndicatorUnit + " <br/>" + MatrixLineList[i].Indicator5.ToString() + "<br/><br/>";
                    }
                }
                // Rows are added in list order, which the previous-name comparison above depends
                // on.
                Readings.Rows.Add(DRLine);
            }

            ds.Tables.Add(Readings);

            return ds;
        }

        /// <summary>
        /// Acts only when all lines share one sensor name, the click is on an indicator column and
        /// the cell has text. The column index selects the indicator: column 3 maps to Indicator3,
        /// for example. The trigger field is always read from the first line in the list, whichever
        /// row was clicked.
        /// </summary>
        private void ultraGrid1_ClickCell(object sender, ClickCellEventArgs e)
        {
            int myrow = e.Cell.Row.Index;
            int myColumn = e.Cell.Column.Index;
            // Raw mask mode returns the cell's text without a display mask; an empty result means
            // there is no indicator to act on.
            string cellValue = e.Cell.GetText(Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw);

            if (m_singleMeasurementNode && myColumn > 0 && cellValue != string.Empty)
            {
                AlarmBusinessLogic.FieldsOnTrigger? fieldOnTrigger = null;

                if (myColumn == 1 && m_MatrixLineList[0].Indicator1 != null)
                {
                    fieldOnTrigger = m_MatrixLineList[0].Indicator1.IndicatorTriggerField;
                }
                else if (myColumn == 2 && m_MatrixLineList[0].Indicator2 != null)
                {
                    fieldOnTrigger = m_MatrixLineList[0].Indicator2.IndicatorTriggerField;
                }
                else if (myColumn == 3 && m_MatrixLineList[0].Indicator3 != null)
                {
                    fieldOnTrigger = m_MatrixLineList[0].Indicator3.IndicatorTriggerField;
                }
                else if (myColumn == 4 && m_MatrixLineList[0].Indicator4 != null)
                {
                    fieldOnTrigger = m_MatrixLineList[0].Indicator4.IndicatorTriggerField;
                }
                else if (myColumn == 5 && m_MatrixLineList[0].Indicator5 != null)
                {
                    fieldOnTrigger = m_MatrixLineList[0].Indicator5.IndicatorTriggerField;
                }

                // The delegate is called only when the clicked column matched an indicator that
                // exists on the first line.
                if (fieldOnTrigger.HasValue)
                {
                    this.m_RefreshStaticTrendCurves(fieldOnTrigger.Value);
                }
            }
        }

        /// <summary>
        /// Gives hover feedback that matches the click rules in ClickCell: a hand over a non-empty
        /// indicator cell, the default cursor elsewhere.
        /// </summary>
        private void ultraGrid1_MouseMove(object sender, MouseEventArgs e)
        {
            // With more than one row the handler returns at once and leaves the cursor as it is,
            // so the hand appears only when the grid has zero rows or one row.
            if (this.ultraGrid1.Rows.Count > 1)
            {
                return;
            }

            // Sender object
            UltraGrid grid = (UltraGrid)sender;

            // Get Mouse Position
            System.Drawing.Point mousePos = System.Windows.Forms.Control.MousePosition;

            // Get Client Position 
            System.Drawing.Point clientPos = this.ultraGrid1.PointToClient(mousePos);

            // ElementFromPoint takes grid client coordinates, which is why the screen position
            // from Control.MousePosition is converted first.
            Infragistics.Win.UIElement elementUnderCursor = grid.DisplayLayout.UIElement.ElementFromPoint(clientPos);

            //elementUnderCursor will be null at times and need to test
            if (elementUnderCursor != null)
            {
                // Get UltraGridCell (the object we want)
                Infragistics.Win.UltraWinGrid.UltraGridCell cell = (UltraGridCell)elementUnderCursor.GetContext(typeof(UltraGridCell));
                // Column index 0 is the sensor-name column, which is excluded below just as it is
                // in ClickCell by the myColumn > 0 check.
                Infragistics.Win.UltraWinGrid.UltraGridColumn col = (UltraGridColumn)elementUnderCursor.GetContext(typeof(UltraGridColumn));

                if (col != null && col.Index > 0 && cell != null && cell.Text != string.Empty)
                {
                    // When no element is under the cursor, neither branch runs and the previous
                    // cursor stays.
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }
    }
}
