// Stand-in for the VibrationSynchronizerClient resource library (RsxLib): the text resources that
// src/DotNetRuntime/BFWPFTools.cs reads through RsxL.Current / RsxLGlobal.Current. Only the
// entries that file reads are here, each with the text its name gives (paths, names and messages
// of the .NET runtime lookup and the DPI calls).
namespace VibrationSynchronizerClient.RsxLib
{
    /// <summary>The resources of the running program.</summary>
    public static class RsxL
    {
        public static class Current
        {
            public static class Rsx
            {
                public static class Language
                {
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkDll = ".dll";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetCurrentDotNetFrameworkFolderCoreAppReplaceFrom = @"Microsoft.NETCore.App";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetCurrentDotNetFrameworkFolderCoreAppReplaceTo = @"Microsoft.WindowsDesktop.App";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetCurrentDotNetFrameworkFolderDesktopAppReplaceFrom = @"Microsoft.WindowsDesktop.App";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetCurrentDotNetFrameworkFolderDesktopAppReplaceTo = @"Microsoft.NETCore.App";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetCurrentDotNetFrameworkFolderExpectedDotNetFrameworkFolderStartsUsingForHackToGetAllFilesSynchronize = "Expected a .NET framework folder, found: ";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsBaseDirectoryCheck = @"\";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsCleanPathDebugInfo = "GetFullFileNameForAssemblyIfExists";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsCleanedPathCheck = @"\";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsEsGivenThisNameTheResolveFailedAasB = "Resolving the assembly failed for the name ";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsFrameworkFolderNotFound = "The .NET framework folder was not found.";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsFullPathCheck = @":\";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsMethodsAppContextBaseDirectory = "AppContext.BaseDirectory";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsMethodsDotnetInstallationFolder = "DOTNET_ROOT";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsMethodsNone = "None";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsMethodsWantedAssemblyWasNull = "Wanted assembly was null";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsMissingAssemblyException = "The assembly was not found.";
                    public const string AliasRsxCurrentRsxLanguageNetFrameworkGetFullFileNameForAssemblyIfExistsSemiColon = ";";

                    public static class Microsoft
                    {
                        public static class NET
                        {
                            public const string Framework = @"Microsoft.NET\Framework";

                            public static class Assemblies
                            {
                                public const string TrustedPlatformAssemblies = "TRUSTED_PLATFORM_ASSEMBLIES";
                            }
                        }

                        public static class dotnet
                        {
                            public const string shared = @"dotnet\shared";

                            public static class MsdnDocs
                            {
                                public static class EnvironmentVariables
                                {
                                    public const string DotnetRoot = "DOTNET_ROOT";
                                }
                            }
                        }

                        public static class Windows
                        {
                            public static class LogsMod
                            {
                                public static class Zs8
                                {
                                    public const string MsOb = "Failed: ";
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>The resources shared by all programs.</summary>
    public static class RsxLGlobal
    {
        public static class Current
        {
            public static class Rsx
            {
                public static class Language
                {
                    public const string AliasRsxCurrentRsxLanguageDpiAwarenessSafeGetDpiForMonitorDebugInfo = "SafeGetDpiForMonitor";
                    public const string AliasRsxCurrentRsxLanguageDpiAwarenessSafeGetDpiForMonitorIntPtrHmonitorCallFailed2 = "GetDpiForMonitor failed for monitor ";
                    public const string AliasRsxCurrentRsxLanguageDpiAwarenessSafeGetProcessDPIAwarenessGetProcessDpiAwarenessNotAccessibleForDpiAwarenessCall = "The process is not accessible for the DPI awareness call.";
                    public const string AliasRsxCurrentRsxLanguageWpfToolsIsSystemUsingCustomScalingLogPixels = "LogPixels";

                    public static class Control
                    {
                        public static class ControlPanel
                        {
                            public const string Desktop = @"Control Panel\Desktop";
                        }
                    }

                    public static class Process
                    {
                        public const string PROCESS_QUERY_LIMITED_INFORMATION_REQUIRES_SYSTEM_LIBREHARDWAREMONITOR = "PROCESS_QUERY_LIMITED_INFORMATION";
                    }
                }
            }
        }
    }
}
