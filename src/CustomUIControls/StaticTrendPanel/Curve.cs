using System.Collections.Generic;
using System.Drawing;
using UltraWave_Suite.Alarm;

namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    /// <summary>
    /// One curve of a trend: the indicator it shows, its points (X as OLE Automation dates, Y as
    /// the readings), the Y axis it is drawn on and its colour.
    /// </summary>
    public class Curve
    {
        private List<double> _XData = new List<double>();
        private List<float> _YData = new List<float>();

        public Curve(AlarmBusinessLogic.FieldsOnTrigger Indicator)
        {
            this.Indicator = Indicator;
            Visible = true;
            Title = string.Empty;
        }

        public AlarmBusinessLogic.FieldsOnTrigger Indicator { get; private set; }
        public string Title { get; set; }
        public bool Visible { get; set; }
        public string YAxisKey { get; set; }
        public string YAxisTitle { get; set; }
        public Color LineColor { get; set; }

        public List<double> XData
        {
            get { return _XData; }
        }

        public List<float> YData
        {
            get { return _YData; }
        }
    }

    /// <summary>
    /// A horizontal line across a trend: an alarm threshold on the Y axis of the curves it belongs to.
    /// </summary>
    public class HorizontalLine
    {
        public double Value { get; set; }
        public string Title { get; set; }
        public string YAxisKey { get; set; }
        public Color LineColor { get; set; }
    }
}
