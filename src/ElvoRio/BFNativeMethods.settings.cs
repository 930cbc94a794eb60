using System.Runtime.InteropServices;
using System.Text;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>The user's preferred UI languages (kernel32); with MUI_LANGUAGE_NAME (8) as names like "en-US", NUL-separated.</summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool GetUserPreferredUILanguages(uint dwFlags, ref uint pulNumLanguages, StringBuilder pwszLanguagesBuffer, ref uint pcchLanguagesBuffer);
    }
}
