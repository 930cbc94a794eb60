namespace BFClientTools.BFNativeEnums
{
    /// <summary>The origin of an IStream seek (STREAM_SEEK in objidl.h).</summary>
    public enum IStreamSeekOriginEnum
    {
        STREAM_SEEK_SET = 0,
        STREAM_SEEK_CUR = 1,
        STREAM_SEEK_END = 2,
    }
}
