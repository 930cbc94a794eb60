namespace sII2
{
    /// <summary>
    /// A window's drawing surface that draws off screen: everything goes to a bitmap of the given
    /// size, and Dispose copies the finished picture onto the window in one step, so a control
    /// that paints itself (the list view's header) does not flicker.
    /// </summary>
    public partial class LIIT : GIle.oIlp
    {
        private readonly IntPtr windowHandle;
        private Bitmap bitmap;
        private Graphics graphics;

        private LIIT(IntPtr windowHandle, ElvoRio.BFSize size, Color? colourBackground)
        {
            this.windowHandle = windowHandle;
            bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            graphics = Graphics.FromImage(bitmap);
            // As with the other surfaces, no colour or Transparent leaves the bitmap clear.
            if (colourBackground.HasValue && colourBackground.Value != Color.Transparent)
                Clear(colourBackground.Value);
        }

        /// <summary>A surface the size of the window's area to paint; drawn onto the window when disposed.</summary>
        public static LIIT YIIg(IntPtr windowHandle, ElvoRio.BFSize size, Color? colourBackground)
        {
            return new LIIT(windowHandle, size, colourBackground);
        }

        public override Graphics GetGraphics()
        {
            return graphics ?? throw new ObjectDisposedException(nameof(LIIT));
        }

        public override void Dispose()
        {
            if (graphics == null)
                return;
            try
            {
                graphics.Flush();
                using (Graphics windowGraphics = Graphics.FromHwnd(windowHandle))
                    windowGraphics.DrawImageUnscaled(bitmap, 0, 0);
            }
            catch (Exception ex)
            {
                // A window that is gone takes nothing; the failure is logged, not thrown.
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
            finally
            {
                graphics.Dispose();
                graphics = null;
                bitmap.Dispose();
                bitmap = null;
            }
        }
    }
}
