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

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>Where a monitor in the list came from.</summary>
        public enum BFMonitorAddSource
        {
            NULL = 0,
            NewApi = 1,
            ClassicApi = 2,
            FallbackErrorHandler = 3,
            GetMonitorEmptyMatch = 4,
            Server = 5
        }

        /// <summary>The kind of driver behind a monitor's adapter.</summary>
        public enum BFMonitorDriverModeEnum
        {
            NULL = 0,
            Builtin = 1,
            OEM = 2,
            VirtualDisplayAdapter = 3
        }

        /// <summary>What a display path is to the program; a wallpaper-only path is left out of the monitor setup.</summary>
        public enum BFMonitorTypeEnum
        {
            NULL = 0,
            Normal = 1,
            WeirdWallpaperOnlyIgnoreForMonitorConfig = 2
        }

        /// <summary>
        /// A display path's connector, in the order monitors are sorted by it: built-in panels first,
        /// then digital connectors, then analog ones, then wireless and indirect ones.
        /// </summary>
        public enum BFMonitorOutputTechnologySortEnum : uint
        {
            Internal = 0,
            DisplayPortEmbedded = 1,
            UDIEmbedded = 2,
            LVDS = 3,
            DisplayPortExternal = 4,
            DisplayPortUsbTunnel = 5,
            HDMI = 6,
            DVI = 7,
            UDIExternal = 8,
            DJPN = 9,
            SDI = 10,
            VGA = 11,
            ComponentVideo = 12,
            CompositeVideo = 13,
            SVideo = 14,
            SDTVDongle = 15,
            Miracast = 16,
            IndirectWired = 17,
            IndirectVirtual = 18,
            Other = 19
        }
    }
}

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>The screen edge the Windows taskbar is docked to (ABE_LEFT, ABE_TOP, ABE_RIGHT, ABE_BOTTOM).</summary>
        public enum TaskbarSideEnum
        {
            Left = 0,
            Top = 1,
            Right = 2,
            Bottom = 3
        }
    }
}

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>How much a window's debug description tells.</summary>
        public enum BFWindowDebugModeEnum
        {
            Normal = 0,
            Full = 1
        }
    }
}

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>Why a window was taken for a full-screen one.</summary>
        public enum BFFullScreenReasonEnum
        {
            NULL = 0,
            FillsOneMonitorWindow = 1,
            FillsOneMonitorClient = 2,
            FillsAllMonitors = 3,
            FillsOneMonitorUniversalAppFull1 = 4,
            FillsOneMonitorUniversalAppFull2 = 5,
            FillsOneMonitorUniversalAppFull3 = 6,
            FillsOneMonitorUniversalAppSnapMedium = 7,
            FromFullScreenShellHookDetection = 8,
            CalroRelOverride = 9
        }
    }
}

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>The verb a shell start uses; NULL is the file's default action, the others are passed as their names in lower case.</summary>
        public enum ShellExecuteVerbEnum
        {
            NULL,
            open,
            edit,
            explore,
            print,
            properties,
            runas
        }
    }
}

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>
        /// Which start menu a window is: one of the replacement start menus (recognised by window
        /// class, process and install), the built-in Windows 10 / 11 start menu or search, or none.
        /// </summary>
        public enum StartMenuTypeEnum
        {
            NULL,
            Start11_DV2ControlHost,
            Start10_DV2ControlHost,
            StartAllBack_DV2ControlHost,
            StartIsBack_DV2ControlHost,
            OpenShell,
            ClassicShell,
            Win11_StartMenu,
            Win11_Search,
            Win10_StartMenu,
            Win10_Search
        }

        /// <summary>Whether the Windows taskbar groups the buttons of one program into one.</summary>
        public enum TaskbarButtonGroupingModeEnum
        {
            GroupingEnabled,
            NoGrouping
        }

        /// <summary>Whether the Windows taskbar buttons show icons only or icons with their window text.</summary>
        public enum TaskbarButtonIconTextModeEnum
        {
            IconsOnly,
            IconsAndText
        }
    }
}
