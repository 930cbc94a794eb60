/*
 * Works out how the screen saver was launched and reads and writes the system screen-saver
 * settings, all as static helpers on Program. GetStartMode turns the parsed command line into a
 * start mode, a parent window handle and a monitor number. AddBlobPrefix builds registry-style
 * names from the app key path, and GetScreenSaverName finds a display name for a screen-saver file
 * through a chain of fallbacks. The password-lock and timeout getters read a machine registry
 * value first, then a user value, then the live system value. The setters refuse to write when a
 * policy override is set. Every public member catches its own exceptions, logs them and returns a
 * neutral value instead of throwing.
 */
using System;
using System.Diagnostics;

namespace GarneNix;

static partial class Program {
    // Gets the start mode based on the given command line.
    public static ElvoRio.BFPublicEnums.BFScreenSaverStartModeEnum GetStartMode(GarneNix.CommandLine.AppCommandLine commandLine, out nint windowHandleParent, out uint monitorID)
    {
        // RunFull is the result when no recognised switch is present. Only the first switch that
        // bDN reports as present is used, so the order of the checks sets the priority when
        // several are given.
        var startModeEnum = ElvoRio.BFPublicEnums.BFScreenSaverStartModeEnum.RunFull;
        monitorID = 0;

        try {
            // The monitor number is read before any switch test, so it is kept even when the later
            // checks pick a different mode.
            monitorID = commandLine.GetUInt(InH5.AnHh.KnQX(1178697754 ^ 2000872447 ^ BnLs.inLf.pn4Q.TnW9), false);
            if (commandLine.bDN(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -204139359 ^ BnLs.inLf.pn4Q.VnWg), false)) {
                // Only the Settings and Preview modes carry a parent window handle. Every other
                // branch sets it to zero, which satisfies the out parameter on all paths.
                windowHandleParent = commandLine.GetIntPtr(InH5.AnHh.KnQX(1982361036 ^ 1595112928 ^ BnLs.inLf.pn4Q.Tn48), false);
                startModeEnum = ElvoRio.BFPublicEnums.BFScreenSaverStartModeEnum.Settings;
            }
            else if (commandLine.bDN(InH5.AnHh.KnQX(-53543183 ^ -2092792829 ^ BnLs.inLf.pn4Q.UnLk), false)) {
                windowHandleParent = commandLine.GetIntPtr(InH5.AnHh.KnQX(-767846020 >> 6 ^ -2097815396 ^ BnLs.inLf.pn4Q.Wn4G), false);
                startModeEnum = ElvoRio.BFPublicEnums.BFScreenSaverStartModeEnum.Preview;
            }
            else if (commandLine.bDN(InH5.AnHh.KnQX(-1038437996 ^ -232307830 ^ BnLs.inLf.pn4Q.Un4d), false)) {
                windowHandleParent = IntPtr.Zero;
                startModeEnum = ElvoRio.BFPublicEnums.BFScreenSaverStartModeEnum.DFFloat;
            }
            else if (commandLine.bDN(InH5.AnHh.KnQX(-1213342038 ^ -1456693351 ^ BnLs.inLf.pn4Q.xnW0), false)) {
                windowHandleParent = IntPtr.Zero;
                startModeEnum = ElvoRio.BFPublicEnums.BFScreenSaverStartModeEnum.DFConfig;
            }
            else {
                windowHandleParent = IntPtr.Zero;
                startModeEnum = ElvoRio.BFPublicEnums.BFScreenSaverStartModeEnum.RunFull;
            }
        }
        catch (Exception innerEx) {
            // Any parse failure gives the NULL mode and a zero handle, so callers must check for
            // NULL rather than assume one of the run modes.
            BFDebug.Log("", innerEx, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            windowHandleParent = IntPtr.Zero;
            startModeEnum = ElvoRio.BFPublicEnums.BFScreenSaverStartModeEnum.NULL;
        }
        finally {
            // This runs after both success and failure. A monitor value of 0, including the value
            // left by a throw, becomes 1, so the number returned is always at least 1.
            if (monitorID < 1) // if id not given default is the first monitor
                monitorID = 1;
        }

        return startModeEnum;
    }

