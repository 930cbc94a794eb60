using System;
using System.Windows.Forms;
using static ElvoRio.BFPublicEnums;

namespace SLi
{
    /// <summary>
    /// Clipboard text. A failure is logged and reported as false or "".
    /// </summary>
    public abstract partial class IL3
    {
        /// <summary>
        /// Puts text on the clipboard for the window windowHandle. With retryIfBusy the call tries
        /// again for a second while another program holds the clipboard open.
        /// </summary>
        public static bool SetClipboardText(IntPtr windowHandle, bool retryIfBusy, string text)
        {
            try
            {
                if (string.IsNullOrEmpty(text))
                    Clipboard.Clear();
                else
                    Clipboard.SetDataObject(text, true, retryIfBusy ? 10 : 1, 100);
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "SetClipboardText(IntPtr windowHandle, bool retryIfBusy, string text)", "IL3.cs", 24);
                return false;
            }
        }

        public static string GetClipboardDataText()
        {
            try
            {
                return Clipboard.ContainsText() ? Clipboard.GetText() : "";
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "GetClipboardDataText()", "IL3.cs", 38);
                return "";
            }
        }

        /// <summary>
        /// Whether the clipboard holds text.
        /// </summary>
        public static bool gLZ()
        {
            try
            {
                return Clipboard.ContainsText();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "gLZ()", "IL3.cs", 52);
                return false;
            }
        }
    }
}
