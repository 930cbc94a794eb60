using System;
using System.Linq;

namespace ElvoRio
{
    /// <summary>Helpers that QIES.RIEU (RIEU.ValidateAndLoadImages) takes in with "using static".</summary>
    public static partial class BFHelperMethods
    {
        /// <summary>
        /// True when the file's extension is one of the image types the image file dialogs offer
        /// for these flags (FileDialogUtils.GetImageFileExtensions).
        /// </summary>
        public static bool IsImageFileExtension(string filename, BFPublicEnums.ImageFileExtensionFlagsEnum extensionsToInclude)
        {
            HIep.tIew extension = bIcc.lIcn.GetFileExtension(filename);
            return FileDialogs.FileDialogUtils.GetImageFileExtensions(extensionsToInclude).Contains(extension);
        }

        /// <summary>File types whose names are known here.</summary>
        public static class FileTypesEIANotNeedUni
        {
            /// <summary>Wireless bitmap: its size can't be read without loading it.</summary>
            public const string WbmpFilenameExtension = ".wbmp";
        }
    }
}
