namespace G9H
{
    /// <summary>
    /// The conversions of L9r that the data files call.
    /// </summary>
    partial class L9r
    {
        /// <summary>
        /// The value as text: its ToString(), or "" for null.
        /// </summary>
        public static string t9D(object? value)
        {
            return value?.ToString() ?? "";
        }
    }
}
