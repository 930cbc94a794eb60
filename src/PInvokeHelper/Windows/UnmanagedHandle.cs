namespace PInvokeHelper.Windows
{
    /// <summary>
    /// Holds an icon handle that a native call fills through the field; disposing it destroys the
    /// icon (DestroyIcon), so a handle that is filled but never read is still released.
    /// </summary>
    public sealed class UnmanagedHandle : IDisposable
    {
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>The handle held; Zero until a call fills it.</summary>
        public IntPtr HandleAsIntPtr = IntPtr.Zero;

        /// <summary>
        /// A copy of the icon as a bitmap. With nullIfNoHandle an empty handle gives null; without
        /// it an empty handle throws. The handle stays held (and is destroyed on Dispose).
        /// </summary>
        public Bitmap? ExtractIconFromHandle(bool nullIfNoHandle)
        {
            if (HandleAsIntPtr == IntPtr.Zero)
            {
                if (nullIfNoHandle)
                {
                    return null;
                }
                throw new InvalidOperationException("No icon handle is held.");
            }
            using (Icon icon = Icon.FromHandle(HandleAsIntPtr))
            {
                return icon.ToBitmap();
            }
        }

        public void Dispose()
        {
            IntPtr handle = HandleAsIntPtr;
            HandleAsIntPtr = IntPtr.Zero;
            if (handle != IntPtr.Zero)
            {
                try
                {
                    DestroyIcon(handle);
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);
                }
            }
        }
    }
}
