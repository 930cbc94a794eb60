using System.Drawing;
using System.Windows.Forms;
using ElvoRio;

namespace zIfU
{
    public partial class BFData
    {
        /// <summary>
        /// Adds the branding logo in a corner of the parent and returns it; null when branding is
        /// not loaded. The branding logo is read by BrandingLogo.cs's loader, which is not in the
        /// build, so no logo is loaded and this returns null. (Goes when BrandingLogo.cs, which
        /// holds the full member, comes in.)
        /// </summary>
        public Control BrandingAddLogoControl(Control parentControl, Size parentControlClientSize, BFPublicEnums.BFBrandingLogoModeEnum mode, BFPublicEnums.BFBrandingLogoCornerEnum corner, int paddingX, int paddingY, Color colourBG, Color colourBorder)
        {
            return null;
        }
    }
}
