using System.ComponentModel;
using System.Windows.Forms;

namespace mjvt
{
    /// <summary>
    /// A context menu. With EnableMouseWheelScrolling the mouse wheel moves the selection through
    /// the items, so a menu taller than the screen scrolls to them.
    /// </summary>
    public partial class yjvV : ContextMenuStrip
    {
        public bool EnableMouseWheelScrolling { get; set; }

        public yjvV()
        {
        }

        public yjvV(IContainer container) : base(container)
        {
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Wheel up (positive delta) moves the selection to the item above, wheel down to the
            // one below, as the arrow keys do.
            if (EnableMouseWheelScrolling && Items.Count > 0)
                ProcessDialogKey(e.Delta < 0 ? Keys.Down : Keys.Up);
            base.OnMouseWheel(e);
        }
    }
}
