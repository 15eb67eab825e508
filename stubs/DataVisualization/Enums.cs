// Plain stand-in for the chart renderer System.Windows.Forms.DataVisualization, which Mono lacks.
// Enumerations: only the values that 001 and 002 use (plus ChartElementType.Nothing for a missed hit).
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Anti-aliasing of the drawing.</summary>
    public enum AntiAliasingStyles { None, All }

    /// <summary>Primary or secondary Y axis of a series.</summary>
    public enum AxisType { Primary, Secondary }

    /// <summary>Colour palette (only None with custom colours is used).</summary>
    public enum ChartColorPalette { None }

    /// <summary>Line dash style.</summary>
    public enum ChartDashStyle { Dash, Solid }

    /// <summary>Kind of element found by Chart.HitTest.</summary>
    public enum ChartElementType { Nothing, DataPoint }

    /// <summary>How axis labels are fitted.</summary>
    public enum LabelAutoFitStyles { DecreaseFont, StaggeredLabels, LabelsAngleStep90 }

    /// <summary>Mark drawn with a custom label.</summary>
    public enum LabelMarkStyle { None }

    /// <summary>Legend table layout.</summary>
    public enum LegendTableStyle { Wide }

    /// <summary>3-D lighting.</summary>
    public enum LightStyle { None }

    /// <summary>Data point marker.</summary>
    public enum MarkerStyle { None, Circle }

    /// <summary>Scroll bar buttons.</summary>
    public enum ScrollBarButtonStyles { SmallScroll }

    /// <summary>Series chart type.</summary>
    public enum SeriesChartType { Point, FastPoint, Bar, Column, Line, FastLine }
}
