namespace VestTools
{
    /// <summary>
    /// String helpers that take a null string as empty.
    /// </summary>
    public static partial class StringExtensions
    {
        /// <summary>
        /// Trim that never throws: null gives "".
        /// </summary>
        public static string TrimSecure(this string? text)
        {
            return text == null ? "" : text.Trim();
        }
    }
}
