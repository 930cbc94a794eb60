using System.Globalization;

namespace DirectNCore
{
    /// <summary>
    /// Result codes as text for messages.
    /// </summary>
    public static partial class EnumExtensions
    {
        /// <summary>
        /// The code in decimal and hex, with the Windows name where the code has one in
        /// HResultCodesEnum: "111 (0x6F)", "122 (0x7A) ERROR_INSUFFICIENT_BUFFER".
        /// </summary>
        public static string ToStringHeaderSpace(uint code)
        {
            string text = code.ToString(CultureInfo.InvariantCulture) + " (0x" + code.ToString("X", CultureInfo.InvariantCulture) + ")";
            if (Enum.IsDefined(typeof(BFNativeEnums.HResultCodesEnum), unchecked((int)code)))
            {
                text += " " + ((BFNativeEnums.HResultCodesEnum)unchecked((int)code)).ToString();
            }
            return text;
        }
    }
}
