namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>Sets the process's explicit AppUserModelID (shell32), by which the shell groups its taskbar buttons.</summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern BFNativeEnums.HResultCodesEnum SetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] string AppID);

        /// <summary>The process's explicit AppUserModelID (shell32); the string is freed by the marshaller.</summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern BFNativeEnums.HResultCodesEnum GetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] out string AppID);
    }
}

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>The path of a known folder (shell32); the path is allocated with CoTaskMemAlloc and the caller frees it.</summary>
        [DllImport("shell32.dll", SetLastError = false)]
        public static extern BFNativeEnums.HResultCodesEnum SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, BFNativeEnums.SHGetKnownFolderPathFlags dwFlags, IntPtr hToken, out IntPtr ppszPath);

        /// <summary>A shell item for a path (shell32), as the interface riid names.</summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern BFNativeEnums.HResultCodesEnum SHCreateItemFromParsingName([MarshalAs(UnmanagedType.LPWStr)] string pszPath, IntPtr pbc, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, out BFNativeInterfaces.IShellItem ppv);
    }
}
