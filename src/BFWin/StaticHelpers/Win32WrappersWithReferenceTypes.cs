/*
 * Binds two kernel32 temp-path calls that fill caller-sized StringBuilder buffers with Unicode
 * text.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace BFWin.StaticHelpers
{
    /// <summary>kernel32 calls that fill StringBuilder buffers.</summary>
    public static partial class Win32WrappersWithReferenceTypes
    {
        /// <summary>
        /// A return above nBufferLength gives the size needed, and 0 means failure.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint GetTempPath(int nBufferLength, StringBuilder lpBuffer);

        /// <summary>
        /// A uUnique of 0 creates the file under a unique name, and the buffer needs room for
        /// MAX_PATH (260) chars.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint GetTempFileName(string lpPathName, string lpPrefixString, uint uUnique, StringBuilder lpTempFileName);
    }
}
