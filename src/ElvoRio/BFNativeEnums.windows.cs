using System;

namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The uFlags of NOTIFYICONDATAW: which members hold data.</summary>
        [Flags]
        public enum NotifyIconDataFlagsUINT : uint
        {
            NULL = 0x0,
            NIF_MESSAGE = 0x1,
            NIF_ICON = 0x2,
            NIF_TIP = 0x4,
            NIF_STATE = 0x8,
            NIF_INFO = 0x10,
            NIF_GUID = 0x20,
            NIF_REALTIME = 0x40,
            NIF_SHOWTIP = 0x80
        }

        /// <summary>The dwInfoFlags of NOTIFYICONDATAW: the balloon's icon.</summary>
        [Flags]
        public enum NotifyIconDataInfoFlags : uint
        {
            NIIF_NONE = 0x0,
            NIIF_INFO = 0x1,
            NIIF_WARNING = 0x2,
            NIIF_ERROR = 0x3,
            NIIF_USER = 0x4,
            NIIF_NOSOUND = 0x10,
            NIIF_LARGE_ICON = 0x20,
            NIIF_RESPECT_QUIET_TIME = 0x80
        }

        /// <summary>The uVersion of NOTIFYICONDATAW (a union with the time-out).</summary>
        public enum NotifyIconDataVersionUINT : uint
        {
            NULL = 0,
            NOTIFYICON_VERSION = 3,
            NOTIFYICON_VERSION_4 = 4
        }

        /// <summary>The message of Shell_NotifyIcon.</summary>
        public enum ShellNotifyIconMessage : uint
        {
            NIM_ADD = 0x0,
            NIM_MODIFY = 0x1,
            NIM_DELETE = 0x2,
            NIM_SETFOCUS = 0x3,
            NIM_SETVERSION = 0x4
        }

        /// <summary>The dwFlags of MONITORINFO.</summary>
        [Flags]
        public enum MonitorInfoFlags : uint
        {
            NULL = 0x0,
            MONITORINFOF_PRIMARY = 0x1
        }

        /// <summary>The flags of SetWindowPos and WINDOWPOS.</summary>
        [Flags]
        public enum SetWindowPosFlags : uint
        {
            NULL = 0x0,
            SWP_NOSIZE = 0x1,
            SWP_NOMOVE = 0x2,
            SWP_NOZORDER = 0x4,
            SWP_NOREDRAW = 0x8,
            SWP_NOACTIVATE = 0x10,
            SWP_FRAMECHANGED = 0x20,
            SWP_SHOWWINDOW = 0x40,
            SWP_HIDEWINDOW = 0x80,
            SWP_NOCOPYBITS = 0x100,
            SWP_NOOWNERZORDER = 0x200,
            SWP_NOSENDCHANGING = 0x400,
            SWP_DEFERERASE = 0x2000,
            SWP_ASYNCWINDOWPOS = 0x4000
        }

        /// <summary>The state of ITaskbarList3.SetProgressState.</summary>
        [Flags]
        public enum TaskbarProgressStateEnum
        {
            TBPF_NOPROGRESS = 0x0,
            TBPF_INDETERMINATE = 0x1,
            TBPF_NORMAL = 0x2,
            TBPF_ERROR = 0x4,
            TBPF_PAUSED = 0x8
        }
    }
}
