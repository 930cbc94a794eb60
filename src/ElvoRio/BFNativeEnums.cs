namespace ElvoRio
{
    /// <summary>
    /// Windows' numbered codes and flags, as the native calls take and return them.
    /// </summary>
    public static partial class BFNativeEnums
    {
        public enum HResultCodesEnum
        {
            SUCCESS = 0,
            ERROR_SUCCESS = 0,
            S_OK = 0,
            ERROR_INSUFFICIENT_BUFFER = 122,
            ERROR_ELEVATION_REQUIRED = 740,
            ERROR_TIMEOUT = 1460,
            E_FAIL = unchecked((int)0x80004005)
        }
    }
}
