namespace G9H
{
    /// <summary>
    /// Conversions between text, numbers and bytes. Each part adds the members its files call in
    /// a file of its own (L9r.&lt;part&gt;.cs).
    /// </summary>
    public static partial class L9r
    {
        /// <summary>The bytes of Base64 text; an empty array for null, blank or malformed text.</summary>
        public static byte[] ConvertFromBase64StringToByteArray(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return new byte[0];
            }
            try
            {
                return Convert.FromBase64String(text.Trim());
            }
            catch (FormatException)
            {
                return new byte[0];
            }
        }

        /// <summary>The bytes of Base64 text; throws for null or malformed text.</summary>
        public static byte[] ConvertFromBase64StringToByteArrayTHROWS(string text)
        {
            return Convert.FromBase64String(text.Trim());
        }

        /// <summary>The text with leading and trailing white space removed; "" for null.</summary>
        public static string t9D(this string text)
        {
            return text?.Trim() ?? "";
        }
    }
}
