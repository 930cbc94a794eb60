namespace BFClientTools.BFNativeEnums
{
    /// <summary>What the colour table of a DIB holds (DIB_RGB_COLORS / DIB_PAL_COLORS in wingdi.h).</summary>
    public enum DibColorTableIdentifierEnum : uint
    {
        DIB_RGB_COLORS = 0,
        DIB_PAL_COLORS = 1,
    }
}
