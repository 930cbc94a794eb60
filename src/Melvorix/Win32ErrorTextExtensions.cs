using System.ComponentModel;

namespace Melvorix
{
    public static class Win32ErrorTextExtensions
    {
        /// <summary>A Windows error code as "code (0xHEX): text", the text as Windows words it.</summary>
        public static string Melvorix_GetWin32ErrorTextInfoString(this uint code, IFormatProvider? provider)
        {
            return code.ToString(provider) + " (0x" + code.ToString("X8", provider) + "): " + new Win32Exception(unchecked((int)code)).Message;
        }
    }
}
