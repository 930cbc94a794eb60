using System;
using System.Runtime.InteropServices;

namespace GarneNix
{
    /// <summary>
    /// A process (or other kernel object) handle that the process tools hand back: it closes the
    /// handle when disposed if it owns it, and can wait for the process to exit. A zero handle
    /// stands for "no process" (a start that gave none back, or a failed one).
    /// </summary>
    public sealed partial class SafeFileHandle : IDisposable
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetExitCodeProcess(IntPtr hProcess, out uint lpExitCode);

        private const uint WAIT_OBJECT_0 = 0;
        private const uint INFINITE = 0xFFFFFFFF;

        /// <summary>What the handle is for, for logs.</summary>
        public readonly string Name;
        private IntPtr handle;
        private readonly bool ownsHandle;

        public SafeFileHandle(string name, bool ownsHandle) : this(name, IntPtr.Zero, ownsHandle)
        {
        }

        public SafeFileHandle(string name, IntPtr handle, bool ownsHandle)
        {
            Name = name ?? "";
            this.handle = handle;
            this.ownsHandle = ownsHandle;
        }

        /// <summary>The handle; Zero when there is none.</summary>
        public IntPtr GetHandleValue()
        {
            return handle;
        }

        /// <summary>
        /// Waits until the process exits or the timeout passes (an infinite span waits without
        /// end) and gives its exit code. False on a timeout, a failed wait, or when there is no
        /// process handle.
        /// </summary>
        public bool WaitForProcessExit(FS5.cSh timeout, out uint exitCode)
        {
            exitCode = 0;
            if (handle == IntPtr.Zero)
            {
                return false;
            }
            decimal milliseconds = timeout == null ? 0m : timeout.mSb();
            uint wait = milliseconds < 0m ? INFINITE : (uint)Math.Min(milliseconds, INFINITE - 1);
            if (WaitForSingleObject(handle, wait) != WAIT_OBJECT_0)
            {
                return false;
            }
            GetExitCodeProcess(handle, out exitCode);
            return true;
        }

        /// <summary>Closes a handle that nothing wraps; a zero handle is left alone.</summary>
        public static void BF_CloseHandle_Full(IntPtr handleToClose)
        {
            if (handleToClose != IntPtr.Zero)
            {
                ElvoRio.BFNativeMethods.CloseHandle(handleToClose);
            }
        }

        public void Dispose()
        {
            if (ownsHandle)
            {
                BF_CloseHandle_Full(handle);
            }
            handle = IntPtr.Zero;
        }
    }
}
