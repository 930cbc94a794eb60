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

        /// <summary>The GetSystemMetrics indexes the code asks for (winuser.h).</summary>
        public enum GetSystemMetricsIndex
        {
            SM_REMOTESESSION = 0x1000,
            SM_SHUTTINGDOWN = 0x2000,
            SM_MAXIMUMTOUCHES = 95
        }

        /// <summary>What RedrawWindow does to the window's area (winuser.h).</summary>
        [System.Flags]
        public enum RedrawWindowFlags : uint
        {
            RDW_INVALIDATE = 0x0001,
            RDW_ERASE = 0x0004,
            RDW_UPDATENOW = 0x0100
        }
    }
}
