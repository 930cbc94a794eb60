namespace BFClientTools.BFNativeEnums
{
    /// <summary>The compression of a device-independent bitmap (biCompression in wingdi.h).</summary>
    public enum BiCompressionEnum : uint
    {
        BI_RGB = 0,
        BI_RLE8 = 1,
        BI_RLE4 = 2,
        BI_BITFIELDS = 3,
        BI_JPEG = 4,
        BI_PNG = 5,
    }
}
