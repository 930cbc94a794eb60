using System;
using System.Collections.Generic;
using Microsoft.Web.WebView2.Core;

namespace hIql
{
    /// <summary>
    /// GetInstalledWebView2Versions, which the start (zIfU.GIf2.InstallWebView2IfNeeded) calls, while
    /// src/hIql/gIaz.cs (the WebView host, whose instance half is missing) stays out of the build.
    /// gIaz.cs holds the same method: whoever brings gIaz.cs in deletes this file in that commit.
    /// </summary>
    public partial class gIaz
    {
        public static void GetInstalledWebView2Versions(out List<Version> installedVersionsFromRegistry, out Version versionReferencedAssembly, out Version versionFromEnvironment)
        {
            try
            {
                installedVersionsFromRegistry = new List<Version>();
                // Each version at most once; a missing or unparsable value adds nothing.
                AddVersion(installedVersionsFromRegistry, oI7H.EI7r.ReadValueString(BFRegistryHiveEnum.LocalMachine, @"SOFTWARE\Wow6432Node\Microsoft\EdgeUpdate\Clients\" + WBF1.webviewClsid, "pv", false));
                AddVersion(installedVersionsFromRegistry, oI7H.EI7r.ReadValueString(BFRegistryHiveEnum.LocalMachine, @"Software\Microsoft\Windows\CurrentVersion\Uninstall\Microsoft EdgeWebView", "DisplayVersion", false));
                AddVersion(installedVersionsFromRegistry, oI7H.EI7r.ReadValueString(BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\Microsoft\EdgeUpdate\Clients\" + WBF1.webviewClsid, "pv", false));
                AddVersion(installedVersionsFromRegistry, oI7H.EI7r.ReadValueString(BFRegistryHiveEnum.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Uninstall\Microsoft EdgeWebView", "DisplayVersion", false));
                // Ascending: the caller takes the last entry as the highest version installed.
                installedVersionsFromRegistry.Sort();

                // The version of the WebView2 assembly this program references.
                bIcc.lIcn.GetFileVersion(typeof(CoreWebView2Environment).Assembly.Location, out versionReferencedAssembly);

                // Null when no runtime is found (the loader throws) or its version does not parse.
                versionFromEnvironment = null;
                try
                {
                    versionFromEnvironment = ParseVersion(CoreWebView2Environment.GetAvailableBrowserVersionString());
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("CoreWebView2Environment.GetAvailableBrowserVersionString", ex, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                installedVersionsFromRegistry = new List<Version>();
                versionReferencedAssembly = null;
                versionFromEnvironment = null;
            }
        }

        private static void AddVersion(List<Version> versions, string text)
        {
            Version version = ParseVersion(text);
            if (version != null && !versions.Contains(version))
            {
                versions.Add(version);
            }
        }

        private static Version ParseVersion(string text)
        {
            // A runtime string may carry a channel suffix after a space ("120.0.2210.91 beta").
            text = (text ?? "").Trim();
            int space = text.IndexOf(' ');
            if (space > 0)
            {
                text = text.Substring(0, space);
            }
            return Version.TryParse(text, out Version version) ? version : null;
        }
    }
}
