// Stand-in for the Chart control of System.Windows.Forms.DataVisualization.Charting, whose Mono
// build is unimplemented. It holds chart areas, series, legends and titles, and draws them
// through ZedGraph, on screen and into SaveImage.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] palette = { Color.SteelBlue, Color.Orange, Color.Firebrick, Color.SeaGreen, Color.Gray, Color.Navy, Color.Goldenrod, Color.Orchid };

        public Chart()
        {
            ChartAreas = new ChartAreaCollection(this);
            Series = new ChartElementCollection<Series>(this);
            Legends = new ChartElementCollection<Legend>(this);
            Titles = new ChartElementCollection<Title>(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public ChartAreaCollection ChartAreas { get; private set; }
        public ChartElementCollection<Series> Series { get; private set; }
        public ChartElementCollection<Legend> Legends { get; private set; }
        public ChartElementCollection<Title> Titles { get; private set; }

        protected override Size DefaultSize
        {
            get { return new Size(300, 300); }
        }

        public void BeginInit() { }

        public void EndInit() { Invalidate(); }

        public void DataBind() { Invalidate(); }

        public void SaveImage(Stream imageStream, ChartImageFormat format)
        {
            using (var bitmap = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1)))
            {
                using (var g = Graphics.FromImage(bitmap))
                    draw(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                // Any format other than Png is written as Bmp. The real control also saves Jpeg,
                // Gif, Tiff and Emf.
                bitmap.Save(imageStream, format == ChartImageFormat.Png ? ImageFormat.Png : ImageFormat.Bmp);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            draw(e.Graphics, ClientRectangle);
        }

        private void draw(Graphics g, Rectangle bounds)
        {
            g.Clear(BackColor);
            if (ChartAreas.Count == 0 || bounds.Width < 10 || bounds.Height < 10)
                return;
            // Only the first chart area is drawn, and every series goes into it whatever its
            // ChartArea name says. The real control draws each area with its own series.
            var area = ChartAreas[0];
            var rect = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            if (!area.Position.Auto)
                rect = new RectangleF(bounds.X + area.Position.X * bounds.Width / 100, bounds.Y + area.Position.Y * bounds.Height / 100,
                    area.Position.Width * bounds.Width / 100, area.Position.Height * bounds.Height / 100);

            var pane = new GraphPane(rect, "", "", "");
            pane.IsFontsScaled = false;
            pane.Title.IsVisible = false;
            pane.XAxis.Title.IsVisible = false;
            pane.YAxis.Title.IsVisible = false;
            // A single legend shows if any Legend exists, and its settings are ignored. Titles are
            // never drawn here, unlike in the real control.
            pane.Legend.IsVisible = Legends.Count > 0;
            pane.Border.IsVisible = false;

            // A bar chart lays its bars along the vertical axis, as the real control does; each bar
            // series takes its own slot within every category.
            var bars = Series.Where(s => s.ChartType == SeriesChartType.Bar).ToList();
            var categoryAxis = bars.Count > 0 ? (ZedGraph.Axis)pane.YAxis : pane.XAxis;
            var valueAxis = bars.Count > 0 ? (ZedGraph.Axis)pane.XAxis : pane.YAxis;
            if (bars.Count > 0)
            {
                pane.BarSettings.Base = BarBase.Y;
                pane.BarSettings.Type = BarType.Overlay;
                pane.BarSettings.ClusterScaleWidthAuto = false;
                pane.BarSettings.ClusterScaleWidth = 1.0 / bars.Count;
            }

            for (int i = 0; i < Series.Count; i++)
            {
                var s = Series[i];
                var color = s.Color.IsEmpty ? palette[i % palette.Length] : s.Color;
                var points = new PointPairList();
                for (int j = 0; j < s.Points.Count; j++)
                {
                    double position = j + 1;
                    if (s.ChartType == SeriesChartType.Bar)
                        position = j + 0.5 + (bars.IndexOf(s) + 0.5) / bars.Count;
                    double value = s.Points[j].YValues[0];
                    points.Add(s.ChartType == SeriesChartType.Bar ? new PointPair(value, position) : new PointPair(position, value));

                    var label = s.Points[j].Label ?? s.Label;
                    if (!string.IsNullOrEmpty(label))
                    {
                        var text = s.ChartType == SeriesChartType.Bar
                            ? new TextObj(label, value, position, CoordType.AxisXYScale, AlignH.Left, AlignV.Center)
                            : new TextObj(label, position, value, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
                        text.FontSpec.Size = 11;
                        text.FontSpec.Border.IsVisible = false;
                        text.FontSpec.Fill.IsVisible = false;
                        pane.GraphObjList.Add(text);
                    }
                }

                if (s.ChartType == SeriesChartType.Bar)
                {
                    var bar = pane.AddBar(s.Name, points, color);
                    bar.Bar.Fill = new Fill(color);
                }
                else
                {
                    var symbol = symbolOf(s.MarkerStyle);
                    if (s.ChartType == SeriesChartType.Point && symbol == SymbolType.None)
                        symbol = SymbolType.Circle;
                    var curve = pane.AddCurve(s.Name, points, color, symbol);
                    curve.Line.Width = s.BorderWidth;
                    curve.Line.IsVisible = s.ChartType == SeriesChartType.Line;
                    curve.Symbol.Size = s.MarkerSize;
                    curve.Symbol.Fill = new Fill(color);
                }
            }

            var xLabels = Series.Where(s => s.ChartType != SeriesChartType.Bar && s.Points.Any(p => p.AxisLabel != null))
                .Select(s => s.Points.Select(p => p.AxisLabel ?? "").ToArray()).FirstOrDefault();
            if (xLabels != null)
            {
                pane.XAxis.Type = AxisType.Text;
                pane.XAxis.Scale.TextLabels = xLabels;
            }
            // positions of bars within their category are not values
            categoryAxis.Scale.IsVisible = bars.Count == 0;
            // an automatic value axis starts from zero when no value is negative, as the real one does
            if (Series.All(s => s.Points.All(p => p.YValues[0] >= 0)))
                valueAxis.Scale.Min = 0;
            apply(area.AxisX, categoryAxis);
            apply(area.AxisY, valueAxis);

            pane.AxisChange(g);
            pane.Draw(g);
        }

        /// <summary>
        /// IntervalType, IntervalAutoMode and the grid offsets are never read, so they have no
        /// effect here as they would in the real control.
        /// </summary>
        private static void apply(Axis from, ZedGraph.Axis to)
        {
            if (!double.IsNaN(from.Minimum)) to.Scale.Min = from.Minimum;
            if (!double.IsNaN(from.Maximum)) to.Scale.Max = from.Maximum;
            if (from.Interval > 0) to.Scale.MajorStep = from.Interval;
            if (from.IntervalOffset > 0) to.Scale.BaseTic = from.IntervalOffset;
            if (from.MinorGrid.Interval > 0) to.Scale.MinorStep = from.MinorGrid.Interval;
            to.MajorGrid.IsVisible = from.MajorGrid.Enabled;
            to.MinorGrid.IsVisible = from.MinorGrid.Enabled;
            to.MajorTic.IsAllTics = from.MajorTickMark.Enabled;
        }

        private static SymbolType symbolOf(MarkerStyle style)
        {
            switch (style)
            {
                case MarkerStyle.Square: return SymbolType.Square;
                case MarkerStyle.Circle: return SymbolType.Circle;
                case MarkerStyle.Diamond: return SymbolType.Diamond;
                case MarkerStyle.Triangle: return SymbolType.Triangle;
                default: return SymbolType.None;
            }
        }
    }
}
