using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>The C runtime's struct tm: months from 0, years from 1900, weekdays from 0 = Sunday.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TM
        {
            public int tm_sec;
            public int tm_min;
            public int tm_hour;
            public int tm_mday;
            public int tm_mon;
            public int tm_year;
            public int tm_wday;
            public int tm_yday;
            public int tm_isdst;
        }

        /// <summary>The memory status GlobalMemoryStatusEx fills in (bytes; dwLength is the struct's size).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MEMORYSTATUSEX
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }

        /// <summary>The tick count of the last input event, as GetLastInputInfo fills it in (cbSize is the struct's size).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }
    }
}
