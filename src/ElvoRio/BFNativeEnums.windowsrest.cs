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
