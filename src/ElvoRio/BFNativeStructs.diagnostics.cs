using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>An absolute security descriptor (winnt.h), filled by InitializeSecurityDescriptor.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SECURITY_DESCRIPTOR
        {
            public byte revision;
            public byte size;
            public short control;
            public System.IntPtr owner;
            public System.IntPtr group;
            public System.IntPtr sacl;
            public System.IntPtr dacl;
        }

        /// <summary>
        /// The security of a new kernel object (minwinbase.h); a class, so that the native calls
        /// get a pointer to it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SECURITY_ATTRIBUTES
        {
            public int nLength = Marshal.SizeOf(typeof(SECURITY_ATTRIBUTES));
            public System.IntPtr lpSecurityDescriptor;
            public int bInheritHandle;
        }
    }
}
