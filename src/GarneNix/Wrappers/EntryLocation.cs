namespace GarneNix.Wrappers
{
    /// <summary>
    /// Where a value of a resource index (.pri) file lies: an absolute byte offset from the start
    /// of the file and a length in bytes. The icon loader seeks the file to IntoFile and reads
    /// Length bytes.
    /// </summary>
    public struct EntryLocation
    {
        public EntryLocation(long intoFile, uint length)
        {
            IntoFile = intoFile;
            Length = length;
        }

        /// <summary>Absolute offset from the start of the file.</summary>
        public long IntoFile { get; }

        /// <summary>Length in bytes.</summary>
        public uint Length { get; }
    }
}
