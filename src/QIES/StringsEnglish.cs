/*
 * Holds the English parts of a cannot-find message: the lead-in and the missing manifest's
 * description.
 */
namespace QIES
{
    internal static class StringsEnglish
    {
        internal static class StringsCannotFindName
        {
            public const string CannotFindNameInFolder = "Cannot find in the folder: ";
            public const string FolderAppxPPKG = "the package manifest (AppxManifest.xml)";
        }
    }
}
