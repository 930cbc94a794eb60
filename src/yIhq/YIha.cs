namespace yIhq
{
    public static partial class YIha
    {
        /// <summary>Called for each entry a file search finds, with its name parts, attributes, times (UTC) and size; false stops the search.</summary>
        public delegate bool OEp7(string pathOnly, string filenameOnly, string fileWithPath, bool isHidden, bool isSystem, bool isDirectory, bool isReparsePoint, bool isFileOffline,
            System.DateTime dateCreatedUtc, System.DateTime dateModifiedUtc, System.DateTime dateAccessedUtc, long fileSize);
    }
}
