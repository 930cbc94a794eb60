using System;
using System.Drawing;
using System.Windows.Forms;

namespace Qjsg
{
    /// <summary>
    /// A progress bar window: a frame with a bar filled to the share of the work done.
    /// </summary>
    public partial class jjsS : Control
    {
        private long progressDone;
        private long progressTotal;

        public jjsS()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>The share done, 0..1; 0 while the total is unknown.</summary>
        public double Fraction
        {
            get
            {
                if (progressTotal <= 0)
                {
                    return 0;
                }
                return Math.Max(0, Math.Min(1, (double)progressDone / progressTotal));
            }
        }

        /// <summary>Sets the work done out of the total and redraws the bar.</summary>
        public void UpdateProgress(long done, long total)
        {
            progressDone = done;
            progressTotal = total;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle frame = new Rectangle(0, 0, Width - 1, Height - 1);
            using (var back = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(back, ClientRectangle);
            }
            int filled = (int)Math.Round((Width - 2) * Fraction);
            if (filled > 0)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, 1, 1, filled, Height - 2);
            }
            e.Graphics.DrawRectangle(SystemPens.ControlDark, frame);
        }
    }
}
