using System.Collections.Generic;
using System.Windows.Forms;
using FS5;

namespace IIeC
{
    public partial class ToolTipWindow
    {
        /// <summary>
        /// A tool tip popup owned by the window of ownerHandle (or by none): a top-most layered
        /// popup that takes no mouse input and never activates, parked off-screen until a control
        /// under the mouse asks for it, coloured after the given theme mode. It starts with no
        /// text, no registered controls and the default grace period after the mouse leaves.
        /// </summary>
        public ToolTipWindow(zIfU.BFData application, string name, nint ownerHandle, ElvoRio.BFPublicEnums.BFToolTipColourThemeModeEnum colourThemeMode)
            : base(application, name, WindowStyleType.Popup, HiddenOffScreenBounds, null, ownerHandle, topMost: true, transparent: true, noActivate: true)
        {
            this.colourThemeMode = colourThemeMode;
            currentText = "";
            currentControlBounds = ElvoRio.BFRectangle.Empty;
            delayMouseLeaveGrace = CIeN;
            controlToolTips = new Dictionary<Control, string>();
            parentToolTips = new Dictionary<Control, string>();
            toolStripItemToolTips = new Dictionary<ToolStripItem, string>();
        }
    }
}
