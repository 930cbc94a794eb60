namespace ElvoRio
{
    /// <summary>
    /// A SHA-1 hash value.
    /// </summary>
    public partial class BFHashSha1
    {
        /// <summary>
        /// True for a SHA-1 written as text: 40 hexadecimal digits, either case.
        /// </summary>
        public static bool IsValidHash(string hash)
        {
            if (hash == null || hash.Length != 40)
                return false;
            foreach (char c in hash)
            {
                if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F')))
                    return false;
            }
            return true;
        }
    }
}
