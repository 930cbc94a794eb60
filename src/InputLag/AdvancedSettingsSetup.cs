/*
 * Builds a fixed catalogue of advanced settings by appending 54 entries to a list the caller
 * supplies, one Add per setting, in a set order. Each entry is an MjP built by position from eight
 * arguments: a "Category - Name" title, a type label, its own LinkTagID, a status sentence, two
 * flags, a default text and a note. The status sentence is put together when the method runs from
 * MUK.DUB.CUZ() and bfData.QIBC(), so it captures what those return at that moment and does not
 * follow later changes. Apart from the list, the method shares no state, and it removes or checks
 * nothing before adding.
 */
namespace InputLag;

using xjb;
using System.Collections.Generic;
using System.Globalization; //CultureInfo
using System.Linq;//Min/MAx
using System.Linq.Expressions;
using InputLag;
using System.Windows;

using GSIf2d = zIfU.BFData;
using LinkTagID = ElvoRio.BFPublicEnums.LinkTagID;

/// <summary>
/// Declares no fields, so it keeps nothing between calls; everything it produces goes into the list
/// passed to SetupAdvancedSettings.
/// </summary>
internal static class AdvancedSettingsSetup
{
    /// <summary>
    /// Appends and never replaces: the list is not cleared, so a second call on the same list holds
    /// every entry twice, and anything the caller added earlier stays ahead of these. A null list
    /// fails with a NullReferenceException at the first Add. Each new(...) takes its type, MjP,
    /// from List&lt;MjP&gt;.Add, so arguments bind by position. Swapping two neighbours of the same
    /// type, such as the two bools or the last two strings, still compiles but changes the meaning.
    /// </summary>
    internal static void SetupAdvancedSettings( GSIf2d bfData, List<MjP> advancedSettings )
    {
        // The only entry with the "Message Loop" type label. "Number" appears on four later
        // entries and "String" on the other 49. Its note is the only one joined with
        // Environment.NewLine, so it is the only note that spans two lines.
        advancedSettings.Add(new(
            "Application hooks - Disable Windows Application Hooks",
            "Message Loop", LinkTagID.garnenix_advanced____applicationhooks_disablesystemhooksshell, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " disabling Windows application hooks.", true, true, "Default:  Disabled",
            "If enabled, Interception is disabled." + Environment.NewLine +
            "Making trouble in your program sequence? On what place? Maybe windows messages. Try disabling automatic monitoring the Windows OS messages detection support just by setting this to \"Windows application hooks\"."
        ));
        // Every entry builds its status text the same way: "You currently ", then MUK.DUB.CUZ(),
        // then bfData.QIBC(), then a tail specific to the entry. Both calls run once per entry, so
        // one run of this method calls each of them 54 times. This entry starts the Fonts group of
        // five.
        advancedSettings.Add(new(
            "Fonts - Default nice font family name",
            "String", LinkTagID.garnenix_advanced____fonts_defaultnicefontfamilyname, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " default nice font family name.", true, false, "", ""
        ));
        // The second flag is false here, as on 13 other entries. All 14 of those pass empty
        // strings for both the default text and the note.
        advancedSettings.Add(new(
            "Fonts - Default nice font size in pixels",
            "Number", LinkTagID.garnenix_advanced____fonts_defaultnicefontsizeinpixels, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " default nice font size in pixels.", true, false, "", ""
        ));
        // One of the four "Number" entries, three of them in this Fonts group. All of its
        // explanation sits in the default text, and the note is left empty.
        advancedSettings.Add(new(
            "Fonts - Disable cleartype - Force antialiasing enabled",
            "Number", LinkTagID.garnenix_advanced____fonts_disablecleartypeforceenabled, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " disabling cleartype and enforcing antialiasing.",
            true, true,
            "Default:  note, not default here. Actually, this is a feature, that was developed for a good reason. Disable it only if you know, WHY. Otherwise leave as is. TIP: If you don't want to use Windows ClearType font smoothing, then ClearType smoothing will be disabled.",
            ""
        ));
        // The only entry whose second flag is true while its default text is empty. So a false
        // second flag always comes with empty texts, but empty texts do not imply a false flag.
        advancedSettings.Add(new(
            "Fonts - Disable nice fonts",
            "Number", LinkTagID.garnenix_advanced____fonts_disablenicefonts, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " disabling usage of nice fonts.",
            true, true,
            "",
            "NOTE:  this option will NOT disable DPI-aware font scaling adaptation, that suites your exact configuration."
        ));
        // Closes the Fonts group. Titles run alphabetically within each category, and the
        // categories run Application hooks, Fonts, General, Troubleshooting, WebView2. A new
        // setting placed by that rule lands in a predictable spot.
        advancedSettings.Add(new(
            "Fonts - Windows detected font name override",
            "String", LinkTagID.garnenix_advanced____fonts_windowsdetectedfontnameoverride, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " primary Windows font name.", true, false, "", ""
        ));
        // Opens the General group of 24 entries, which ends at the user agent override. This is
        // the first of eight entries whose first flag is false, and the only one of those eight
        // whose second flag is also false.
        advancedSettings.Add(new(
            "General - Backup settings path override",
            "String", LinkTagID.garnenix_advanced____general_backupsettingspathoverride, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " the settings backup absolute path.", false, false, "", ""
        ));
        // The two NOTE literals are joined with + into one note string before they reach the
        // constructor.
        advancedSettings.Add(new(
            "General - Disable advanced web browser rendering if needed",
            "String", LinkTagID.garnenix_advanced____general_disableadvancedwebbrowserrenderingifneeded, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " forced software rendering.", true, true,
            "Default: Force hardware rendering [faster, but can cause graphical errors]",
            "NOTE #1: This feature is helpful ONLY if you are offline. Otherwise, you can just share this short link right to the developer's [Or these person's, who'll wanna try to fix and explain the issue with you] message box \"Your message\"! - https://link.example/w" +
        "NOTE #2: This option is of NO use after restart."
        ));
        // First flag false and second flag true, the pairing shared by seven of the eight
        // first-flag-false entries. The backup path override above is the only exception.
        advancedSettings.Add(new(
            "General - Disable API synchronization error messages",
            "String", LinkTagID.garnenix_advanced____general_disableapisyncerrormessages, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " showing sync errors.", false, true, "Default: Error messages", ""
        ));
        advancedSettings.Add(new(
            "General - Disable API syncing",
            "String", LinkTagID.garnenix_advanced____general_disableapisyncing, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " disabling sync engine.", true, true, "Default: Automatic synchronization", ""
        ));
        // Unlike its neighbours, the closing parenthesis shares the line with the note. The eight
        // arguments are the same in number and order.
        advancedSettings.Add(new(
            "General - Disable crash reporting and telemetry",
            "String", LinkTagID.garnenix_advanced____general_disablecrashreportingandtelemetry, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " crash reports being sent.", true, true, "Default: Send crash reports", "NOTE: This method was developed by my betatesters."));
        advancedSettings.Add(new(
            "General - Disable cross-product/script-side scripting",
            "String", LinkTagID.garnenix_advanced____general_disablecrossproductscripting, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " to disable script-side scripting.", true, true, "Default: Allow scripting", ""
        ));
        // Another first-flag-false, second-flag-true entry. The remaining ones are loading
        // screens, hotkey bind errors, the Our Apps tab, the old focus method and tooltip topmost.
        advancedSettings.Add(new(
            "General - Disable free license reminder notifications",
            "String", LinkTagID.garnenix_advanced____general_disablefreelicenseremindernotifications, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " to disable license reminder notifications.", false, true, "Default: Show reminders", ""));

        advancedSettings.Add(new(
            "General - Disable loading screens",
            "String", LinkTagID.garnenix_advanced____general_disableloadingscreens, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " loading/splash showing.", false, true, "Default: Show loading screens", ""
        ));
        advancedSettings.Add(new(
            "General - Disable new assembly resolver",
            "String", LinkTagID.garnenix_advanced____general_disablenewassemblyresolver, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " the new assembly resolver.", true, true, "Default: Default resolution", ""
        ));
        advancedSettings.Add(new(
            "General - Disable prompt when restoring settings",
            "String", LinkTagID.garnenix_advanced____general_disablepromptwhenrestoringsettings, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " backup recovery prompt.", true, true, "Default: Show prompt", ""
        ));
        advancedSettings.Add(new(
            "General - Disable push syncing if needed",
            "String", LinkTagID.garnenix_advanced____general_disablepushsyncingifneeded, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " activating push feature.", true, true, "Default: Allow pushing", ""
        ));
        advancedSettings.Add(new(
            "General - Disable settings auto backup",
            "String", LinkTagID.garnenix_advanced____general_disablesettingsautobackup, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " backup system.", true, true, "Default: Auto-backup when closing", ""
        ));

        advancedSettings.Add(new(
            "General - Disable virtual desktop checks if needed",
            "String", LinkTagID.garnenix_advanced____general_disablevirtualdesktopchecks, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " virtual desktop awareness.", true, true, "Default: Enable checks", ""
        ));
        // The fourth and last "Number" entry, and the only one outside the Fonts group. It pairs a
        // false first flag with a non-empty default text and a non-empty note.
        advancedSettings.Add(new(
            "General - Don't show error messages for hotkey bind failures",
            "Number", LinkTagID.garnenix_advanced____general_dontshowerrormessagesforhotkeybindfailures, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " error messages for hotkey bind failures.", false, true, "Default: [show and log]", "NOTE:  HotKey bind failures may very well be the real trouble, that can prevent the tool from working appropriately."
        ));
        advancedSettings.Add(new(
            "General - Don't show tray icon notification balloons",
            "String", LinkTagID.garnenix_advanced____general_dontshowtrayiconnotificationballoons, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " balloon notification display.", true, true, "Default: Show notifications", ""
        ));
        // The note holds two warnings in one literal and is passed to the constructor unchanged.
        advancedSettings.Add(new(
            "General - Hide the Our Apps settings tab",
            "String", LinkTagID.garnenix_advanced____general_hidetheourappssettingstab, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " our apps promotion.", false, true, "Default: Show Our Apps",
            "WARNING: You will NOT be able to check any App Center applications for possible software update after this setting is changed! WARNING : DO NOT USE THIS FEATURE IF YOU DO NOT HAVE ANY, OR PLAN TO ACCUIRE ANY LICENSE!!!"));
        // The two Language entries add a third title segment. Ordering still follows the full
        // title, so they sit between "Hide the Our Apps" and "ListView".
        advancedSettings.Add(new(
            "General - Language - Force load language files with errors",
            "String", LinkTagID.garnenix_advanced____general_languagesforceloadlanguagefileswitherrors, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " loading corrupted language files.", true, true, "Default: Only load valid files", ""
        ));
        advancedSettings.Add(new(
            "General - Language - Show language file errors",
            "String", LinkTagID.garnenix_advanced____general_languagesshowlanguagefileerrors, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " language file error display.", true, true, "Default: Show errors", ""
        ));
        advancedSettings.Add(new(
            "General - ListView background colour override",
            "String", LinkTagID.garnenix_advanced____general_listviewbackgroundcolouroverride, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " the background colour for lists.", true, false, "", ""
        ));
        advancedSettings.Add(new(
            "General - ListView foreground colour override",
            "String", LinkTagID.garnenix_advanced____general_listviewforegroundcolouroverride, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " the text colour for lists.", true, false, "", ""
        ));

        // Monitor ID, threads per IPC handler and user agent follow the same pattern as the
        // ListView colour entries above: second flag false, and empty default text and note.
        advancedSettings.Add(new(
            "General - Monitor ID detection mode override",
            "String", LinkTagID.garnenix_advanced____general_monitoriddetectionmodeoverride, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " the monitor identifier detection algo.", true, false, "", ""
        ));
        advancedSettings.Add(new(
            "General - Show text debug marking",
            "String", LinkTagID.garnenix_advanced____general_showtextdebugmarking, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " debug info display on text.", true, true, "Default: [Hidden]", ""
        ));
        advancedSettings.Add(new(
            "General - Threads per IPC handler",
            "String", LinkTagID.garnenix_advanced____general_threadsperipchandler, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " how many concurrent IPC connection handler threads there are.", true, false, "", ""
        ));
        advancedSettings.Add(new(
            "General - User agent override",
            "String", LinkTagID.garnenix_advanced____general_useragentoverride, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " custom user agent string.", true, false, "", ""
        ));
        // Opens the Troubleshooting group of 18 entries, which runs through the two SetWindowPos
        // entries.
        advancedSettings.Add(new(
            "Troubleshooting - Disable all timers",
            "String", LinkTagID.garnenix_advanced____troubleshooting_disablealltimers, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " GUI update timers.", true, true, "Default: Enabled", ""
        ));
        advancedSettings.Add(new(
            "Troubleshooting - Disable hung window detection",
            "String", LinkTagID.garnenix_advanced____troubleshooting_disablehungwindowdetection, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " hung window monitoring.", true, true, "Default: Monitor hung windows", ""
        ));
        advancedSettings.Add(new(
            "Troubleshooting - Disable monitor update events",
            "String", LinkTagID.garnenix_advanced____troubleshooting_disablemonitorupdateevents, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " display change notifications.", true, true, "Default: Enabled", ""
        ));
        advancedSettings.Add(new(
            "Troubleshooting - Disable WMI polling",
            "String", LinkTagID.garnenix_advanced____troubleshooting_disablewmipolling, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " WMI-based monitoring.", true, true, "Default: Enable fallback", ""
        ));

        // Its default text matches the cleartype entry in the Fonts group word for word, except
        // for that entry's closing TIP sentence. Each is its own literal, so editing one leaves
        // the other as it was.
        advancedSettings.Add(new(
            "Troubleshooting - Font scaling disable",
            "String", LinkTagID.garnenix_advanced____troubleshooting_fontscalingdisable, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " DPI-aware font scaling.", true, true, "Default:  note, not default here. Actually, this is a feature, that was developed for a good reason. Disable it only if you know, WHY. Otherwise leave as is.", ""
        ));
        // The X and Y scaling entries differ only in title, LinkTagID and status tail. Both have
        // the second flag false and empty last two arguments.
        advancedSettings.Add(new(
            "Troubleshooting - Font scaling for X",
            "String", LinkTagID.garnenix_advanced____troubleshooting_fontscalingforcex, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " forced horizontal scaling.", true, false, "", ""
        ));
        advancedSettings.Add(new(
            "Troubleshooting - Font scaling for Y",
            "String", LinkTagID.garnenix_advanced____troubleshooting_fontscalingforcey, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " forced vertical scaling.", true, false, "", ""
        ));
        advancedSettings.Add(new(
            "Troubleshooting - Force old window focus method",
            "String", LinkTagID.garnenix_advanced____troubleshooting_forceoldwindowfocusmethod, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " legacy focus method.", false, true, "Default: Modern SetForegroundWindow", "WARNING: Legacy focus method is inefficient. Use it to test issue at first, in case the mods are being focused, you see."
        ));
        advancedSettings.Add(new(
            "Troubleshooting - Force tooltips to be top/not topmost",
            "String", LinkTagID.garnenix_advanced____troubleshooting_forcetooltipstobetopnottopmost, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " tooltip topmost setting.", false, true, "Default: Topmost", ""
        ));
        // Five Logging entries follow, each with a third title segment. The first four have both
        // flags true and a default text; the last, maximum auto trim size, has the second flag
        // false and empty texts.
        advancedSettings.Add(new(
            "Troubleshooting - Logging - Disable log buffering",
            "String", LinkTagID.garnenix_advanced____troubleshooting_loggingdisablelogbuffering, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " immediate file writes.", true, true, "Default: Buffer writes", ""
        ));
        advancedSettings.Add(new(
            "Troubleshooting - Logging - Enable metrics",
            "String", LinkTagID.garnenix_advanced____troubleshooting_loggingenablemetrics, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " diagnostic counters.", true, true, "Default: Measure test sample", "NOTE:  Enable only in advance cases! The tool will blur/lose sometimes the actual aim point you have specified!"
        ));
        advancedSettings.Add(new(
            "Troubleshooting - Logging - Enable stack traces",
            "String", LinkTagID.garnenix_advanced____troubleshooting_loggingenablestacktraces, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " detailed error traces.", true, true, "Default: Minimal traces", ""
        ));
        advancedSettings.Add(new(
            "Troubleshooting - Logging - Enable thread names",
            "String", LinkTagID.garnenix_advanced____troubleshooting_loggingenablethreadnames, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " thread names in logs.", true, true, "Default: Simple thread IDs", ""
        ));
        // The unit, megabytes, appears only in the status tail. This method puts no range or unit
        // on the value itself; it only passes the text along.
        advancedSettings.Add(new(
            "Troubleshooting - Logging - Maximum auto trim log file size",
            "String", LinkTagID.garnenix_advanced____troubleshooting_loggingmaximumautotrimlogfilesize, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " auto-trim log file size limit in megabytes.", true, false, "", ""
        ));
        advancedSettings.Add(new(
            "Troubleshooting - Memory trim",
            "String", LinkTagID.garnenix_advanced____troubleshooting_memorytrim, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " the periodic memory optimization.", true, true, "Default: Enabled", ""
        ));
        advancedSettings.Add(new(
            "Troubleshooting - Send custom data with crash reports",
            "String", LinkTagID.garnenix_advanced____troubleshooting_sendcustomdatawithcrashreports, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " custom debug data in error reports.", true, false, "", ""
        ));

        // The two SetWindowPos entries keep alphabetical order by their next word, "disallow"
        // before "log".
        advancedSettings.Add(new(
            "Troubleshooting - SetWindowPos disallow topmost calls",
            "String", LinkTagID.garnenix_advanced____troubleshooting_setwindowposdisallowtopmostcalls, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " SetWindowPos topmost redirection.", true, true, "Default: Allowed", ""
        ));
        advancedSettings.Add(new(
            "Troubleshooting - SetWindowPos log calls",
            "String", LinkTagID.garnenix_advanced____troubleshooting_setwindowposlogcalls, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " SetWindowPos call logging.", true, true, "Default: Don't log", ""
        ));
        // Opens the WebView2 group, the last six entries. The first five have both flags true and
        // a default text.
        advancedSettings.Add(new(
            "WebView2 - Disable WebView2 detection and installation",
            "String", LinkTagID.garnenix_advanced____webview2_disablewebview2detectionandinstallation, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " WebView2 auto-install.", true, true, "Default: Install if missing", ""
        ));
        advancedSettings.Add(new(
            "WebView2 - Disable WebView2 GPU rendering",
            "String", LinkTagID.garnenix_advanced____webview2_disablewebview2gpurendering, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " WebView2 hardware acceleration.", true, true, "Default: Enable GPU", ""
        ));
        advancedSettings.Add(new(
            "WebView2 - Disable WebView2 software rasterizer",
            "String", LinkTagID.garnenix_advanced____webview2_disablewebview2softwarerasterizer, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " CPU rasterization.", true, true, "Default: Enable fallback", ""
        ));
        advancedSettings.Add(new(
            "WebView2 - Enable WebView2 logging",
            "String", LinkTagID.garnenix_advanced____webview2_enablewebview2logging, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " extensive WebView2 logging.", true, true, "Default: [Silenced]", ""
        ));
        advancedSettings.Add(new(
            "WebView2 - Force no WebView2 command line for troubleshooting",
            "String", LinkTagID.garnenix_advanced____webview2_forcenowebview2commandlinefortroubleshooting, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " WebView2 command line generation.", true, true, "Default: Auto-generate", ""
        ));

        // Last Add: when the list starts empty, Count ends at 54 and this entry sits at index 53.
        // It is the group's only entry with the second flag false and empty texts.
        advancedSettings.Add(new(
            "WebView2 - WebView2 command line override",
            "String", LinkTagID.garnenix_advanced____webview2_webview2commandlineoverride, "You currently " + MUK.DUB.CUZ() + "" + bfData.QIBC() + " custom WebView2 command line.", true, false, "", ""
        ));
    }
}
