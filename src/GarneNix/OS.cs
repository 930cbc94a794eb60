using System;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using System.Globalization;
using System.Threading;
using System.Runtime.InteropServices;

namespace GarneNix
{
    public abstract class OS
    {
        private static decimal cachedWindowsBuildVersionParts = decimal.Zero;
        private static BFOSVersionEnum cachedWindowsVersion;

        #region WINDOWS VERSION
        #region "is windows since this"

        /// <summary>
        /// Any value at or below zero stands for "use this machine", so callers can pass the
        /// default and get the cached build. Explicit values are compared as they are, which lets a
        /// build read elsewhere be tested without touching the cache.
        /// </summary>
        private static bool IsBuildAtLeast(decimal a, decimal b)
        {
            // This replacement also triggers the first registry read and caching when nothing has
            // been cached yet.
            if (a <= decimal.Zero)
                a = GetWindowsBuildVersionParts();

            return a >= b;
        }

        /// <summary>
        /// This is the exact-match counterpart of IsBuildAtLeast, with the same zero-or-negative
        /// fallback to the current machine.
        /// </summary>
        private static bool IsBuildEqualTo(decimal a, decimal b)
        {
            if (a <= decimal.Zero)
                a = GetWindowsBuildVersionParts();

            // Only the build part is compared, so 19042.0 and 19042.1 both match 19042 whatever
            // the revision is.
            return decimal.Truncate(a) == decimal.Truncate(b);
        }

        /// <summary>
        /// Gets a value indicating if this is Windows 10 v22H2.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is not windows 10 22H2 or windows 11
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <returns></returns>
        public static bool IsWindows10_22H2_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (19045.2846m));

