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

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>The top-level window of the class (user32 FindWindow); the window name is not matched when lpWindowName is Zero.</summary>
        [DllImport("user32.dll", EntryPoint = "FindWindowW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, IntPtr lpWindowName);
    }
}

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>The large and small icons at the index in an EXE, DLL or ICO file (shell32 ExtractIconEx); the caller destroys them.</summary>
        [DllImport("shell32.dll", EntryPoint = "ExtractIconExW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint ExtractIconEx(string lpszFile, int nIconIndex, out IntPtr phiconLarge, out IntPtr phiconSmall, uint nIcons);
    }
}

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>The DPI awareness context of the window (user32, Windows 10 1607 and later).</summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowDpiAwarenessContext")]
        public static extern IntPtr GetWindowDpiAwarenessContext_WIN10_6017_OrHIGHER(IntPtr hwnd);

        /// <summary>The DPI awareness context of the calling thread (user32, Windows 10 1607 and later).</summary>
        [DllImport("user32.dll", EntryPoint = "GetThreadDpiAwarenessContext")]
        public static extern IntPtr GetThreadDpiAwarenessContext_WIN10_6017_OrHIGHER();

        /// <summary>Whether two DPI awareness contexts stand for the same awareness (user32, Windows 10 1607 and later).</summary>
        [DllImport("user32.dll", EntryPoint = "AreDpiAwarenessContextsEqual")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool AreDpiAwarenessContextsEqual_WIN10_6017_OrHIGHER(IntPtr dpiContextA, IntPtr dpiContextB);
    }
}

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>Destroys an icon made by CreateIconIndirect, GetHicon and the like (user32).</summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DestroyIcon(IntPtr hIcon);
    }
}
