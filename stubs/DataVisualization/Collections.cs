// Plain stand-in for the chart renderer System.Windows.Forms.DataVisualization, which Mono lacks.
// Element base classes and the chart's collections: only the members that 001 and 002 use.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Base of every chart element: knows its parent so that a change repaints the owning chart.
    /// </summary>
    public abstract class ChartElement
    {
        internal ChartElement Parent;
        internal Chart Owner;

        /// <summary>The chart this element belongs to, or null.</summary>
        internal Chart Chart
        {
            get
            {
                ChartElement e = this;
                while (e.Parent != null) e = e.Parent;
                return e.Owner;
            }
        }

        /// <summary>Tells the owning chart that its picture changed.</summary>
        internal void Changed()
        {
            Chart c = Chart;
            if (c != null) c.OnElementChanged();
        }
    }

    /// <summary>Chart element with a name (areas, series, legends, titles).</summary>
    public abstract class ChartNamedElement : ChartElement
    {
        private string name = "";

        /// <summary>Name of the element, the key of the collection lookups.</summary>
        public virtual string Name
        {
            get { return name; }
            set { name = value ?? ""; Changed(); }
        }
    }

    /// <summary>
    /// Collection of named elements of a chart; an element added without a name gets prefix + number.
    /// </summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart chart;
        private readonly string prefix;

        internal ChartNamedElementCollection(Chart chart, string prefix)
        {
            this.chart = chart;
            this.prefix = prefix;
        }

        /// <summary>Element by name; exception when no element has that name.</summary>
        public T this[string name]
        {
            get
            {
                int i = IndexOf(name);
                if (i < 0) throw new ArgumentException("No chart element named '" + name + "'.");
                return this[i];
            }
        }

        /// <summary>Index of the element with the given name, or -1.</summary>
        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].Name == name) return i;
            return -1;
        }

        /// <summary>Element with the given name, or null.</summary>
        public T FindByName(string name)
        {
            int i = IndexOf(name);
            return i < 0 ? null : this[i];
        }

        protected override void InsertItem(int index, T item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (item.Name.Length == 0)
            {
                int n = Count + 1;
                while (IndexOf(prefix + n) >= 0) n++;
                item.Name = prefix + n;
            }
            item.Owner = chart;
            base.InsertItem(index, item);
            chart.OnElementChanged();
        }

        protected override void SetItem(int index, T item)
        {
            this[index].Owner = null;
            item.Owner = chart;
            base.SetItem(index, item);
            chart.OnElementChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            chart.OnElementChanged();
        }

        protected override void ClearItems()
        {
            foreach (T item in this) item.Owner = null;
            base.ClearItems();
            chart.OnElementChanged();
        }
    }

    /// <summary>Chart areas of a chart.</summary>
    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart, "ChartArea") { }
    }

    /// <summary>Series of a chart.</summary>
    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart, "Series") { }
    }

    /// <summary>Legends of a chart.</summary>
    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart chart) : base(chart, "Legend") { }
    }

    /// <summary>Titles of a chart (kept, not drawn: no title is ever created).</summary>
    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection(Chart chart) : base(chart, "Title") { }
    }

    /// <summary>Chart title (only held in Chart.Titles).</summary>
    public class Title : ChartNamedElement
    {
    }

    /// <summary>Custom labels of an axis.</summary>
    public class CustomLabelsCollection : Collection<CustomLabel>
    {
        private readonly Axis axis;

        internal CustomLabelsCollection(Axis axis) { this.axis = axis; }

        protected override void InsertItem(int index, CustomLabel item)
        {
            base.InsertItem(index, item);
            axis.Changed();
        }

        protected override void SetItem(int index, CustomLabel item)
        {
            base.SetItem(index, item);
            axis.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            axis.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            axis.Changed();
        }
    }

    /// <summary>Data points of a series.</summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series) { this.series = series; }

        /// <summary>Adds a point with one Y value; a NaN Y makes an empty point. Returns its index.</summary>
        public int AddXY(double xValue, double yValue)
        {
            DataPoint p = new DataPoint(xValue, yValue);
            Add(p);
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            if (item == null) throw new ArgumentNullException("item");
            item.Parent = series;
            base.InsertItem(index, item);
            series.Changed();
        }

        protected override void SetItem(int index, DataPoint item)
        {
            if (item == null) throw new ArgumentNullException("item");
            item.Parent = series;
            base.SetItem(index, item);
            series.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            series.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Changed();
        }
    }
}
