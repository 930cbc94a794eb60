namespace dIlX
{
    /// <summary>
    /// One window that covers a monitor, as the full-screen check lists it: the window details the
    /// check (CalroRelHelperLib.BFFullScreenCheckEnum) keeps (wIlW.WindowLastInfoHelper) under the names the full-screen helper reads.
    /// </summary>
    public class FullScreenCheckAppDetails : wIlW.WindowLastInfoHelper
    {
        public FullScreenCheckAppDetails(IntPtr handle, string windowClass, Rectangle boundsIncludingBorders, BFFullScreenReasonEnum reason)
            : base(handle, windowClass, boundsIncludingBorders, reason)
        {
        }

        /// <summary>The window.</summary>
        public IntPtr Handle => jIlu;

        /// <summary>The window's class (kept by WindowLastInfoHelper in WindowTitle).</summary>
        public string WindowClass => WindowTitle;

        /// <summary>The window's rectangle with its borders.</summary>
        public Rectangle BoundsIncludingBorders => WindowRect;

        /// <summary>Why the window counts as full screen.</summary>
        public BFFullScreenReasonEnum BFFullScreenReasonEnum => Reason;
    }
}
