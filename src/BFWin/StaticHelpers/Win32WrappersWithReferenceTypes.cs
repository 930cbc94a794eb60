using System.Runtime.InteropServices;

namespace BFWin.StaticHelpers
{
    /// <summary>kernel32 calls declared with string buffers.</summary>
    public static partial class Win32WrappersWithReferenceTypes
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint GetTempPath(int nBufferLength, string lpBuffer);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint GetTempFileName(string lpPathName, string lpPrefixString, uint uUnique, string lpTempFileName);
    }
}
