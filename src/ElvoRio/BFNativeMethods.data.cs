using System.Runtime.InteropServices;
using System.Text;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>Compares two strings as Explorer sorts names: digits by their number value ("file2" before "file10").</summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int StrCmpLogicalW(string psz1, string psz2);

        /// <summary>The C runtime's wide-character strftime.</summary>
        [DllImport("msvcrt.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint wcsftime(StringBuilder strDest, uint maxsize, string format, ref BFNativeStructs.TM timeptr);

        /// <summary>The C runtime's wide-character setlocale.</summary>
        [DllImport("msvcrt.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr _wsetlocale(int category, string locale);

        /// <summary>Opens the access token of a process (advapi32).</summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool OpenProcessToken(System.IntPtr processHandle, BFNativeEnums.OpenProcessTokenAccess desiredAccess, out System.IntPtr tokenHandle);

        /// <summary>Reads one kind of information of an access token into the buffer (advapi32).</summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetTokenInformation(System.IntPtr tokenHandle, BFNativeEnums.TOKEN_INFORMATION_CLASS tokenInformationClass, System.IntPtr tokenInformation, uint tokenInformationLength, out uint returnLength);

        /// <summary>A pointer to the count of sub-authorities of the SID (advapi32).</summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern System.IntPtr GetSidSubAuthorityCount(System.IntPtr sid);

        /// <summary>A pointer to the sub-authority of the SID at the index (advapi32).</summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern System.IntPtr GetSidSubAuthority(System.IntPtr sid, int subAuthorityIndex);

        /// <summary>Copies size bytes at baseAddress in another process into the buffer; bytesRead is how many came (kernel32).</summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ReadProcessMemory(System.IntPtr hProcess, System.IntPtr lpBaseAddress, System.IntPtr lpBuffer, int dwSize, ref int lpNumberOfBytesRead);

        /// <summary>A system metric or configuration setting (user32).</summary>
        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(BFNativeEnums.GetSystemMetricsIndex nIndex);

        /// <summary>The physical and virtual memory in use and free; dwLength must be set first (kernel32).</summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GlobalMemoryStatusEx(ref BFNativeStructs.MEMORYSTATUSEX lpBuffer);

        /// <summary>The tick count of the last input of the session; cbSize must be set first (user32).</summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetLastInputInfo(ref BFNativeStructs.LASTINPUTINFO plii);

        /// <summary>Milliseconds since the system started, wrapping after 49.7 days (kernel32).</summary>
        [DllImport("kernel32.dll")]
        public static extern uint GetTickCount();

        /// <summary>The text with its %variables% replaced; the length written, or 0 on failure (kernel32).</summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint ExpandEnvironmentStrings(string lpSrc, StringBuilder lpDst, int nSize);

        /// <summary>The shell's item id list (PIDL) of a parsing name; free it with Marshal.FreeCoTaskMem (shell32).</summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern int SHParseDisplayName(string pszName, System.IntPtr pbc, out System.IntPtr ppidl, uint sfgaoIn, out uint psfgaoOut);

        /// <summary>Opens an Explorer window on the folder with the given items selected (shell32).</summary>
        [DllImport("shell32.dll")]
        public static extern int SHOpenFolderAndSelectItems(System.IntPtr pidlFolder, uint cidl, [MarshalAs(UnmanagedType.LPArray)] System.IntPtr[] apidl, uint dwFlags);

        /// <summary>Invalidates, erases and/or repaints the window's area as the flags say (user32).</summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool RedrawWindow(System.IntPtr hWnd, System.IntPtr lprcUpdate, System.IntPtr hrgnUpdate, BFNativeEnums.RedrawWindowFlags flags);
    }
}
