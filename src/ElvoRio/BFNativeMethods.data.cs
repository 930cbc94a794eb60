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
    }
}
