using System;

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>The Explorer locations a context-menu entry is registered under; one bit each.</summary>
        [Flags]
        public enum BFContextMenuFlagsEnum
        {
            Files = 1,
            Folders = 2,
            DesktopBackground = 4
        }

        /// <summary>Groups of products a product list is built from; one bit each, combined freely.</summary>
        [Flags]
        public enum BFProductListModeEnum
        {
            CSharpDesktopAppsFree = 1,
            CSharpDesktopAppsPaid = 2,
            CSharpConsoleFree = 4,
            NativeConsoleFree = 8,
            HostedWebApps = 16,
            InternalApps = 32,
            RetiredApps = 64,
            NullValue = 128
        }

        /// <summary>The kind of a licence key.</summary>
        public enum BFLicenseKeyTypeEnum
        {
            NULL = 0,
            StandardLicense = 1,
            PersonalLicense = 2,
            SiteLicense = 3,
            EnterpriseLicense = 4,
            Steam = 5
        }

        /// <summary>Whether a message box holds the caller until it is closed.</summary>
        public enum BFMessageBlockModeEnum
        {
            Block = 0,
            NoBlock = 1
        }

        /// <summary>What a message box does about focus when it opens.</summary>
        public enum BFMessageFocusModeEnum
        {
            DoNothing = 0,
            ForceFocusWindow = 1,
            InputBox = 2
        }

        /// <summary>The kind of a message box: its icon and buttons.</summary>
        public enum BFMessageModeEnum
        {
            Info = 0,
            Question = 1,
            Error = 2
        }

        /// <summary>How a message box appears: at once, or with no mode set.</summary>
        public enum BFMessageBoxModeEnum
        {
            None = 0,
            Instant = 1
        }

        /// <summary>Logging switches a debug or test build forces on at startup.</summary>
        [Flags]
        public enum BFLogFlagsEnum
        {
            None = 0,
            ForceInternalStringRedirect = 1,
            ForceConsoleOutput = 2,
            ForceMachineLevelLogging = 4
        }

        /// <summary>The environment a crash report or log is sent from.</summary>
        public enum BFLogCrashHandlerEnvironmentEnum
        {
            local = 0,
            dev = 1,
            live = 2
        }

        /// <summary>The client application an API call is made for (product and platform).</summary>
        public enum BFAPIAppIDEnum
        {
            NULL = 0,
            ASPNETViewStateHelper_Windows = 1,
            CalroRel_Windows = 2,
            CheckCentral_ChromeExtension = 3,
            CheckCentral_CustomerAPI = 4,
            CheckCentral_Maui_Amazon_AzureHub = 5,
            CheckCentral_Maui_AppleiOS_AzureHub = 6,
            CheckCentral_Maui_GoogleAndroid_AzureHub = 7,
            CheckCentral_Maui_WindowsUWP_AzureHub = 8,
            CheckCentral_Native_AppleiOS = 9,
            CheckCentral_Native_AppleiOS_AzureHub = 10,
            CheckCentral_Native_GoogleAndroid = 11,
            CheckCentral_Native_WindowsUWP = 12,
            CheckCentral_Online = 13,
            CheckCentral_Xamarin_AmazonFireTV_ADM = 14,
            CheckCentral_Xamarin_AppleiOS_AppCenter = 15,
            CheckCentral_Xamarin_GoogleAndroid_AppCenter = 16,
            CheckCentral_Xamarin_GoogleAndroid_Firebase = 17,
            CheckCentral_Xamarin_WindowsUWP_AppCenter = 18,
            ClipboardFusion_ChromeExtension = 19,
            ClipboardFusion_Native_AppleMacOS = 20,
            ClipboardFusion_Native_AppleiOS = 21,
            ClipboardFusion_Native_GoogleAndroid = 22,
            ClipboardFusion_Native_Linux = 23,
            ClipboardFusion_Native_Windows = 24,
            ClipboardFusion_Native_WindowsUWP = 25,
            ClipboardFusion_Online = 26,
            ClipboardFusion_Xamarin_AmazonFireTV_AzureHub = 27,
            ClipboardFusion_Xamarin_AppleiOS_AzureHub = 28,
            ClipboardFusion_Xamarin_GoogleAndroid_AzureHub = 29,
            ClipboardFusion_Xamarin_WindowsUWP_AzureHub = 30,
            CloudShowManager_Xamarin_AmazonFire_AzureHub = 31,
            CloudShowManager_Xamarin_AppleiOS_AzureHub = 32,
            CloudShowManager_Xamarin_GoogleAndroid_AzureHub = 33,
            CloudShowManager_Xamarin_WindowsUWP_AzureHub = 34,
            CloudShow_APIGetFileContent = 35,
            CloudShow_CustomerAPI = 36,
            CloudShow_Native_AmazonFireTV_ADM = 37,
            CloudShow_Native_AppleiOS = 38,
            CloudShow_Native_GoogleAndroid = 39,
            CloudShow_Native_GoogleAndroidTV = 40,
            CloudShow_Native_GoogleChromeOS = 41,
            CloudShow_NewClient_Linux = 42,
            CloudShow_NewClient_Windows = 43,
            CloudShow_Template = 44,
            CloudShow_WebClient_SignalR = 45,
            CloudShow_WindowsDotNet = 46,
            CloudShow_Xamarin_AmazonFireTV_AzureHub = 47,
            CloudShow_Xamarin_AppleMacOS_Unknown = 48,
            CloudShow_Xamarin_AppleiOS_AzureHub = 49,
            CloudShow_Xamarin_GoogleAndroidTV_AzureHub = 50,
            CloudShow_Xamarin_GoogleAndroid_AzureHub = 51,
            CloudShow_Xamarin_GoogleChromeOS_AzureHub = 52,
            CloudShow_Xamarin_WindowsUWP_AzureHub = 53,
            FileSeek_Windows = 54,
            GarneNix_Windows = 55,
            LockPic_WindowsPhone8 = 56,
            LockPic_WindowsUWP = 57,
            LogFusion_Windows = 58,
            Test = 59,
            TrayStatus_Windows = 60,
            VoiceBot_Windows = 61,
            WallpaperFusionAbstract_Android = 62,
            WallpaperFusionCats_Android = 63,
            WallpaperFusionDogs_Android = 64,
            WallpaperFusionMacro_Android = 65,
            WallpaperFusionPuzzles_AppleMacOS = 66,
            WallpaperFusionPuzzles_AppleiOS = 67,
            WallpaperFusionPuzzles_Generic = 68,
            WallpaperFusionPuzzles_GoogleAndroid = 69,
            WallpaperFusionPuzzles_Linux = 70,
            WallpaperFusionPuzzles_UNKNOWN_600004 = 71,
            WallpaperFusionPuzzles_UNKNOWN_600005 = 72,
            WallpaperFusionPuzzles_WebPlayer = 73,
            WallpaperFusionPuzzles_Windows = 74,
            WallpaperFusionPuzzles_WindowsUWP = 75,
            WallpaperFusionTimeOfDay_Android = 76,
            WallpaperFusionWeather_Android = 77,
            WallpaperFusion_AppleiOS = 78,
            WallpaperFusion_GoogleAndroid = 79,
            Website_WallpaperFusion = 80,
            Website_WallpaperFusion_APITest = 81,
            WindowInspector_Windows = 82,
            iTunesFusion_Windows = 83,
        }

        /// <summary>How much detail a debug-info report line belongs to.</summary>
        public enum BFDebugInfoLevelEnum
        {
            Normal = 0
        }

        /// <summary>Where a downloaded update is kept: Default under the common program data, else under the user's local app data.</summary>
        public enum BFUpdateCheckLaunchModeEnum
        {
            Default = 0,
            Alternate_AppDataLocal = 1
        }

        /// <summary>The kind of file a download is, by its name.</summary>
        public enum BFDownloadFileTypeEnum
        {
            NULL = 0,
            EXE = 1,
            MSI = 2,
            ZIP = 3,
            JPG = 4
        }

        /// <summary>What started an update check.</summary>
        public enum BFUpdateReasonEnum
        {
            Auto_Startup = 0,
            Auto_Timer = 1,
            Manual_CheckNowButton = 2,
            UserClicked_Menu = 3
        }

        /// <summary>The size of the branding logo a window shows.</summary>
        public enum BFBrandingLogoModeEnum
        {
            Size200px = 0
        }

        /// <summary>The corner of its window the branding logo sits in.</summary>
        public enum BFBrandingLogoCornerEnum
        {
            TopLeft = 0,
            TopRight = 1,
            BottomLeft = 2,
            BottomRight = 3
        }

        /// <summary>How a label fits its text: scale the text down, grow the label, or wrap the text.</summary>
        public enum BFLabelSizeModeEnum
        {
            ScaleTextDownToFitLabel,
            ResizeLabelToFitText,
            WrapTextToMultipleLines_DontScaleOrResizeLabel
        }

        /// <summary>The kind of a push notification, read as one byte from the notification's JSON.</summary>
        public enum BFPushServiceNotificationTypeEnum : byte
        {
            NULL = 0
        }

        /// <summary>How a string read from another process's memory is encoded.</summary>
        public enum BFReadProcessMemoryStringModeEnum
        {
            BStr,
            Ansi,
            Unicode
        }

        /// <summary>A process's mandatory integrity level (its token's integrity label).</summary>
        public enum BFProcessIntegrityLevelEnum
        {
            Unknown = 0,
            Error,
            Untrusted,
            Low,
            Medium,
            High,
            System
        }

        /// <summary>A processor architecture (of the system, or of the code a process runs).</summary>
        public enum ArchitectureEnum
        {
            Unknown = 0,
            x86,
            x64,
            ARM,
            ARM64
        }

        /// <summary>Which API servers the program talks to: the live ones or the development ones.</summary>
        public enum BFServerModeApiTargetEnum
        {
            LIVE = 0,
            DEV
        }

        /// <summary>Which servers the program as a whole uses: live, development, or ones on this machine.</summary>
        public enum BFServerModeGlobalEnum
        {
            LIVE = 0,
            DEV,
            LOCAL
        }

        /// <summary>How a download through the download window ended (CompletedOkay is Success under its other name).</summary>
        public enum BFFormDownloadStatusEnum
        {
            NULL = 0,
            Success = 1,
            CompletedOkay = Success,
            Error = 2,
            Cancelled = 3
        }

        /// <summary>How a download window's request is sent: a GET, or a POST of form values or of raw data.</summary>
        public enum BFHTTPMethodEnum
        {
            GET = 0,
            POSTValues = 1,
            POSTData = 2
        }

        /// <summary>
        /// How a screen saver was started, read from its command line (Program.GetStartMode): the full
        /// screen run, its settings dialog, the small preview in the Display settings, or the
        /// program's own float and config modes. NULL means the command line could not be read.
        /// </summary>
        public enum BFScreenSaverStartModeEnum
        {
            NULL = 0,
            RunFull = 1,
            Settings = 2,
            Preview = 3,
            DFFloat = 4,
            DFConfig = 5
        }
    }
}
