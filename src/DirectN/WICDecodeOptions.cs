namespace DirectN
{
    /// <summary>How a WIC decoder reads the image's metadata (wincodec.h).</summary>
    public enum WICDecodeOptions
    {
        WICDecodeMetadataCacheOnDemand = 0,
        WICDecodeMetadataCacheOnLoad = 1,
    }
}
