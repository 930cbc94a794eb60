namespace xI5y
{
    /// <summary>
    /// A block of unmanaged memory of the given size for a native call to fill (GIhx points at
    /// it). With zeroMemory the block starts as zeros; with freeOnDispose Dispose frees it.
    /// The name tells the block apart in logs.
    /// </summary>
    public sealed class CI5Z : IDisposable
    {
        private readonly string name;
        private readonly bool freeOnDispose;

        public IntPtr GIhx { get; private set; }

        public CI5Z(string name, uint size, bool zeroMemory, bool freeOnDispose)
        {
            this.name = name;
            this.freeOnDispose = freeOnDispose;
            GIhx = Marshal.AllocHGlobal((int)size);
            if (zeroMemory)
            {
                for (int i = 0; i < size; i++)
                {
                    Marshal.WriteByte(GIhx, i, 0);
                }
            }
        }

        public void Dispose()
        {
            if (freeOnDispose && GIhx != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(GIhx);
                GIhx = IntPtr.Zero;
            }
        }
    }
}
