/*
 * Defines nested types for the form: a two-value measurement mode enum and three small structs,
 * each pairing a numeric value with the text shown for it. AcquisitionTime also carries a fore
 * color and builds its own label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UltraWave_Suite.Node
{
    public partial class frmCategory : Form
    {
        /// <summary>
        /// The explicit numbers fix the integer cast, so (int)MeasurementMode.Dynamic is 1.
        /// </summary>
        public enum MeasurementMode
        {
            Static = 0,    // Static mode
            Dynamic = 1,     // Dynamic mode
        }

        #region Helper Structs
        /// <summary>
        /// Pairs an integer rate with its label, both set only through the constructor and exposed
        /// read-only.
        /// </summary>
        private struct Samplerate
        {
            private int value;
            private string displayName;

            public Samplerate(int _value, string _displayName)
            {
                value = _value;
                displayName = _displayName;
            }

            public int Value
            {
                get { return (value); }
            }

            public string DisplayName
            {
                get { return (displayName); }
            }


        }

        /// <summary>
        /// Holds an integer ID separately from the double Value, so two entries can share a Value
        /// yet differ by ID.
        /// </summary>
        private struct Replenishment
        {
            private int id;
            private double value;
            private string displayName;

            public Replenishment(int _id,double _value, string _displayName)
            {
                id = _id;
                value = _value;
                displayName = _displayName;
            }

            public int ID
            {
                get { return (id); }
            }

            public double Value
            {
                get { return (value); }
            }

            public string DisplayName
            {
                get { return (displayName); }
            }
        }

        private struct AcquisitionTime
        {
            int recordTime;
            string displayName;
            Color foreColor;

            public AcquisitionTime(string text,int _value, Color _fore_color)
            {
                recordTime = _value;
                // The label is built once here, so text "Record" with 5 gives "Record 5 sec".
                displayName = text + " " + System.Convert.ToString(recordTime) + " sec";
                foreColor = _fore_color;
            }

            public int Value
            {
                get { return (recordTime); }
                // Setting Value changes only recordTime, so a label built with 5 still reads 5 sec
                // after setting 10.
                set { recordTime = value; }
            }

            public string DisplayName
            {
                get { return (displayName); }
            }

            public Color ForeColor
            {
                get { return (foreColor); }
            }
        }

        #endregion
    }
}