        /// <summary>
        /// Gets a value indicating if this is Windows 10 v22H1.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is not windows 10 22H1or higher, including windows 11
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <returns></returns>
        public static bool IsWindows10_22H1_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (19045m));

        /// <summary>
        /// Gets a value indicating if this is Windows 10 v21H2.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is not windows 10 21H2 or higher, including windows 11
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_21H2_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (19044m));

        /// <summary>
        /// Gets a value indicating if this is Windows 10 v21H1.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is not windows 10 21H1 or higher, including windows 11
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_21H1_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (19043m));

        /// <summary>
        /// Gets a value indicating if this is Windows 10 20H2.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is not exactly windows 10 v20H2
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_20H2(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildEqualTo(windowsBuildVersionParts, (19042m));

        /// <summary>
        /// Gets a value indicating if this is Windows 10 20H2 or higher.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is not windows 10 v2009 or higher, including windows 11
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_20H2_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (19042m));

        /// <summary>
        /// Gets a value indicating if this is Windows 10 v2004.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is not windows 10 v2004 or higher, including windows 11
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_2004_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (19041m));

        /// <summary>
        /// Gets a value indicating if this is Windows 10 v1909 or higher.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is not windows 10 v1909 or higher, including windows 11
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_1909_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (18363m));

        /// <summary>
        /// Gets a value indicating if this is Windows 10 v1903 or higher.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is not windows 10 v1903 or higher, including windows 11
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_1903_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (18362m));

        /// <summary>
        /// Gets a value indicating if this is Windows 10 v1809 or higher.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is not windows 10 v1809 or higher, including windows 11
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_1809_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (17763m));

        /// <summary>
        /// True for Windows 10 v1803 or higher.
        /// False for Windows 10 v1709 or lower
        /// or if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_1803_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (17134m));

        /// <summary>
        /// True for Windows 10 v1709 or higher.
        /// False for Windows 10 v1703 or lower
        /// or if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_1709_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (16299m));

        /// <summary>
        /// True for Windows 10 v1703 or higher.
        /// False for Windows 10 v1607 or lower
        /// or if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_1703_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (15063m));

        /// <summary>
        /// True for Windows 10 v1607 or higher.
        /// False for Windows 10 v1511 or lower
        /// or if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_1607_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (14393m));

        /// <summary>
        /// True for Windows 10 v1511 or higher.
        /// False for Windows 10 v1507 or lower
        /// or if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_1511_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (10586m));

        /// <summary>
        /// True for Windows 10 v1507 RTM (build 10240) or higher.
        /// False for Windows 8.1 and lower
        /// or if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows10_1507_RTM_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (10240m));

        /// <summary>
        /// Gets a value indicating if this is Windows 11 24H2 or higher.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is windows 11 23H2 or lower
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows11_24H2_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (26100m));

        /// <summary>
        /// Gets a value indicating if this is Windows 11 23H2 or higher.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is windows 11 22H2 or lower
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows11_23H2_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (22631m));

        /// <summary>
        /// Gets a value indicating if this is Windows 11 22H2 or Higher with the update to the taskbar with the search bar.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is an earlier windows 11 22H2 build or lower
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows11_22H2TaskbarUpdate_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (22621.1344m));

        /// <summary>
        /// Gets a value indicating if this is Windows 11 22H2 or higher.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is windows 11 22H1 or lower
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows11_22H2_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (22621m));

        /// <summary>
        /// Gets a value indicating if this is Windows 11 22H1 or higher.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is windows 11 21H2 or lower
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows11_22H1_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (22001m));

        /// <summary>
        /// Gets a value indicating if this is Windows 11 v21H2 RTM or higher.
        /// Use the parts of a windows build version found in GarneNix.OS.GetWindowsBuildVersionParts().
        /// Returns false if it is windows 10 or lower
        /// and also false if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindows11_21H2_RTM_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (22000m));

        /// <summary>
        /// True for Windows 7 SP1 (build 7601) or higher.
        /// False for Windows 7 (build 7600) and lower
        /// or if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        private static bool IsWindows7_SP1_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (7601m));

        /// <summary>
        /// True for Windows 7 v7 (build 7600) or higher.
        /// False for Windows Vista (build 6002) and lower
        /// or if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        private static bool IsWindows7_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (7600m));

        /// <summary>
        /// True for Windows 8.1 (build 9600) or higher.
        /// False for Windows 8 (build 9200) and lower
        /// or if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        private static bool IsWindows8_1_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (9600m));

        /// <summary>
        /// True for Windows 8 v8 (build 9200) RTM or higher.
        /// False for Windows 7 and lower
        /// or if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        private static bool IsWindows8_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (9200m));

        /// <summary>
        /// True for any Windows Vista SP2 (build 6002) or higher.
        /// False for any Windows XP or Windows Server 2003 (build 2600) and lower
        /// or if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        public static bool IsWindowsVista_SP2_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (6002m));

        /// <summary>
        /// True for Windows XP or Windows Server 2003 (build 2600) or higher.
        /// False for Windows 2000 and lower
        /// or if there are any errors getting the windows version.
        /// </summary>
        /// <param name="windowsBuildVersionParts"></param>
        /// <returns></returns>
        private static bool IsWindowsXP_OrHigher(decimal windowsBuildVersionParts = decimal.Zero) => IsBuildAtLeast(windowsBuildVersionParts, (2600m));

        /// <summary>
        /// Logs the detected windows version.
        /// </summary>
        static OS()
        {
            // The static constructor runs before any other static member of OS is first used. This
            // line therefore fills both caches before any caller can read GetWindowsVersion, and
            // line 311 relies on that order to log a filled value.
            dITI.wITl.VITc("Windows Build Version: " + wOB.SOs.dOK(GetWindowsBuildVersionParts(), null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            // Reading the property here runs its own check and logging once during type
            // initialisation.
            dITI.wITl.VITc("IsProductSupportedOnThisVersionOfWindows: " + GarneNix.Booleans.BoolExtensions.eKQ(IsProductSupportedOnThisVersionOfWindows), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            dITI.wITl.VITc("Windows version found: " + GetWindowsVersion().ToString(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
        }

        /// <summary>
        /// Gets a value indicating if this application is compatible on this
        /// OS, or if we need to bail out early on application startup.
        /// </summary>
        public static bool IsProductSupportedOnThisVersionOfWindows
        {
            // The answer uses the current machine's cached build through the parameterless
            // threshold call.
            get
            {
                try
                {
                    // The minimum is build 14393. Any build below it, including every pre-Windows
                    // 10 build, reports unsupported.
                    return IsWindows10_1607_OrHigher();
                }
                catch (Exception ex)
                {
                    // On an error, we just return true and let the app continue
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                    // Startup is never blocked by a failure in the version check itself. Only a
                    // successful comparison below the threshold yields false.
                    return true;
                }
            }
        }
        #endregion

        #region get windows version
        /// <summary>
        /// The build is packed into one decimal as "build.revision", so a single numeric comparison
        /// covers both. For example, build 19045 with revision 3803 becomes 19045.3803, which
        /// passes the 19045.2846 threshold, while 19045.2000 does not.
        /// </summary>
        public static decimal GetWindowsBuildVersionParts()
        {
            // Zero doubles as the "not yet read" marker. Any read that leaves the value at zero is
            // retried on the next call instead of being cached.
            if (cachedWindowsBuildVersionParts == decimal.Zero)
            {
                // eg version 10.0.11111.2222
                Version windowsBuildVersion = G9H.L9r.tRj(GetWindowsBuildVersion());
                // eg 11111.2222
                cachedWindowsBuildVersionParts = G9H.L9r.e9m(o5T.t5X.e52(windowsBuildVersion.Build, null) + "." + windowsBuildVersion.Revision.ToString("D4", CultureInfo.InvariantCulture));
                // The enum cache is only ever written here, from the same decimal, so the two
                // caches always describe the same build.
                SetWindowsVersion(GetWindowsVersionDONOTUSE(cachedWindowsBuildVersionParts));
            }

            // Once set, the value is returned for the rest of the process, so an upgrade made
            // while running is not seen.
            return cachedWindowsBuildVersionParts;
        }

        /// <summary>
        /// Gets the OS Version Serial (6.0, 6.1, 10.0)
        /// which can accurately distinguish between Windows 7 and Windows Server 2008.
        /// 
        /// Don't use this one in 2025 if you are just trying to know if some new features should be used
        /// because some people might have upgraded their OS since you loaded GarneNix package. Instead do:
        /// 
        ///   if (OS.GetWindowsVersion() == BFOSVersionEnum.Win11) ⇦ but this is the WRONG WAY
        ///   
        ///   *Instead do it this way:
        ///   if (OS.IsWindows11_22H1_OrHigher()) ⇦ correct way
        /// </summary>
        /// <returns></returns>
        public static BFOSVersionEnum GetWindowsVersion() => cachedWindowsVersion;

        /// <summary>GetWindowsVersion under the name ElvoRio.BFFunctions (through OSVersionHelpers, global.cs) calls.</summary>
        public static BFOSVersionEnum GetOSVersionHighLevel() => GetWindowsVersion();

        /// <summary>
        /// Sets the cached OS Version Serial.
        /// </summary>
        /// <returns></returns>
        private static void SetWindowsVersion(BFOSVersionEnum a) => cachedWindowsVersion = a;

        /// <summary>
        /// Returns if this build of windows is windows 11
        /// </summary>
        /// <returns></returns>
        public static bool IsWindows11()
        {
            // Any build that passes the Windows 11 threshold (22000) also passes 14393, so the
            // result is the same as the inner check alone.
            if (IsWindows10_1607_OrHigher())
                if (IsWindows11_21H2_RTM_OrHigher())
                    return true;
            // The result is false for every build below 22000, including when the build could not
            // be read.
            return false;
        }

        /// <summary>
        /// This is true only when the local licensing call succeeds and reports the genuine state.
        /// Every other outcome is logged and reported as false.
        /// </summary>
        public static bool IsWindowsActivated
        {
            get
            {
                try
                {
                    // The licensing query is made against the identifier parsed here. A malformed
                    // value throws inside the try and ends as false.
                    Guid slidGenuineConnectionObject = new(InH5.AnHh.KnQX(-848854757 ^ -1836571386 ^ BnLs.inLf.pn4Q.FnLq));

                    // The native return code is checked first, so a failed call stops here before
                    // the state value is looked at.
                    Melvorix.ExceptionHelper.RsC(BFNativeMethods.SLIsGenuineLocal(ref slidGenuineConnectionObject, out BFNativeEnums.SLIsGenuineLocalStateEnum licensingStatus, IntPtr.Zero), InH5.AnHh.KnQX(-230338834 ^ -1381307769 ^ BnLs.inLf.pn4Q.FnLq), ""); // SLGenuineState.SL_GEN_STATE_IS_GENUINE
                    // Any state other than genuine, including states that may still allow use, is
                    // treated as not activated. The state name is added to the logged message.
                    if (licensingStatus != BFNativeEnums.SLIsGenuineLocalStateEnum.SL_GEN_STATE_IS_GENUINE)
                        throw new Exception((InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 2145475232 ^ BnLs.inLf.pn4Q.RnLJ) + licensingStatus.ToString()));
                    // This is reached only when both the call succeeded and the state is genuine.
                    return true;
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                    // Errors and non-genuine states are indistinguishable to callers. Both return
                    // false, and only the log tells them apart.
                    return false;
                }
            }
        }

        /// <summary>
        /// The order matters here. Every Windows 11 build also passes the Windows 10 threshold of
        /// 10240, so the Windows 11 check must come first or Windows 11 would be reported as Win10.
        /// </summary>
        private static BFOSVersionEnum GetWindowsVersionDONOTUSE(decimal windowsBuildVersionParts)
        {
            try
            {
                if (IsWindows11_21H2_RTM_OrHigher(windowsBuildVersionParts))
                    return BFOSVersionEnum.Win11;
                if (IsWindows10_1507_RTM_OrHigher(windowsBuildVersionParts))
                    return BFOSVersionEnum.Win10;
                // Builds below 10240 fall through to this throw and end as BFOSVersionEnum.NULL
                // rather than a failure, so the static constructor still completes.
                throw new Exception("Unable to determine or support this version of windows from version build: " + wOB.SOs.dOK(windowsBuildVersionParts, null) + "; try upgrading to a supported Windows Version");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                // NULL is what gets cached for an unsupported or unreadable build, and
                // GetWindowsVersion returns it from then on.
                return BFOSVersionEnum.NULL;
            }
        }

        /// <summary>
        /// This overload names the current machine, using the cached build.
        /// </summary>
        public static string GetWindowsNameNice(bool includeBuildVersion)
            => GetWindowsNameNice(GetWindowsBuildVersionParts(), includeBuildVersion);

        /// <summary>
        /// Returns a human-readable string indicating the windows name,
        /// optionally followed by the build version.
        /// </summary>
        /// <param name="includeBuildVersion"></param>
        /// <returns></returns>
        public static string GetWindowsNameNice(decimal windowsBuildVersionParts, bool includeBuildVersion)
        {
            // The checks run from newest to oldest and the first match wins. Each one is an "at
            // least" test, so a new threshold must be inserted above every lower one, or an older
            // name will win. For example, 22631 passes the 22621 test and must be caught by the
            // 23H2 test before reaching it.
            try
            {
                string salesTitle;

                // An explicit build of zero or less is replaced by the current machine's build,
                // because every threshold call here passes it through IsBuildAtLeast.
                if (IsWindows11_24H2_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(-997252079 << 5 ^ -356156039 ^ BnLs.inLf.pn4Q.WnLy);
                else if (IsWindows11_23H2_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1029884238 ^ BnLs.inLf.pn4Q.LnL5);
                else if (IsWindows11_22H2_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(-1862942099 ^ -877641200 ^ BnLs.inLf.pn4Q.Yn4z);
                else if (IsWindows11_22H1_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(1114268477 << 6 ^ -1028001091 ^ BnLs.inLf.pn4Q.Xn4b);
                else if (IsWindows11_21H2_RTM_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(873860987 ^ 2049780073 ^ BnLs.inLf.pn4Q.TnWW);
                else if (IsWindows10_22H2_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(-335452966 ^ -1127122329 ^ BnLs.inLf.pn4Q.UnWX);
                else if (IsWindows10_22H1_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1576639515 ^ BnLs.inLf.pn4Q.FnWl);
                else if (IsWindows10_21H2_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(unchecked(-(1914406132)) ^ -694027593 ^ BnLs.inLf.pn4Q.Yn4z);
                else if (IsWindows10_21H1_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(-1160861851 << 1 ^ 1133817704 ^ BnLs.inLf.pn4Q.znWL);
                else if (IsWindows10_20H2_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(-364667116 >> 3 ^ -2101324778 ^ BnLs.inLf.pn4Q.UnLk);
                else if (IsWindows10_2004_OrHigher(windowsBuildVersionParts))      // 2020
                    salesTitle = InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -2119157927 ^ BnLs.inLf.pn4Q.Un4d);
                else if (IsWindows10_1909_OrHigher(windowsBuildVersionParts))      // 2019
                    salesTitle = InH5.AnHh.KnQX(-1491047622 ^ -1167244789 ^ BnLs.inLf.pn4Q.Ln4p);
                else if (IsWindows10_1903_OrHigher(windowsBuildVersionParts))      // 2019
                    salesTitle = InH5.AnHh.KnQX(994190425 << 6 ^ -1129940669 ^ BnLs.inLf.pn4Q.Pn4q);
                else if (IsWindows10_1809_OrHigher(windowsBuildVersionParts))      // 2018
                    salesTitle = InH5.AnHh.KnQX(1988732321 << 6 ^ -649554649 ^ BnLs.inLf.pn4Q.WnLy);
                else if (IsWindows10_1803_OrHigher(windowsBuildVersionParts))      // 2018
                    salesTitle = InH5.AnHh.KnQX(746894496 ^ 1363010589 ^ BnLs.inLf.pn4Q.Wn4G);
                else if (IsWindows10_1709_OrHigher(windowsBuildVersionParts))      // 2017
                    salesTitle = InH5.AnHh.KnQX(1641767670 ^ 822837191 ^ BnLs.inLf.pn4Q.UnWX);
                else if (IsWindows10_1703_OrHigher(windowsBuildVersionParts))      // 2017
                    salesTitle = InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -515276845 ^ BnLs.inLf.pn4Q.Tn48);
                else if (IsWindows10_1607_OrHigher(windowsBuildVersionParts))      // 2016
                    salesTitle = InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 1234417230 ^ BnLs.inLf.pn4Q.cn4i);
                else if (IsWindows10_1511_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(~-1914128872 ^ 715907075 ^ BnLs.inLf.pn4Q.XnLw);
                else if (IsWindows10_1507_RTM_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -839892628 ^ BnLs.inLf.pn4Q.LnL5); // 2015
                else if (IsWindows8_1_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(-276942087 ^ -548954303 ^ BnLs.inLf.pn4Q.Un4d);
                else if (IsWindows8_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(-653108458 ^ -1396898585 ^ BnLs.inLf.pn4Q.RnLJ);
                else if (IsWindows7_SP1_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(~-1843635351 ^ 1396378871 ^ BnLs.inLf.pn4Q.Sn4H);
                else if (IsWindows7_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(-1064210425 ^ -157772805 ^ BnLs.inLf.pn4Q.znWL);
                else if (IsWindowsVista_SP2_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(1447085603 ^ 737777606 ^ BnLs.inLf.pn4Q.Wn4G);
                else if (IsWindowsXP_OrHigher(windowsBuildVersionParts))
                    salesTitle = InH5.AnHh.KnQX(-1436410827 ^ -453389549 ^ BnLs.inLf.pn4Q.Qn4F);
                else
                    throw new Exception(InH5.AnHh.KnQX(-335452966 ^ -636976918 ^ BnLs.inLf.pn4Q.znWL) + wOB.SOs.dOK(windowsBuildVersionParts, null));

                // The suffix embeds the same packed decimal, so the revision appears after the
                // dot.
                if (includeBuildVersion)
                    salesTitle += (InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -603247053 ^ BnLs.inLf.pn4Q.XnLw) + wOB.SOs.dOK(windowsBuildVersionParts, null) + InH5.AnHh.KnQX(-645596526 ^ -258540321 ^ BnLs.inLf.pn4Q.jn4w));
                return salesTitle;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                // A name is always returned, even on failure. The text here carries the raw build
                // value for display.
                return InH5.AnHh.KnQX(-364667116 >> 3 ^ -1523281622 ^ BnLs.inLf.pn4Q.An4B) + wOB.SOs.dOK(windowsBuildVersionParts, null) + InH5.AnHh.KnQX(-1382551077 ^ -1160063594 ^ BnLs.inLf.pn4Q.fn4x);
            }
        }

        /// <summary>
        /// The result is formatted from a Version built from four registry integers. Missing
        /// numeric values default to 0.
        /// </summary>
        public static string GetWindowsBuildVersion()
        {
            int major = DirectNShell.Registry.DirectNShellRegistryTools.JI7D(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 2082011527 ^ BnLs.inLf.pn4Q.bn42), InH5.AnHh.KnQX(~1619615880 ^ -1612784231 ^ BnLs.inLf.pn4Q.anLi), 0, false);
            int minor = DirectNShell.Registry.DirectNShellRegistryTools.JI7D(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(679816319 << 6 ^ 738358596 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -1942554090 ^ BnLs.inLf.pn4Q.NnL8), 0, false);

            // Off Windows (Mono) the registry holds no Windows version: the runtime's own OS version is read instead.
            if (major == 0 && Environment.OSVersion.Platform != PlatformID.Win32NT)
                return Qm6.nmY.ymd(Environment.OSVersion.Version);
            // A major version of zero means the numeric value was missing or unreadable. In that
            // case the version is parsed from a text value split into parts instead.
            if (major == 0)
            {
                string[] parts = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 1441373352 ^ BnLs.inLf.pn4Q.lnWs), InH5.AnHh.KnQX(693565282 ^ 1599373516 ^ BnLs.inLf.pn4Q.KnWT), true).SplitOrdinalIgnoreCase(InH5.AnHh.KnQX(-230338834 ^ -1598195997 ^ BnLs.inLf.pn4Q.Wn4R), true);
                // At least two parts are needed, because both major and minor are taken from that
                // string.
                if (parts.Length < 2)
                {
                    throw new Exception(InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 2100178780 ^ BnLs.inLf.pn4Q.znWL));
                }

                // The minor version is overwritten here too, so the numeric minor read earlier is
                // discarded on this path.
                major = G9H.L9r.A9B(parts[0]);
                minor = G9H.L9r.A9B(parts[1]);
                // A second zero means neither source gave a usable major version. The exception
                // propagates to the caller, and this method has no catch of its own.
                if (major == 0)
                    throw new Exception(InH5.AnHh.KnQX(263086578 ^ 1825306768 ^ BnLs.inLf.pn4Q.LnLm));
            }

            // Build and revision are read separately from major and minor.
            // GetWindowsBuildVersionParts uses only these two, so a wrong major or minor does not
            // change any threshold test.
            int windowsBuildNumber = DirectNShell.Registry.DirectNShellRegistryTools.JI7D(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(-1862942099 ^ -841812531 ^ BnLs.inLf.pn4Q.Vn44), InH5.AnHh.KnQX(-696440947 >> 6 ^ -815767610 ^ BnLs.inLf.pn4Q.Un4d), 0, true);
            int windowsRevisionNumber = DirectNShell.Registry.DirectNShellRegistryTools.JI7D(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(-1213342038 ^ -174919692 ^ BnLs.inLf.pn4Q.hnWd), InH5.AnHh.KnQX(-655652143 << 5 ^ 1953613542 ^ BnLs.inLf.pn4Q.lnWs), 0, true);

            // The Version constructor throws for negative components, so a negative registry value
            // ends the read with an exception.
            return Qm6.nmY.ymd(new Version(major, minor, windowsBuildNumber, windowsRevisionNumber));
        }
        #endregion
        #endregion
        #region is windows right to left, e.g. arabic
        /// <summary>
        /// This reflects the current thread's UI culture, not a system-wide setting, so threads
        /// with different cultures can get different answers.
        /// </summary>
        public static bool IsWindowsRightToLeft()
        {
            try
            {
                return System.Threading.Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                // Any failure is treated as left-to-right.
                return false;
            }
        }
        #endregion
    }
}
