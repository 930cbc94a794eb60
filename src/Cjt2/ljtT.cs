using System;
using System.Windows.Forms;

namespace Cjt2
{
    /// <summary>
    /// The horizontal scroll bar of the framework's list (ojB9.TjB0). It sits inside the list,
    /// which lays it out and reads its Value as the horizontal scroll offset.
    /// </summary>
    public class ljtT : HScrollBar
    {
        private readonly Control owner;

        public ljtT(Control owner)
        {
            this.owner = owner ?? throw new ArgumentNullException(nameof(owner));
        }

        /// <summary>
        /// The bar hands focus back to the list so keyboard input keeps going to it, as the
        /// list's other scroll bars do.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.owner.Focus();
        }
    }
}
