using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern System.IntPtr FindFirstFileEx(string lpFileName, BFNativeEnums.FINDEX_INFO_LEVELS fInfoLevelId, out BFNativeStructs.WIN32_FIND_DATA lpFindFileData, BFNativeEnums.FINDEX_SEARCH_OPS fSearchOp, System.IntPtr lpSearchFilter, uint dwAdditionalFlags);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool FindClose(System.IntPtr hFindFile);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetScrollInfo(System.IntPtr hwnd, BFNativeEnums.GetScrollInfoBar fnBar, ref BFNativeStructs.SCROLLINFO lpsi);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern nint SendMessage(nint hWnd, uint msg, nint wParam, nint lParam);

        [DllImport("user32.dll")]
        public static extern nint GetCursor();

        [DllImport("user32.dll")]
        public static extern System.IntPtr SetCursor(System.IntPtr hCursor);

        /// <summary>A system cursor by its id (32512 the arrow, 32649 the hand).</summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern System.IntPtr LoadCursor(System.IntPtr hInstance, int lpCursorName);

        [DllImport("comctl32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowSubclass(System.IntPtr hWnd, sILQ.bILH.wE1a pfnSubclass, System.UIntPtr uIdSubclass, System.IntPtr dwRefData);

        [DllImport("comctl32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool RemoveWindowSubclass(System.IntPtr hWnd, sILQ.bILH.wE1a pfnSubclass, System.UIntPtr uIdSubclass);

        [DllImport("comctl32.dll")]
        public static extern System.IntPtr DefSubclassProc(System.IntPtr hWnd, uint uMsg, System.UIntPtr wParam, System.IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ValidateRect(System.IntPtr hWnd, System.IntPtr lpRect);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool InvalidateRect(System.IntPtr hWnd, System.IntPtr lpRect, [MarshalAs(UnmanagedType.Bool)] bool bErase);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetWindowRectNative(System.IntPtr hWnd, out BFNativeStructs.RECT lpRect);

        /// <summary>The window's screen rectangle; Windows gives its edges, the caller a Rectangle.</summary>
        public static bool GetWindowRect(System.IntPtr hWnd, out System.Drawing.Rectangle rectangle)
        {
            bool ok = GetWindowRectNative(hWnd, out BFNativeStructs.RECT rect);
            rectangle = ok ? System.Drawing.Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom) : System.Drawing.Rectangle.Empty;
            return ok;
        }
    }
}
