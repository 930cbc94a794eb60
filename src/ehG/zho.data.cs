namespace ehG
{
    public abstract partial class zho
    {
        /// <summary>
        /// True for a GUID laid out as RFC 4122 asks: the variant bits are 10 and the version is
        /// one of 1 to 5. Guid.Empty and other layouts give false.
        /// </summary>
        public static bool ehP(Guid value)
        {
            byte[] bytes = value.ToByteArray();
            int version = bytes[7] >> 4;
            bool rfcVariant = (bytes[8] & 0xC0) == 0x80;
            return rfcVariant && version >= 1 && version <= 5;
        }
    }
}
