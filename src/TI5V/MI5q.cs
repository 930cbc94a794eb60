using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ElvoRio;

namespace TI5V
{
    /// <summary>
    /// A process opened with OpenProcess for the given access, closed again on Dispose. With
    /// throwIfFailed a process that cannot be opened throws (naming the reason); without it the
    /// handle stays zero.
    /// </summary>
    public sealed partial class MI5q : IDisposable
    {
        private IntPtr handle;

        public MI5q(string reason, uint processId, BFNativeEnums.OpenProcessFlagsEnum access, bool throwIfFailed)
        {
            handle = BFNativeMethods.OpenProcess(access, false, processId);
            if (handle == IntPtr.Zero && throwIfFailed)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "OpenProcess failed for process " + processId + ": " + reason);
            }
        }

        /// <summary>The process handle; zero when the process could not be opened or the object is disposed.</summary>
        public IntPtr wIJD()
        {
            return handle;
        }

        public void Dispose()
        {
            IntPtr h = handle;
            handle = IntPtr.Zero;
            if (h != IntPtr.Zero)
            {
                BFNativeMethods.CloseHandle(h);
            }
        }
    }
}
