// Stand-in for ChartArea, Axis, Grid and ElementPosition of
// System.Windows.Forms.DataVisualization.Charting: the settings that Chart hands to ZedGraph.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartArea
    {
        public ChartArea() : this("") { }

        public ChartArea(string name)
        {
            Name = name;
            AxisX = new Axis();
            AxisY = new Axis();
            Position = new ElementPosition();
        }

        public string Name { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public ElementPosition Position { get; private set; }
    }

    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        // X, Y, Width and Height are percentages of the chart's size.
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class Axis
    {
        // NaN means that the axis scales itself to the data.
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public Grid MajorGrid { get; private set; } = new Grid { Enabled = true };
        public Grid MinorGrid { get; private set; } = new Grid();
        /// <summary>
        /// This is a Grid here rather than the real TickMark, and only Enabled is read.
        /// </summary>
        public Grid MajorTickMark { get; private set; } = new Grid { Enabled = true };
    }

    public class Grid
    {
        public bool Enabled { get; set; }
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
    }
}
