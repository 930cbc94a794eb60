using System.Runtime.InteropServices;

namespace ElvoRio
{
    /// <summary>
    /// Windows calls. Each is a declaration only; where Windows is not there, the call throws and
    /// its caller's try/catch takes it.
    /// </summary>
    public static partial class BFNativeMethods
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void SignalHandler(int signal);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr signal(int signal, SignalHandler handler);
    }
}
