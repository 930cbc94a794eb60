/*
 * Sorts a window into one BFWindowIDEnum value. It does this by matching the window's class name,
 * the path of its process's main file and, for some applications, its window style bits or the
 * file's major version. GetWindowID runs a fixed chain of IsWindow_ predicates in which the first
 * match wins. It falls back to GenericAppWindow when nothing matches or any step throws. The
 * predicates share processPath, windowClass and windowStyle through ref parameters. The Get_
 * helpers at the bottom fill each value lazily, so a later predicate reuses what an earlier one
 * already fetched instead of querying the system again. Separate entry points test Questrade,
 * Teams and Steam windows outside the chain.
 */
using System;

namespace MIPg
{
    /// <summary>
    /// Declared abstract and holding only static members, so it is used through those members and
    /// is not instantiated directly.
    /// </summary>
    public abstract class AppWindowIdentifier
    {
        /// <summary>
        /// Same shape as IsProcess_Steam(string), so that method can be passed wherever a
        /// process-path test of this form is expected.
        /// </summary>
        public delegate bool IsProcessDelegate(string processPath);

        /// <summary>
        /// Same shape as the IsWindow_Steam(string, string) overload, which takes the process path
        /// first and the class name second.
        /// </summary>
        public delegate bool IsWindowDelegate(string processPath, string windowClass);

        /// <summary>
        /// Starts windowStyle at NULL__WS_OVERLAPPED__TILED, the value Get_WindowStyleIfNull treats
        /// as not yet read, so the style is queried only if some predicate in the chain needs it.
        /// The style found is then thrown away, while processPath still comes back to the caller
        /// through ref.
        /// </summary>
        public static ElvoRio.BFPublicEnums.BFWindowIDEnum GetWindowID(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            ElvoRio.BFPublicEnums.BFWindowStyle windowStyle = ElvoRio.BFPublicEnums.BFWindowStyle.NULL__WS_OVERLAPPED__TILED;
            return GetWindowID(bfData, windowHandle, windowClass, ref processPath, ref windowStyle);
        }

