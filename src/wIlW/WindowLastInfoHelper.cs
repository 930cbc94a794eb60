/*
 * Holds a fixed record of one window's handle, title, rectangle and full-screen reason, and turns
 * the handle and reason into one line of text.
 */
using ElvoRio;
using HIo5;
using System;
using System.Drawing;

namespace wIlW
{
    public partial class WindowLastInfoHelper
    {
        public readonly IntPtr jIlu = IntPtr.Zero;
        public readonly string WindowTitle = "";
        public readonly Rectangle WindowRect;
        public readonly BFPublicEnums.BFFullScreenReasonEnum Reason;

        /// <summary>
        /// Fields are readonly, so they keep these values for the object's life.
        /// </summary>
        public WindowLastInfoHelper(IntPtr windowHandle, string windowTitle, Rectangle rect, BFPublicEnums.BFFullScreenReasonEnum reason)
        {
            jIlu = windowHandle;
            WindowTitle = windowTitle;
            WindowRect = rect;
            Reason = reason;
        }

        /// <summary>
        /// The text is gIoh.vIoM's output for jIlu at L1_Important level, then a space, then
        /// Reason's enum name.
        /// </summary>
        public string ToStringBF()
        {
            return $"{gIoh.vIoM(jIlu,BFPublicEnums.BFLogLevelEnum.L1_Important,false,BFPublicEnums.BFWindowDebugModeEnum.Normal)} {Reason.ToString()}";
        }
    }
}
