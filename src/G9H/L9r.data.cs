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

        /// <summary>
        /// The flag as a number: 1 for true, 0 for false.
        /// </summary>
        public static int A9B(bool value)
        {
            return value ? 1 : 0;
        }
    }
}
