// Stand-in for Series, DataPoint and the point collection of
// System.Windows.Forms.DataVisualization.Charting: the data that Chart draws.
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series
    {
        public Series() : this("") { }

        public Series(string name)
        {
            Name = name;
            Points = new DataPointCollection();
        }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; private set; }
        // Shown beside every point that has no label of its own.
        public string Label { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public int BorderWidth { get; set; } = 1;
        public Color Color { get; set; } = Color.Empty;
    }

    public class DataPoint
    {
        public DataPoint(double y)
        {
            YValues = new[] { y };
        }

        public double[] YValues { get; set; }
        public string Label { get; set; }
        internal string AxisLabel { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public DataPoint Add(double y)
        {
            var point = new DataPoint(y);
            base.Add(point);
            return point;
        }

        public int AddY(double y)
        {
            Add(y);
            return Count - 1;
        }

        /// <summary>
        /// One point per x value, at its index, with the x value as its axis label.
        /// </summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            var ys = yValues[0].GetEnumerator();
            foreach (var x in xValue)
            {
                if (!ys.MoveNext())
                    break;
                Add(Convert.ToDouble(ys.Current)).AxisLabel = Convert.ToString(x);
            }
        }
    }
}
