using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        [DllImport("winmm.dll")]
        public static extern int joyGetNumDevs();

        [DllImport("winmm.dll")]
        public static extern uint joyGetPos(uint uJoyID, ref BFNativeStructs.JOYINFO pji);

        [DllImport("winmm.dll")]
        public static extern uint joyGetPosEx(uint uJoyID, ref BFNativeStructs.JOYINFOEX pji);

        [DllImport("wevtapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern System.IntPtr EvtOpenSession(BFNativeEnums.EVT_LOGIN_CLASS loginClass, ref BFNativeStructs.EVT_RPC_LOGIN login, int timeout, int flags);

        [DllImport("wevtapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern System.IntPtr EvtOpenLog(System.IntPtr session, string path, BFNativeEnums.EVT_OPEN_LOG_FLAGS flags);

        [DllImport("wevtapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern System.IntPtr EvtQuery(System.IntPtr session, string path, string query, BFNativeEnums.EVT_QUERY_FLAGS flags);

        [DllImport("wevtapi.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EvtClose(System.IntPtr handle);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool RegisterHotKey(System.IntPtr hWnd, int id, BFNativeEnums.RegisterHotKeyFlags fsModifiers, BFNativeEnums.VirtualKeysEnum vk);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool UnregisterHotKey(System.IntPtr hWnd, int id);

        [DllImport("ole32.dll", ExactSpelling = true, PreserveSig = true)]
        public static extern BFNativeEnums.HResultCodesEnum CoCreateInstance([In, MarshalAs(UnmanagedType.LPStruct)] System.Guid rclsid, [MarshalAs(UnmanagedType.IUnknown)] object? pUnkOuter, BFNativeEnums.CoCreateInstanceContextFlags dwClsContext, [In, MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppv);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern uint MapVirtualKeyW(BFNativeEnums.VirtualKeysEnum uCode, BFNativeEnums.MapVirtualKeyTypeEnum uMapType);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetKeyNameTextW(int lParam, System.Text.StringBuilder lpString, int cchSize);
    }
}
