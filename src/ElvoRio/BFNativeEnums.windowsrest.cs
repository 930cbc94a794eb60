namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The flags of SHGetKnownFolderPath (KNOWN_FOLDER_FLAG, shlobj_core.h).</summary>
        [Flags]
        public enum SHGetKnownFolderPathFlags : uint
        {
            KF_FLAG_DEFAULT = 0x00000000
        }

        /// <summary>The forms of a shell item's name that IShellItem.GetDisplayName gives (SIGDN, shobjidl_core.h).</summary>
        public enum IShellItemDisplayNameEnum : uint
        {
            FILESYSPATH = 0x80058000
        }
    }
}

namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>Why a window is cloaked (DWMWA_CLOAKED's value, dwmapi.h); NULL when it is not or it can't be read.</summary>
        [Flags]
        public enum DwmWindowAttributeCloakedEnum : uint
        {
            NULL = 0,
            DWM_CLOAKED_APP = 0x00000001,
            DWM_CLOAKED_SHELL = 0x00000002,
            DWM_CLOAKED_INHERITED = 0x00000004
        }
    }
}
