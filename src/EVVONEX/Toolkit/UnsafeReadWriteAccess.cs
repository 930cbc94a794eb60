using System;
using System.Runtime.InteropServices;

namespace EVVONEX.Toolkit
{
    /// <summary>
    /// A block of unmanaged memory for marshalling: ptr points at byteswriteable bytes that can be
    /// read and written; Dispose frees it. The name says what it is for in the messages.
    /// </summary>
    public sealed partial class UnsafeReadWriteAccess : IDisposable
    {
        public IntPtr ptr;
        public int byteswriteable;
        private readonly string name;

        /// <param name="name">What the block is for.</param>
        /// <param name="size">Its size in bytes; above 0.</param>
        /// <param name="zeroFill">The block starts as zeros.</param>
        /// <param name="throwOnFailure">A size of 0 or less throws; otherwise the block stays empty (ptr zero).</param>
        public UnsafeReadWriteAccess(string name, int size, bool zeroFill, bool throwOnFailure)
        {
            this.name = name ?? "";
            if (size <= 0)
            {
                if (throwOnFailure)
                {
                    throw new ArgumentOutOfRangeException(nameof(size), "No memory block of " + size + " bytes for " + this.name);
                }
                return;
            }
            ptr = Marshal.AllocHGlobal(size);
            byteswriteable = size;
            if (zeroFill)
            {
                Marshal.Copy(new byte[size], 0, ptr, size);
            }
        }

        public void Dispose()
        {
            if (ptr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptr);
                ptr = IntPtr.Zero;
                byteswriteable = 0;
            }
        }
    }
}