    /// <summary>
    /// Same as calling the two-argument form with id 0, which leaves out the id suffix.
    /// </summary>
    public static string AddBlobPrefix(string screenSaverNameBase)
        => AddBlobPrefix(screenSaverNameBase, 0);

    /// <summary>
    /// With id 0 the result is the app key path, a separator and the base name. With a non-zero id,
    /// for example 3, a further fixed separator and the text of 3 from ToText are appended after
    /// the base name.
    /// </summary>
    public static string AddBlobPrefix(string screenSaverNameBase, uint id)
        => (id != 0)
            ? $"{BFRegistry.GetRegistryAppKeyPath()}{InH5.AnHh.KnQX(-307839273 ^ -577024635 ^ BnLs.inLf.pn4Q.Un4d)}{screenSaverNameBase}{InH5.AnHh.KnQX(1988732321 << 6 ^ -730904898 ^ BnLs.inLf.pn4Q.KnWT)}{o5T.t5X.ToText(id, null)}"
            : BFRegistry.GetRegistryAppKeyPath() + InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -1966174435 ^ BnLs.inLf.pn4Q.An4g) + screenSaverNameBase;

    public static string GetScreenSaverName(string path)
    {
        try {
            // The file is loaded only as a data file, so its resources can be read without running
            // its code. The using block frees the library even when the lookup throws.
            using (var language = new ElvoRio.BFNativeTools.LanguageLibrary(InH5.AnHh.KnQX(-1182085536 ^ -1029004181 ^ BnLs.inLf.pn4Q.rnWv), path, ElvoRio.BFNativeEnums.LoadLibraryExFlagsEnum.LOAD_LIBRARY_AS_DATAFILE, true)) {
                // String resource 1 is the first place a name is looked for. An empty result is
                // turned into an exception so that it falls through to the same fallbacks as a
                // load failure.
                var name = language.GetResourceString(1, InH5.AnHh.KnQX(-1038437996 ^ -1187325025 ^ BnLs.inLf.pn4Q.rnWv));
                if (name.Length == 0)
                    throw new Exception(InH5.AnHh.KnQX(1747777553 ^ 592479686 ^ BnLs.inLf.pn4Q.Bn4X));
                return name;
            }
        }
        catch (Exception ex) {
            BFDebug.Log(InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -772756995 ^ BnLs.inLf.pn4Q.Rn47) + path, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

            try {

                // The version-info fallback has its own empty catch, so a failure here skips to
                // the file-name fallback without a second log entry.
                var fv = FileVersionInfo.GetVersionInfo(path);

                // FileDescription is used only for files under the system directory. Any other
                // file goes straight to ProductName, and blank or null fields are skipped.
                if (path.StartsWithOrdinalIgnoreCase(new string[] { BFFiles.GetSystemDirectory() }) && (fv.FileDescription ?? "").Trim().Length > 0)
                    return (fv.FileDescription ?? "").Trim();
                if ((fv.ProductName ?? "").Trim().Length > 0)
                    return (fv.ProductName ?? "").Trim();
            }
            catch {
            }

            // Last fallback: the bare file name with a trailing suffix removed, compared without
            // regard to case. If nothing is left, a fixed default string is returned, so the
            // result is never empty.
            string path2 = BFFiles.GetFileName(path, "").Trim();

            if (path2.EndsWithOrdinalIgnoreCase(new string[] { InH5.AnHh.KnQX(590266369 ^ 1471429863 ^ BnLs.inLf.pn4Q.tnLM) }))
                path2 = path2.ReplaceLastOrdinalIgnoreCase(InH5.AnHh.KnQX(-997252079 << 5 ^ -837847217 ^ BnLs.inLf.pn4Q.FnLq), "");
            if (path2.Length == 0)
                path2 = InH5.AnHh.KnQX(282449369 ^ 1682848287 ^ BnLs.inLf.pn4Q.tnLM);

            return path2;
        }
    }

    public static bool GetWindowsSetting_IsPasswordLocked(out bool isAdminLocked)
    {
        bool flag;

        try {
            // isAdminLocked reports only the policy override. The flag is still read from the
            // settings below whether or not the policy is set.
            isAdminLocked = PwModeOverride_IsPolicySet();

            string value = BFRegistry.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(-1635128217 ^ -1363927861 ^ BnLs.inLf.pn4Q.Un4d), InH5.AnHh.KnQX(693565282 ^ 808637947 ^ BnLs.inLf.pn4Q.cnWU), false).Trim();

            // A value is true only when it parses to exactly 1. A non-empty value of any other
            // kind gives false and does not fall through to the next source.
            if (value.Length > 0)
                flag = ElvoRio.BFConvert.ToInt(value) == 1;
            else {
                value = BFRegistry.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(1447085603 ^ 980153708 ^ BnLs.inLf.pn4Q.Pn4q), InH5.AnHh.KnQX(~-1843635351 ^ 595343016 ^ BnLs.inLf.pn4Q.Qn4F), false).Trim();
                if (value.Length > 0)
                    flag = ElvoRio.BFConvert.ToInt(value) == 1;
                else {
                    bool active = false;

                    // When the system call fails it is logged, and active keeps its initial false.
                    if (!ElvoRio.BFNativeTools.LibUser32.SystemParametersInfo(ElvoRio.BFNativeEnums.SystemParametersInfoActionEnum.SPI_GETSCREENSAVESECURE_0600, 0, ref active, ElvoRio.BFNativeEnums.SystemParametersUpdateEnum.NULL))
                        BFDebug.Log(InH5.AnHh.KnQX(-1862942099 ^ -1039398752 ^ BnLs.inLf.pn4Q.Wn4R), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    flag = active;
                }
            }
        }
        catch (Exception ex) {
            // On an exception both outputs are false, so a failed read looks the same as "not
            // locked".
            BFDebug.Log("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            isAdminLocked = false;
            flag = false;
        }

        return flag;
    }

    /// <summary>
    /// True when the policy value is not reported as unset. The timeout check uses IsUnsetOrBlank
    /// instead, so the two overrides can treat a blank policy value differently.
    /// </summary>
    public static bool PwModeOverride_IsPolicySet()
    => !ElvoRio.BFPolicy.IsUnset(InH5.AnHh.KnQX(-70070245 ^ -1425632780 ^ BnLs.inLf.pn4Q.UnWX), InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -443377394 ^ BnLs.inLf.pn4Q.YnLz), out _);

    public static uint GetWindowsSetting_TimeoutMinutes(uint min, uint max, out bool isAdminLocked)
    {
        uint num;

        try {
            // As with the password check, the policy state is reported separately and does not
            // replace the timeout read below.
            isAdminLocked = WmModeOverride_IsPolicySet();

            string value = BFRegistry.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(-653108458 ^ -2127087547 ^ BnLs.inLf.pn4Q.Xn4b), InH5.AnHh.KnQX(2134716651 << 6 ^ -1607184146 ^ BnLs.inLf.pn4Q.anLK), false).Trim();

            // Stored values are in seconds and are divided by 60 with truncation, so 90 gives 1
            // minute. Registry values are not clamped to min and max.
            if (value.Length > 0)
                num = ElvoRio.BFConvert.ToUInt32(value) / 60U;
            else {
                value = BFRegistry.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(1386257124 - -533833881 ^ 1464175638 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1846543529 ^ BnLs.inLf.pn4Q.YnLz), false).Trim();
                if (value.Length > 0)
                    num = ElvoRio.BFConvert.ToUInt32(value) / 60U;
                else {
                    uint num2 = 0;
                    if (!ElvoRio.BFNativeTools.LibUser32.SystemParametersInfo(ElvoRio.BFNativeEnums.SystemParametersInfoActionEnum.SPI_GETSCREENSAVETIMEOUT, 0, ref num2, ElvoRio.BFNativeEnums.SystemParametersUpdateEnum.NULL))
                        BFDebug.Log(InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 636011253 ^ BnLs.inLf.pn4Q.knWf), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    // Only the live system value is clamped. For example, 30 seconds becomes 0
                    // minutes and is raised to min, and 7200 seconds becomes 120 minutes and is
                    // cut to max if max is smaller. If the call failed, num2 stays 0 and the
                    // result becomes min.
                    num2 /= 60U;
                    if (num2 < min)
                        num2 = min;
                    if (num2 > max)
                        num2 = max;
                    num = num2;
                }
            }
        }
        catch (Exception ex) {
            BFDebug.Log("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            isAdminLocked = false;
            // An exception gives 0 minutes. This can lie below min, because clamping happens only
            // on the system-call path.
            num = 0U;
        }

        return num;
    }

    public static bool WmModeOverride_IsPolicySet()
    => !ElvoRio.BFPolicy.IsUnsetOrBlank(InH5.AnHh.KnQX(590266369 ^ 1282806270 ^ BnLs.inLf.pn4Q.sn4E), InH5.AnHh.KnQX(-364667116 >> 3 ^ -1842341428 ^ BnLs.inLf.pn4Q.anLK), out _);

    public static bool SetWindowsSetting_IsPasswordLocked(bool isPasswordLocked)
    {
        bool flag;

        try {
            // A set policy blocks the write. The method logs a warning and returns false without
            // calling the system.
            if (PwModeOverride_IsPolicySet()) {
                BFDebug.Log(InH5.AnHh.KnQX(-1141904921 ^ -814408791 ^ BnLs.inLf.pn4Q.tnLM), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                flag = false;
            }
            else {
                // The flags save the change to the user profile and broadcast it to other windows.
                // A failed call is turned into an exception and ends in the shared catch, which
                // returns false.
                if (!ElvoRio.BFNativeTools.LibUser32.SystemParametersInfo(ElvoRio.BFNativeEnums.SystemParametersInfoActionEnum.SPI_SETSCREENSAVESECURE_0600, ElvoRio.BFConvert.ToUInt32(isPasswordLocked), IntPtr.Zero, ElvoRio.BFNativeEnums.SystemParametersUpdateEnum.SPIF_UPDATEINIFILE | ElvoRio.BFNativeEnums.SystemParametersUpdateEnum.SPIF_SENDWININICHANGE))
                    throw new Exception(InH5.AnHh.KnQX(-298144049 << 2 ^ -940164079 ^ BnLs.inLf.pn4Q.xn4y));
                flag = true;
            }
        }
        catch (Exception ex) {
            BFDebug.Log("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            flag = false;
        }

        return flag;
    }

    public static bool SetWindowsSetting_TimeoutMinutes(uint timeoutMinutes)
    {
        try {
            if (WmModeOverride_IsPolicySet()) {
                BFDebug.Log(InH5.AnHh.KnQX(-1176472409 ^ -694677251 ^ BnLs.inLf.pn4Q.anLK), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
            // Minutes are converted back to the seconds the system call expects, for example 10
            // becomes 600.
            if (!ElvoRio.BFNativeTools.LibUser32.SystemParametersInfo(ElvoRio.BFNativeEnums.SystemParametersInfoActionEnum.SPI_SETSCREENSAVETIMEOUT, timeoutMinutes * 60U, IntPtr.Zero, ElvoRio.BFNativeEnums.SystemParametersUpdateEnum.SPIF_UPDATEINIFILE | ElvoRio.BFNativeEnums.SystemParametersUpdateEnum.SPIF_SENDWININICHANGE))
                throw new Exception(InH5.AnHh.KnQX(1129887134 ^ 1680910655 ^ BnLs.inLf.pn4Q.wn4j));
            return true;
        }
        catch (Exception ex) {
            BFDebug.Log("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
        }
        return false;
    }


    /// <summary>
    /// Queried afresh on every read with nothing cached. A failed system call is logged and
    /// reported as not running.
    /// </summary>
    public static bool IsScreenSaverRunning {
        get {
            bool result;
            try {
                bool isRunning = false;
                if (!ElvoRio.BFNativeTools.LibUser32.SystemParametersInfo(ElvoRio.BFNativeEnums.SystemParametersInfoActionEnum.SPI_GETSCREENSAVERRUNNING, 0, ref isRunning, ElvoRio.BFNativeEnums.SystemParametersUpdateEnum.NULL))
                    throw new Exception(InH5.AnHh.KnQX(-603801112 ^ -1466414784 ^ BnLs.inLf.pn4Q.tnLM));
                result = isRunning;
            }
            catch (Exception ex) {
                BFDebug.Log("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                result = false;
            }
            return result;
        }
    }

}
