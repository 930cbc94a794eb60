using System.Runtime.InteropServices;

namespace HIo5
{
    public abstract partial class gIoh
    {
        [DllImport("user32.dll", EntryPoint = "GetClientRect", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetClientRectNative(IntPtr hWnd, out ElvoRio.BFNativeStructs.RECT lpRect);

        /// <summary>
        /// The window's client area (0,0 at its top left); Empty when it can't be read, as for a
        /// window that is gone.
        /// </summary>
        public static Rectangle nIox(IntPtr windowHandle)
        {
            try
            {
                if (GetClientRectNative(windowHandle, out ElvoRio.BFNativeStructs.RECT rect))
                {
                    return rect.ToRectangle();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
            return Rectangle.Empty;
        }
    }
}
