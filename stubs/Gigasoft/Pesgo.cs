// Stand-in for Gigasoft's ProEssentials Pesgo scientific graph control and its raw Api (charting library, not served here):
// a Control that keeps what the program sets in its Pe* property groups and paints a plain line or bar plot of the data.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials
{
    public class Pesgo : Control
    {
        private static readonly Dictionary<IntPtr, Pesgo> s_charts = new Dictionary<IntPtr, Pesgo>();
        private static int s_lastHandle;
        private readonly IntPtr m_hObject;

        public Pesgo()
        {
            DoubleBuffered = true;
            lock (s_charts)
            {
                // Handles in this stub are consecutive counters kept in a static map, not handles
                // made by the native charting library, so Api calls find only charts built here
                // and throw ArgumentException once the chart is disposed.
                m_hObject = new IntPtr(++s_lastHandle);
                s_charts.Add(m_hObject, this);
            }
            PeFunction = new PeFunctionProperties(this);
            ResetProperties();
        }

        public PeDataProperties PeData { get; private set; }
        public PeStringProperties PeString { get; private set; }
        public PePlotProperties PePlot { get; private set; }
        public PeGridProperties PeGrid { get; private set; }
        public PeAnnotationProperties PeAnnotation { get; private set; }
        public PeColorProperties PeColor { get; private set; }
        public PeConfigureProperties PeConfigure { get; private set; }
        public PeFontProperties PeFont { get; private set; }
        public PeLegendProperties PeLegend { get; private set; }
        public PeSpecialProperties PeSpecial { get; private set; }
        public PeUserInterfaceProperties PeUserInterface { get; private set; }
        public PeFunctionProperties PeFunction { get; private set; }

        internal void ResetProperties()
        {
            PeData = new PeDataProperties();
            PeString = new PeStringProperties();
            PePlot = new PePlotProperties();
            PeGrid = new PeGridProperties();
            PeAnnotation = new PeAnnotationProperties();
            PeColor = new PeColorProperties();
            PeConfigure = new PeConfigureProperties();
            PeFont = new PeFontProperties();
            PeLegend = new PeLegendProperties();
            PeSpecial = new PeSpecialProperties(m_hObject);
            PeUserInterface = new PeUserInterfaceProperties();
            Invalidate();
        }

        internal static Pesgo FromHObject(IntPtr hObject)
        {
            lock (s_charts)
            {
                Pesgo chart;
                if (!s_charts.TryGetValue(hObject, out chart))
                    throw new ArgumentException("No chart has the handle " + hObject + ".", "hObject");
                return chart;
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (s_charts) s_charts.Remove(m_hObject);
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Color textColor = PeColor.Text.IsEmpty ? ForeColor : PeColor.Text;
            Rectangle plot = new Rectangle(50, 25, Width - 70, Height - 55);
            if (plot.Width <= 0 || plot.Height <= 0) return;
            using (Brush brush = new SolidBrush(textColor))
            using (Pen pen = new Pen(textColor))
            {
                g.DrawString(PeString.MainTitle, Font, brush, plot.Left, 5);
                g.DrawString(PeString.XAxisLabel, Font, brush, plot.Left, plot.Bottom + 10);
                g.DrawString(PeString.YAxisLabel, Font, brush, 2, plot.Top);
                g.DrawRectangle(pen, plot);
            }

            // Axis ranges come from the data, unless the grid's manual scale says otherwise.
            double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue;
            int subsets = Math.Max(PeData.Subsets, 1);
            for (int s = 0; s < subsets; s++)
                for (int p = 0; p < PeData.Points; p++)
                {
                    double y = PeData.Y[s, p];
                    if (y == PeData.NullDataValue && PeData.NullDataValue != 0) continue;
                    minX = Math.Min(minX, PeData.X[s, p]); maxX = Math.Max(maxX, PeData.X[s, p]);
                    minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
                }
            if (PeGrid.Configure.ManualScaleControlX == ManualScaleControl.Max) maxX = PeGrid.Configure.ManualMaxX;
            if (PeGrid.Configure.ManualScaleControlY == ManualScaleControl.MinMax)
            {
                minY = PeGrid.Configure.ManualMinY;
                maxY = PeGrid.Configure.ManualMaxY;
            }
            if (!(maxX > minX) || !(maxY > minY)) return;
            Func<double, float> toX = x => (float)(plot.Left + (x - minX) / (maxX - minX) * plot.Width);
            Func<double, float> toY = y => (float)(plot.Bottom - (y - minY) / (maxY - minY) * plot.Height);

            g.SetClip(plot);
            for (int s = 0; s < subsets; s++)
            {
                Color color = PeColor.SubsetColors[s].IsEmpty ? Color.DodgerBlue : PeColor.SubsetColors[s];
                List<PointF> points = new List<PointF>();
                using (Pen pen = new Pen(color))
                {
                    for (int p = 0; p < PeData.Points; p++)
                    {
                        double y = PeData.Y[s, p];
                        if (y == PeData.NullDataValue && PeData.NullDataValue != 0) continue;
                        PointF point = new PointF(toX(PeData.X[s, p]), toY(y));
                        if (PePlot.Method == SGraphPlottingMethod.Bar)
                            g.DrawLine(pen, point.X, toY(Math.Max(minY, Math.Min(maxY, 0))), point.X, point.Y);
                        points.Add(point);
                    }
                    if (PePlot.Method != SGraphPlottingMethod.Bar && points.Count > 1)
                        g.DrawLines(pen, points.ToArray());
                }
            }
            if (PeAnnotation.Show)
                using (Pen pen = new Pen(textColor) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    for (int i = 0; i < PeAnnotation.Line.XAxis.Count; i++)
                        g.DrawLine(pen, toX(PeAnnotation.Line.XAxis[i]), plot.Top, toX(PeAnnotation.Line.XAxis[i]), plot.Bottom);
            g.ResetClip();
        }
    }

    /// <summary>The raw property calls the program makes with numeric property ids: 2135 and 3013 carry the X data
    /// (single and double precision), 2140 the Y data, one cell per subset and point in subset order.</summary>
    public static class Api
    {
        public static void PEvsetW(IntPtr hObject, int property, float[] values, int count)
        {
            PEvsetW(hObject, property, Array.ConvertAll(values, v => (double)v), count);
        }

        public static void PEvsetW(IntPtr hObject, int property, double[] values, int count)
        {
            Pesgo chart = Pesgo.FromHObject(hObject);
            PeCellArray<double> store = Store(chart, property);
            int points = PointsPerSubset(chart);
            for (int i = 0; i < count; i++) store[i / points, i % points] = values[i];
        }

        public static void PEvgetcellW(IntPtr hObject, int property, int cell, ref double value)
        {
            Pesgo chart = Pesgo.FromHObject(hObject);
            int points = PointsPerSubset(chart);
            value = Store(chart, property)[cell / points, cell % points];
        }

        private static PeCellArray<double> Store(Pesgo chart, int property)
        {
            switch (property)
            {
                case 2135:
                case 3013:
                    return chart.PeData.X;
                case 2140:
                    return chart.PeData.Y;
                default:
                    // Any other property id throws in this stub, while the real Api accepts its
                    // whole set of property ids.
                    throw new ArgumentException("Property id " + property + " is not one this chart keeps.", "property");
            }
        }

        private static int PointsPerSubset(Pesgo chart)
        {
            return chart.PeData.Points > 0 ? chart.PeData.Points : int.MaxValue;
        }
    }
}
