using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>winmm's JOYINFO: the position and buttons that joyGetPos fills.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct JOYINFO
        {
            public uint wXpos;
            public uint wYpos;
            public uint wZpos;
            public uint wButtons;
        }

        /// <summary>winmm's JOYINFOEX: dwSize and dwFlags are set by the caller, joyGetPosEx fills the fields dwFlags names.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct JOYINFOEX
        {
            public uint dwSize;
            public BFNativeEnums.JOYINFOEXFlagsEnum dwFlags;
            public uint dwXpos;
            public uint dwYpos;
            public uint dwZpos;
            public uint dwRpos;
            public uint dwUpos;
            public uint dwVpos;
            public BFNativeEnums.JOYINFOEXButtonEnum dwButtons;
            public uint dwButtonNumber;
            public uint dwPOV;
            public uint dwReserved1;
            public uint dwReserved2;
        }

        /// <summary>wevtapi's EVT_RPC_LOGIN: the remote computer and credentials for EvtOpenSession; null strings mean the caller's own.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct EVT_RPC_LOGIN
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Server;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string User;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Domain;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Password;
            public BFNativeEnums.EVT_RPC_LOGIN_FLAGS Flags;
        }
    }
}
