namespace QIES
{
    public static partial class RIEU
    {
        /// <summary>
        /// Whether an icon handle got from a window or a file (WM_GETICON, GetClassLong,
        /// ExtractAssociatedIcon, PrivateExtractIcons) is one to draw: zero means there is no icon.
        /// RIEU.IconConversionAndThumbnails.cs (out of the build) has the same check as IsHIconValid, which also refuses 11
        /// reserved handle values that stand nowhere in the source; once it comes in, this should
        /// forward to it.
        /// </summary>
        private static bool FIE7(nint hIcon)
        {
            return hIcon != IntPtr.Zero;
        }

        /// <summary>RIEU.FileAndWindowIcons's name for FIE7.</summary>
        private static bool IsValidHandle(IntPtr handle) => FIE7(handle);
    }
}
