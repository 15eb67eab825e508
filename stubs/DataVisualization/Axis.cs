// Plain stand-in for the chart renderer System.Windows.Forms.DataVisualization, which Mono lacks.
// Axes with their scale: automatic range from the data when Minimum/Maximum are NaN, zoom through
// ScaleView, and the value <-> pixel conversion over the inner plot area that Chart draws.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal enum AxisName { X, Y, Y2 }

    /// <summary>An axis of a chart area.</summary>
    public class Axis : ChartElement
    {
        private double minimum = double.NaN, maximum = double.NaN, interval = double.NaN;
        private double intervalOffset, crossing = double.NaN;
        private bool isLogarithmic, isReversed;
        private string title = "";
        private Font titleFont = new Font("Microsoft Sans Serif", 8f);
        private Color titleForeColor = Color.Black;

        // scale cache, valid while the chart's version is unchanged
        private int cacheVersion = -1;
        private double cacheMin, cacheMax;

        internal readonly AxisName Kind;

        internal Axis(ChartArea area, AxisName name)
        {
            Parent = area;
            Kind = name;
            CustomLabels = new CustomLabelsCollection(this);
            LabelStyle = new LabelStyle(this);
            MajorGrid = new Grid(this, true);
            MinorGrid = new Grid(this, false);
            MajorTickMark = new TickMark(this, true);
            MinorTickMark = new TickMark(this, false);
            ScaleView = new AxisScaleView(this);
            ScrollBar = new AxisScrollBar(this);
        }

        internal ChartArea Area { get { return (ChartArea)Parent; } }

        public CustomLabelsCollection CustomLabels { get; }
        public LabelStyle LabelStyle { get; }
        public Grid MajorGrid { get; }
        public Grid MinorGrid { get; }
        public TickMark MajorTickMark { get; }
        public TickMark MinorTickMark { get; }
        public AxisScaleView ScaleView { get; }
        public AxisScrollBar ScrollBar { get; }

        /// <summary>Lower end of the axis; NaN sets automatic, which reads back the value computed from the data.</summary>
        public double Minimum
        {
            get { return double.IsNaN(minimum) ? ScaleMin : minimum; }
            set { minimum = value; Changed(); }
        }

        /// <summary>Upper end of the axis; NaN sets automatic, which reads back the value computed from the data.</summary>
        public double Maximum
        {
            get { return double.IsNaN(maximum) ? ScaleMax : maximum; }
            set { maximum = value; Changed(); }
        }

        /// <summary>Label interval; NaN or 0 sets automatic, which reads back the interval in use.</summary>
        public double Interval
        {
            get { return IsAuto(interval) ? EffectiveInterval : interval; }
            set { interval = value; Changed(); }
        }

        public double IntervalOffset
        {
            get { return intervalOffset; }
            set { intervalOffset = value; Changed(); }
        }

        /// <summary>Value where the other axis crosses; kept (axes are drawn at the plot edges).</summary>
        public double Crossing
        {
            get { return crossing; }
            set { crossing = value; Changed(); }
        }

        public bool IsLogarithmic
        {
            get { return isLogarithmic; }
            set { isLogarithmic = value; Changed(); }
        }

        public bool IsReversed
        {
            get { return isReversed; }
            set { isReversed = value; Changed(); }
        }

        public bool IsLabelAutoFit { get; set; } = true;
        public int LabelAutoFitMaxFontSize { get; set; } = 10;
        public int LabelAutoFitMinFontSize { get; set; } = 6;
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; } = LabelAutoFitStyles.DecreaseFont;

        public string Title
        {
            get { return title; }
            set { title = value ?? ""; Changed(); }
        }

        public Font TitleFont
        {
            get { return titleFont; }
            set { titleFont = value; Changed(); }
        }

        public Color TitleForeColor
        {
            get { return titleForeColor; }
            set { titleForeColor = value; Changed(); }
        }

        /// <summary>Pixel position (client coordinates of the chart) of an axis value.</summary>
        public double ValueToPixelPosition(double axisValue)
        {
            return GetMap().ToPixel(axisValue);
        }

        /// <summary>Axis value at a pixel position (client coordinates of the chart).</summary>
        public double PixelPositionToValue(double position)
        {
            return GetMap().ToValue(position);
        }

        internal static bool IsAuto(double v)
        {
            return double.IsNaN(v) || v <= 0;
        }

        internal double ScaleMin { get { UpdateScale(); return cacheMin; } }
        internal double ScaleMax { get { UpdateScale(); return cacheMax; } }

        /// <summary>Interval of labels and grid: the set one, else a round step over the visible range.</summary>
        internal double EffectiveInterval
        {
            get
            {
                if (!IsAuto(interval)) return interval;
                if (isLogarithmic) return 1;
                return NiceStep(ScaleView.ViewMaximum - ScaleView.ViewMinimum, 5);
            }
        }

        /// <summary>True when the axis lies along the chart's width.</summary>
        internal bool IsHorizontal
        {
            get
            {
                Chart c = Chart;
                bool bar = c != null && c.HasBarSeries(Area);
                return (Kind == AxisName.X) != bar;
            }
        }

        /// <summary>Series whose values lie along this axis.</summary>
        internal IEnumerable<Series> AxisSeries()
        {
            Chart c = Chart;
            if (c == null) yield break;
            foreach (Series s in c.SeriesOf(Area))
            {
                if (Kind == AxisName.X
                    || (Kind == AxisName.Y && s.YAxisType == AxisType.Primary)
                    || (Kind == AxisName.Y2 && s.YAxisType == AxisType.Secondary))
                    yield return s;
            }
        }

        /// <summary>Series on the secondary axis exist, so AxisY2 is shown.</summary>
        internal bool IsShown
        {
            get
            {
                if (Kind != AxisName.Y2) return true;
                foreach (Series s in AxisSeries()) return true;
                return false;
            }
        }

        /// <summary>Computes the axis range: the set ends, automatic ends from the data.</summary>
        private void UpdateScale()
        {
            Chart c = Chart;
            if (c != null && cacheVersion == c.Version) return;

            double lo = double.PositiveInfinity, hi = double.NegativeInfinity;
            foreach (Series s in AxisSeries())
            {
                for (int i = 0; i < s.Points.Count; i++)
                {
                    DataPoint p = s.Points[i];
                    if (p.IsEmptyValue) continue;
                    double v = Kind == AxisName.X ? s.XOf(i) : p.YValues[0];
                    if (double.IsNaN(v) || double.IsInfinity(v) || (isLogarithmic && v <= 0)) continue;
                    if (v < lo) lo = v;
                    if (v > hi) hi = v;
                }
            }
            bool noData = lo > hi;
            if (noData)
            {
                lo = isLogarithmic ? 1 : 0;
                hi = isLogarithmic ? 10 : 100;
            }
            if (!double.IsNaN(minimum)) lo = minimum;
            if (!double.IsNaN(maximum)) hi = maximum;

            if (isLogarithmic)
            {
                if (double.IsNaN(minimum)) lo = Math.Pow(10, Math.Floor(Math.Log10(lo)));
                if (double.IsNaN(maximum)) hi = Math.Pow(10, Math.Ceiling(Math.Log10(hi)));
                if (hi <= lo)
                {
                    if (double.IsNaN(maximum)) hi = lo * 10; else lo = hi / 10;
                }
            }
            else
            {
                if (Kind != AxisName.X && !noData)
                {
                    // Y axes start from zero, as the original does by default
                    if (double.IsNaN(minimum) && lo > 0) lo = 0;
                    if (double.IsNaN(maximum) && hi < 0) hi = 0;
                }
                if (hi <= lo)
                {
                    double d = lo == 0 ? 1 : Math.Abs(lo) * 0.1;
                    if (double.IsNaN(maximum)) hi = lo + d; else lo = hi - d;
                }
                // automatic ends are rounded to a step finer than the label interval
                double step = IsAuto(interval) ? NiceStep(hi - lo, 10) : interval;
                if (double.IsNaN(minimum)) lo = Math.Floor(lo / step + 1e-9) * step;
                if (double.IsNaN(maximum)) hi = Math.Ceiling(hi / step - 1e-9) * step;
            }
            cacheMin = lo;
            cacheMax = hi;
            if (c != null) cacheVersion = c.Version;
        }

        /// <summary>A 1, 2 or 5 times a power of ten step that splits the range into about n parts.</summary>
        internal static double NiceStep(double range, int n)
        {
            if (!(range > 0) || double.IsInfinity(range)) return 1;
            double raw = range / n;
            double p = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / p;
            f = f < 1.5 ? 1 : f < 3.5 ? 2 : f < 7.5 ? 5 : 10;
            return f * p;
        }

        /// <summary>Scale space value: log10 on a logarithmic axis.</summary>
        internal double ToScale(double v)
        {
            return isLogarithmic ? Math.Log10(v) : v;
        }

        internal double FromScale(double s)
        {
            return isLogarithmic ? Math.Pow(10, s) : s;
        }

        /// <summary>Mapping between values and pixels with the current layout and view.</summary>
        internal AxisMap GetMap()
        {
            AxisMap m = new AxisMap();
            m.Axis = this;
            m.S0 = ToScale(ScaleView.ViewMinimum);
            m.S1 = ToScale(ScaleView.ViewMaximum);
            m.Horizontal = IsHorizontal;
            Chart c = Chart;
            RectangleF r = c == null ? RectangleF.Empty : c.GetInnerPlotRectangle(Area);
            if (m.Horizontal)
            {
                m.Origin = isReversed ? r.Right : r.Left;
                m.Length = isReversed ? -r.Width : r.Width;
            }
            else
            {
                m.Origin = isReversed ? r.Top : r.Bottom;
                m.Length = isReversed ? r.Height : -r.Height;
            }
            return m;
        }

        /// <summary>Tick values of the given interval and offset inside the visible range.</summary>
        internal List<double> Ticks(double step, double offset)
        {
            List<double> list = new List<double>();
            if (IsAuto(step) || double.IsInfinity(step)) return list;
            if (double.IsNaN(offset)) offset = 0;
            double s0 = ToScale(ScaleView.ViewMinimum), s1 = ToScale(ScaleView.ViewMaximum);
            double baseS = ToScale(Minimum);
            if (isLogarithmic) baseS = Math.Floor(baseS + 1e-9);
            else if (IsAuto(interval)) baseS = Math.Floor(baseS / step + 1e-9) * step;
            baseS += offset;
            double eps = step * 1e-6;
            double k = Math.Ceiling((s0 - baseS - eps) / step);
            if ((s1 - s0) / step > 1000) return list;
            for (double t = baseS + k * step; t <= s1 + eps; t += step)
                list.Add(FromScale(t));
            return list;
        }

        /// <summary>Label text of a value.</summary>
        internal string FormatValue(double v)
        {
            if (!isLogarithmic && Math.Abs(v) < EffectiveInterval * 1e-9) v = 0;
            return Math.Round(v, 10).ToString("G10");
        }
    }

    /// <summary>Linear mapping between axis scale space and pixels.</summary>
    internal struct AxisMap
    {
        public Axis Axis;
        public double S0, S1, Origin, Length;
        public bool Horizontal;

        public double ToPixel(double v)
        {
            double s = Axis.ToScale(v);
            double t = S1 == S0 ? 0 : (s - S0) / (S1 - S0);
            return Origin + t * Length;
        }

        public double ToValue(double px)
        {
            double t = Length == 0 ? 0 : (px - Origin) / Length;
            return Axis.FromScale(S0 + t * (S1 - S0));
        }
    }

    /// <summary>Visible part of an axis (zoom).</summary>
    public class AxisScaleView : ChartElement
    {
        private double position = double.NaN, size = double.NaN;

        internal AxisScaleView(Axis axis) { Parent = axis; }

        private Axis Axis { get { return (Axis)Parent; } }

        /// <summary>Start of the visible range (NaN: the axis minimum).</summary>
        public double Position
        {
            get { return position; }
            set { position = value; Changed(); }
        }

        /// <summary>Width of the visible range (NaN: the whole axis).</summary>
        public double Size
        {
            get { return size; }
            set { size = value; Changed(); }
        }

        public double SmallScrollSize { get; set; } = double.NaN;
        public bool Zoomable { get; set; } = true;

        internal bool IsZoomed
        {
            get { return !double.IsNaN(size) && size > 0; }
        }

        /// <summary>Lower end of the visible range.</summary>
        public double ViewMinimum
        {
            get { double a, b; GetView(out a, out b); return a; }
        }

        /// <summary>Upper end of the visible range.</summary>
        public double ViewMaximum
        {
            get { double a, b; GetView(out a, out b); return b; }
        }

        /// <summary>Shows the range from viewStart to viewEnd.</summary>
        public void Zoom(double viewStart, double viewEnd)
        {
            position = Math.Min(viewStart, viewEnd);
            size = Math.Abs(viewEnd - viewStart);
            Changed();
        }

        /// <summary>Shows the whole axis again.</summary>
        public void ZoomReset()
        {
            position = double.NaN;
            size = double.NaN;
            Changed();
        }

        /// <summary>Visible range, kept inside the axis range.</summary>
        private void GetView(out double a, out double b)
        {
            double lo = Axis.Minimum, hi = Axis.Maximum;
            if (!IsZoomed)
            {
                a = lo;
                b = hi;
                return;
            }
            double s = Math.Min(size, hi - lo);
            double p = double.IsNaN(position) ? lo : position;
            if (p + s > hi) p = hi - s;
            if (p < lo) p = lo;
            a = p;
            b = p + s;
        }
    }

    /// <summary>Scroll bar of a zoomed axis (drawn as a plain strip).</summary>
    public class AxisScrollBar : ChartElement
    {
        internal AxisScrollBar(Axis axis) { Parent = axis; }

        public Color BackColor { get; set; } = Color.White;
        public Color ButtonColor { get; set; } = Color.LightGray;
        public ScrollBarButtonStyles ButtonStyle { get; set; } = ScrollBarButtonStyles.SmallScroll;
        public bool Enabled { get; set; } = true;
        public bool IsPositionedInside { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
        public double Size { get; set; } = 14;
    }

    /// <summary>Font and colour of axis labels.</summary>
    public class LabelStyle : ChartElement
    {
        private Font font = new Font("Microsoft Sans Serif", 8f);
        private Color foreColor = Color.Black;

        internal LabelStyle(Axis axis) { Parent = axis; }

        public Font Font
        {
            get { return font; }
            set { font = value; Changed(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Changed(); }
        }
    }

    /// <summary>Grid lines of an axis; NaN interval/offset follow the axis.</summary>
    public class Grid : ChartElement
    {
        private bool enabled;
        private double interval = double.NaN, intervalOffset = double.NaN;
        private Color lineColor = Color.Black;
        private ChartDashStyle lineDashStyle = ChartDashStyle.Solid;
        internal readonly bool IsMajor;

        internal Grid(Axis axis, bool major)
        {
            Parent = axis;
            IsMajor = major;
            enabled = major;
        }

        private Axis Axis { get { return (Axis)Parent; } }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        /// <summary>Line interval; unset, the major grid follows the axis interval and the minor one a fifth of it.</summary>
        public double Interval
        {
            get
            {
                if (!Axis.IsAuto(interval)) return interval;
                return IsMajor ? Axis.EffectiveInterval : Axis.EffectiveInterval / 5;
            }
            set { interval = value; Changed(); }
        }

        public double IntervalOffset
        {
            get { return double.IsNaN(intervalOffset) ? (IsMajor ? Axis.IntervalOffset : 0) : intervalOffset; }
            set { intervalOffset = value; Changed(); }
        }

        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; Changed(); }
        }

        public ChartDashStyle LineDashStyle
        {
            get { return lineDashStyle; }
            set { lineDashStyle = value; Changed(); }
        }
    }

    /// <summary>Tick marks of an axis.</summary>
    public class TickMark : Grid
    {
        internal TickMark(Axis axis, bool major) : base(axis, major) { }
    }

    /// <summary>Axis label centred in a value range, replacing the automatic labels.</summary>
    public class CustomLabel
    {
        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public string Text { get; set; } = "";
        public int RowIndex { get; set; }
        public LabelMarkStyle LabelMark { get; set; }
    }
}
