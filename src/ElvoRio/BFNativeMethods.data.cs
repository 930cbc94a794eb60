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
    }
}
