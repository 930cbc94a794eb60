namespace ElvoRio
{
    public partial class BFPublicEnums
    {
        /// <summary>
        /// What a graphics target (Rendering.xIIa) was made from: a Graphics or paint event it borrows,
        /// or a window, control, bitmap or device context it makes its own Graphics on.
        /// </summary>
        public enum GraphicsTargetEnum
        {
            NULL,
            FromGraphics,
            FromPaintEventArgs,
            FromHwnd,
            FromNativeWindow,
            FromForm,
            FromControl,
            FromBitmap,
            FromHdc,
        }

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

        /// <summary>Where an icon of a window or file was taken from.</summary>
        public enum BFIconImageTypeEnum
        {
            NULL,
            File,
            Icon_Big,
            Icon_Small,
            Icon_Small2,
            GCL_HIcon,
            GCL_HIconSM,
            Parent_Icon_Big,
            Parent_Icon_Small,
            Parent_Icon_Small2,
            Parent_GCL_HIcon,
            Parent_GCL_HIconSM,
            UniversalAppWWA,
            UniversalAppCustom1,
        }

        /// <summary>How an image's size was found: read from the header of its format, or by loading it.</summary>
        public enum GetImageSizeModeUsedEnum
        {
            Error,
            FastLoadBmp,
            FastLoadGif1,
            FastLoadGif2,
            FastLoadPng,
            FastLoadJpgSmallHeader,
            FastLoadJpgSmallFile,
            FastLoadJpgFullFile,
            FastLoadWebP_VP8,
            DFLoadImageFallback,
            SlowFullFileLoad,
            NotLoadedSlowMethodNotAllowed,
        }
    }
}
