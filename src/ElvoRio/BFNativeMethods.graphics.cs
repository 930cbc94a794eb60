using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        [DllImport("gdi32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteObject(System.IntPtr hObject);

        [DllImport("gdi32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetViewportOrgEx(System.IntPtr hdc, int x, int y, out BFNativeStructs.POINT lpPoint);

        [DllImport("dwmapi.dll")]
        public static extern BFNativeEnums.HResultCodesEnum DwmSetWindowAttribute(System.IntPtr hwnd, BFNativeEnums.DwmGetWindowAttributeEnum dwAttribute, ref int pvAttribute, uint cbAttribute);
    }
}
