namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The predefined registry root keys (HKEY) as the native registry calls take them.</summary>
        public enum RegOpenKey : uint
        {
            HKEY_CLASSES_ROOT = 0x80000000,
            HKEY_CURRENT_USER = 0x80000001,
            HKEY_LOCAL_MACHINE = 0x80000002,
            HKEY_USERS = 0x80000003,
            HKEY_CURRENT_CONFIG = 0x80000005
        }

        /// <summary>The uiAction of SystemParametersInfo: which system setting is read or written.</summary>
        public enum SystemParametersInfoActionEnum : uint
        {
            SPI_GETSCREENSAVETIMEOUT = 0x000E,
            SPI_SETSCREENSAVETIMEOUT = 0x000F,
            SPI_GETHIGHCONTRAST = 0x0042,
            SPI_GETSCREENSAVERRUNNING = 0x0072,
            SPI_GETSCREENSAVESECURE_0600 = 0x0076,
            SPI_SETSCREENSAVESECURE_0600 = 0x0077
        }

        /// <summary>SetErrorMode's flags.</summary>
        [System.Flags]
        public enum SetErrorModeFlagsEnum : uint
        {
            SEM_FAILCRITICALERRORS = 0x0001
        }

        /// <summary>A process's DPI awareness as GetProcessDpiAwareness reports it (PROCESS_DPI_AWARENESS).</summary>
        public enum ProcessDpiAwarenessEnum
        {
            Process_DPI_Unaware = 0,
            Process_System_DPI_Aware = 1,
            Process_Per_Monitor_DPI_Aware = 2
        }

        /// <summary>Which DPI GetDpiForMonitor returns (MONITOR_DPI_TYPE).</summary>
        public enum GetDPIForMonitorTypeEnum
        {
            MDT_EFFECTIVE_DPI = 0,
            MDT_ANGULAR_DPI = 1,
            MDT_RAW_DPI = 2
        }

        /// <summary>The wParam of WM_SYSCOMMAND: the window-menu command to carry out.</summary>
        public enum WMSysCommandEnum : uint
        {
            SC_MINIMIZE = 0xF020,
            SC_CLOSE = 0xF060,
            SC_RESTORE = 0xF120
        }

        /// <summary>The dwFlags of LoadLibraryEx: how a module is loaded.</summary>
        [System.Flags]
        public enum LoadLibraryExFlagsEnum : uint
        {
            /// <summary>Maps the file as data only, so its resources can be read without running its code.</summary>
            LOAD_LIBRARY_AS_DATAFILE = 0x00000002,
            /// <summary>Maps the file as an image for its resources only (with the data-file flag, as MUI files are read).</summary>
            LOAD_LIBRARY_AS_IMAGE_RESOURCE = 0x00000020
        }
    }
}
