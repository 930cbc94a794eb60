namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The access asked for when a process's token is opened (winnt.h).</summary>
        [System.Flags]
        public enum OpenProcessTokenAccess : uint
        {
            TOKEN_QUERY = 0x0008
        }

        /// <summary>The kind of information GetTokenInformation reads (winnt.h).</summary>
        public enum TOKEN_INFORMATION_CLASS
        {
            TokenIntegrityLevel = 25
        }
    }
}
