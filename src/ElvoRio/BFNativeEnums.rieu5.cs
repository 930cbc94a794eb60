/*
 * Holds the LR_* flags that LoadImage and PrivateExtractIcons take when loading icons and images.
 */
namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>LoadImage / PrivateExtractIcons flags (LR_*).</summary>
        [Flags]
        public enum LoadImageFlagsEnum : uint
        {
            LR_DEFAULTCOLOR = 0x0000,
            LR_DEFAULTSIZE = 0x0040,
        }
    }
}
