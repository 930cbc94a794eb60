namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The dwCreationDisposition of CreateFile: what to do when the file exists or not.</summary>
        public enum CreateFileDisposition : uint
        {
            CreateNew = 1,
            CreateAlways = 2,
            OpenExisting = 3,
            OpenAlways = 4,
            TruncateExisting = 5
        }
    }
}
