using System.Runtime.InteropServices;

namespace DirectNCore
{
    /// <summary>
    /// Owns a block from Marshal.AllocHGlobal and frees it when disposed.
    /// </summary>
    public sealed partial class MarshalledPointer : IDisposable
    {
        public IntPtr Pointer { get; private set; }

        public MarshalledPointer(IntPtr pointer)
        {
            this.Pointer = pointer;
        }

        public void Dispose()
        {
            if (this.Pointer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this.Pointer);
                this.Pointer = IntPtr.Zero;
            }
        }
    }
}
