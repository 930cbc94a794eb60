using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.InteropServices;
using System.Windows.Forms;

using BFClientTools.BFPublicEnums;
using static ElvoRio.BFNativeEnums;
using Melvorix;

using qMW;
using VibrationSynchronizerClient.RsxLib;
using VibrationSynchronizerClient.Rsx;
using VibrationSynchronizerClient.LSx;

using s5L;
using G9H;
using dITI;
using zcq;

namespace DotNetRuntime
{
    /// <summary>
    /// Being abstract, the class is never constructed directly; its members are static and are
    /// called through the type.
    /// </summary>
    public abstract class DotNetRuntimeTools
    {
        /// <summary>
        /// Static slot read by IsInstanceNull and GetInstance; it holds null until something
        /// assigns it.
        /// </summary>
        internal static DotNetRuntimeTools instance;
        //return the version from the details here https://learn.microsoft.com/en-us/dotnet/core/install/how-to-detect-installed-versions
        public static List<System.Version> GetDotNetWindowsDesktopInstalledVersions()
        {
            // Any failure, including an unreadable key, is logged and becomes an empty list, so an
            // empty result can mean either nothing installed or a failed lookup.
            try
            {
                //For .NET Framework Version 5 and 6, query the registry directly. The highest version entry is the most current desktop runtime version installed.
                //Microsoft.NETCore.App exists for App Hosting, && Microsoft.WindowsDesktop.App for .NET Desktop

                ArchitectureEnum os_arch = aIRq.lIRa.GetSystemArchitecture(false);
                string registrySubKey;
                // On x64 the key is read under WOW6432Node, the 32-bit registry view; ARM64 and
                // every other architecture read the same native path.
                if (os_arch == ArchitectureEnum.x64)
                {
                    registrySubKey = @"SOFTWARE\WOW6432Node\Microsoft\ASP.NET Core\Shared Framework\v9.0\Microsoft.WindowsDesktop.App";
                }
                else if (os_arch == ArchitectureEnum.ARM64)
                {
                    registrySubKey = @"SOFTWARE\Microsoft\ASP.NET Core\Shared Framework\v9.0\Microsoft.WindowsDesktop.App";
                }
                else
                {
                    registrySubKey = @"SOFTWARE\Microsoft\ASP.NET Core\Shared Framework\v9.0\Microsoft.WindowsDesktop.App";
                }
                // A false return is turned into an exception so that the catch below logs it and
                // returns an empty list.
                if (!DirectNShell.Registry.DirectNShellRegistryTools.GetSubKeyValueNames(BFRegistryHiveEnum.LocalMachine, registrySubKey, out var valuesNames))
                {
                    throw new Exception("Could not get sub key valueNames from registry key:" + registrySubKey);
                }
                List<System.Version> versionsReturn = new();
                // Each value name under the key is treated as a version string, and only names
                // that pass the EI7u check with these flags are parsed.
                foreach (string valueName in valuesNames)
                {
                    if (DirectNShell.Registry.DirectNShellRegistryTools.EI7u(BFRegistryHiveEnum.LocalMachine, registrySubKey, valueName, false, true))
                    {
                        // If L9r.tRj throws on a name, control jumps to the catch and the versions
                        // already gathered are discarded.
                        System.Version tempVersion = L9r.tRj(valueName);
                        // Entries below major version 5 are dropped, so 4.8.0 is skipped and
                        // 6.0.36 is kept.
                        if (tempVersion.Major >= 5) //nothing under 5 will be supported
                        {
                            versionsReturn.Add(tempVersion);
                        }
                    }
                }
                // Version is comparable, so this sorts ascending and puts the highest version
                // last, which GetDotNetWindowsDesktopInstalledVersionHighest depends on.
                versionsReturn.Sort();
                return versionsReturn;
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return new List<System.Version>();
            }
        }
        public static Version GetDotNetWindowsDesktopInstalledVersionHighest()
        {
            try
            {
                return GetDotNetWindowsDesktopInstalledVersions().LastOrDefault() ?? new Version(0, 0, 0, 0);
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return new Version(0, 0, 0, 0);
            }
        }
        public static Version GetFullDotNetVersionCurrentDONOTUSE()
        {
            try
            {
                //this typically returns the runtime version only, so not really accurate to the framework in full
                return L9r.tRj(Environment.Version);
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return new Version(0, 0, 0, 0);
            }
        }
        /// <summary>
        /// Both folders come from the running runtime's directory. Whichever folder dir matches is
        /// used as it is, and the other is built by QM4.OMi string replacement on dir.
        /// </summary>
        public static bool GetCurrentDotNetFrameworkFolder(out string pathMicrosoftNETCoreApp, out string pathMicrosoftWindowsDesktopApp)
        {
            try
            {
                //There is no api in .NET to get current .NET version, so we need to use a workaround
                string dir = L9r.t9D(RuntimeEnvironment.GetRuntimeDirectory());
                // The two branches mirror each other: the first treats dir as the NETCore.App
                // folder and builds the desktop path from it, the second treats dir as the desktop
                // folder and builds the core path.
                if (QM4.tMB(dir, RsxL.Current.Rsx.Language.Microsoft.NET.Framework))
                {
                    pathMicrosoftNETCoreApp = dir;
                    pathMicrosoftWindowsDesktopApp = QM4.OMi(dir, RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetCurrentDotNetFrameworkFolderCoreAppReplaceFrom, RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetCurrentDotNetFrameworkFolderCoreAppReplaceTo, false);
                }
                else if (QM4.tMB(dir, RsxL.Current.Rsx.Language.Microsoft.dotnet.shared))
                {
                    pathMicrosoftNETCoreApp = QM4.OMi(dir, RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetCurrentDotNetFrameworkFolderDesktopAppReplaceFrom, RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetCurrentDotNetFrameworkFolderDesktopAppReplaceTo, false);
                    pathMicrosoftWindowsDesktopApp = dir;
                }
                else
                {
                    // A directory that matches neither pattern throws, so the fallback in the
                    // catch assigns the outputs.
                    throw new Exception(RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetCurrentDotNetFrameworkFolderExpectedDotNetFrameworkFolderStartsUsingForHackToGetAllFilesSynchronize + dir);
                }
                // Both paths go through dIcS with true before success is reported; if either call
                // throws, the catch handles it as a failure.
                bIcc.lIcn.dIcS(pathMicrosoftNETCoreApp, true);
                bIcc.lIcn.dIcS(pathMicrosoftWindowsDesktopApp, true);
                return true;
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // The fallback gives both outputs the raw runtime directory. If even that throws,
                // both become empty strings, because C# requires out parameters to be assigned on
                // every path.
                try
                {
                    pathMicrosoftNETCoreApp = L9r.t9D(RuntimeEnvironment.GetRuntimeDirectory());
                    pathMicrosoftWindowsDesktopApp = L9r.t9D(RuntimeEnvironment.GetRuntimeDirectory());
                }
                catch
                {
                    pathMicrosoftNETCoreApp = "";
                    pathMicrosoftWindowsDesktopApp = "";
                }
                return false;
            }
        }
        /// <summary>
        /// Tries candidate locations in a fixed order and sets method to say which step matched:
        /// the name itself, the cleaned name, the NETCore.App folder, the WindowsDesktop.App
        /// folder, the gIcd base directory, each entry of the environment variable named by the
        /// DotnetRoot resource, and finally the whole search again with the dll suffix added.
        /// </summary>
        public static string GetFullFileNameForAssemblyIfExists(zIfU.BFData bfData, string name, out string method)
        {
            try
            {
                // The name is returned unchanged only when it matches the FullPathCheck resource
                // and sIcU accepts it.
                if (QM4.tMB(name, RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsFullPathCheck))
                {
                    if (bIcc.lIcn.sIcU(name, false))
                    {
                        method = RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsMethodsNone;
                        return name;
                    }
                }
                // CleanPath runs on every call, even when the branch that returns cleanedName is
                // not taken.
                string cleanedName = bIcc.lIcn.CleanPath(name, true, true, RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsCleanPathDebugInfo);
                if (QM4.tMB(name, RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsCleanedPathCheck))
                {
                    if (bIcc.lIcn.sIcU(cleanedName, false))
                    {
                        method = RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsMethodsWantedAssemblyWasNull;
                        return cleanedName;
                    }
                }
                // When the folder lookup fails, both framework folders are skipped and the failure
                // is logged, and the search continues with the later locations.
                if (GetCurrentDotNetFrameworkFolder(out string microsoftNetCoreApp, out string microsoftWindowsDesktopApp))
                {
                    // Each framework folder must pass dIcS(false) before it is combined with the
                    // name, and a hit in either folder reports the TrustedPlatformAssemblies
                    // method.
                    if (bIcc.lIcn.dIcS(microsoftNetCoreApp, false))
                    {
                        string pathForFwInternal = bIcc.lIcn.Combine(microsoftNetCoreApp, name);
                        if (bIcc.lIcn.sIcU(pathForFwInternal, false))
                        {
                            method = RsxL.Current.Rsx.Language.Microsoft.NET.Assemblies.TrustedPlatformAssemblies;
                            return pathForFwInternal;
                        }
                    }
                    if (bIcc.lIcn.dIcS(microsoftWindowsDesktopApp, false))
                    {
                        string pathForFwInternal2 = bIcc.lIcn.Combine(microsoftWindowsDesktopApp, name);
                        if (bIcc.lIcn.sIcU(pathForFwInternal2, false))
                        {
                            method = RsxL.Current.Rsx.Language.Microsoft.NET.Assemblies.TrustedPlatformAssemblies;
                            return pathForFwInternal2;
                        }
                    }
                }
                else
                {
                    wITl.VITc(RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsFrameworkFolderNotFound, null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
                }
                // The base-directory step runs only when the name does not match the
                // BaseDirectoryCheck resource.
                if (QM4.tMB(name, RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsBaseDirectoryCheck) == false)
                {
                    string pathCrossPlatform = bIcc.lIcn.Combine(bIcc.lIcn.gIcd(), name);
                    if (bIcc.lIcn.sIcU(pathCrossPlatform, false))
                    {
                        method = RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsMethodsAppContextBaseDirectory;
                        return pathCrossPlatform;
                    }
                }
                string? dotNETInstallationFolder = Environment.GetEnvironmentVariable(RsxL.Current.Rsx.Language.Microsoft.dotnet.MsdnDocs.EnvironmentVariables.DotnetRoot);
                // A missing variable is replaced with an empty string so the split below never
                // receives null.
                if (dotNETInstallationFolder == null) { dotNETInstallationFolder = ""; }
                // The variable can list several folders split on the separator resource; they are
                // tried in order and the first accepted path is returned.
                string[] path = QM4.SplitOrdinalIgnoreCase(dotNETInstallationFolder, RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsSemiColon, true, false);
                for (int i = 0; i < path.Length; i++)
                {
                    string pathForFwShared = bIcc.lIcn.Combine(path[i], name);
                    if (bIcc.lIcn.sIcU(pathForFwShared, false))
                    {
                        method = RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsMethodsDotnetInstallationFolder;
                        return pathForFwShared;
                    }
                }
                // The retry happens only when the name lacks the dll suffix, so recursion is at
                // most one level deep. For example, 'Foo' is retried as 'Foo' plus the suffix, and
                // that call, which already ends in the suffix, throws instead of recursing again.
                if (QM4.EndsWithOrdinalIgnoreCase(name, new string[] { RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkDll }) == false)
                {
                    return (GetFullFileNameForAssemblyIfExists(bfData, name + RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkDll, out method));
                }
                // Reaching this point means every location failed; the throw goes to the catch,
                // which logs the name and returns an empty string.
                throw new Exception(RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsMissingAssemblyException);
            }
            catch (Exception e)
            {
                wITl.VITc(RsxL.Current.Rsx.Language.AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsEsGivenThisNameTheResolveFailedAasB + QM4.aZS(name), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // On failure, method holds a resource prefix followed by the text Es9 builds from
                // the exception, and the empty return string tells the caller nothing was found.
                method = RsxL.Current.Rsx.Language.Microsoft.Windows.LogsMod.Zs8.MsOb + Melvorix.ExceptionHelper.Es9(e, false, true, true, 0);
                return "";
            }
        }
        internal static bool IsInstanceNull()
        {
            return instance == null;
        }
        internal static DotNetRuntimeTools GetInstance()
        {
            return instance;
        }
    }
}
namespace FT9
{
    /// <summary>
    /// The attribute is the standard one that skips the runtime's security stack walk on calls into
    /// unmanaged code, and it covers both shcore.dll imports below.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    public abstract class xTA
    {
        /// <summary>
        /// Static slot read by IsInstanceNull and GetInstance, in the same way as the runtime tools
        /// class.
        /// </summary>
        internal static xTA instance;
        /// <summary>
        /// Window message ids tested by sTN: WM_DPICHANGED goes to top-level windows, and the
        /// BEFOREPARENT and AFTERPARENT variants go to child windows around the parent's DPI
        /// change.
        /// </summary>
        private const int WM_DPICHANGED = 0x02E0;
        private const int WM_DPICHANGED_BEFOREPARENT = 0x02E2;
        private const int WM_DPICHANGED_AFTERPARENT = 0x02E3;
        /// <summary>
        /// Both imports return an HRESULT-style enum that is passed to ExceptionHelper.RsC with an
        /// error text; their out values are meaningful only when the call succeeds.
        /// </summary>
        [DllImport("shcore.dll", SetLastError = true)]
        static extern HResultCodesEnum GetProcessDpiAwareness(IntPtr hprocess, out ProcessDpiAwarenessEnum value);
        [DllImport("shcore.dll", SetLastError = true)]
        static extern HResultCodesEnum GetDpiForMonitor(IntPtr hmonitor, GetDPIForMonitorTypeEnum dpiType, out uint dpiX, out uint dpiY);
        /// <summary>
        /// Returns true when message.Msg matches a DPI-change message whose flag is set. With the
        /// defaults, WM_DPICHANGED and AFTERPARENT count and BEFOREPARENT does not, so 0x02E2 gives
        /// false unless checkBeforeParent is true.
        /// </summary>
        [Gca]
        public static bool sTN(Message message, bool checkDpiChanged = true, bool checkBeforeParent = false, bool checkAfterParent = true)
        {
            if (checkDpiChanged && message.Msg == WM_DPICHANGED)
            {
                return true; //DPI has changed
            }
            if (checkBeforeParent && message.Msg == WM_DPICHANGED_BEFOREPARENT)
            {
                return true; //DPI has changed
            }
            if (checkAfterParent && message.Msg == WM_DPICHANGED_AFTERPARENT)
            {
                return true;
            }
            return false;
        }
        [Gca]
        public static ProcessDpiAwarenessEnum SafeGetProcessDPIAwareness(uint processID)
        {
            try
            {
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                {
                    // The using block disposes the handle wrapper on every path, including the
                    // throw. A zero handle throws the same text that RsC is given when the call
                    // itself fails.
                    using (TI5V.MI5q bFProcess = new TI5V.MI5q(RsxLGlobal.Current.Rsx.Language.Process.PROCESS_QUERY_LIMITED_INFORMATION_REQUIRES_SYSTEM_LIBREHARDWAREMONITOR, processID, OpenProcessFlagsEnum.PROCESS_QUERY_LIMITED_INFORMATION, true))
                    {
                        if (bFProcess.wIJD() != IntPtr.Zero)
                        {
                            ExceptionHelper.RsC(GetProcessDpiAwareness(bFProcess.wIJD(), out ProcessDpiAwarenessEnum ProcessDpiAwareness), RsxLGlobal.Current.Rsx.Language.AliasRsxCurrentRsxLanguageDpiAwarenessSafeGetProcessDPIAwarenessGetProcessDpiAwarenessNotAccessibleForDpiAwarenessCall, "");
                            return ProcessDpiAwareness;
                        }
                        throw new Exception(RsxLGlobal.Current.Rsx.Language.AliasRsxCurrentRsxLanguageDpiAwarenessSafeGetProcessDPIAwarenessGetProcessDpiAwarenessNotAccessibleForDpiAwarenessCall);
                    }
                }
                else if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win10)
                {
                    using (TI5V.MI5q tempOpen = new TI5V.MI5q(RsxLGlobal.Current.Rsx.Language.Process.PROCESS_QUERY_LIMITED_INFORMATION_REQUIRES_SYSTEM_LIBREHARDWAREMONITOR, processID, OpenProcessFlagsEnum.PROCESS_QUERY_LIMITED_INFORMATION, true))
                    {
                        if (tempOpen.wIJD() != IntPtr.Zero)
                        {
                            ExceptionHelper.RsC(GetProcessDpiAwareness(tempOpen.wIJD(), out ProcessDpiAwarenessEnum ProcessDpiAwareness), RsxLGlobal.Current.Rsx.Language.AliasRsxCurrentRsxLanguageDpiAwarenessSafeGetProcessDPIAwarenessGetProcessDpiAwarenessNotAccessibleForDpiAwarenessCall, "");
                            return ProcessDpiAwareness;
                        }
                        throw new Exception(RsxLGlobal.Current.Rsx.Language.AliasRsxCurrentRsxLanguageDpiAwarenessSafeGetProcessDPIAwarenessGetProcessDpiAwarenessNotAccessibleForDpiAwarenessCall);
                    }
                }
                // Operating systems other than the two checked above are not queried and fall back
                // to the unaware value.
                return ProcessDpiAwarenessEnum.Process_DPI_Unaware;
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return ProcessDpiAwarenessEnum.Process_DPI_Unaware;
            }
        }
        [Gca]
        public static bool SafeGetDpiForMonitor(IntPtr hMonitor, GetDPIForMonitorTypeEnum dpiType, string debugInfo, out uint dpiX, out uint dpiY)
        {
            try
            {
                // The check compares enum values, so every version ordered before Win81 in
                // BFOSVersionEnum takes this path without calling shcore.dll.
                if (oIRR.hIR9.tIRZ() < BFOSVersionEnum.Win81)
                {
                    // Both outputs are set to 1 on every false return, here and in the catch, so
                    // callers must test the result rather than the values.
                    dpiX = 1;
                    dpiY = 1;
                    return false; //not supported
                }
                // The message passed to RsC includes the monitor handle and debugInfo, so a
                // failure can be traced to the caller that asked.
                ExceptionHelper.RsC(GetDpiForMonitor(hMonitor, dpiType, out dpiX, out dpiY), RsxLGlobal.Current.Rsx.Language.AliasRsxCurrentRsxLanguageDpiAwarenessSafeGetDpiForMonitorIntPtrHmonitorCallFailed2 + D5Q.ToStringBF(hMonitor) + RsxLGlobal.Current.Rsx.Language.AliasRsxCurrentRsxLanguageDpiAwarenessSafeGetDpiForMonitorDebugInfo + debugInfo, "");
                return true;
            }
            catch (Exception ex)
            {
                wITl.VITc(debugInfo, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                dpiX = 1;
                dpiY = 1;
                return false;
            }
        }
        /// <summary>
        /// Reads the value named by the LogPixels resource under the current user's
        /// ControlPanel.Desktop key. JI7D, with a default of 0, decides whether the value is set at
        /// all, and TI7f then reads it as a decimal.
        /// </summary>
        [Gca]
        public static bool IsSystemUsingCustomScaling(out decimal customScalingValue)
        {
            try
            {
                if (DirectNShell.Registry.DirectNShellRegistryTools.JI7D(BFRegistryHiveEnum.CurrentUser, RsxLGlobal.Current.Rsx.Language.Control.ControlPanel.Desktop, RsxLGlobal.Current.Rsx.Language.AliasRsxCurrentRsxLanguageWpfToolsIsSystemUsingCustomScalingLogPixels, 0, true) != 0)
                {
                    decimal valueLogPixels = DirectNShell.Registry.DirectNShellRegistryTools.TI7f(BFRegistryHiveEnum.CurrentUser, RsxLGlobal.Current.Rsx.Language.Control.ControlPanel.Desktop, RsxLGlobal.Current.Rsx.Language.AliasRsxCurrentRsxLanguageWpfToolsIsSystemUsingCustomScalingLogPixels, decimal.Zero, true);
                    // A set value of 96 still returns true with 100, so true means LogPixels is
                    // present and positive, not that scaling differs from 100 percent.
                    if (valueLogPixels > 0)
                    {
                        // 96 is the 100 percent baseline, so 120 gives 125 and 144 gives 150.
                        // Math.Round on decimal rounds halves to even, so 108 gives 112.5 and then
                        // 112.
                        customScalingValue = Math.Round((valueLogPixels / 96) * 100);
                        return true;
                    }
                    else
                    {
                        customScalingValue = 0;
                    }
                    return false;
                }
                customScalingValue = 0;
                return false;
            }
            catch (Exception ex)
            {
                // Registry errors are logged and reported as no custom scaling, with a value of 0.
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                customScalingValue = 0;
                return false;
            }
        }
        internal static bool IsInstanceNull()
        {
            return instance == null;
        }
        internal static xTA GetInstance()
        {
            return instance;
        }
    }
}
