// Stand-in for the instrument framework's bar-chart control (ListViewInUserControlTest.SimpleBarChart): a
// horizontal bar from MinScale to MaxScale, the current value in BarColor, a line at the upper limit, the scale
// in Steps divisions and the banner text over the bar.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ListViewInUserControlTest
{
    public class SimpleBarChart : UserControl
    {
        private string _banner = string.Empty;
        private Color _barColor = Color.LimeGreen;
        private float _current, _min, _max = 100, _limit;

        public SimpleBarChart()
        {
            DoubleBuffered = true;
            Steps = 6;
        }

        public string Banner { get { return _banner; } set { _banner = value ?? string.Empty; Invalidate(); } }
        public Color BarColor { get { return _barColor; } set { _barColor = value; Invalidate(); } }
        public float CurrentValue { get { return _current; } set { _current = value; Invalidate(); } }
        public float MinScale { get { return _min; } set { _min = value; Invalidate(); } }
        public float MaxScale { get { return _max; } set { _max = value; Invalidate(); } }
        public float UpperLimitValue { get { return _limit; } set { _limit = value; Invalidate(); } }
        public int Steps { get; set; }
        public string Unit { get; set; }

        private int X(Rectangle bar, float value)
        {
            float span = _max - _min;
            float f = span <= 0 ? 0 : Math.Max(0, Math.Min(1, (value - _min) / span));
            return bar.Left + (int)(f * bar.Width);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle bar = new Rectangle(2, 2, Width - 5, Height / 2);
            g.FillRectangle(Brushes.White, bar);
            g.FillRectangle(new SolidBrush(_barColor), Rectangle.FromLTRB(bar.Left, bar.Top, X(bar, _current), bar.Bottom));
            g.DrawRectangle(Pens.Black, bar);
            int limit = X(bar, _limit);
            g.DrawLine(new Pen(Color.Red, 2), limit, bar.Top - 2, limit, bar.Bottom + 2);
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawString(_banner, Font, Brushes.Black, bar, center);
                int steps = Math.Max(1, Steps);
                for (int i = 0; i <= steps; i++)
                {
                    float value = _min + (_max - _min) * i / steps;
                    int x = X(bar, value);
                    g.DrawLine(Pens.Black, x, bar.Bottom, x, bar.Bottom + 4);
                    string text = value.ToString("0", CultureInfo.InvariantCulture) + (i == steps ? Unit : string.Empty);
                    SizeF size = g.MeasureString(text, Font);
                    g.DrawString(text, Font, Brushes.Black, Math.Max(0, Math.Min(x - size.Width / 2, Width - size.Width)), bar.Bottom + 5);
                }
            }
        }
    }
}
