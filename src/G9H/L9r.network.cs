using System.Globalization;

namespace G9H
{
    /// <summary>
    /// The conversions of L9r that the network files call.
    /// </summary>
    partial class L9r
    {
        /// <summary>
        /// The address as a Uri of the given kind; null when it is not one (ElvoRio.BFConvert.ToUri).
        /// </summary>
        public static Uri kRd(string address, UriKind kind)
        {
            return ElvoRio.BFConvert.ToUri(address, kind);
        }

        /// <summary>
        /// The text as a whole number (leading and trailing blanks allowed); 0 when it is null or
        /// no number in int range.
        /// </summary>
        public static int A9B(string? text)
        {
            return int.TryParse(text?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
        }

        /// <summary>
        /// The bytes as Base64 text, broken into lines of 76 characters when insertLineBreaks is
        /// set; "" for null.
        /// </summary>
        public static string ConvertToBase64String(byte[]? data, bool insertLineBreaks)
        {
            if (data == null)
            {
                return "";
            }
            return Convert.ToBase64String(data, insertLineBreaks ? Base64FormattingOptions.InsertLineBreaks : Base64FormattingOptions.None);
        }

        /// <summary>
        /// The text itself, or "" for null.
        /// </summary>
        public static string ToString(string? text)
        {
            return text ?? "";
        }

        /// <summary>
        /// The text as a Guid (any of the standard forms); Guid.Empty when it is none.
        /// </summary>
        public static Guid M9R(string? text)
        {
            return Guid.TryParse(text?.Trim(), out Guid value) ? value : Guid.Empty;
        }
    }
}
