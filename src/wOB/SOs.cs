namespace wOB
{
    /// <summary>
    /// Number-to-text helpers.
    /// </summary>
    public static partial class SOs
    {
        /// <summary>
        /// A decimal as text in the given format provider (the current culture when null).
        /// </summary>
        public static string dOK(decimal value, System.IFormatProvider provider)
        {
            return value.ToString(provider);
        }
    }
}
