namespace DirectN
{
    /// <summary>How a WIC encoder caches what is written to it (wincodec.h).</summary>
    public enum WICBitmapEncoderCacheOption
    {
        WICBitmapEncoderCacheInMemory = 0,
        WICBitmapEncoderCacheTempFile = 1,
        WICBitmapEncoderNoCache = 2,
    }
}
