namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>Whether the user may be disturbed now (QUERY_USER_NOTIFICATION_STATE: 1 not present, 2 busy, 3 full-screen Direct3D, 4 presentation, 5 accepts notifications, 6 quiet time, 7 a Store app).</summary>
        [DllImport("shell32.dll")]
        public static extern int SHQueryUserNotificationState(out int state);

        // Windows 10 1607 (build 14393) or later.
        [DllImport("user32.dll", EntryPoint = "SetThreadDpiAwarenessContext")]
        public static extern IntPtr SetThreadDpiAwarenessContext_WIN10_6017_OrHIGHER(IntPtr dpiContext);

        [DllImport("user32.dll", EntryPoint = "EnableNonClientDpiScaling", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnableNonClientDpiScaling_WIN10_6017_OrHIGHER(IntPtr hwnd);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetCursorInfo(ref BFNativeStructs.CURSORINFO pci);

        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr h);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref BFNativeStructs.POINT pptDst, ref BFNativeStructs.SIZE psize, IntPtr hdcSrc, ref BFNativeStructs.POINT pptSrc, uint crKey, ref BFNativeStructs.BLENDFUNCTION pblend, BFNativeEnums.UpdateLayeredWindowFlagsEnum dwFlags);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern ushort RegisterClassExW(ref BFNativeStructs.WNDCLASSEXW lpwcx);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool UnregisterClassW(string lpClassName, IntPtr hInstance);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "GetModuleHandleW")]
        public static extern IntPtr GetModuleHandle(string lpModuleName);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr CreateWindowExW(uint dwExStyle, string lpClassName, IntPtr lpWindowName, uint dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int MapWindowPoints(IntPtr hWndFrom, IntPtr hWndTo, ref BFNativeStructs.POINT lpPoints, uint cPoints);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, [MarshalAs(UnmanagedType.Bool)] bool bRedraw);

        /// <summary>DefWindowProcW; only the window base's own default processing calls it.</summary>
        [DllImport("user32.dll", EntryPoint = "DefWindowProcW")]
        public static extern IntPtr DefWindowProcDONOTUSEDIRECTLY(IntPtr hWnd, sIbB.CIbs.WindowsMessage msg, UIntPtr wParam, IntPtr lParam);
    }
}
