// Stand-in for CodeArtEng.Gauge, which no registry here serves: a dial with a needle and the
// number for Value, greyed when the control is disabled. Only what this project calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CodeArtEng.Gauge
{
    public class CircularGauge : Control
    {
        double value;
        double minimum = 0;
        double maximum = 100;

        public CircularGauge()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public double Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        public double Minimum
        {
            get { return minimum; }
            set { minimum = value; Invalidate(); }
        }

        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; Invalidate(); }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int size = Math.Min(Width, Height) - 4;
            if (size < 10) return;
            Rectangle dial = new Rectangle((Width - size) / 2, (Height - size) / 2, size, size);
            Color ink = Enabled ? Color.Black : Color.Silver;
            using (Pen scale = new Pen(Enabled ? Color.SteelBlue : Color.Gainsboro, 6))
                g.DrawArc(scale, Rectangle.Inflate(dial, -6, -6), 135, 270);
            // The needle sweeps 270 degrees from Minimum to Maximum and stops at the ends.
            double f = Math.Max(0, Math.Min(1, (value - minimum) / (maximum - minimum)));
            double angle = (135 + 270 * f) * Math.PI / 180;
            PointF centre = new PointF(dial.Left + size / 2f, dial.Top + size / 2f);
            float r = size / 2f - 12;
            using (Pen needle = new Pen(Enabled ? Color.OrangeRed : Color.Silver, 3))
                g.DrawLine(needle, centre, new PointF(centre.X + r * (float)Math.Cos(angle), centre.Y + r * (float)Math.Sin(angle)));
            using (Brush b = new SolidBrush(ink))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
            {
                g.DrawString(value.ToString("0"), Font, b, centre.X, centre.Y + size / 5f, sf);
                g.DrawString(minimum.ToString("0"), Font, b, centre.X - size / 4f, dial.Bottom - 16, sf);
                g.DrawString(maximum.ToString("0"), Font, b, centre.X + size / 4f, dial.Bottom - 16, sf);
            }
        }
    }
}
