using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern System.IntPtr GetCommandLineW();

        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern int SHCopyKey(System.IntPtr hkeySrc, string pszSrcSubKey, System.IntPtr hkeyDest, uint fReserved);
    }
}
