// Stand-in for the property groups of Gigasoft's ProEssentials Pesgo chart (charting library, not served here):
// each group keeps the values this program sets, in growable arrays where the program indexes them, so tests can read the graph back.
using System;
using System.Collections.Generic;
using System.Drawing;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials
{
    /// <summary>A growable one-dimensional store: reading past the end gives the default value.</summary>
    public class PeArray<T>
    {
        private readonly List<T> m_items = new List<T>();

        public int Count { get { return m_items.Count; } }

        public T this[int index]
        {
            get { return index >= 0 && index < m_items.Count ? m_items[index] : default(T); }
            set
            {
                while (m_items.Count <= index) m_items.Add(default(T));
                m_items[index] = value;
            }
        }

        public void Clear() { m_items.Clear(); }
    }

    /// <summary>A growable two-dimensional store indexed [row, column] (subset and point for chart data).</summary>
    public class PeCellArray<T>
    {
        private readonly List<PeArray<T>> m_rows = new List<PeArray<T>>();

        public T this[int row, int column]
        {
            get { return row >= 0 && row < m_rows.Count ? m_rows[row][column] : default(T); }
            set
            {
                while (m_rows.Count <= row) m_rows.Add(new PeArray<T>());
                m_rows[row][column] = value;
            }
        }
    }

    public class PeDataProperties
    {
        public int Subsets { get; set; }
        public int Points { get; set; }
        public PeCellArray<double> X { get; } = new PeCellArray<double>();
        public PeCellArray<double> Y { get; } = new PeCellArray<double>();
        public bool UsingXDataii { get; set; }
        public bool AutoScaleData { get; set; }
        public Filter2D Filter2D { get; set; }
        public double NullDataValue { get; set; }
        public DataPrecision Precision { get; set; }
        public int SpeedBoost { get; set; }
    }

    public class PeStringProperties
    {
        public string MainTitle { get; set; } = "";
        public string SubTitle { get; set; } = "";
        public string XAxisLabel { get; set; } = "";
        public string YAxisLabel { get; set; } = "";
        public PeArray<string> SubsetLabels { get; } = new PeArray<string>();
    }

    public class PePlotProperties
    {
        public SGraphPlottingMethod Method { get; set; }
        public DataShadows DataShadows { get; set; }
        public PeArray<LineType> SubsetLineTypes { get; } = new PeArray<LineType>();
        public PlotOptions Option { get; } = new PlotOptions();
        public ZoomWindowProperties ZoomWindow { get; } = new ZoomWindowProperties();
    }

    public class PlotOptions
    {
        public BevelStyle AreaBevelStyle { get; set; }
        public int AreaBorder { get; set; }
        public PlotGradientStyle AreaGradientStyle { get; set; }
        public bool BarGlassEffect { get; set; }
        public int GradientBars { get; set; }
        public bool LineShadows { get; set; }
        public SplineBevelStyle SplineBevelStyle { get; set; }
        public PlotGradientStyle SplineGradientStyle { get; set; }
    }

    public class ZoomWindowProperties
    {
        public bool Show { get; set; }
        public bool ShowAnnotations { get; set; }
    }

    public class PeGridProperties
    {
        public GridLineControl LineControl { get; set; }
        public GridStyle Style { get; set; }
        public GridConfigure Configure { get; } = new GridConfigure();
        public GridOptions Option { get; } = new GridOptions();
    }

    public class GridConfigure
    {
        public int AutoMinMaxPadding { get; set; }
        public ManualScaleControl ManualScaleControlX { get; set; }
        public ManualScaleControl ManualScaleControlY { get; set; }
        public double ManualMaxX { get; set; }
        public double ManualMinY { get; set; }
        public double ManualMaxY { get; set; }
    }

    public class GridOptions
    {
        public bool CustomGridNumbersX { get; set; }
        public MultiAxisStyle MultiAxisStyle { get; set; }
        public ShowTickMarks ShowTickMarkX { get; set; }
        public ShowTickMarks ShowTickMarkY { get; set; }
    }

    public class PeAnnotationProperties
    {
        public bool Show { get; set; }
        public GraphAnnotations Graph { get; } = new GraphAnnotations();
        public LineAnnotations Line { get; } = new LineAnnotations();
        public TableAnnotation Table { get; } = new TableAnnotation();
    }

    public class GraphAnnotations
    {
        public bool Show { get; set; }
        public PeArray<double> X { get; } = new PeArray<double>();
        public PeArray<double> Y { get; } = new PeArray<double>();
        public PeArray<string> Text { get; } = new PeArray<string>();
        public PeArray<Color> Color { get; } = new PeArray<Color>();
    }

    public class LineAnnotations
    {
        public PeArray<double> XAxis { get; } = new PeArray<double>();
        public PeArray<Color> XAxisColor { get; } = new PeArray<Color>();
        public PeArray<double> YAxis { get; } = new PeArray<double>();
        public PeArray<Color> YAxisColor { get; } = new PeArray<Color>();
        public PeArray<AnnotationZoomWindow> XAxisZoomWindow { get; } = new PeArray<AnnotationZoomWindow>();
    }

    public class TableAnnotation
    {
        public int Working { get; set; }
        public int Rows { get; set; }
        public int Columns { get; set; }
        public int HeaderRows { get; set; }
        public bool HeaderColumn { get; set; }
        public bool Show { get; set; }
        public SGraphTALocation Location { get; set; }
        public SGraphTAAxisLocation AxisLocation { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public Color BackColor { get; set; }
        public TABorder Border { get; set; }
        public int TextSize { get; set; }
        public PeCellArray<string> Text { get; } = new PeCellArray<string>();
        public PeCellArray<Color> Color { get; } = new PeCellArray<Color>();
        public PeCellArray<LegendAnnotationType> Type { get; } = new PeCellArray<LegendAnnotationType>();
        public PeCellArray<bool> HotSpot { get; } = new PeCellArray<bool>();
    }

    public class PeColorProperties
    {
        public bool BitmapGradientMode { get; set; }
        public QuickStyle QuickStyle { get; set; }
        public Color Text { get; set; }
        public PeArray<Color> SubsetColors { get; } = new PeArray<Color>();
    }

    public class PeConfigureProperties
    {
        public bool AntiAliasGraphics { get; set; }
        public bool AntiAliasText { get; set; }
        public TABorder BorderTypes { get; set; }
        public bool CacheBmp { get; set; }
        public Composite2D3D Composite2D3D { get; set; }
        public bool PrepareImages { get; set; }
        public RenderEngine RenderEngine { get; set; }
        public TextShadows TextShadows { get; set; }
    }

    public class PeFontProperties
    {
        public bool Fixed { get; set; }
        public FontSize FontSize { get; set; }
        public PeFontItem MainTitle { get; } = new PeFontItem();
        public PeFontItem SubTitle { get; } = new PeFontItem();
        public PeFontItem Label { get; } = new PeFontItem();
    }

    public class PeFontItem
    {
        public bool Bold { get; set; }
        public string Font { get; set; }
    }

    public class PeLegendProperties
    {
        public bool SimpleLine { get; set; }
        public bool SimplePoint { get; set; }
        public LegendStyle Style { get; set; }
        public PeArray<LineType> SubsetLineTypes { get; } = new PeArray<LineType>();
    }

    public class PeSpecialProperties
    {
        public PeSpecialProperties(IntPtr hObject) { HObject = hObject; }

        /// <summary>The handle that <see cref="Api"/> takes to find this chart.</summary>
        public IntPtr HObject { get; }
        public int DpiX { get; set; }
        public int DpiY { get; set; }
    }

    public class PeUserInterfaceProperties
    {
        public AllowProperties Allow { get; } = new AllowProperties();
        public CursorProperties Cursor { get; } = new CursorProperties();
        public DialogProperties Dialog { get; } = new DialogProperties();
        public HotSpotProperties HotSpot { get; } = new HotSpotProperties();
        public MenuProperties Menu { get; } = new MenuProperties();
        public ScrollbarProperties Scrollbar { get; } = new ScrollbarProperties();
    }

    public class AllowProperties
    {
        public bool FocalRect { get; set; }
        public ZoomStyle ZoomStyle { get; set; }
        public AllowZooming Zooming { get; set; }
    }

    public class CursorProperties
    {
        public CursorMode Mode { get; set; }
        public bool MouseCursorControl { get; set; }
        public int Point { get; set; }
        public CursorPromptLocation PromptLocation { get; set; }
        public CursorPromptStyle PromptStyle { get; set; }
        public bool PromptTracking { get; set; }
    }

    public class DialogProperties
    {
        public bool PlotCustomization { get; set; }
    }

    public class HotSpotProperties
    {
        public bool Data { get; set; }
        public AnnotationHotSpot GraphAnnotation { get; set; }
        public AnnotationHotSpot XAxisLineAnnotation { get; set; }
    }

    public class MenuProperties
    {
        public MenuControl BorderType { get; set; }
        public MenuControl CustomizeDialog { get; set; }
        public MenuControl DataPrecision { get; set; }
        public MenuControl DataShadow { get; set; }
        public MenuControl FontSize { get; set; }
        public MenuControl GridBands { get; set; }
        public MenuControl GridBold { get; set; }
        public MenuControl GridInFront { get; set; }
        public MenuControl GridLine { get; set; }
        public MenuControl ViewingStyle { get; set; }
    }

    public class ScrollbarProperties
    {
        public bool DisableThumbTracking { get; set; }
        public bool MouseDraggingX { get; set; }
        public bool MouseDraggingY { get; set; }
        public MouseWheelFunction MouseWheelFunction { get; set; }
        public int MouseWheelZoomSmoothness { get; set; }
        public int PinchZoomSmoothness { get; set; }
        public bool ScrollingHorzZoom { get; set; }
        public bool ScrollingScaleControl { get; set; }
    }

    public class PeFunctionProperties
    {
        private readonly Pesgo m_chart;

        public PeFunctionProperties(Pesgo chart) { m_chart = chart; }

        public bool Force3dxNewColors { get; set; }
        public bool Force3dxVerticeRebuild { get; set; }

        /// <summary>Puts every property group back to a fresh chart's values: data, strings, annotations and settings.</summary>
        public void Reset() { m_chart.ResetProperties(); }

        /// <summary>
        /// In this stub, Reinitialize, PartialReinitialize, ReinitializeResetImage and ResetImage
        /// only invalidate the control, and ResetImage ignores its width and height. ProEssentials
        /// rebuilds the chart's image from its properties in these calls.
        /// </summary>
        public void Reinitialize() { m_chart.Invalidate(); }
        public void PartialReinitialize() { m_chart.Invalidate(); }
        public void ReinitializeResetImage() { m_chart.Invalidate(); }
        public void ResetImage(int width, int height) { m_chart.Invalidate(); }
    }
}
