namespace PEhf
{
    /// <summary>The colour encodings of a digital display (bits 3-4 of byte 24).</summary>
    public enum eEhN
    {
        RGB444 = 0,
        RGB444YCrCb444 = 1,
        RGB444YCrCb422 = 2,
        RGB444YCrCb444YCrCb422 = 3
    }
}
