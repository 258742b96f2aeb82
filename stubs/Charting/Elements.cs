// Stand-in for the element collections, Legend, Title and enumerations of
// System.Windows.Forms.DataVisualization.Charting, as the program calls them.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Any change redraws the chart that owns the collection.
    /// </summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        private readonly Chart chart;

        internal ChartElementCollection(Chart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); chart.Invalidate(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); chart.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); chart.Invalidate(); }
    }

    public class ChartAreaCollection : ChartElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart) { }

        public ChartArea Add(string name)
        {
            var area = new ChartArea(name);
            Add(area);
            return area;
        }
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class Title
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Only three chart types exist here. The real enumeration also has Column, Pie, Area and many
    /// more.
    /// </summary>
    public enum SeriesChartType { Point, Line, Bar }

    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle }

    public enum ChartImageFormat { Png, Bmp }

    public enum IntervalAutoMode { FixedCount, VariableCount }

    public enum DateTimeIntervalType { Auto, Number }
}
