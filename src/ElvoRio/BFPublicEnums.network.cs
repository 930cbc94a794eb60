using System;

namespace ElvoRio
{
    /// <summary>
    /// The enums of BFPublicEnums that the network files use and no file held.
    /// </summary>
    public partial class BFPublicEnums
    {
        /// <summary>
        /// The products a request, a link or a referrer names. NULL is none.
        /// </summary>
        public enum BFProductID
        {
            NULL = 0,
            GarneNix,
            CalroRel,
            CheckCentral,
            ClipboardFusion,
            CloudShow,
            CloudShowManager,
            FileSeek,
            LogFusion,
            MediaRenamer,
            NotepadReplacer,
            ShellSend,
            TrayStatus,
            VoiceBot,
            WallpaperFusion,
            WindowInspector,
            Base64Decoder,
            Base64Encoder,
            HtmlDecode,
            HtmlEncode,
            JsonPrettyPrint,
            JsonToXml,
            UrlDecode,
            UrlEncode,
            XmlPrettyPrint,
            XmlToJson,
            RETIRED_ASPNETViewStateHelperFiddler_RETIRED,
            RETIRED_ASPNETViewStateHelper_RETIRED,
            RETIRED_G15SpeedFan_RETIRED,
            RETIRED_JigsawMania_RETIRED,
            RETIRED_LockPic_RETIRED,
            RETIRED_MotionMonitor_RETIRED,
            RETIRED_ShockDraw_RETIRED,
            RETIRED_WallpaperFusionMobile_RETIRED,
            RETIRED_WebPerformanceMonitor_RETIRED,
            RETIRED_WordPressURLRewrite_RETIRED,
            RETIRED_iTunesCOMFix_RETIRED,
            RETIRED_iTunesFusion_RETIRED,
            DONOTUSE_BFBuild_DONOTUSE,
            DONOTUSE_BFClientToolsTests_DONOTUSE,
            DONOTUSE_BFCodeFix_DONOTUSE,
            DONOTUSE_BFConfuserEx_DONOTUSE,
            DONOTUSE_BFCustomerTest_DONOTUSE,
            DONOTUSE_BFGitLabAutoSearch_DONOTUSE,
            DONOTUSE_BFImageCropper_DONOTUSE,
            DONOTUSE_BFObfuscate_DONOTUSE,
            DONOTUSE_BFPreBuildCheck_DONOTUSE,
            DONOTUSE_BFReplaceInFiles_DONOTUSE,
            DONOTUSE_BFResourceFinder_DONOTUSE,
            DONOTUSE_BFScreenZoom_DONOTUSE,
            DONOTUSE_BFSecure_DONOTUSE,
            DONOTUSE_BFSetupInstallerEnv_DONOTUSE,
            DONOTUSE_BFSignFiles_DONOTUSE,
            DONOTUSE_BFStartupTimeTest_DONOTUSE,
            DONOTUSE_BFSysInfo_DONOTUSE,
            DONOTUSE_BFToolsTest_DONOTUSE,
            DONOTUSE_BFToolsWinFormsTest_DONOTUSE,
            DONOTUSE_BFTransparentTest_DONOTUSE,
            DONOTUSE_BFWebWrapper_DONOTUSE,
            DONOTUSE_BFWindowZOrder_DONOTUSE,
            DONOTUSE_Internal_ProxyRSS_DONOTUSE,
            DONOTUSE_LMAdmin_DONOTUSE,
            DONOTUSE_LMCheckCentralMailService_DONOTUSE,
            DONOTUSE_LMCheckCentralUpdate_DONOTUSE,
            DONOTUSE_LMCloudShowUpdate_DONOTUSE,
            DONOTUSE_LMEmptyFolderDelete_DONOTUSE,
            DONOTUSE_LMPelroRaUpdate_DONOTUSE,
            DONOTUSE_LMServerReboot_DONOTUSE,
            DONOTUSE_LMSpaceCleaner_DONOTUSE,
            DONOTUSE_LMTest_DONOTUSE,
            DONOTUSE_LMWallpaperFusionUpdate_DONOTUSE,
            DONOTUSE_LMWebDeploy_DONOTUSE
        }

        /// <summary>
        /// Whether a web request checks the server's certificate (Secure) or takes any.
        /// </summary>
        public enum BFWebClientCertificateModeEnum
        {
            Secure = 0,
            AllowInvalidCertificates = 1
        }

        /// <summary>
        /// The HTTP method of a request that sends a body.
        /// </summary>
        public enum HttpRequestMethodEnum
        {
            GET = 0,
            POST = 1,
            PUT = 2,
            DELETE = 3
        }

        /// <summary>
        /// How a packet's payload is packed; a request may offer several at once.
        /// </summary>
        [Flags]
        public enum BFAPICompressionModesEnum
        {
            None = 0,
            GZIP = 1,
            ZIP = 2
        }

        /// <summary>
        /// HTTP headers by name: the '_' of a value stands for the '-' of the header name.
        /// </summary>
        public enum HttpHeaderEnum
        {
            Content_Length,
            Content_Type,
            Referer,
            User_Agent
        }
    }
}

namespace ElvoRio
{
    public partial class BFPublicEnums
    {
        /// <summary>
        /// Whether the thread manager starts a thread whose name is already running.
        /// </summary>
        public enum BFThreadManagerDuplicateModeEnum
        {
            AllowDuplicates = 0,
            NoDuplicatesThrowException = 1
        }
    }
}

namespace ElvoRio
{
    public partial class BFPublicEnums
    {
        /// <summary>
        /// How a JSON writer lays out its text; both values write it without whitespace.
        /// </summary>
        public enum BFJSONWriterFormattingEnum
        {
            None = 0,
            Minified = 1
        }

        /// <summary>
        /// Which proxy the web requests go through: the system's (Internet Explorer) settings,
        /// none, or the host and port set in the program.
        /// </summary>
        public enum BFProxyModeEnum
        {
            UseIESettings = 0,
            Disabled = 1,
            UseCustomSettings = 2
        }
    }
}
