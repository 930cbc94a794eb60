using System;
using System.Runtime.InteropServices;

namespace ElvoRio
{
    /// <summary>
    /// A block of unmanaged memory (Marshal.AllocHGlobal) of a byte count or of the marshalled size
    /// of a type, for native calls to fill; zeroFill clears it first, freeOnDispose frees it on
    /// Dispose.
    /// </summary>
    public sealed class MemoryHelper : IDisposable
    {
        public readonly string name;
        public IntPtr ptr;
        public readonly int size;
        private readonly bool freeOnDispose;

        public MemoryHelper(string name, int size, bool zeroFill, bool freeOnDispose)
        {
            if (size <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(size), "MemoryHelper " + name + ": size " + size);
            }
            this.name = name;
            this.size = size;
            this.freeOnDispose = freeOnDispose;
            ptr = Marshal.AllocHGlobal(size);
            if (zeroFill)
            {
                Marshal.Copy(new byte[size], 0, ptr, size);
            }
        }

        public MemoryHelper(string name, Type type, bool zeroFill, bool freeOnDispose)
            : this(name, Marshal.SizeOf(type), zeroFill, freeOnDispose)
        {
        }

        public void Dispose()
        {
            if (freeOnDispose && ptr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptr);
                ptr = IntPtr.Zero;
            }
        }
    }
}
