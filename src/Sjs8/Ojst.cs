using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sjs8
{
    /// <summary>
    /// A spark line: the latest values drawn as one line, oldest on the left, scaled from 0 at the
    /// bottom to the given top. AddDataPoint adds a value, keeping at most the given number of
    /// points; Clear empties it.
    /// </summary>
    public class Ojst : UserControl
    {
        private readonly List<decimal> points = new List<decimal>();
        private decimal top = 1M;
        private int maximumPoints = 1;
        private decimal thresholdLine = decimal.MinusOne;

        public Ojst()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// Adds a value. The chart's top becomes topValue; only the newest maxPoints values are
        /// kept; thresholdLine draws a level line at that value (a negative value draws none).
        /// </summary>
        public void AddDataPoint(decimal value, decimal topValue, int maxPoints, decimal thresholdLine)
        {
            points.Add(value);
            maximumPoints = Math.Max(1, maxPoints);
            while (points.Count > maximumPoints)
            {
                points.RemoveAt(0);
            }
            top = topValue;
            this.thresholdLine = thresholdLine;
            Invalidate();
        }

        /// <summary>Removes every value.</summary>
        public void Clear()
        {
            points.Clear();
            Invalidate();
        }

        private float YOf(decimal value, int height)
        {
            if (top <= 0M)
            {
                return height - 1;
            }
            decimal share = Math.Max(0M, Math.Min(1M, value / top));
            return (float)((height - 1) * (1M - share));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = ClientSize.Width;
            int height = ClientSize.Height;
            if (width <= 1 || height <= 1)
            {
                return;
            }

            if (thresholdLine >= 0M)
            {
                float y = YOf(thresholdLine, height);
                using (var pen = new Pen(Color.Red))
                {
                    e.Graphics.DrawLine(pen, 0, y, width - 1, y);
                }
            }

            if (points.Count < 2)
            {
                return;
            }
            float step = (float)(width - 1) / Math.Max(1, maximumPoints - 1);
            float left = (width - 1) - step * (points.Count - 1);
            var line = new PointF[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                line[i] = new PointF(left + step * i, YOf(points[i], height));
            }
            using (var pen = new Pen(ForeColor))
            {
                e.Graphics.DrawLines(pen, line);
            }
        }
    }
}
