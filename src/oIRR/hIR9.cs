namespace oIRR
{
    /// <summary>
    /// The Windows version helpers under the name most callers use; the checks themselves live in
    /// GarneNix.OS, so hIR9.IsWindows10_1607_OrHigher() and the like reach them through inheritance.
    /// </summary>
    public abstract partial class hIR9 : GarneNix.OS
    {
        /// <summary>The cached Windows version (Win10, Win11, ...).</summary>
        public static ElvoRio.BFPublicEnums.BFOSVersionEnum tIRZ() => GetWindowsVersion();

        /// <summary>The Windows version as text, e.g. 10.0.19045.3803.</summary>
        public static string EIR5() => GetWindowsBuildVersion();

        /// <summary>The per-window DPI awareness calls exist from Windows 10 1607 on.</summary>
        public static bool GIRk() => IsWindows10_1607_OrHigher();

        /// <summary>The architecture this process runs as.</summary>
        public static System.Runtime.InteropServices.Architecture BIRi() => System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture;
    }
}
