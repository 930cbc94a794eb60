/*
 * Takes a snapshot of the top-level window handles reported by the native EnumWindows call,
 * collecting them into Handles during construction.
 */
using System;
using System.Collections.Generic;

using ElvoRio;

namespace WindowEnumeration
{
    public class WindowEnumerator
    {
        public List<IntPtr> Handles;
        public WindowEnumerator()
        {
            Handles = new List<IntPtr>();
			
            BFNativeMethods.EnumWindows(OnEnumWindow, IntPtr.Zero);
        }

        private bool OnEnumWindow(IntPtr windowHandle, IntPtr parameter)
        {
            // Zero handles are skipped, and returning true keeps the enumeration going.
            if (windowHandle == IntPtr.Zero)
            {
                return true;
            }

            Handles.Add(windowHandle);

            return true;
        }
    }
}
