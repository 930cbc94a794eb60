using System;
using static ElvoRio.BFNativeMethods;

namespace HIo5
{
    public abstract partial class WindowFunctions
    {
        /// <summary>The shell window that GetShellWindowHandle found last (Zero until one is found).</summary>
        private static IntPtr SIPI = IntPtr.Zero;

        /// <summary>The SHELLDLL_DefView (or taskbar) window found with SIPI.</summary>
        private static IntPtr cIPj = IntPtr.Zero;

        /// <summary>Measures the time since SIPI and cIPj were found; they are used again while it is short.</summary>
        private static readonly pI31.fI3k mIPl = new pI31.fI3k(true, "");

        /// <summary>
        /// Carries the window to search for through EnumWindows: found is the first top-level
        /// window that is a modal of windowHandle (Zero when none is).
        /// </summary>
        private sealed class ModalWindowSearch
        {
            public IntPtr windowHandle;
            public IntPtr found;

            /// <summary>The EnumWindows callback: stops at the first window that is a modal of windowHandle.</summary>
            public bool EHENumActiveWindows(IntPtr hWnd, IntPtr lParam)
            {
                if (hWnd == windowHandle)
                {
                    return true;
                }
                if (IsWindowModalOfOwnerWindow(hWnd, windowHandle, out string _))
                {
                    found = hWnd;
                    return false;
                }
                return true;
            }
        }
    }
}
