using System;
using System.Threading;
using System.Windows.Forms;

namespace xjxk
{
    /// <summary>
    /// The simple vertical scroll bar of the framework's list (ojB9.TjB0). Its Value is the first
    /// row shown. A Value asked for past the last page stops at the last page and marks the bar
    /// (EjoB), which the list reads as a request for more rows; a click on the down arrow or the
    /// track below the thumb while already at the end calls the handlers added with fjo9.
    /// </summary>
    public class zjxy<T> : VScrollBar
    {
        private readonly ojB9.TjB0<T> owner;

        private UTv.xTF.KEiY scrolledPastBottom;

        public zjxy(ojB9.TjB0<T> owner)
        {
            this.owner = owner ?? throw new ArgumentNullException(nameof(owner));
        }

        /// <summary>
        /// Set when a Value past the last page was asked for; whoever acts on it clears it.
        /// </summary>
        public bool EjoB { get; set; }

        /// <summary>
        /// The first row shown. A value below Minimum is taken as Minimum; one past the last page
        /// (the highest value the bar itself can reach, Maximum - LargeChange + 1) is taken as
        /// that and sets EjoB. A change repaints the list.
        /// </summary>
        public new int Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                int last = LastValue();
                if (value > last)
                {
                    value = last;
                    EjoB = true;
                }
                if (value < Minimum)
                {
                    value = Minimum;
                }
                if (base.Value != value)
                {
                    base.Value = value;
                    this.owner.InvalidateNowIfNeeded(true, nameof(Value));
                }
            }
        }

        /// <summary>Adds a handler called when the user scrolls down while already at the end.</summary>
        public void fjo9(UTv.xTF.KEiY handler)
        {
            UTv.xTF.KEiY current = scrolledPastBottom;
            UTv.xTF.KEiY previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref scrolledPastBottom, (UTv.xTF.KEiY)Delegate.Combine(previous, handler), previous);
            }
            while (!ReferenceEquals(previous, current));
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            if ((se.Type == ScrollEventType.SmallIncrement || se.Type == ScrollEventType.LargeIncrement) && se.OldValue >= LastValue())
            {
                scrolledPastBottom?.Invoke();
            }
        }

        /// <summary>The highest value the bar can reach by itself; never below Minimum.</summary>
        private int LastValue()
        {
            int last = Maximum - LargeChange + 1;
            return last < Minimum ? Minimum : last;
        }
    }
}
