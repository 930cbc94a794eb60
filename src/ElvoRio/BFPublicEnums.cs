/*
 * Numbers the link ids the program can open, such as in ApiResponse's error prompts, which pass
 * NULL; only the three ids after None carry a LinkTag attribute.
 */
namespace ElvoRio
{
    public partial class BFPublicEnums
    {
        /// <summary>
        /// Each link id with a LinkTag attribute carries its address there; the others (None,
        /// LastLink, NULL and the ids whose address is not in this source) carry none. NULL sits
        /// at 999, well apart from the tagged range.
        /// </summary>
        public enum LinkTagID
        {
            /// <summary>
            /// None is 0, and the implicit values count up from here: BFAppHomePage is 1,
            /// BFPRODescription 2 and BFHashToolInfoPage 3.
            /// </summary>
            None = 0,

            /// <summary>
            /// The tag is a string literal here and a BFWebConstants constant on the next two ids.
            /// </summary>
            [LinkTag("https://www.ImageGlass.org")]
            BFAppHomePage,           

            [LinkTag(BFWebConstants.Website_HashToolPRO)]
            BFPRODescription,
            
            [LinkTag(BFWebConstants.Website_HashToolPath)]
            BFHashToolInfoPage,

            /// <summary>
            /// NONE, with value 4, is a separate member from None, value 0; C# names are
            /// case-sensitive, so both exist and compare unequal.
            /// </summary>
            NONE,
            /// <summary>
            /// The untagged ids run on from 5 here to 64 at garnenix_oldversion, each one more than
            /// the member above it.
            /// </summary>
            calrorel_external_download_webview2,
            calrorel_help_settings_troubleshooting,
            calrorel_home_bfs,
            calrorel_oldversion,
            garnenix_advanced____applicationhooks_disablesystemhooksshell,
            garnenix_advanced____fonts_defaultnicefontfamilyname,
            garnenix_advanced____fonts_defaultnicefontsizeinpixels,
            garnenix_advanced____fonts_disablecleartypeforceenabled,
            garnenix_advanced____fonts_disablenicefonts,
            garnenix_advanced____fonts_windowsdetectedfontnameoverride,
            garnenix_advanced____general_backupsettingspathoverride,
            garnenix_advanced____general_disableadvancedwebbrowserrenderingifneeded,
            garnenix_advanced____general_disableapisyncerrormessages,
            garnenix_advanced____general_disableapisyncing,
            garnenix_advanced____general_disablecrashreportingandtelemetry,
            garnenix_advanced____general_disablecrossproductscripting,
            garnenix_advanced____general_disablefreelicenseremindernotifications,
            garnenix_advanced____general_disableloadingscreens,
            garnenix_advanced____general_disablenewassemblyresolver,
            garnenix_advanced____general_disablepromptwhenrestoringsettings,
            garnenix_advanced____general_disablepushsyncingifneeded,
            garnenix_advanced____general_disablesettingsautobackup,
            garnenix_advanced____general_disablevirtualdesktopchecks,
            garnenix_advanced____general_dontshowerrormessagesforhotkeybindfailures,
            garnenix_advanced____general_dontshowtrayiconnotificationballoons,
            garnenix_advanced____general_hidetheourappssettingstab,
            garnenix_advanced____general_languagesforceloadlanguagefileswitherrors,
            garnenix_advanced____general_languagesshowlanguagefileerrors,
            garnenix_advanced____general_listviewbackgroundcolouroverride,
            garnenix_advanced____general_listviewforegroundcolouroverride,
            garnenix_advanced____general_monitoriddetectionmodeoverride,
            garnenix_advanced____general_showtextdebugmarking,
            garnenix_advanced____general_threadsperipchandler,
            garnenix_advanced____general_useragentoverride,
            garnenix_advanced____troubleshooting_disablealltimers,
            garnenix_advanced____troubleshooting_disablehungwindowdetection,
            garnenix_advanced____troubleshooting_disablemonitorupdateevents,
            garnenix_advanced____troubleshooting_disablewmipolling,
            garnenix_advanced____troubleshooting_fontscalingdisable,
            garnenix_advanced____troubleshooting_fontscalingforcex,
            garnenix_advanced____troubleshooting_fontscalingforcey,
            garnenix_advanced____troubleshooting_forceoldwindowfocusmethod,
            garnenix_advanced____troubleshooting_forcetooltipstobetopnottopmost,
            garnenix_advanced____troubleshooting_loggingdisablelogbuffering,
            garnenix_advanced____troubleshooting_loggingenablemetrics,
            garnenix_advanced____troubleshooting_loggingenablestacktraces,
            garnenix_advanced____troubleshooting_loggingenablethreadnames,
            garnenix_advanced____troubleshooting_loggingmaximumautotrimlogfilesize,
            garnenix_advanced____troubleshooting_memorytrim,
            garnenix_advanced____troubleshooting_sendcustomdatawithcrashreports,
            garnenix_advanced____troubleshooting_setwindowposdisallowtopmostcalls,
            garnenix_advanced____troubleshooting_setwindowposlogcalls,
            garnenix_advanced____webview2_disablewebview2detectionandinstallation,
            garnenix_advanced____webview2_disablewebview2gpurendering,
            garnenix_advanced____webview2_disablewebview2softwarerasterizer,
            garnenix_advanced____webview2_enablewebview2logging,
            garnenix_advanced____webview2_forcenowebview2commandlinefortroubleshooting,
            garnenix_advanced____webview2_webview2commandlineoverride,
            garnenix_help_settings_internetconnection,
            garnenix_oldversion,

            /// <summary>
            /// LastLink follows the last untagged id, so it is 65; adding or removing any member
            /// above shifts it and every later implicit value.
            /// </summary>
            LastLink,
            /// <summary>
            /// NULL is pinned at 999, so its value stays fixed when members are added above it.
            /// </summary>
            NULL = 999
        }
    }
}
