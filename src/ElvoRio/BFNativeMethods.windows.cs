using System;
using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>Whether the Windows installation is genuinely licensed (slwga.dll).</summary>
        [DllImport("slwga.dll", EntryPoint = "SLIsGenuineLocal", CharSet = CharSet.None, ExactSpelling = false, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Winapi, BestFitMapping = false, ThrowOnUnmappableChar = false)]
        public static extern BFNativeEnums.HResultCodesEnum SLIsGenuineLocal(ref Guid slid, out BFNativeEnums.SLIsGenuineLocalStateEnum genuineState, IntPtr uiOptions);
    }
}

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "GetWindowLongW", SetLastError = true)]
        private static extern int GetWindowLong32(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtrW", SetLastError = true)]
        private static extern IntPtr GetWindowLongPtr64(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongW", SetLastError = true)]
        private static extern int SetWindowLong32(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtrW", SetLastError = true)]
        private static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, BFNativeEnums.SetWindowPosFlags uFlags);

        /// <summary>GetWindowLong on a 32-bit process, GetWindowLongPtr on a 64-bit one.</summary>
        public static IntPtr GetWindowLongWrapper(IntPtr hWnd, int nIndex)
        {
            return IntPtr.Size == 8 ? GetWindowLongPtr64(hWnd, nIndex) : new IntPtr(GetWindowLong32(hWnd, nIndex));
        }

        /// <summary>SetWindowLong(Ptr) with a value given as its unsigned 32-bit pattern (a style).</summary>
        public static IntPtr SetWindowLongWrapperUNSIGNED(IntPtr hWnd, int nIndex, uint dwNewLong)
        {
            return IntPtr.Size == 8
                ? SetWindowLongPtr64(hWnd, nIndex, new IntPtr((long)dwNewLong))
                : new IntPtr(SetWindowLong32(hWnd, nIndex, unchecked((int)dwNewLong)));
        }
    }
}

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>Called once for each window EnumWindows / EnumChildWindows finds; false stops the enumeration.</summary>
        public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnumChildWindows(IntPtr hWndParent, EnumWindowsProc lpEnumFunc, IntPtr lParam);
    }
}
