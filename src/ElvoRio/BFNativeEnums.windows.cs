/*
 * Defines the Win32 flag and value sets that the program's interop code passes to, or reads back
 * from, notification-area icons, window placement, the taskbar, display configuration, licensing
 * state, window lookup, app bars, process rights, window-long indexes, text messages and process
 * start-up. Each enum mirrors a native parameter or structure field. Its members carry the native
 * numbers, and its base type has that field's width, so a value can be cast straight across the
 * interop boundary. The class is spread over several namespace blocks here and over other partial
 * files, and all of them compile into one static class.
 */
using System;

namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The uFlags of NOTIFYICONDATAW: which members hold data.</summary>
        [Flags]
        public enum NotifyIconDataFlagsUINT : uint
        {
            /// <summary>
            /// The zero member stands for "no fields valid". Fields are named by combining bits, so
            /// NIF_MESSAGE | NIF_ICON | NIF_TIP gives 0x7, and Shell_NotifyIcon then reads the
            /// callback message, the icon and the tip.
            /// </summary>
            NULL = 0x0,
            NIF_MESSAGE = 0x1,
            NIF_ICON = 0x2,
            NIF_TIP = 0x4,
            NIF_STATE = 0x8,
            /// <summary>
            /// This bit makes the shell read the balloon fields of NOTIFYICONDATAW, whose
            /// dwInfoFlags take the NotifyIconDataInfoFlags values below.
            /// </summary>
            NIF_INFO = 0x10,
            NIF_GUID = 0x20,
            NIF_REALTIME = 0x40,
            /// <summary>
            /// Under NOTIFYICON_VERSION_4, the standard tooltip is shown only when this bit is set.
            /// </summary>
            NIF_SHOWTIP = 0x80
        }

        /// <summary>The dwInfoFlags of NOTIFYICONDATAW: the balloon's icon.</summary>
        [Flags]
        public enum NotifyIconDataInfoFlags : uint
        {
            /// <summary>
            /// NIIF_NONE to NIIF_USER are numbered choices of icon, 0 to 4, not separate bits; only
            /// NIIF_NOSOUND and the bits above it are true flags. For example, NIIF_ERROR |
            /// NIIF_NOSOUND gives 0x13. A HasFlag test for NIIF_INFO on NIIF_ERROR returns true,
            /// because 3 &amp; 1 is 1, so compare the low four bits with == instead.
            /// </summary>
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
            /// <summary>
            /// This field shares its storage with the balloon time-out, so it is read as a version
            /// only when the message is NIM_SETVERSION.
            /// </summary>
            NULL = 0,
            NOTIFYICON_VERSION = 3,
            NOTIFYICON_VERSION_4 = 4
        }

        /// <summary>The message of Shell_NotifyIcon.</summary>
        public enum ShellNotifyIconMessage : uint
        {
            /// <summary>
            /// An icon is identified by its window handle and ID, or by its GUID when NIF_GUID is
            /// set. NIM_MODIFY, NIM_DELETE and NIM_SETVERSION must use the same identity as the
            /// NIM_ADD that created the icon.
            /// </summary>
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
            /// <summary>
            /// The primary monitor is the only state MONITORINFO reports in this field.
            /// </summary>
            MONITORINFOF_PRIMARY = 0x1
        }

        /// <summary>The flags of SetWindowPos and WINDOWPOS.</summary>
        [Flags]
        public enum SetWindowPosFlags : uint
        {
            NULL = 0x0,
            /// <summary>
            /// SWP_NOSIZE makes SetWindowPos ignore cx and cy, SWP_NOMOVE ignores x and y, and
            /// SWP_NOZORDER ignores hWndInsertAfter. For example, SWP_NOSIZE | SWP_NOZORDER gives
            /// 0x5, which moves the window and nothing else.
            /// </summary>
            SWP_NOSIZE = 0x1,
            SWP_NOMOVE = 0x2,
            SWP_NOZORDER = 0x4,
            SWP_NOREDRAW = 0x8,
            SWP_NOACTIVATE = 0x10,
            /// <summary>
            /// After a style is changed through SetWindowLong, this bit is needed before the system
            /// recomputes the window frame.
            /// </summary>
            SWP_FRAMECHANGED = 0x20,
            SWP_SHOWWINDOW = 0x40,
            SWP_HIDEWINDOW = 0x80,
            SWP_NOCOPYBITS = 0x100,
            SWP_NOOWNERZORDER = 0x200,
            SWP_NOSENDCHANGING = 0x400,
            /// <summary>
            /// The values jump from 0x400 to 0x2000, so 0x800 and 0x1000 have no member here.
            /// </summary>
            SWP_DEFERERASE = 0x2000,
            SWP_ASYNCWINDOWPOS = 0x4000
        }

        /// <summary>The state of ITaskbarList3.SetProgressState.</summary>
        [Flags]
        public enum TaskbarProgressStateEnum
        {
            /// <summary>
            /// SetProgressState takes one of these states at a time. TBPF_NOPROGRESS (0) removes
            /// the progress bar from the taskbar button.
            /// </summary>
            TBPF_NOPROGRESS = 0x0,
            TBPF_INDETERMINATE = 0x1,
            TBPF_NORMAL = 0x2,
            TBPF_ERROR = 0x4,
            TBPF_PAUSED = 0x8
        }
    }
}

namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The flags of DISPLAYCONFIG_PATH_INFO.</summary>
        [Flags]
        public enum DISPLAYCONFIG_PATH_INFO_FlagsEnum : uint
        {
            NULL = 0x0,
            /// <summary>
            /// SetDisplayConfig turns on only the paths that carry this bit. Paths that
            /// QueryDisplayConfig returns under QDC_ONLY_ACTIVE_PATHS have it set.
            /// </summary>
            DISPLAYCONFIG_PATH_ACTIVE = 0x1,
            DISPLAYCONFIG_PATH_PREFERRED_UNSCALED = 0x4,
            DISPLAYCONFIG_PATH_SUPPORT_VIRTUAL_MODE = 0x8
        }

        /// <summary>The statusFlags of DISPLAYCONFIG_PATH_SOURCE_INFO.</summary>
        [Flags]
        public enum DISPLAYCONFIG_PATH_SOURCE_INFO_StatusFlagsEnum : uint
        {
            NULL = 0x0,
            DISPLAYCONFIG_SOURCE_IN_USE = 0x1
        }

        /// <summary>The statusFlags of DISPLAYCONFIG_PATH_TARGET_INFO.</summary>
        [Flags]
        public enum DISPLAYCONFIG_PATH_TARGET_INFO_StatusFlagsEnum : uint
        {
            NULL = 0x0,
            /// <summary>
            /// Each bit describes one condition of the target as QueryDisplayConfig reports it.
            /// Several of them can be set together, so test each one with &amp;.
            /// </summary>
            DISPLAYCONFIG_TARGET_IN_USE = 0x1,
            DISPLAYCONFIG_TARGET_FORCIBLE = 0x2,
            DISPLAYCONFIG_TARGET_FORCED_AVAILABILITY_BOOT = 0x4,
            DISPLAYCONFIG_TARGET_FORCED_AVAILABILITY_PATH = 0x8,
            DISPLAYCONFIG_TARGET_FORCED_AVAILABILITY_SYSTEM = 0x10,
            DISPLAYCONFIG_TARGET_IS_HMD = 0x20
        }

        /// <summary>The type of a DisplayConfigGetDeviceInfo / DisplayConfigSetDeviceInfo packet.</summary>
        public enum DisplayConfigGetDeviceInfoFlagsEnum : int
        {
            /// <summary>
            /// The two negative members are why this enum is int. As a 32-bit header field, -4 and
            /// -3 carry the bits 0xFFFFFFFC and 0xFFFFFFFD.
            /// </summary>
            DISPLAYCONFIG_DEVICE_INFO_SET_DPI_SCALE = -4,
            DISPLAYCONFIG_DEVICE_INFO_GET_DPI_SCALE = -3,
            /// <summary>
            /// Each packet type goes with its own structure. The header's size field must equal the
            /// size of that whole structure, or the call fails.
            /// </summary>
            DISPLAYCONFIG_DEVICE_INFO_GET_SOURCE_NAME = 1,
            DISPLAYCONFIG_DEVICE_INFO_GET_TARGET_NAME = 2,
            DISPLAYCONFIG_DEVICE_INFO_GET_TARGET_PREFERRED_MODE = 3,
            DISPLAYCONFIG_DEVICE_INFO_GET_ADAPTER_NAME = 4,
            DISPLAYCONFIG_DEVICE_INFO_SET_TARGET_PERSISTENCE = 5,
            DISPLAYCONFIG_DEVICE_INFO_GET_TARGET_BASE_TYPE = 6
        }

        /// <summary>What a DISPLAYCONFIG_MODE_INFO holds.</summary>
        public enum DisplayConfigModeInfoTypeEnum : uint
        {
            NULL = 0,
            /// <summary>
            /// The infoType value decides which member of the mode union is valid: the source mode,
            /// the target mode or the desktop image.
            /// </summary>
            DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE = 1,
            DISPLAYCONFIG_MODE_INFO_TYPE_TARGET = 2,
            DISPLAYCONFIG_MODE_INFO_TYPE_DESKTOP_IMAGE = 3
        }

        /// <summary>The connector of a display target.</summary>
        public enum DisplayConfigOutputTechnologyEnum : uint
        {
            /// <summary>
            /// 0xFFFFFFFF is the native -1 held in an unsigned field. The members are not listed in
            /// numeric order, and 7 has no member.
            /// </summary>
            Other = 0xFFFFFFFF,
            HD15 = 0,
            SVideo = 1,
            CompositeVideo = 2,
            ComponentVideo = 3,
            DVI = 4,
            HDMI = 5,
            LVDS = 6,
            DJPN = 8,
            SDI = 9,
            DisplayPortExternal = 10,
            DisplayPortEmbedded = 11,
            UDIExternal = 12,
            UDIEmbedded = 13,
            SDTVDongle = 14,
            Miracast = 15,
            IndirectWired = 16,
            IndirectVirtual = 17,
            DisplayPortUsbTunnel = 18,
            /// <summary>
            /// This is the highest bit, which marks a built-in display. It lies far above the
            /// numbered connector kinds.
            /// </summary>
            Internal = 0x80000000
        }

        /// <summary>The pixel format of a source mode.</summary>
        public enum DisplayConfigPixelFormatEnum : uint
        {
            NULL = 0,
            DISPLAYCONFIG_PIXELFORMAT_8BPP = 1,
            DISPLAYCONFIG_PIXELFORMAT_16BPP = 2,
            DISPLAYCONFIG_PIXELFORMAT_24BPP = 3,
            DISPLAYCONFIG_PIXELFORMAT_32BPP = 4,
            DISPLAYCONFIG_PIXELFORMAT_NONGDI = 5
        }

        /// <summary>The rotation of a display target.</summary>
        public enum DisplayConfigRotationEnum : uint
        {
            NULL = 0,
            /// <summary>
            /// Zero is not a rotation the system reports, so NULL only marks a value that has not
            /// been set.
            /// </summary>
            DISPLAYCONFIG_ROTATION_IDENTITY = 1,
            DISPLAYCONFIG_ROTATION_ROTATE90 = 2,
            DISPLAYCONFIG_ROTATION_ROTATE180 = 3,
            DISPLAYCONFIG_ROTATION_ROTATE270 = 4
        }

        /// <summary>The scaling of a display target. CUSTOM_NOCHANGE is the program's own value: keep what is set.</summary>
        public enum DisplayConfigScalingEnum : uint
        {
            NULL = 0,
            DISPLAYCONFIG_SCALING_IDENTITY = 1,
            DISPLAYCONFIG_SCALING_CENTERED = 2,
            DISPLAYCONFIG_SCALING_STRETCHED = 3,
            DISPLAYCONFIG_SCALING_ASPECTRATIOCENTEREDMAX = 4,
            DISPLAYCONFIG_SCALING_CUSTOM = 5,
            DISPLAYCONFIG_SCALING_PREFERRED = 128,
            /// <summary>
            /// This value is 0xFFFFFFFE, one below uint.MaxValue, which keeps it far from the
            /// system's own values, the highest of which is 128.
            /// </summary>
            DISPLAYCONFIG_SCALING_CUSTOM_NOCHANGE = 0xFFFFFFFE
        }

        /// <summary>The scan-line ordering of a video signal.</summary>
        public enum DisplayConfigScanLineOrderingEnum : uint
        {
            DISPLAYCONFIG_SCANLINE_ORDERING_UNSPECIFIED = 0,
            DISPLAYCONFIG_SCANLINE_ORDERING_PROGRESSIVE = 1,
            DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED = 2,
            /// <summary>
            /// This member shares the value 2 with INTERLACED, so the two compare equal.
            /// Enum.ToString on 2 may return either name.
            /// </summary>
            DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED_UPPERFIELDFIRST = 2,
            DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED_LOWERFIELDFIRST = 3
        }

        /// <summary>The flags of QueryDisplayConfig.</summary>
        [Flags]
        public enum QueryDisplayConfigFlagsEnum : uint
        {
            NULL = 0x0,
            /// <summary>
            /// Exactly one of the first three bits chooses which paths are returned, and the later
            /// bits are added to it. For example, QDC_ONLY_ACTIVE_PATHS | QDC_VIRTUAL_MODE_AWARE
            /// gives 0x12.
            /// </summary>
            QDC_ALL_PATHS = 0x1,
            QDC_ONLY_ACTIVE_PATHS = 0x2,
            QDC_DATABASE_CURRENT = 0x4,
            QDC_VIRTUAL_MODE_AWARE = 0x10,
            QDC_INCLUDE_HMD = 0x20,
            QDC_VIRTUAL_REFRESH_RATE_AWARE = 0x40
        }

        /// <summary>The flags of SetDisplayConfig.</summary>
        [Flags]
        public enum SetDisplayConfigFlagsEnum : uint
        {
            NULL = 0x0,
            /// <summary>
            /// A topology bit picks a stored arrangement instead of caller-supplied path and mode
            /// arrays. For example, SDC_APPLY | SDC_TOPOLOGY_EXTEND gives 0x84.
            /// </summary>
            SDC_TOPOLOGY_INTERNAL = 0x1,
            SDC_TOPOLOGY_CLONE = 0x2,
            SDC_TOPOLOGY_EXTEND = 0x4,
            SDC_TOPOLOGY_EXTERNAL = 0x8,
            SDC_TOPOLOGY_SUPPLIED = 0x10,
            SDC_USE_SUPPLIED_DISPLAY_CONFIG = 0x20,
            /// <summary>
            /// SDC_VALIDATE only tests a configuration, while SDC_APPLY carries it out. Exactly one
            /// of the two goes with each call.
            /// </summary>
            SDC_VALIDATE = 0x40,
            SDC_APPLY = 0x80,
            SDC_NO_OPTIMIZATION = 0x100,
            SDC_SAVE_TO_DATABASE = 0x200,
            SDC_ALLOW_CHANGES = 0x400,
            SDC_PATH_PERSIST_IF_REQUIRED = 0x800,
            SDC_FORCE_MODE_ENUMERATION = 0x1000,
            SDC_ALLOW_PATH_ORDER_CHANGES = 0x2000,
            /// <summary>
            /// These two bits, 0x8000 and 0x20000, skip 0x4000 and 0x10000.
            /// </summary>
            SDC_VIRTUAL_MODE_AWARE__Win10Minimum = 0x8000,
            SDC_VIRTUAL_REFRESH_RATE_AWARE__Win11Minimum = 0x20000
        }
    }
}

namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The SL_GENUINE_STATE of SLIsGenuineLocal.</summary>
        public enum SLIsGenuineLocalStateEnum
        {
            /// <summary>
            /// Zero means genuine, and every other value is a failure state. SL_GEN_STATE_LAST is
            /// the bound of the range, not a state.
            /// </summary>
            SL_GEN_STATE_IS_GENUINE = 0,
            SL_GEN_STATE_INVALID_LICENSE = 1,
            SL_GEN_STATE_TAMPERED = 2,
            SL_GEN_STATE_OFFLINE = 3,
            SL_GEN_STATE_LAST = 4
        }
    }
}

namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The relationship GetWindow follows.</summary>
        public enum GetWindowEnum : uint
        {
            /// <summary>
            /// A typical walk over child windows uses GW_CHILD to get the topmost child, then
            /// GW_HWNDNEXT on each result until the handle is null.
            /// </summary>
            GW_HWNDFIRST = 0,
            GW_HWNDLAST = 1,
            GW_HWNDNEXT = 2,
            GW_HWNDPREV = 3,
            GW_OWNER = 4,
            GW_CHILD = 5,
            GW_ENABLEDPOPUP = 6
        }

        /// <summary>The nCmdShow of ShowWindow.</summary>
        public enum ShowWindowEnum
        {
            /// <summary>
            /// SW_SHOWNORMAL and SW_RESTORE both bring back a minimized or maximized window at its
            /// normal place.
            /// </summary>
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11
        }

        /// <summary>The message of SHAppBarMessage.</summary>
        public enum SHAppBarMessageMessageEnum : uint
        {
            /// <summary>
            /// An app bar is registered with ABM_NEW and must be unregistered with ABM_REMOVE.
            /// ABM_QUERYPOS is sent before ABM_SETPOS so the shell can adjust the rectangle that is
            /// asked for.
            /// </summary>
            ABM_NEW = 0,
            ABM_REMOVE = 1,
            ABM_QUERYPOS = 2,
            ABM_SETPOS = 3,
            ABM_GETSTATE = 4,
            ABM_GETTASKBARPOS = 5,
            ABM_ACTIVATE = 6,
            ABM_GETAUTOHIDEBAR = 7,
            ABM_SETAUTOHIDEBAR = 8,
            ABM_WINDOWPOSCHANGED = 9,
            ABM_SETSTATE = 10
        }
    }
}

namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The access rights OpenProcess asks for.</summary>
        [Flags]
        public enum OpenProcessFlagsEnum : uint
        {
            /// <summary>
            /// These are bits that combine. For example, PROCESS_QUERY_LIMITED_INFORMATION |
            /// SYNCHRONIZE gives 0x101000, which is enough to read basic information and to wait
            /// for the process to exit.
            /// </summary>
            PROCESS_TERMINATE = 0x0001,
            PROCESS_CREATE_THREAD = 0x0002,
            PROCESS_VM_OPERATION = 0x0008,
            PROCESS_VM_READ = 0x0010,
            PROCESS_VM_WRITE = 0x0020,
            PROCESS_DUP_HANDLE = 0x0040,
            PROCESS_CREATE_PROCESS = 0x0080,
            PROCESS_SET_QUOTA = 0x0100,
            PROCESS_SET_INFORMATION = 0x0200,
            PROCESS_QUERY_INFORMATION = 0x0400,
            PROCESS_SUSPEND_RESUME = 0x0800,
            PROCESS_QUERY_LIMITED_INFORMATION = 0x1000,
            /// <summary>
            /// SYNCHRONIZE is a standard access right rather than a process-specific one. The
            /// handle needs it before it can be passed to the wait functions.
            /// </summary>
            SYNCHRONIZE = 0x00100000
        }
    }
}

namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The indexes of GetWindowLong(Ptr)/SetWindowLong(Ptr).</summary>
        public enum GetWindowLongIndexEnum
        {
            /// <summary>
            /// The indexes are negative offsets; a non-negative index reads the window's extra
            /// bytes instead. Members whose names contain GWLP hold pointer-sized values, so on
            /// 64-bit they need the Ptr forms of the calls.
            /// </summary>
            GWL_EXSTYLE = -20,
            GWLP_HINSTANCE = -6,
            GWLP_HWNDPARENT = -8,
            GWLP_ID = -12,
            GWL_STYLE = -16,
            GWLP_USERDATA = -21,
            GWLP_WNDPROC = -4
        }

        /// <summary>The window messages the window-text calls send, as the message numbers SendMessage takes.</summary>
        public static class BFWindowsMessagesEnum
        {
            /// <summary>
            /// These are constants rather than enum members, so they pass to a uint message
            /// parameter without a cast. WM_GETTEXTLENGTH sizes the buffer, and WM_GETTEXT then
            /// needs that length plus one for the terminating null.
            /// </summary>
            public const uint WM_SETTEXT = 0x000C;
            public const uint WM_GETTEXT = 0x000D;
            public const uint WM_GETTEXTLENGTH = 0x000E;
        }
    }
}

namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The dwFlags of STARTUPINFO.</summary>
        [Flags]
        public enum StartupInfoFlagsEnum : uint
        {
            NULL = 0x0,
            /// <summary>
            /// STARTUPINFO's wShowWindow is read only with STARTF_USESHOWWINDOW set. Its std
            /// handles are read only with STARTF_USESTDHANDLES set, and those handles must be
            /// inheritable for the child to use them.
            /// </summary>
            STARTF_USESHOWWINDOW = 0x1,
            STARTF_USESIZE = 0x2,
            STARTF_USEPOSITION = 0x4,
            STARTF_USESTDHANDLES = 0x100
        }

        /// <summary>The dwCreationFlags of CreateProcess and CreateProcessWithLogonW.</summary>
        [Flags]
        public enum CreateProcessFlagsEnum : uint
        {
            NULL = 0x0,
            CREATE_NEW_CONSOLE = 0x10,
            CREATE_NEW_PROCESS_GROUP = 0x200,
            /// <summary>
            /// This bit is required when the environment block passed in is UTF-16.
            /// </summary>
            CREATE_UNICODE_ENVIRONMENT = 0x400,
            CREATE_NO_WINDOW = 0x8000000
        }

        /// <summary>The dwLogonFlags of CreateProcessWithLogonW.</summary>
        public enum CreateProcessWithLogonLogonFlagsEnum : uint
        {
            NULL = 0x0,
            /// <summary>
            /// These are alternatives rather than bits. LOGON_NETCREDENTIALS_ONLY applies the given
            /// credentials only to network access.
            /// </summary>
            LOGON_WITH_PROFILE = 0x1,
            LOGON_NETCREDENTIALS_ONLY = 0x2
        }

        /// <summary>The fMask of SHELLEXECUTEINFO.</summary>
        [Flags]
        public enum ShellExecuteInfoMaskEnum : uint
        {
            NULL = 0x0,
            /// <summary>
            /// With this bit set, hProcess is filled in, and the caller then owns that handle and
            /// must close it.
            /// </summary>
            SEE_MASK_NOCLOSEPROCESS = 0x40,
            /// <summary>
            /// This bit makes the call wait for its work to finish before returning, which matters
            /// for callers that exit right after it.
            /// </summary>
            SEE_MASK_NOASYNC = 0x100,
            SEE_MASK_FLAG_NO_UI = 0x400
        }
    }
}
