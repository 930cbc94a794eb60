using System;
using System.Windows.Forms;
using ElvoRio;

namespace WFT
{
    public abstract partial class nFX
    {
        /// <summary>
        /// True when the cursor is showing; flags carries what GetCursorInfo reported. When it
        /// can't be read the cursor counts as showing.
        /// </summary>
        public static bool IsCursorVisible(out BFNativeEnums.CURSORINFOFlagsEnum flags)
        {
            flags = BFNativeEnums.CURSORINFOFlagsEnum.CURSOR_SHOWING;
            try
            {
                var info = new BFNativeStructs.CURSORINFO { cbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(BFNativeStructs.CURSORINFO)) };
                if (BFNativeMethods.GetCursorInfo(ref info))
                    flags = info.flags;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L2_Detailed);
            }
            return (flags & BFNativeEnums.CURSORINFOFlagsEnum.CURSOR_SHOWING) == BFNativeEnums.CURSORINFOFlagsEnum.CURSOR_SHOWING;
        }

        public static void ShowCursor(string reason)
        {
            try
            {
                Cursor.Show();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(reason, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        public static void HideCursor(zIfU.BFData bfData, string reason)
        {
            try
            {
                Cursor.Hide();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(reason, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }
    }
}
