// Plain stand-in for the chart renderer System.Windows.Forms.DataVisualization, which Mono lacks.
// Chart areas, positions, cursors, series, data points, legends and hit results: they keep every
// value the programs set; Chart draws them.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Plot area of a chart with its axes.</summary>
    public class ChartArea : ChartNamedElement
    {
        private Color backColor = Color.Empty;
        private ChartDashStyle? borderDashStyle;

        /// <summary>New area with its axes, positions, 3-D style and cursors.</summary>
        public ChartArea()
        {
            AxisX = new Axis(this, AxisName.X);
            AxisY = new Axis(this, AxisName.Y);
            AxisY2 = new Axis(this, AxisName.Y2);
            Position = new ElementPosition(this);
            InnerPlotPosition = new ElementPosition(this);
            Area3DStyle = new ChartArea3DStyle(this);
            CursorX = new Cursor(this);
            CursorY = new Cursor(this);
            ShadowColor = Color.FromArgb(128, 0, 0, 0);
        }

        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }
        /// <summary>Area in percent of the chart.</summary>
        public ElementPosition Position { get; }
        /// <summary>Inner plot area in percent of the area.</summary>
        public ElementPosition InnerPlotPosition { get; }
        /// <summary>3-D settings (kept; the area is drawn flat).</summary>
        public ChartArea3DStyle Area3DStyle { get; }
        public Cursor CursorX { get; }
        public Cursor CursorY { get; }

        /// <summary>Fill of the inner plot area.</summary>
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Changed(); }
        }

        /// <summary>Border of the inner plot area (drawn only once set).</summary>
        internal bool HasBorder
        {
            get { return borderDashStyle.HasValue; }
        }

        public ChartDashStyle BorderDashStyle
        {
            get { return borderDashStyle ?? ChartDashStyle.Solid; }
            set { borderDashStyle = value; Changed(); }
        }

        public Color ShadowColor { get; set; }
        public int ShadowOffset { get; set; }
    }

    /// <summary>Position of an element in percent of its container; Auto lets the chart lay it out.</summary>
    public class ElementPosition : ChartElement
    {
        private bool auto = true;
        private float x, y, width, height;

        internal ElementPosition(ChartElement parent) { Parent = parent; }

        public bool Auto
        {
            get { return auto; }
            set { auto = value; Changed(); }
        }

        public float X
        {
            get { return x; }
            set { x = value; auto = false; Changed(); }
        }

        public float Y
        {
            get { return y; }
            set { y = value; auto = false; Changed(); }
        }

        public float Width
        {
            get { return width; }
            set { width = value; auto = false; Changed(); }
        }

        public float Height
        {
            get { return height; }
            set { height = value; auto = false; Changed(); }
        }

        /// <summary>The rectangle in the container's pixels.</summary>
        internal RectangleF ToRectangle(RectangleF container)
        {
            return new RectangleF(container.X + container.Width * x / 100f, container.Y + container.Height * y / 100f,
                container.Width * width / 100f, container.Height * height / 100f);
        }
    }

    /// <summary>3-D settings of an area; kept, the stand-in draws flat.</summary>
    public class ChartArea3DStyle : ChartElement
    {
        internal ChartArea3DStyle(ChartArea area)
        {
            Parent = area;
            Inclination = 30;
            Rotation = 30;
            PointDepth = 100;
            PointGapDepth = 100;
            WallWidth = 7;
        }

        public bool Enable3D { get; set; }
        public int Inclination { get; set; }
        public int Rotation { get; set; }
        public LightStyle LightStyle { get; set; }
        public int PointDepth { get; set; }
        public int PointGapDepth { get; set; }
        public int WallWidth { get; set; }
    }

    /// <summary>Cursor settings of an area (kept).</summary>
    public class Cursor : ChartElement
    {
        internal Cursor(ChartArea area) { Parent = area; }

        public bool AutoScroll { get; set; } = true;
        public bool IsUserSelectionEnabled { get; set; }
    }

    /// <summary>Per-point and per-series drawing properties.</summary>
    public class DataPointCustomProperties : ChartNamedElement
    {
        private Color color = Color.Empty;
        private int borderWidth = 1;
        private int markerSize = 5;
        private MarkerStyle markerStyle = MarkerStyle.None;
        private string axisLabel = "";
        private Color markerColor = Color.Empty;
        private Color markerBorderColor = Color.Empty;
        private int markerBorderWidth = 1;
        private bool isVisibleInLegend = true;
        private string legendText = "";

        public Color Color
        {
            get { return color; }
            set { color = value; Changed(); }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; Changed(); }
        }

        public int MarkerSize
        {
            get { return markerSize; }
            set { markerSize = value; Changed(); }
        }

        public MarkerStyle MarkerStyle
        {
            get { return markerStyle; }
            set { markerStyle = value; Changed(); }
        }

        /// <summary>Text shown on the X axis at this point when the axis has no custom labels.</summary>
        public string AxisLabel
        {
            get { return axisLabel; }
            set { axisLabel = value ?? ""; Changed(); }
        }

        public Color MarkerColor
        {
            get { return markerColor; }
            set { markerColor = value; Changed(); }
        }

        public Color MarkerBorderColor
        {
            get { return markerBorderColor; }
            set { markerBorderColor = value; Changed(); }
        }

        public int MarkerBorderWidth
        {
            get { return markerBorderWidth; }
            set { markerBorderWidth = value; Changed(); }
        }

        public bool IsVisibleInLegend
        {
            get { return isVisibleInLegend; }
            set { isVisibleInLegend = value; Changed(); }
        }

        public string LegendText
        {
            get { return legendText; }
            set { legendText = value ?? ""; Changed(); }
        }
    }

    /// <summary>One data point: an X value and its Y values.</summary>
    public class DataPoint : DataPointCustomProperties
    {
        internal DataPoint(double x, double y)
        {
            XValue = x;
            YValues = new double[] { y };
        }

        public double XValue { get; }
        public double[] YValues { get; }

        /// <summary>True when the Y value is not a number (an empty point).</summary>
        internal bool IsEmptyValue
        {
            get { return YValues.Length == 0 || double.IsNaN(YValues[0]) || double.IsInfinity(YValues[0]); }
        }
    }

    /// <summary>A data series.</summary>
    public class Series : DataPointCustomProperties
    {
        private string chartArea = "";
        private SeriesChartType chartType = SeriesChartType.Column;
        private bool isXValueIndexed;
        private string legend = "";
        private AxisType yAxisType = AxisType.Primary;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        public DataPointCollection Points { get; }

        /// <summary>Name of the area the series is drawn in ("" or unknown: the first area).</summary>
        public string ChartArea
        {
            get { return chartArea; }
            set { chartArea = value ?? ""; Changed(); }
        }

        public SeriesChartType ChartType
        {
            get { return chartType; }
            set { chartType = value; Changed(); }
        }

        /// <summary>X positions are the point numbers 1, 2, 3 … instead of the X values.</summary>
        public bool IsXValueIndexed
        {
            get { return isXValueIndexed; }
            set { isXValueIndexed = value; Changed(); }
        }

        /// <summary>Name of the legend that lists the series ("": the first legend).</summary>
        public string Legend
        {
            get { return legend; }
            set { legend = value ?? ""; Changed(); }
        }

        public AxisType YAxisType
        {
            get { return yAxisType; }
            set { yAxisType = value; Changed(); }
        }

        /// <summary>X position of point i as laid out on the axis.</summary>
        internal double XOf(int i)
        {
            return isXValueIndexed ? i + 1 : Points[i].XValue;
        }

        internal bool IsBar
        {
            get { return chartType == SeriesChartType.Bar; }
        }
    }

    /// <summary>A legend.</summary>
    public class Legend : ChartNamedElement
    {
        private bool enabled = true;
        private string dockedToChartArea = "";
        private LegendTableStyle? tableStyle;

        public Legend()
        {
            Position = new ElementPosition(this);
        }

        public Legend(string name) : this()
        {
            Name = name;
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        /// <summary>True when TableStyle was set: items in one row.</summary>
        internal bool IsWide
        {
            get { return tableStyle.HasValue; }
        }

        /// <summary>Area the legend is drawn inside ("" : beside the areas).</summary>
        public string DockedToChartArea
        {
            get { return dockedToChartArea; }
            set { dockedToChartArea = value ?? ""; Changed(); }
        }

        public ElementPosition Position { get; }

        public LegendTableStyle TableStyle
        {
            get { return tableStyle ?? LegendTableStyle.Wide; }
            set { tableStyle = value; Changed(); }
        }
    }

    /// <summary>Result of Chart.HitTest.</summary>
    public class HitTestResult
    {
        internal HitTestResult(ChartElementType type, Series series, int pointIndex)
        {
            ChartElementType = type;
            Series = series;
            PointIndex = pointIndex;
        }

        public ChartElementType ChartElementType { get; }
        public Series Series { get; }
        /// <summary>Index of the data point hit, or -1.</summary>
        public int PointIndex { get; }
    }
}
