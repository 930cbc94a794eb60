namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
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
    }
}
