/*
 * Declares the controls of the waveform panel that the panel's other code reads and changes: the
 * graph and its loading picture, the layout that collapses in widget view, and the side groups for
 * indicators, highest peaks, markers, delta cursors and periodic cursors. It also declares the
 * tool strip buttons wired in HookEvents.
 */
using Gigasoft.ProEssentials;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    public partial class TimeDomainPanel
    {
        #region controls
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// SetFullControlsVisible sets column 1 of this layout to a width of 240 in full view and
        /// to 0 as a widget.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private UltraPanel ultraPanel1;
        /// <summary>
        /// Shown by LoadTimeDomain while the waveform is built; HideLoading hides it again and
        /// shows the graph.
        /// </summary>
        private UltraPictureBox ultraPictureBox1;
        /// <summary>
        /// The waveform graph. Its vertical line annotations hold the markers, delta cursors and
        /// periodic cursors, its graph annotations hold the peak labels, and its table cell [0,0]
        /// holds the play button text.
        /// </summary>
        private Pesgo pesgo1;
        /// <summary>
        /// Hidden together with the tool strips when the panel is shown as a widget.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel_indicators;
        private UltraExpandableGroupBox ultraExpandableGroupBox_indicators;
        private System.Windows.Forms.Panel panel_highestPeaks;
        private UltraExpandableGroupBox ultraExpandableGroupBox_highestPeaks;
        private System.Windows.Forms.Panel panel_markers;
        private UltraExpandableGroupBox ultraExpandableGroupBox_markers;
        private System.Windows.Forms.Panel panel_deltaCursors;
        private UltraExpandableGroupBox ultraExpandableGroupBox_DeltaCursors;
        private System.Windows.Forms.Panel panel_periodicCursors;
        private UltraExpandableGroupBox ultraExpandableGroupBox_PeriodicCursors;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        /// <summary>
        /// Each of the four indicators has a label, a value and a unit.
        /// </summary>
        private UltraLabel ultraLabel_indicator1_label;
        private UltraLabel ultraLabel_indicator1_value;
        private UltraLabel ultraLabel_indicator1_unit;
        private UltraLabel ultraLabel_indicator2_label;
        private UltraLabel ultraLabel_indicator2_value;
        private UltraLabel ultraLabel_indicator2_unit;
        private UltraLabel ultraLabel_indicator3_label;
        private UltraLabel ultraLabel_indicator3_value;
        private UltraLabel ultraLabel_indicator3_unit;
        private UltraLabel ultraLabel_indicator4_label;
        private UltraLabel ultraLabel_indicator4_value;
        private UltraLabel ultraLabel_indicator4_unit;
        /// <summary>
        /// These two buttons choose which ten peaks are listed. radbtn_allValues is checked before
        /// its handler is attached, and each later change calls ShowHighestPeakValues.
        /// </summary>
        private System.Windows.Forms.RadioButton radbtn_allValues;
        private System.Windows.Forms.RadioButton radbtn_positiveValues;
        /// <summary>
        /// ShowHighestPeakValues fills these pairs in peak order, with times to five decimals and
        /// values to three.
        /// </summary>
        private UltraLabel label_highPeak1_valueX;
        private UltraLabel label_highPeak1_valueY;
        private UltraLabel label_highPeak2_valueX;
        private UltraLabel label_highPeak2_valueY;
        private UltraLabel label_highPeak3_valueX;
        private UltraLabel label_highPeak3_valueY;
        private UltraLabel label_highPeak4_valueX;
        private UltraLabel label_highPeak4_valueY;
        private UltraLabel label_highPeak5_valueX;
        private UltraLabel label_highPeak5_valueY;
        private UltraLabel label_highPeak6_valueX;
        private UltraLabel label_highPeak6_valueY;
        private UltraLabel label_highPeak7_valueX;
        private UltraLabel label_highPeak7_valueY;
        private UltraLabel label_highPeak8_valueX;
        private UltraLabel label_highPeak8_valueY;
        private UltraLabel label_highPeak9_valueX;
        private UltraLabel label_highPeak9_valueY;
        private UltraLabel label_highPeak10_valueX;
        private UltraLabel label_highPeak10_valueY;
        /// <summary>
        /// The three marker boxes are editable. HookEvents attaches Enter, Leave and KeyUp handlers
        /// to each of them, and AddMarker or LoadSavedCursors writes the snapped time back into the
        /// box.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_marker1_valueX;
        private System.Windows.Forms.TextBox textBox_marker2_valueX;
        private System.Windows.Forms.TextBox textBox_marker3_valueX;
        private UltraLabel label_marker1_valueY;
        private UltraLabel label_marker2_valueY;
        private UltraLabel label_marker3_valueY;
        /// <summary>
        /// Holds the time of D1, which can be edited; D2 is shown only in the label below.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_delta1_valueX;
        /// <summary>
        /// Although its name says text box, this is a label, and SetDeltaCursorPositionX writes the
        /// time of D2 into it after every delta move.
        /// </summary>
        private UltraLabel textBox_delta2_valueX;
        /// <summary>
        /// Shows D2 minus D1. For example, D1 at 0.2 s and D2 at 0.5 s give 0.3.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_deltaCursor_deltaT_value;
        /// <summary>
        /// The editable time of the first periodic cursor; the other five cursors follow from it.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_periodicCursor1_valueX;
        /// <summary>
        /// Shows the periodic gap that MovePeriodicCursors uses.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_periodicCursor_deltaT_value;
        /// <summary>
        /// MovePeriodicCursors writes the times of periodic cursors 2 to 6 into these labels as
        /// first + i × gap.
        /// </summary>
        private UltraLabel label_periodicCursor2_valueX;
        private UltraLabel label_periodicCursor3_valueX;
        private UltraLabel label_periodicCursor4_valueX;
        private UltraLabel label_periodicCursor5_valueX;
        private UltraLabel label_periodicCursor6_valueX;
        /// <summary>
        /// Both this button and tsbtn_AddPeriodicCursor run the handler for this button's Click
        /// event.
        /// </summary>
        private System.Windows.Forms.Button btn_addPeriodicCursor;
        /// <summary>
        /// The tool strip buttons; HookEvents wires each one to its action.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbtn_BackToLiveTileView;
        private System.Windows.Forms.ToolStripButton tsbtn_FreqDomainFromTimeDomain;
        private System.Windows.Forms.ToolStripButton tsbtn_PlayOrStop;
        private System.Windows.Forms.ToolStripButton tsbtn_AddMarker;
        private System.Windows.Forms.ToolStripButton tsbtn_AddDeltaCursor;
        private System.Windows.Forms.ToolStripButton tsbtn_AddPeriodicCursor;
        #endregion controls
    }
}
