using System;
using System.Runtime.InteropServices;

namespace GarneNix
{
    /// <summary>
    /// The current user's environment variables as Windows makes them for a new process
    /// (CreateEnvironmentBlock, Unicode), read fresh rather than copied from this process; with
    /// inherit, this process's own variables are added. LpEnvironment is Zero when the block
    /// can't be made; the block is freed on dispose.
    /// </summary>
    public sealed partial class EnvironmentBlock : IDisposable
    {
        [DllImport("userenv.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool CreateEnvironmentBlock(out IntPtr lpEnvironment, IntPtr hToken, [MarshalAs(UnmanagedType.Bool)] bool bInherit);

        [DllImport("userenv.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DestroyEnvironmentBlock(IntPtr lpEnvironment);

        [DllImport("advapi32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

        private const uint TOKEN_QUERY = 0x0008;
        private const uint TOKEN_DUPLICATE = 0x0002;

        public IntPtr LpEnvironment { get; private set; }

        public EnvironmentBlock(bool inherit)
        {
            IntPtr token = IntPtr.Zero;
            try
            {
                if (OpenProcessToken(ElvoRio.BFNativeMethods.GetCurrentProcess(), TOKEN_QUERY | TOKEN_DUPLICATE, out token)
                    && CreateEnvironmentBlock(out IntPtr block, token, inherit))
                {
                    LpEnvironment = block;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                LpEnvironment = IntPtr.Zero;
            }
            finally
            {
                SafeFileHandle.BF_CloseHandle_Full(token);
            }
        }

        public void Dispose()
        {
            if (LpEnvironment != IntPtr.Zero)
            {
                DestroyEnvironmentBlock(LpEnvironment);
                LpEnvironment = IntPtr.Zero;
            }
        }
    }
}
