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
    }
}
