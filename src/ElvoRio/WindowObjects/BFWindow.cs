namespace ElvoRio.WindowObjects
{
    /// <summary>
    /// The window operations that the maximize code (gIoh.MaximizeWindow) imports by name, over
    /// the program's window functions, and the hook that can take a maximize over.
    /// </summary>
    public static partial class BFWindow
    {
        /// <summary>
        /// Asked before a window is maximized (handle, and true for a maximize); true means the hook
        /// placed the window itself (in splits) and the maximize is done. Null: no hook.
        /// </summary>
        public static Func<IntPtr, bool, bool>? FakeMaximizeToSplitsHandler;

        /// <summary>The window's description for the log (gIoh.vIoM).</summary>
        public static string GetWindowDebugString(IntPtr windowHandle) => HIo5.gIoh.vIoM(windowHandle);

        /// <summary>The window's rectangle on the screen (gIoh.IIot); false when it can't be read.</summary>
        public static bool TryGetWindowRect(IntPtr windowHandle, out Rectangle rectangle) => HIo5.gIoh.IIot(windowHandle, out rectangle);

        /// <summary>Moves and sizes the window (gIoh.gIGp); rectangleReal is where it ended.</summary>
        public static bool WindowPosOutside(IntPtr windowHandle, int x, int y, int width, int height, BFNativeEnums.SetWindowPosFlags flags, string reason, out Rectangle rectangleReal,
            BFPublicEnums.BFSetWindowPosAdjustForBordersEnum adjustForBorders, BFPublicEnums.BFSetWindowPosForceNonContextCallEnum forceNonContextCall, bool errorIfFailed)
        {
            return HIo5.gIoh.gIGp(windowHandle, x, y, width, height, flags, reason, out rectangleReal, adjustForBorders, forceNonContextCall, errorIfFailed);
        }

        /// <summary>Restores the window from minimized or maximized (BFWin32Wrapper.RestoreWindow).</summary>
        public static bool RestoreWindow(IntPtr windowHandle, bool waitForRestoreToFinish, string reason, bool forceRestoreEvenIfDetectedAsNotNeeded)
        {
            return BFNativeClasses.BFWin32Wrapper.RestoreWindow(windowHandle, waitForRestoreToFinish, reason, forceRestoreEvenIfDetectedAsNotNeeded);
        }
    }
}