        /// <summary>
        /// A caller that already knows processPath or windowStyle can pass them in to skip those
        /// lookups. Both are updated in place with whatever the chain fetched. windowClass is a
        /// value parameter: a lookup inside the Firefox test changes only this method's copy, which
        /// the tests after it then see.
        /// </summary>
        public static ElvoRio.BFPublicEnums.BFWindowIDEnum GetWindowID(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath, ref ElvoRio.BFPublicEnums.BFWindowStyle windowStyle)
        {
            // Photoshop file major version, shared by all five Photoshop tests so that the version
            // read by the first test is reused by the rest. Example: a file with major 13 fails
            // the 11 and 12 tests, then matches the 13 test and yields AdobePhotoshopCS6. Major 15
            // fails 11 to 14 and is caught by the 0 test as AdobePhotoshopUnknown.
            int tempInt4 = default;
            ElvoRio.BFPublicEnums.BFWindowIDEnum windowID;
            try
            {
                // Resolving the path once here means every Get_ModuleFileName call in the chain
                // returns this stored value rather than querying again. It queries again only if
                // this lookup gave null or empty text.
                if (string.IsNullOrEmpty(processPath))
                    processPath = bfData.wIsi().GetProcessMainFileName(windowHandle, 0);

                // Because the first match wins, order settles overlaps. Firefox is tested before
                // Thunderbird on the same MozillaWindowClass class, Office 2013 before 2016, the
                // Spotify main test before the child test, and the four version-specific Photoshop
                // tests before the catch-all with requiredMajorVersion 0. A null windowClass
                // throws on the first string call here and ends in the catch block as
                // GenericAppWindow.
                if (IsWindow_AllMyNotesOrganizer(bfData, windowHandle, windowClass, ref processPath))
                    windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AllMyNotesOrganizer;
                else
                    if (IsWindow_AdobeAcrobatReader(windowClass))
                        windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobeAcrobatReader;
                    else
                        if (IsWindow_AdobeDreamweaver(bfData, windowHandle, windowClass, ref processPath))
                            windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobeDreamWeaver;
                        else
                            if (IsWindow_AdobeFireworks(bfData, windowHandle, windowClass, ref processPath))
                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobeFireworks;
                            else
                                if (IsWindow_AdobeIllustrator(bfData, windowHandle, windowClass, ref processPath))
                                    windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobeIllustrator;
                                else
                                    if (IsWindow_AdobeInDesign(bfData, windowHandle, windowClass, ref processPath))
                                        windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobeInDesign;
                                    else
                                        if (IsWindow_AdobePhotoshop(bfData, windowHandle, windowClass, ref processPath, ref tempInt4, 11))
                                            windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobePhotoshopCS4;
                                        else
                                            if (IsWindow_AdobePhotoshop(bfData, windowHandle, windowClass, ref processPath, ref tempInt4, 12))
                                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobePhotoshopCS5;
                                            else
                                                if (IsWindow_AdobePhotoshop(bfData, windowHandle, windowClass, ref processPath, ref tempInt4, 13))
                                                    windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobePhotoshopCS6;
                                                else
                                                    if (IsWindow_AdobePhotoshop(bfData, windowHandle, windowClass, ref processPath, ref tempInt4, 14))
                                                        windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobePhotoshopCC;
                                                    else
                                                        if (IsWindow_AdobePhotoshop(bfData, windowHandle, windowClass, ref processPath, ref tempInt4, 0))
                                                            windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobePhotoshopUnknown;
                                                        else
                                                            if (IsWindow_AsSimpleAsPhotoshop(bfData, windowHandle, windowClass, ref processPath))
                                                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AsSimpleAsPhotoshop;
                                                            else
                                                                if (IsWindow_Avast(bfData, windowHandle, windowClass, ref processPath))
                                                                    windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.AvastAntiVirus;
                                                                else
                                                                    if (IsWindow_Bluebeam(bfData, windowHandle, windowClass, ref processPath))
                                                                        windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.BluebeamRevu;
                                                                    else
                                                                        if (IsWindow_GoToMeeting(windowClass))
                                                                            windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.CitrixZenApp;
                                                                        else
                                                                            if (IsWindow_Console(windowClass))
                                                                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.Console;
                                                                            else
                                                                                if (IsWindow_EAOrigin(bfData, windowHandle, windowClass, ref processPath))
                                                                                    windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.EAOrigin;
                                                                                else
                                                                                    if (IsWindow_ElectaLiveMeeting(bfData, windowHandle, windowClass, ref processPath))
                                                                                        windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.ElectaLiveMeeting;
                                                                                    else
                                                                                        if (IsWindow_eMClient(bfData, windowHandle, windowClass, ref processPath, ref windowStyle))
                                                                                            windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.eMClientSizableWindow;
                                                                                        else
                                                                                            if (IsWindow_FoxitPhantomPDF(windowClass))
                                                                                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.FoxitPhantomPDF;
                                                                                            else
                                                                                                if (IsWindow_FoxitReader(windowClass))
                                                                                                    windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.FoxitReader;
                                                                                                else
                                                                                                    if (IsWindow_GoogleChrome(bfData, windowHandle, windowClass, ref processPath))
                                                                                                        windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.GoogleChrome;
                                                                                                    else
                                                                                                        if (IsWindow_Hamachi(bfData, windowHandle, windowClass, ref processPath))
                                                                                                            windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.Hamachi;
                                                                                                        else
                                                                                                            if (IsWindow_InternetExplorer(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.InternetExplorer;
                                                                                                            else
                                                                                                                if (IsWindow_iTunes(bfData, windowHandle, windowClass, ref processPath, ref windowStyle))
                                                                                                                    windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.iTunes;
                                                                                                                else
                                                                                                                    if (IsWindow_MinTTY(windowClass))
                                                                                                                        windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.MinTTY;
                                                                                                                    else
                                                                                                                        if (IsWindow_MozillaFirefox(bfData, windowHandle, ref windowClass, ref processPath))
                                                                                                                            windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.MozillaFirefox;
                                                                                                                        else
                                                                                                                            if (IsWindow_MozillaThunderbird(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.MozillaThunderbird;
                                                                                                                            else
                                                                                                                                if (IsWindow_MicrosoftOfficeCommunicator(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                    windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.MSOfficeCommunicator;
                                                                                                                                else
                                                                                                                                    if (IsWindow_MicrosoftOffice2013(bfData, windowHandle, true, ref processPath, ref windowStyle))
                                                                                                                                        windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.MSOffice2013MainWindow;
                                                                                                                                    else
                                                                                                                                        if (IsWindow_MicrosoftOffice2016(bfData, windowHandle, true, ref processPath, ref windowStyle))
                                                                                                                                            windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.MSOffice2016MainWindow;
                                                                                                                                        else
                                                                                                                                            if (IsWindow_Opera(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.OperaMainWindow;
                                                                                                                                            else
                                                                                                                                                if (IsWindow_PaperPort(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                    windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.PaperPort;
                                                                                                                                                else
                                                                                                                                                    if (IsWindow_Rdio(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                        windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.Rdio;
                                                                                                                                                    else
                                                                                                                                                        if (IsWindow_Skype_VSSkype(bfData, windowHandle, windowClass, ref processPath, ref windowStyle))
                                                                                                                                                            windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.Skype_VSSkype;
                                                                                                                                                        else
                                                                                                                                                            if (IsWindow_SmartDraw(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.SmartDrawVP;
                                                                                                                                                            else
                                                                                                                                                                if (IsWindow_Spotify(windowHandle, windowClass, ref windowStyle))
                                                                                                                                                                    windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.Spotify_MainWindow;
                                                                                                                                                                else
                                                                                                                                                                    if (IsWindow_SpotifyChild(windowHandle, windowClass, ref windowStyle))
                                                                                                                                                                        windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.Spotify_ChildWindow;
                                                                                                                                                                    else
                                                                                                                                                                        if (IsWindow_TeamViewer(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                                            windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.TeamViewer;
                                                                                                                                                                        else
                                                                                                                                                                            if (IsWindow_Trillian(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.TrillianAstra;
                                                                                                                                                                            else
                                                                                                                                                                                if (IsWindow_VLCMediaPlayer(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                                                    windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.VLCMediaPlayer;
                                                                                                                                                                                else
                                                                                                                                                                                    if (IsWindow_VMwarePlayer(windowClass))
                                                                                                                                                                                        windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.VMwarePlayer;
                                                                                                                                                                                    else
                                                                                                                                                                                        if (IsWindow_WinAmp(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                                                            windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.Winamp;
                                                                                                                                                                                        else
                                                                                                                                                                                            if (IsWindow_Wacup(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                                                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.Wacup;
                                                                                                                                                                                            else
                                                                                                                                                                                                if (IsWindow_Explorer(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                                                                    windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.WindowsExplorer;
                                                                                                                                                                                                else
                                                                                                                                                                                                    if (IsWindow_WindowsLiveMessenger(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                                                                        windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.WindowsLiveMessenger;
                                                                                                                                                                                                    else
                                                                                                                                                                                                        if (IsWindow_WindowsMediaPlayer(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                                                                            windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.WindowsMediaPlayer;
                                                                                                                                                                                                        else
                                                                                                                                                                                                            if (IsWindow_Zune(bfData, windowHandle, windowClass, ref processPath))
                                                                                                                                                                                                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.Zune;
                                                                                                                                                                                                            else
                                                                                                                                                                                                                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.GenericAppWindow;
            }
            catch (Exception ex)
            {
                // Any exception from a lookup or predicate is logged at L1_Important with this
                // method's name, and the window is classed as generic instead of the error
                // reaching the caller.
                Constants.gInterface.LogException("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "CAT_EnchancedAppData_Generic", "GetWindowID");
                windowID = ElvoRio.BFPublicEnums.BFWindowIDEnum.GenericAppWindow;
            }
            return windowID;
        }

        /// <summary>
        /// Groups the nine Adobe design-tool IDs, with every Photoshop variant included.
        /// AdobeAcrobatReader is not in the set, so a window classed as Acrobat returns false here.
        /// </summary>
        public static bool IsAdobeWindowID(ElvoRio.BFPublicEnums.BFWindowIDEnum windowID)
        {
            return windowID == ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobeDreamWeaver
                || windowID == ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobeFireworks
                || windowID == ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobeIllustrator
                || windowID == ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobeInDesign
                || windowID == ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobePhotoshopCS4
                || windowID == ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobePhotoshopCS5
                || windowID == ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobePhotoshopCS6
                || windowID == ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobePhotoshopCC
                || windowID == ElvoRio.BFPublicEnums.BFWindowIDEnum.AdobePhotoshopUnknown;
        }

        /// <summary>
        /// True when the class starts with either of two prefixes and the process path ends with
        /// "AllMy Notes Organizer.exe". With no leading backslash in that suffix, any file name
        /// ending in that text also passes.
        /// </summary>
        public static bool IsWindow_AllMyNotesOrganizer(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (((windowClass.StartsWith("", StringComparison.OrdinalIgnoreCase)) || (windowClass.StartsWith("", StringComparison.OrdinalIgnoreCase))) && (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith(@"AllMy Notes Organizer.exe", StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Decided by the exact class name alone; no process path is read, so any process owning a
        /// window of this class matches.
        /// </summary>
        public static bool IsWindow_AdobeAcrobatReader(string windowClass)
        {
            return windowClass.Equals("AcrobatSDIWindow", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The exact class test comes first, and &amp;&amp; short-circuits, so the process path is
        /// fetched only for windows whose class has already matched. Most predicates below follow
        /// this class-then-path shape.
        /// </summary>
        public static bool IsWindow_AsSimpleAsPhotoshop(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.Equals("", StringComparison.OrdinalIgnoreCase)) && (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)));
        }

        public static bool IsWindow_Avast(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.Equals("", StringComparison.OrdinalIgnoreCase)) && (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// A prefix test, so any class beginning with Qt5QWindowIcon passes. The path must then end
        /// with \Bluebeam Revu.exe, and the leading backslash ties the match to the whole file
        /// name.
        /// </summary>
        public static bool IsWindow_Bluebeam(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.StartsWith("Qt5QWindowIcon", StringComparison.OrdinalIgnoreCase) && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith(@"\Bluebeam Revu.exe", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A class-only test. GetWindowID maps a match to the CitrixZenApp ID.
        /// </summary>
        public static bool IsWindow_GoToMeeting(string windowClass)
        {
            return windowClass.Equals("TrustedToolbarClassX", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Either of two exact classes, PuTTY or mIRC, yields the shared Console ID. There is no
        /// path check, so the owning process does not matter.
        /// </summary>
        public static bool IsWindow_Console(string windowClass)
        {
            return windowClass.Equals("PuTTY", StringComparison.OrdinalIgnoreCase) || windowClass.Equals("mIRC", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsWindow_EAOrigin(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.Equals("", StringComparison.OrdinalIgnoreCase)) && (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// A class prefix plus any of three path suffixes tried in turn. Only the first
        /// Get_ModuleFileName call can query the process; the later ones reuse processPath once it
        /// holds non-empty text.
        /// </summary>
        public static bool IsWindow_ElectaLiveMeeting(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.StartsWith("", StringComparison.OrdinalIgnoreCase)
                && (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)
                || Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)
                || Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Three tests in order of cost: class prefix, then path suffix \eM Client.exe, then the
        /// WS_MAXIMIZEBOX__TABSTOP style bit. The style is read only when the first two pass and
        /// windowStyle still holds the not-yet-read value.
        /// </summary>
        public static bool IsWindow_eMClient(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath, ref ElvoRio.BFPublicEnums.BFWindowStyle windowStyle)
        {
            return (windowClass.StartsWith("eMClient sizable window", StringComparison.OrdinalIgnoreCase)
                && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith(@"\eM Client.exe", StringComparison.OrdinalIgnoreCase)
                && Get_WindowStyleIfNull(windowHandle, ref windowStyle).HasBit(ElvoRio.BFPublicEnums.BFWindowStyle.WS_MAXIMIZEBOX__TABSTOP));
        }

        /// <summary>
        /// The same class-and-path shape, written with the EqualsAny and EndsWithAny helpers: class
        /// Qt5152QWindowIcon and a path ending with \EpicGamesLauncher.exe.
        /// </summary>
        public static bool IsWindow_EpicLauncher(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.EqualsAny("Qt5152QWindowIcon") && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWithAny(@"\EpicGamesLauncher.exe"));
        }

        /// <summary>
        /// Exact class classFoxitPhantom. Both Foxit tests use Equals rather than StartsWith, so a
        /// window can satisfy at most one of them.
        /// </summary>
        public static bool IsWindow_FoxitPhantomPDF(string windowClass)
        {
            return windowClass.Equals("classFoxitPhantom", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Exact match on classFoxit. A classFoxitPhantom window fails here because the whole
        /// string must be equal.
        /// </summary>
        public static bool IsWindow_FoxitReader(string windowClass)
        {
            return windowClass.Equals("classFoxit", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The prefix Chrome_WidgetWin_ accepts any class that continues after it. The path may end
        /// with \chrome.exe or either of two other suffixes, each checked against the cached
        /// processPath.
        /// </summary>
        public static bool IsWindow_GoogleChrome(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.StartsWith("Chrome_WidgetWin_", StringComparison.OrdinalIgnoreCase))
                && (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith(@"\chrome.exe", StringComparison.OrdinalIgnoreCase)
                || Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)
                || Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Uses the single-argument EqualsAny and EndsWithAny helpers: class CrypticGatekeeper and
        /// a path ending with \hamachi-2-ui.exe.
        /// </summary>
        public static bool IsWindow_Hamachi(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.EqualsAny("CrypticGatekeeper") && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWithAny(@"\hamachi-2-ui.exe"));
        }

        /// <summary>
        /// Class IEFrame owned by a process whose path ends with \iexplore.exe.
        /// </summary>
        public static bool IsWindow_InternetExplorer(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.EqualsAny("IEFrame") && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWithAny(@"\iexplore.exe"));
        }

        /// <summary>
        /// Either of two exact classes, a path suffix and the WS_THICKFRAME__SIZEBOX style bit must
        /// all hold. The style is checked last, so it is fetched only when class and path have
        /// matched.
        /// </summary>
        public static bool IsWindow_iTunes(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath, ref ElvoRio.BFPublicEnums.BFWindowStyle windowStyle)
        {
            return (((windowClass.Equals("", StringComparison.OrdinalIgnoreCase)) || (windowClass.Equals("", StringComparison.OrdinalIgnoreCase)))
                && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)
                && Get_WindowStyleIfNull(windowHandle, ref windowStyle).HasBit(ElvoRio.BFPublicEnums.BFWindowStyle.WS_THICKFRAME__SIZEBOX));
        }

        /// <summary>
        /// A class-only test; the process path is not consulted.
        /// </summary>
        public static bool IsWindow_MinTTY(string windowClass)
        {
            return windowClass.EqualsAny("mintty");
        }

        /// <summary>
        /// Unlike its neighbours, it takes windowClass by ref and resolves it through
        /// Get_WindowClass. A null or empty class is read from the handle here and handed back to
        /// the caller. The path must then end with \firefox.exe.
        /// </summary>
        public static bool IsWindow_MozillaFirefox(zIfU.BFData bfData, nint windowHandle, ref string windowClass, ref string processPath)
        {
            return (Get_WindowClass(windowHandle, ref windowClass).EqualsAny("MozillaWindowClass") && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWithAny(@"\firefox.exe"));
        }

        /// <summary>
        /// Shares the MozillaWindowClass class with the Firefox test, so only the path suffix tells
        /// the two apart. GetWindowID reaches this test only after the Firefox test has failed.
        /// </summary>
        public static bool IsWindow_MozillaThunderbird(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.EqualsAny("MozillaWindowClass") && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWithAny(""));
        }

        public static bool IsWindow_MicrosoftOfficeCommunicator(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.Equals("", StringComparison.OrdinalIgnoreCase)) && (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Checks for Office version number 15 by delegating to IsWindow_MicrosoftOffice_Ex with
        /// the caller's checkWindowStyle flag. GetWindowID passes true.
        /// </summary>
        public static bool IsWindow_MicrosoftOffice2013(zIfU.BFData bfData, nint windowHandle, bool checkWindowStyle, ref string processPath, ref ElvoRio.BFPublicEnums.BFWindowStyle windowStyle)
        {
            return IsWindow_MicrosoftOffice_Ex(bfData, windowHandle, 15, checkWindowStyle, ref processPath, ref windowStyle);
        }

        /// <summary>
        /// Checks for Office version number 16 under the same rules as the 2013 wrapper.
        /// GetWindowID tries it only after the 2013 test has failed.
        /// </summary>
        public static bool IsWindow_MicrosoftOffice2016(zIfU.BFData bfData, nint windowHandle, bool checkWindowStyle, ref string processPath, ref ElvoRio.BFPublicEnums.BFWindowStyle windowStyle)
        {
            return IsWindow_MicrosoftOffice_Ex(bfData, windowHandle, 16, checkWindowStyle, ref processPath, ref windowStyle);
        }

        /// <summary>
        /// Needs no window class. The path must end with one of seven suffixes built around the
        /// converted version number; for 15, one suffix is \Microsoft Office\Office, then the
        /// converted 15, then \OUTLOOK.EXE. When checkWindowStyle is set, the window must also pass
        /// the frame-style mask and must not report WS_CHILD__CHILDWINDOW.
        /// </summary>
        private static bool IsWindow_MicrosoftOffice_Ex(zIfU.BFData bfData, nint windowHandle, int officeVersion, bool checkWindowStyle, ref string processPath, ref ElvoRio.BFPublicEnums.BFWindowStyle windowStyle)
        {
            // Each alternative rebuilds its suffix string and calls Get_ModuleFileName. Only the
            // first call can query the process; the rest compare against the stored processPath.
            if (
                        Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith(@"\Microsoft Office\Office" + StringEx.ConvertFromIntIfAny(officeVersion) + @"\OUTLOOK.EXE", StringComparison.OrdinalIgnoreCase)
                        ||
                        Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith(@"Microsoft Office\Office" + StringEx.ConvertFromIntIfAny(officeVersion) + @"\WINWORD.EXE", StringComparison.OrdinalIgnoreCase)
                        ||
                        Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith(@"Microsoft Office\Office" + StringEx.ConvertFromIntIfAny(officeVersion) + @"\POWERPNT.EXE", StringComparison.OrdinalIgnoreCase)
                        ||
                        Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("" + StringEx.ConvertFromIntIfAny(officeVersion) + "", StringComparison.OrdinalIgnoreCase)
                        ||
                        Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("" + StringEx.ConvertFromIntIfAny(officeVersion) + "", StringComparison.OrdinalIgnoreCase)
                        ||
                        Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("" + StringEx.ConvertFromIntIfAny(officeVersion) + "", StringComparison.OrdinalIgnoreCase)
                        ||
                        Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("" + StringEx.ConvertFromIntIfAny(officeVersion) + "", StringComparison.OrdinalIgnoreCase)
                    )
            {
                // With checkWindowStyle false, a path match alone is enough, so any window of a
                // matching process counts, including dialogs and child windows.
                if (!checkWindowStyle)
                    return true;

                // The six frame flags are joined into one mask and passed to HasBit. A window that
                // fails this test is rejected before the child-window check runs.
                if (!Get_WindowStyleIfNull(windowHandle, ref windowStyle).HasBit
                            (
                                ElvoRio.BFPublicEnums.BFWindowStyle.WS_MAXIMIZEBOX__TABSTOP | ElvoRio.BFPublicEnums.BFWindowStyle.WS_MINIMIZEBOX__GROUP |
                                ElvoRio.BFPublicEnums.BFWindowStyle.WS_THICKFRAME__SIZEBOX | ElvoRio.BFPublicEnums.BFWindowStyle.WS_SYSMENU | ElvoRio.BFPublicEnums.BFWindowStyle.WS_DLGFRAME | ElvoRio.BFPublicEnums.BFWindowStyle.WS_BORDER
                            ))
                    return false;

                // The second Get_WindowStyleIfNull call returns the style the first one stored in
                // windowStyle, so no new query is made unless that style equals the not-yet-read
                // value.
                return !Get_WindowStyleIfNull(windowHandle, ref windowStyle).HasBit(ElvoRio.BFPublicEnums.BFWindowStyle.WS_CHILD__CHILDWINDOW);
            }

            return false;
        }

        /// <summary>
        /// Accepts the exact class OperaWindowClass or a prefix alternative. The path suffix
        /// Opera.exe has no backslash before it, so any file name ending in those letters passes.
        /// </summary>
        public static bool IsWindow_Opera(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.Equals("OperaWindowClass", StringComparison.OrdinalIgnoreCase) || windowClass.StartsWith("", StringComparison.OrdinalIgnoreCase)) && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith(@"Opera.exe", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Exact class AMInput MainWindow owned by a process whose path ends with \pspcanman.exe.
        /// </summary>
        public static bool IsWindow_PaperPort(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.Equals("AMInput MainWindow", StringComparison.OrdinalIgnoreCase) && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith(@"\pspcanman.exe", StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsWindow_Rdio(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.StartsWith("", StringComparison.OrdinalIgnoreCase) && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Any of four exact classes plus one path suffix. All class alternatives are tried before
        /// the path is read, and the path is read only if one of them matched.
        /// </summary>
        public static bool IsWindow_Skype_VSSkype(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath, ref ElvoRio.BFPublicEnums.BFWindowStyle windowStyle)
        {
            return ((windowClass.Equals("", StringComparison.OrdinalIgnoreCase)
                || windowClass.Equals("", StringComparison.OrdinalIgnoreCase)
                || windowClass.Equals("", StringComparison.OrdinalIgnoreCase)
                || windowClass.Equals("", StringComparison.OrdinalIgnoreCase))
                && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// One exact class and two alternative path suffixes. The second suffix is checked against
        /// the same stored path.
        /// </summary>
        public static bool IsWindow_SmartDraw(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.Equals("", StringComparison.OrdinalIgnoreCase)
                && (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)
                || Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Decided by class and style only, with no process path. A class match that carries
        /// WS_MAXIMIZEBOX__TABSTOP counts as the main window.
        /// </summary>
        public static bool IsWindow_Spotify(nint windowHandle, string windowClass, ref ElvoRio.BFPublicEnums.BFWindowStyle windowStyle)
        {
            return (windowClass.Equals("", StringComparison.OrdinalIgnoreCase) && Get_WindowStyleIfNull(windowHandle, ref windowStyle).HasBit(ElvoRio.BFPublicEnums.BFWindowStyle.WS_MAXIMIZEBOX__TABSTOP));
        }

        /// <summary>
        /// The same class test as IsWindow_Spotify with the style test negated. Since GetWindowID
        /// tries the main test first, a window of that class ends up as main or child depending on
        /// that single bit.
        /// </summary>
        public static bool IsWindow_SpotifyChild(nint windowHandle, string windowClass, ref ElvoRio.BFPublicEnums.BFWindowStyle windowStyle)
        {
            return (windowClass.Equals("", StringComparison.OrdinalIgnoreCase) && !Get_WindowStyleIfNull(windowHandle, ref windowStyle).HasBit(ElvoRio.BFPublicEnums.BFWindowStyle.WS_MAXIMIZEBOX__TABSTOP));
        }

        /// <summary>
        /// Two class-and-path pairs, either of which is enough. Each pair reads the path only when
        /// its own class test has passed.
        /// </summary>
        public static bool IsWindow_TeamViewer(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.Equals("", StringComparison.OrdinalIgnoreCase) && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase))
                || (windowClass.Equals("", StringComparison.OrdinalIgnoreCase) && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)));
        }

        public static bool IsWindow_Trillian(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.StartsWith("", StringComparison.OrdinalIgnoreCase) && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsWindow_VLCMediaPlayer(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.Equals("", StringComparison.OrdinalIgnoreCase) && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A class-only test with no process check.
        /// </summary>
        public static bool IsWindow_VMwarePlayer(string windowClass)
        {
            return windowClass.Equals("", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Any of five exact classes. The path is then tested through EndsWithAny rather than
        /// EndsWith.
        /// </summary>
        public static bool IsWindow_WinAmp(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.Equals("", StringComparison.OrdinalIgnoreCase)
                || windowClass.Equals("", StringComparison.OrdinalIgnoreCase)
                || windowClass.Equals("", StringComparison.OrdinalIgnoreCase)
                || windowClass.Equals("", StringComparison.OrdinalIgnoreCase)
                || windowClass.Equals("", StringComparison.OrdinalIgnoreCase))
                && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWithAny(""));
        }

        /// <summary>
        /// Either CabinetWClass or ExploreWClass, owned by a process whose path ends with
        /// \explorer.exe.
        /// </summary>
        public static bool IsWindow_Explorer(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.EqualsAny("CabinetWClass") || windowClass.EqualsAny("ExploreWClass")) && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWithAny(@"\explorer.exe"));
        }

        public static bool IsWindow_WindowsLiveMessenger(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.Equals("", StringComparison.OrdinalIgnoreCase)
                || windowClass.Equals("", StringComparison.OrdinalIgnoreCase)
                || windowClass.Equals("", StringComparison.OrdinalIgnoreCase))
                && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsWindow_WindowsMediaPlayer(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.Equals("", StringComparison.OrdinalIgnoreCase) && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsWindow_Zune(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.EqualsAny("") && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWithAny(""));
        }

        /// <summary>
        /// The class must equal Photoshop and the path must end with \Photoshop.exe. After that, a
        /// requiredMajorVersion of 0 accepts any version, while any other value must equal the file
        /// major version stored in fileMajorVersion. That version is read only after the class test
        /// passes.
        /// </summary>
        public static bool IsWindow_AdobePhotoshop(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath, ref int fileMajorVersion, int requiredMajorVersion)
        {
            // Reset to 0 on every call, so the cache test in Get_ProcessMainFileName_WithCache can
            // succeed only through fileMajorVersion being above 0. The minor version read here is
            // discarded on return.
            int fileMinorVersion = 0;
            return ((windowClass.Equals("Photoshop", StringComparison.OrdinalIgnoreCase))
                && (Get_ProcessMainFileName_WithCache(bfData, windowHandle, ref processPath, ref fileMajorVersion, ref fileMinorVersion).EndsWith(@"\Photoshop.exe", StringComparison.OrdinalIgnoreCase))
                && (requiredMajorVersion == 0 || fileMajorVersion == requiredMajorVersion));
        }

        private static bool IsWindow_AdobeDreamweaver(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.Equals("", StringComparison.OrdinalIgnoreCase)) && (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Exact class SWT_Window0 together with the given path suffix; both must hold.
        /// </summary>
        private static bool IsWindow_AdobeFireworks(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.Equals("SWT_Window0", StringComparison.OrdinalIgnoreCase)) && (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith(@"Adobe Fireworks.app/Contents/MacOS/Fireworks", StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Exact class IllustratorUI owned by a process whose path ends with \Adobe
        /// Illustrator.exe.
        /// </summary>
        private static bool IsWindow_AdobeIllustrator(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.Equals("IllustratorUI", StringComparison.OrdinalIgnoreCase)) && (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith(@"\Adobe Illustrator.exe", StringComparison.OrdinalIgnoreCase)));
        }

        private static bool IsWindow_AdobeInDesign(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return ((windowClass.Equals("", StringComparison.OrdinalIgnoreCase)) && (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWith("", StringComparison.OrdinalIgnoreCase)));
        }

        private static bool IsWindow_Wacup(zIfU.BFData bfData, nint windowHandle, string windowClass, ref string processPath)
        {
            return (windowClass.Equals("", StringComparison.OrdinalIgnoreCase) && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWithAny(""));
        }

        /// <summary>
        /// Starts class and path as empty strings, so each is fetched from the handle when first
        /// needed and dropped after the call.
        /// </summary>
        public static bool IsWindow_Questrade(zIfU.BFData bfData, nint windowHandle)
        {
            string tempStr1 = "", tempStr2 = "";
            return IsWindow_Questrade(bfData, windowHandle, ref tempStr1, ref tempStr2);
        }

        /// <summary>
        /// Takes processPath before windowClass, the reverse of the chain predicates' order. Either
        /// of two classes qualifies, then either of two executable suffixes. The second
        /// Get_WindowClass and Get_ModuleFileName calls return the values the first ones stored.
        /// </summary>
        public static bool IsWindow_Questrade(zIfU.BFData bfData, nint windowHandle, ref string processPath, ref string windowClass)
        {
            try
            {
                // Chrome_WidgetWin_1 is also a class used by other applications, so the executable
                // suffix test below is what separates a Questrade window from them.
                if (Get_WindowClass(windowHandle, ref windowClass).EqualsAny("TQT620MainWindow")
                    || Get_WindowClass(windowHandle, ref windowClass).EqualsAny("Chrome_WidgetWin_1"))
                {
                    if (Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWithAny(@"\QTTBootstrapper.exe")
                        || Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWithAny(@"\QuestradeTrader.exe"))
                        return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Any exception is logged under this method's name and reported as no match.
                Constants.gInterface.LogException("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "CAT_EnchancedAppData_Generic", "IsWindow_Questrade");
                return false;
            }
        }

        /// <summary>
        /// Runs the full Teams test with empty class and path and the not-yet-read style, so all
        /// three are looked up as needed and then thrown away.
        /// </summary>
        public static bool IsWindow_MicrosoftTeamsMainWindow(zIfU.BFData bfData, nint windowHandle)
        {
            string tempStr1 = "", tempStr2 = "";
            ElvoRio.BFPublicEnums.BFWindowStyle tempStyle = ElvoRio.BFPublicEnums.BFWindowStyle.NULL__WS_OVERLAPPED__TILED;
            return IsWindow_MicrosoftTeamsMainWindow(bfData, windowHandle, ref tempStr1, ref tempStr2, ref tempStyle);
        }

        /// <summary>
        /// Four conditions in order of cost: class TeamsWebView, a path ending with \Teams.exe, the
        /// WS_MAXIMIZEBOX__TABSTOP style bit, and finally a title not equal to "Microsoft Teams
        /// meeting". The title is fetched only when the first three hold, and it is not cached.
        /// </summary>
        public static bool IsWindow_MicrosoftTeamsMainWindow(zIfU.BFData bfData, nint windowHandle, ref string processPath, ref string windowClass, ref ElvoRio.BFPublicEnums.BFWindowStyle windowStyle)
        {
            try
            {
                return Get_WindowClass(windowHandle, ref windowClass).EqualsAny("TeamsWebView")
                    && Get_ModuleFileName(bfData, windowHandle, ref processPath).EndsWithAny(@"\Teams.exe")
                    && Get_WindowStyleIfNull(windowHandle, ref windowStyle).HasBit(ElvoRio.BFPublicEnums.BFWindowStyle.WS_MAXIMIZEBOX__TABSTOP)
                    && !HIo5.gIoh.Get_WindowTitle(bfData, windowHandle, false).EqualsAny("Microsoft Teams meeting")
                    ;
            }
            catch (Exception exception)
            {
                Constants.gInterface.LogException("", exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "CAT_EnchancedAppData_Generic", "IsWindow_MicrosoftTeamsMainWindow");
                return false;
            }
        }

        /// <summary>
        /// Resolves path and class through the caching helpers, then hands them to the string
        /// overload. Both arguments are evaluated before the call, so both lookups happen even when
        /// the process test would fail.
        /// </summary>
        public static bool IsWindow_Steam(zIfU.BFData bfData, nint windowHandle, ref string processPath, ref string windowClass)
        {
            try
            {
                return IsWindow_Steam(Get_ModuleFileName(bfData, windowHandle, ref processPath), Get_WindowClass(windowHandle, ref windowClass));
            }
            catch (Exception exception)
            {
                Constants.gInterface.LogException("", exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "CAT_EnchancedAppData_Generic", "IsWindow_Steam");
                return false;
            }
        }

        /// <summary>
        /// The process test runs first, and the class must then equal SDL_app. Any exception from
        /// either test is logged and treated as no match.
        /// </summary>
        public static bool IsWindow_Steam(string processPath, string windowClass)
        {
            try
            {
                return IsProcess_Steam(processPath) && windowClass.EqualsAny("SDL_app");
            }
            catch (Exception exception)
            {
                Constants.gInterface.LogException("", exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "CAT_EnchancedAppData_Generic", "IsWindow_Steam");
                return false;
            }
        }

        /// <summary>
        /// Accepts a path ending with any of three suffixes, Steam.exe and SteamUI.exe among them.
        /// Exceptions are logged under CAT_Misc_Platform, unlike the other methods here, and yield
        /// false.
        /// </summary>
        public static bool IsProcess_Steam(string processPath)
        {
            try
            {
                return processPath.EndsWithAny("Steam.exe")
                    || processPath.EndsWithAny("SteamUI.exe")
                    || processPath.EndsWithAny("");
            }
            catch (Exception exception)
            {
                Constants.gInterface.LogException("", exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "CAT_Misc_Platform", "IsProcess_Steam");
                return false;
            }
        }

        /// <summary>
        /// NULL__WS_OVERLAPPED__TILED marks a style as not yet read. Any other value is returned as
        /// cached; otherwise the style is read from the handle and stored back. A window whose real
        /// style equals the marker is read again on every call, because the stored value still
        /// looks unread.
        /// </summary>
        public static ElvoRio.BFPublicEnums.BFWindowStyle Get_WindowStyleIfNull(nint windowHandle, ref ElvoRio.BFPublicEnums.BFWindowStyle windowStyle)
        {
            if (windowStyle != ElvoRio.BFPublicEnums.BFWindowStyle.NULL__WS_OVERLAPPED__TILED)
                return windowStyle;
            windowStyle = FIb3.VIb5.Get_WindowStyle(windowHandle);
            return windowStyle;
        }

        /// <summary>
        /// A lazy path cache. A non-empty processPath is returned untouched; null or empty triggers
        /// GetProcessMainFileName(windowHandle, 0), and the result is stored in processPath. If
        /// that lookup itself returns empty text, the next call queries again.
        /// </summary>
        public static string Get_ModuleFileName(zIfU.BFData bfData, nint windowHandle, ref string processPath)
        {
            if (processPath != null)
            {
                if (processPath.Length > 0)
                    return processPath;
            }
            processPath = bfData.wIsi().GetProcessMainFileName(windowHandle, 0);
            return processPath;
        }

        /// <summary>
        /// Works like Get_ModuleFileName but also fills the file version, and trusts a cached path
        /// only when a version was read as well (major or minor above 0). Example: path set with
        /// versions 0 and 0 leads to both being read again; path set with major 13 is returned
        /// without any query.
        /// </summary>
        public static string Get_ProcessMainFileName_WithCache(zIfU.BFData bfData, nint windowHandle, ref string processPath, ref int majorVersion, ref int minorVersion)
        {
            if (processPath != null)
            {
                if (processPath.Length > 0)
                {
                    if (majorVersion > 0 || minorVersion > 0)
                        return processPath;
                }
            }
            // The process id comes from the same lookup as the path, so the version read next
            // belongs to the process that owns this window.
            processPath = bfData.wIsi().GetProcessMainFileName(windowHandle, out uint processID, 0);
            (majorVersion, minorVersion) = bfData.wIsi().GetProcessFileVersion(processID);
            return processPath;
        }

        /// <summary>
        /// The same lazy pattern for the class name: a non-empty windowClass is returned as is,
        /// otherwise it is read from the handle and stored for later callers.
        /// </summary>
        public static string Get_WindowClass(nint windowHandle, ref string windowClass)
        {
            if (windowClass != null)
            {
                if (windowClass.Length > 0)
                    return windowClass;
            }
            windowClass = HIo5.gIoh.Get_WindowClass(windowHandle);
            return windowClass;
        }
    }
}
