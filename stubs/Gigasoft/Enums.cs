// Stand-in for the enums of Gigasoft's ProEssentials charting library (not served here): the values this program sets, nothing more.
// Where a setting starts out "automatic", the enum leaves 0 unnamed so a fresh chart holds no caller's value.
namespace Gigasoft.ProEssentials.Enums
{
    public enum AllowZooming { None, Horizontal, HorzAndVert }
    public enum AnnotationHotSpot { Medium = 1, Value }
    public enum AnnotationZoomWindow { Visible = 1, InsideWindow }
    public enum BevelStyle { InsetLight = 1 }
    public enum Composite2D3D { Only3D = 1, ZoomWindow }
    public enum CursorMode { NoCursor, DataCross }
    public enum CursorPromptLocation { Text = 1, BottomLeft }
    public enum CursorPromptStyle { XYValues = 1 }
    public enum DataPrecision { ThreeDecimals = 3 }
    public enum DataShadows { Shadows = 1 }
    public enum Filter2D { Average = 1, Sharp }
    public enum FontSize { Large = 1 }
    public enum GridLineControl { Both = 1 }
    public enum GridStyle { Dot = 1 }
    public enum LegendAnnotationType { BackgroundColor = 1 }
    public enum LegendStyle { OneLineTopOfAxis = 1 }
    public enum LineType { ThinSolid, MediumSolid }
    public enum ManualScaleControl { MinMax = 1, Max }
    public enum MenuControl { Show = 1 }
    public enum MouseWheelFunction { HorizontalZoom = 1, ZoomEntireGraph }
    public enum MultiAxisStyle { SeparateAxes = 1 }
    public enum PlotGradientStyle { Rainbow = 1 }
    public enum QuickStyle { LightInset = 1 }
    public enum RenderEngine { Direct3D = 1 }
    public enum SGraphPlottingMethod { Line, Bar }
    public enum SGraphTAAxisLocation { Plot = 1 }
    public enum SGraphTALocation { TopLeft = 1 }
    public enum ShowTickMarks { Outside = 1 }
    public enum SplineBevelStyle { InsetLight = 1 }
    public enum TABorder { SingleLine = 1, Inset, DropShadow }
    public enum TextShadows { NoShadows, Shadows }
    public enum ZoomStyle { FramedRect = 1, Transparent }
}
