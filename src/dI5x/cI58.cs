using System.ComponentModel;

namespace dI5x
{
    /// <summary>
    /// The access token of a process, opened with the given access for as long as this object
    /// lives; Dispose closes it. The name tells the token apart in logs.
    /// </summary>
    public sealed class cI58 : IDisposable
    {
        private readonly string name;
        private IntPtr tokenHandle;

        /// <summary>Opens the token of the process; throws (with the Windows error) when it can't be opened.</summary>
        public cI58(string name, IntPtr processHandle, ElvoRio.BFNativeEnums.OpenProcessTokenAccess access)
        {
            this.name = name;
            if (!ElvoRio.BFNativeMethods.OpenProcessToken(processHandle, access, out tokenHandle))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "OpenProcessToken failed: " + name);
            }
        }

        /// <summary>The token's handle (zero once disposed).</summary>
        public IntPtr wIJD()
        {
            return tokenHandle;
        }

        public void Dispose()
        {
            if (tokenHandle != IntPtr.Zero)
            {
                ElvoRio.BFNativeMethods.CloseHandle(tokenHandle);
                tokenHandle = IntPtr.Zero;
            }
        }
    }
}
