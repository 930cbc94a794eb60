using System;

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>The class styles (CS_*) a native window's class is registered with.</summary>
        [Flags]
        public enum BFNativeWindowBaseClassStylesEnum : uint
        {
            NULL = 0x0,
            CS_VREDRAW = 0x1,
            CS_HREDRAW = 0x2,
            CS_DBLCLKS = 0x8,
            CS_OWNDC = 0x20,
            CS_CLASSDC = 0x40,
            CS_PARENTDC = 0x80,
            CS_NOCLOSE = 0x200,
            CS_SAVEBITS = 0x800,
            CS_BYTEALIGNCLIENT = 0x1000,
            CS_BYTEALIGNWINDOW = 0x2000,
            CS_GLOBALCLASS = 0x4000,
            CS_DROPSHADOW = 0x20000
        }
    }
}

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>A Windows release, in release order, so that an earlier release compares lower.</summary>
        public enum BFOSVersionEnum
        {
            NULL = 0,
            Unknown = 1,
            Win7 = 2,
            Win8 = 3,
            Win81 = 4,
            Win8_1 = Win81,
            Win10 = 5,
            Win11 = 6
        }
    }
}

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>Mouse buttons as flags; Primary and Secondary follow the user's swapped-buttons setting.</summary>
        [Flags]
        public enum BFMouseButtonsEnum
        {
            None = 0,
            Primary = 1,
            Secondary = 2,
            Middle = 4,
            XButton1 = 8,
            XButton2 = 16
        }
    }
}

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>Windows of other programs that need their own handling; GenericAppWindow (0) is any other.</summary>
        public enum BFWindowIDEnum
        {
            GenericAppWindow,
            AdobeAcrobatReader,
            AdobeDreamWeaver,
            AdobeFireworks,
            AdobeIllustrator,
            AdobeInDesign,
            AdobePhotoshopCC,
            AdobePhotoshopCS4,
            AdobePhotoshopCS5,
            AdobePhotoshopCS6,
            AdobePhotoshopUnknown,
            AllMyNotesOrganizer,
            AsSimpleAsPhotoshop,
            AvastAntiVirus,
            BluebeamRevu,
            CitrixZenApp,
            Console,
            EAOrigin,
            ElectaLiveMeeting,
            FoxitPhantomPDF,
            FoxitReader,
            GoogleChrome,
            Hamachi,
            InternetExplorer,
            MSOffice2013MainWindow,
            MSOffice2016MainWindow,
            MSOfficeCommunicator,
            MinTTY,
            MozillaFirefox,
            MozillaThunderbird,
            OperaMainWindow,
            PaperPort,
            Rdio,
            Skype_VSSkype,
            SmartDrawVP,
            Spotify_ChildWindow,
            Spotify_MainWindow,
            TeamViewer,
            TrillianAstra,
            VLCMediaPlayer,
            VMwarePlayer,
            Wacup,
            Winamp,
            WindowsExplorer,
            WindowsLiveMessenger,
            WindowsMediaPlayer,
            Zune,
            eMClientSizableWindow,
            iTunes
        }
    }
}

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>A monitor's orientation as the user sees it (the path rotation 0, 90, 180, 270).</summary>
        public enum BFMonitorOrientationEnum
        {
            Landscape = 0,
            Portrait = 1,
            LandscapeFlipped = 2,
            PortraitFlipped = 3
        }
    }
}
