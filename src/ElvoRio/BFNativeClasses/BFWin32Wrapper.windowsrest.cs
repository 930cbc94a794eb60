namespace ElvoRio.BFNativeClasses
{
    public abstract partial class BFWin32Wrapper
    {
        /// <summary>
        /// Asked before a window is restored; true lets RestoreWindow report success without
        /// touching the window. Null asks nothing (no window is skipped).
        /// </summary>
        public static Func<nint, bool>? SkipRestoreCheck;
    }
}
