/*
 * Wraps a ProEssentials scientific graph (Pesgo) for the trend tiles. CreateChart docks an empty
 * graph into a parent control. Draw rebuilds the graph from scratch on each call: the visible
 * curves become subsets padded to one point count, the horizontal lines become Y line annotations,
 * the events become X line annotations, and then the image is rebuilt and repainted.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    /// <summary>
    /// Draws trend curves on a ProEssentials scientific graph: one subset per visible curve
    /// (X the reading dates as OLE Automation dates, -999 the missing points), the alarm lines
    /// across it and the events as vertical lines.
    /// </summary>
    internal static class TrendChart
    {
        /// <summary>
        /// Marks a missing point; Draw sets it as the graph's null data value, so the padded slots
        /// are not plotted as data.
        /// </summary>
        public const double NullValue = -999;

        public static Pesgo CreateChart(Control Parent)
        {
            Pesgo chart = new Pesgo();
            chart.Dock = DockStyle.Fill;
            chart.BackColor = Color.White;
            Parent.Controls.Add(chart);
            return chart;
        }

        public static void Draw(Pesgo Chart, List<Curve> Curves, List<HorizontalLine> Lines, List<Event.Event> Events)
        {
            // Reset clears the settings and data of the previous Draw, so each call starts from an
            // empty graph.
            Chart.PeFunction.Reset();
            Chart.PePlot.Method = SGraphPlottingMethod.Line;
            Chart.PeData.NullDataValue = NullValue;
            // Hidden curves get no subset, so subset s is always the s-th visible curve.
            List<Curve> visible = Curves.FindAll(c => c.Visible);
            int points = 0;
            foreach (Curve curve in visible)
                points = System.Math.Max(points, curve.XData.Count);
            Chart.PeData.Subsets = visible.Count;
            Chart.PeData.Points = points;
            for (int s = 0; s < visible.Count; s++)
            {
                Chart.PeString.SubsetLabels[s] = visible[s].Title != string.Empty ? visible[s].Title : visible[s].YAxisTitle;
                Chart.PeColor.SubsetColors[s] = visible[s].LineColor;
                for (int p = 0; p < points; p++)
                {
                    // A point exists only where both lists reach p, so an X list longer than its Y
                    // list is padded too.
                    bool hasPoint = p < visible[s].XData.Count && p < visible[s].YData.Count;
                    Chart.PeData.X[s, p] = hasPoint ? visible[s].XData[p] : NullValue;
                    Chart.PeData.Y[s, p] = hasPoint ? visible[s].YData[p] : NullValue;
                }
            }
            if (visible.Count > 0)
                Chart.PeString.YAxisLabel = visible[0].YAxisTitle;
            if (Lines != null)
                for (int i = 0; i < Lines.Count; i++)
                {
                    Chart.PeAnnotation.Line.YAxis[i] = Lines[i].Value;
                    Chart.PeAnnotation.Line.YAxisColor[i] = Lines[i].LineColor;
                }
            if (Events != null)
                for (int i = 0; i < Events.Count; i++)
                {
                    // Event times are converted to OLE Automation dates so they share the scale of
                    // the X data.
                    Chart.PeAnnotation.Line.XAxis[i] = Events[i].EventDateTime.ToOADate();
                    Chart.PeAnnotation.Line.XAxisColor[i] = Color.Gray;
                }
            Chart.PeAnnotation.Show = true;
            // Applies the new data and annotations, and Invalidate then repaints the control.
            Chart.PeFunction.ReinitializeResetImage();
            Chart.Invalidate();
        }
    }
}
