namespace jsF
{
    /// <summary>The product key bytes (gsg) as an encryption key: a copy, so the caller can't change the held key.</summary>
    public static partial class KeyBytesExtensions
    {
        public static byte[] IvK(this byte[] key)
        {
            return key == null ? new byte[0] : (byte[])key.Clone();
        }
    }
}
