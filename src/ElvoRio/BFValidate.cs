namespace ElvoRio
{
    /// <summary>
    /// Input checks.
    /// </summary>
    public static partial class BFValidate
    {
        /// <summary>The text trimmed; null when it is null or holds only white space.</summary>
        public static string TrimToNull(string value)
        {
            if (value == null)
            {
                return null;
            }
            string trimmed = value.Trim();
            return trimmed.Length == 0 ? null : trimmed;
        }
    }
}
