namespace sILQ
{
    public static partial class bILH
    {
        /// <summary>
        /// A window procedure (WNDPROC), as the native window base registers it for its window class.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Winapi)]
        public delegate nint vE1e(nint hwnd, uint msgID, nuint wParam, nint lParam);
    }
}
