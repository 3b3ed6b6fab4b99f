// Stand-in for the Windows Forms Chart (System.Windows.Forms.DataVisualization.Charting), which no
// registry here serves and which Mono implements only in part. It holds chart areas and series and
// draws lines, splines and points on linear or logarithmic axes: only what this project calls. Like
// the real one, it refuses to paint a zero or negative value on a logarithmic axis.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Point,
        Line,
        Spline
    }

    public enum ChartDashStyle
    {
        Solid,
        Dash
    }

    public enum MarkerStyle
    {
        None,
        Circle
    }

    public class Grid
    {
        public bool Enabled { get; set; }
        /// <summary>
        /// Stored but never read. The stub spaces grid lines and labels by its own Step, while the
        /// library places grid lines at this interval.
        /// </summary>
        public double Interval { get; set; }
    }

    public class TickMark
    {
        public double Interval { get; set; }
    }

    public class Axis
    {
        internal Chart Chart;
        internal bool IsX;
        double minimum = double.NaN;
        double maximum = double.NaN;

        public bool IsLogarithmic { get; set; }
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MinorTickMark { get; } = new TickMark();

        /// <summary>
        /// When not set, the lower end of the range drawn.
        /// </summary>
        public double Minimum
        {
            get { return double.IsNaN(minimum) ? Range()[0] : minimum; }
            set { minimum = value; Chart?.Invalidate(); }
        }

        public double Maximum
        {
            get { return double.IsNaN(maximum) ? Range()[1] : maximum; }
            set { maximum = value; Chart?.Invalidate(); }
        }

        internal bool Valid(double v)
        {
            return !double.IsNaN(v) && !double.IsInfinity(v) && (!IsLogarithmic || v > 0);
        }

        /// <summary>
        /// The range drawn: the limits that are set, else the data of the enabled series rounded
        /// out to whole decades (logarithmic) or steps.
        /// </summary>
        internal double[] Range()
        {
            double lo = double.MaxValue, hi = double.MinValue;
            if (Chart != null)
            {
                foreach (Series s in Chart.Series)
                {
                    if (!s.Enabled) continue;
                    foreach (DataPoint p in s.Points)
                    {
                        double v = IsX ? p.XValue : p.YValues[0];
                        if (!Valid(v)) continue;
                        lo = Math.Min(lo, v);
                        hi = Math.Max(hi, v);
                    }
                }
            }
            if (lo > hi)
            {
                lo = IsLogarithmic ? 1 : 0;
                hi = IsLogarithmic ? 10 : 1;
            }
            if (IsLogarithmic)
            {
                lo = Math.Pow(10, Math.Floor(Math.Log10(lo)));
                hi = Math.Pow(10, Math.Ceiling(Math.Log10(hi)));
                if (hi <= lo) hi = lo * 10;
            }
            else
            {
                if (hi <= lo) { lo -= 0.5; hi += 0.5; }
                double step = Step(hi - lo);
                lo = Math.Floor(lo / step) * step;
                hi = Math.Ceiling(hi / step) * step;
            }
            if (!double.IsNaN(minimum)) lo = minimum;
            if (!double.IsNaN(maximum)) hi = maximum;
            return new double[] { lo, hi };
        }

        internal static double Step(double span)
        {
            double step = Math.Pow(10, Math.Floor(Math.Log10(span)));
            if (span / step < 2) step /= 5;
            else if (span / step < 5) step /= 2;
            return step;
        }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            AxisX.IsX = true;
        }

        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        readonly Series series;

        internal DataPointCollection(Series owner)
        {
            series = owner;
        }

        public int AddXY(object xValue, object yValue)
        {
            Add(new DataPoint { XValue = Convert.ToDouble(xValue), YValues = new double[] { Convert.ToDouble(yValue) } });
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series.Chart?.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            series.Chart?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Chart?.Invalidate();
        }
    }

    public class Series
    {
        internal Chart Chart;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        public string Name { get; set; }
        /// <summary>
        /// Defaults to Line in this stub; the library's default chart type is Column.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public Color Color { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; }
        public Color MarkerColor { get; set; }
        public int MarkerSize { get; set; } = 5;
        public MarkerStyle MarkerStyle { get; set; }
        public bool Enabled { get; set; } = true;
        public DataPointCollection Points { get; }
    }

    public class SeriesCollection : Collection<Series>
    {
        readonly Chart chart;

        internal SeriesCollection(Chart owner)
        {
            chart = owner;
        }

        public Series this[string name]
        {
            get
            {
                foreach (Series s in this)
                    if (s.Name == name) return s;
                throw new ArgumentException("No series named " + name);
            }
        }

        public Series Add(string name)
        {
            Series s = new Series(name);
            Add(s);
            return s;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
        readonly Chart chart;

        internal ChartAreaCollection(Chart owner)
        {
            chart = owner;
        }

        protected override void InsertItem(int index, ChartArea item)
        {
            item.AxisX.Chart = chart;
            item.AxisY.Chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class Chart : Control
    {
        /// <summary>
        /// A series with no colour takes the entry at its index, not a colour from the library's
        /// default BrightPastel palette.
        /// </summary>
        static readonly Color[] Palette = { Color.SteelBlue, Color.DarkOrange, Color.ForestGreen, Color.Crimson, Color.MediumPurple, Color.SaddleBrown, Color.HotPink, Color.Gray, Color.Olive, Color.DarkCyan };

        public Chart()
        {
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public ChartAreaCollection ChartAreas { get; }
        public SeriesCollection Series { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0) return;
            Graphics g = e.Graphics;
            Rectangle plot = new Rectangle(60, 10, Width - 85, Height - 40);
            if (plot.Width < 10 || plot.Height < 10) return;
            // Only the first chart area is drawn, and every series is drawn on it; the library
            // draws each area with the series assigned to it.
            Axis ax = ChartAreas[0].AxisX, ay = ChartAreas[0].AxisY;
            foreach (Series s in Series)
                foreach (DataPoint p in s.Points)
                    if (s.Enabled && ((ax.IsLogarithmic && p.XValue <= 0) || (ay.IsLogarithmic && p.YValues[0] <= 0)))
                        throw new InvalidOperationException("Series " + s.Name + " has a zero or negative value on a logarithmic axis.");
            double[] rx = ax.Range(), ry = ay.Range();
            Func<Axis, double[], double, int, int, float> map = (a, r, v, from, size) =>
            {
                double f = a.IsLogarithmic ? (Math.Log10(v) - Math.Log10(r[0])) / (Math.Log10(r[1]) - Math.Log10(r[0])) : (v - r[0]) / (r[1] - r[0]);
                return (float)(from + f * size);
            };
            Func<double, float> px = v => map(ax, rx, v, plot.Left, plot.Width);
            Func<double, float> py = v => map(ay, ry, v, plot.Bottom, -plot.Height);

            using (Pen grid = new Pen(Color.Gainsboro))
            using (Pen minor = new Pen(Color.WhiteSmoke))
            {
                foreach (double v in Ticks(ax, rx, ax.MinorGrid.Enabled))
                    g.DrawLine(IsMajor(ax, v) ? grid : minor, px(v), plot.Top, px(v), plot.Bottom);
                foreach (double v in Ticks(ay, ry, ay.MinorGrid.Enabled))
                    g.DrawLine(IsMajor(ay, v) ? grid : minor, plot.Left, py(v), plot.Right, py(v));
                foreach (double v in Ticks(ax, rx, false))
                    g.DrawString(v.ToString("G6"), Font, Brushes.Black, px(v) - 10, plot.Bottom + 4);
                foreach (double v in Ticks(ay, ry, false))
                    g.DrawString(v.ToString("G6"), Font, Brushes.Black, 2, py(v) - 7);
            }
            g.DrawRectangle(Pens.Black, plot);

            g.SetClip(plot);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < Series.Count; i++)
            {
                Series s = Series[i];
                if (!s.Enabled) continue;
                Color c = s.Color.IsEmpty ? Palette[i % Palette.Length] : s.Color;
                if (s.ChartType == SeriesChartType.Point)
                {
                    Color mc = s.MarkerColor.IsEmpty ? c : s.MarkerColor;
                    using (Brush b = new SolidBrush(mc))
                        foreach (DataPoint p in s.Points)
                            if (ax.Valid(p.XValue) && ay.Valid(p.YValues[0]))
                                g.FillEllipse(b, px(p.XValue) - s.MarkerSize / 2f, py(p.YValues[0]) - s.MarkerSize / 2f, s.MarkerSize, s.MarkerSize);
                    continue;
                }
                // Spline series take this path and are drawn as straight segments, whereas the
                // library draws a smoothed curve through the points.
                using (Pen pen = new Pen(c, s.BorderWidth))
                {
                    if (s.BorderDashStyle == ChartDashStyle.Dash) pen.DashStyle = DashStyle.Dash;
                    List<PointF> run = new List<PointF>();
                    foreach (DataPoint p in s.Points)
                    {
                        if (ax.Valid(p.XValue) && ay.Valid(p.YValues[0]))
                        {
                            run.Add(new PointF(px(p.XValue), py(p.YValues[0])));
                            continue;
                        }
                        DrawRun(g, pen, run);
                    }
                    DrawRun(g, pen, run);
                }
            }
            g.ResetClip();
        }

        static void DrawRun(Graphics g, Pen pen, List<PointF> run)
        {
            if (run.Count > 1) g.DrawLines(pen, run.ToArray());
            run.Clear();
        }

        static bool IsMajor(Axis a, double v)
        {
            return !a.IsLogarithmic || Math.Abs(Math.Log10(v) - Math.Round(Math.Log10(v))) < 1e-9;
        }

        static IEnumerable<double> Ticks(Axis a, double[] r, bool minor)
        {
            if (a.IsLogarithmic)
            {
                for (double d = r[0]; d <= r[1] * 1.0001; d *= 10)
                    for (int k = 1; k < (minor ? 10 : 2); k++)
                        if (d * k <= r[1] * 1.0001) yield return d * k;
                yield break;
            }
            double step = Axis.Step(r[1] - r[0]);
            for (double v = Math.Ceiling(r[0] / step) * step; v <= r[1] + step / 1000; v += step)
                yield return v;
        }
    }
}
