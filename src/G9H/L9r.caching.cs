namespace G9H
{
    /// <summary>
    /// The texts of L9r that the value cache (ValueCaching.ValueCache) writes to its log.
    /// </summary>
    partial class L9r
    {
        /// <summary>A cache key as text (t9D): its ToString(), or "" for null.</summary>
        public static string Uid(this object key)
        {
            return t9D(key);
        }

        /// <summary>A cached value as text (t9D): its ToString(), or "" for null.</summary>
        public static string CkQ(this object value)
        {
            return t9D(value);
        }
    }
}
