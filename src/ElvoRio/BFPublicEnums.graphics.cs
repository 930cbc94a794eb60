namespace ElvoRio
{
    public partial class BFPublicEnums
    {
        /// <summary>
        /// Which colour an SVG icon's solid colours are replaced with. NULL keeps the icon's own
        /// colours (or, as an override, means "no override").
        /// </summary>
        public enum BFSvgColourModeEnum
        {
            NULL,
            NaturalColours,
            ControlText,
            ControlTextLink,
            ControlTextHovered,
            ControlTextPressed,
            ControlTextDisabled,
            Background,
            BackgroundHovered,
            BackgroundPressed,
            BackgroundDisabled,
            Border,
            BorderHovered,
            BorderPressed,
            BorderDisabled,
            Black,
            White,
            Grey,
            Brown,
            BFBlue,
            BFRed,
            BFGreen,
            BFYellow,
        }

        public enum BFImageColourModeEnum
        {
            Normal,
            Greyscale,
            Invert,
            SepiaTone,
        }

        public enum BFImageResizeModeEnum
        {
            None,
            Stretch,
            Centre,
            CenterNoResize,
            Tile,
            FitWidthMaintain,
            FitHeightMaintain,
            FitBestMaintainNoClip,
            FitBestMaintainClip,
        }

        public enum BFImageEmbeddedColourDataModeEnum
        {
            IgnoreEmbeddedColourData,
            LoadEmbeddedColourData,
        }

        public enum WindowsColourThemeEnum
        {
            Light,
            Dark,
        }

        public enum BFColourControlsThemeEnum
        {
            AutomaticDetection,
            Light,
            Dark,
            Debug,
        }
    }
}
