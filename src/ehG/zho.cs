namespace ehG
{
    /// <summary>
    /// Guids as text.
    /// </summary>
    public abstract partial class zho
    {
        /// <summary>
        /// The Guid in its 32 digits with hyphens, lower case.
        /// </summary>
        public static string Ghz(Guid value)
        {
            return value.ToString("D");
        }
    }
}
