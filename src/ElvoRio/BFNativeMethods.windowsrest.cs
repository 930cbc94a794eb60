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
