using System;

namespace ElvoRio
{
    /// <summary>
    /// Holds a GDI object handle (an HBITMAP and the like). When it owns the handle, Dispose
    /// deletes the object with DeleteObject. The name is for the log only.
    /// </summary>
    public sealed class GdiObjectHandle : IDisposable
    {
        public IntPtr Handle;
        private readonly string name;
        private readonly bool ownsHandle;
        private bool disposed;

        /// <summary>An empty holder that owns whatever handle is later put in Handle.</summary>
        public GdiObjectHandle() : this("", IntPtr.Zero, true)
        {
        }

        public GdiObjectHandle(string name, IntPtr handle, bool ownsHandle)
        {
            this.name = name;
            Handle = handle;
            this.ownsHandle = ownsHandle;
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            if (ownsHandle && Handle != IntPtr.Zero)
            {
                try
                {
                    BFNativeMethods.DeleteObject(Handle);
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("GdiObjectHandle.Dispose: " + name, ex);
                }
                Handle = IntPtr.Zero;
            }
        }
    }
}
