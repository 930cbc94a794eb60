using System;
using ElvoRio;

namespace HIo5
{
    public abstract partial class gIoh
    {
        /// <summary>
        /// Makes Windows redraw the window's frame (the caption and borders) after its style has
        /// changed: SetWindowPos with SWP_FRAMECHANGED, keeping position, size and z-order.
        /// </summary>
        public static bool fIGa(nint windowHandle, string reason, bool throwIfFailed)
        {
            try
            {
                if (!BFNativeMethods.SetWindowPos(windowHandle, IntPtr.Zero, 0, 0, 0, 0,
                    BFNativeEnums.SetWindowPosFlags.SWP_FRAMECHANGED | BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE | BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE |
                    BFNativeEnums.SetWindowPosFlags.SWP_NOZORDER | BFNativeEnums.SetWindowPosFlags.SWP_NOOWNERZORDER | BFNativeEnums.SetWindowPosFlags.SWP_NOACTIVATE))
                {
                    throw new Exception("SetWindowPos failed to refresh the frame: " + reason);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (throwIfFailed)
                {
                    throw;
                }
                dITI.wITl.VITc(reason, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
    }
}
