using System.Drawing;
using System.Windows.Forms;
using ElvoRio;

namespace AEn9
{
    /// <summary>
    /// A page of the settings window's tab control. The tool tip window follows the page whose
    /// header (MEns) is under the cursor.
    /// </summary>
    public partial class nEnA : TabPage
    {
        /// <summary>What a settings page's feature needs (HandlerFeatureInUseCheck of the page's content).</summary>
        public enum GnF5
        {
            None = 0,
            Exclusive = 1,
            FreeVersion = 2,
            NA = 3
        }

        /// <summary>
        /// The page's header on the screen; Empty while the page is not on a tab control.
        /// </summary>
        public BFRectangle MEns
        {
            get
            {
                TabControl tabControl = Parent as TabControl;
                if (tabControl == null)
                    return new BFRectangle(Rectangle.Empty);
                int index = tabControl.TabPages.IndexOf(this);
                if (index < 0)
                    return new BFRectangle(Rectangle.Empty);
                return new BFRectangle(tabControl.RectangleToScreen(tabControl.GetTabRect(index)));
            }
        }
    }
}
