namespace dIlX
{
    /// <summary>What the full-screen check asks about a window's process.</summary>
    public static class ProcessHelper
    {
        /// <summary>How the process's path is read: as the system sees it (the program's own lIRa reads it so).</summary>
        public enum MWin64PathModeEnum
        {
            NativePath
        }

        /// <summary>
        /// Whether the window belongs to a universal (Store) app: by its process and app id
        /// (GarneNix.UniversalAppHelper.IsUniversalAppWindow) or by its class
        /// (IsUniversalAppWindowClass, with or without a maximize box).
        /// </summary>
        public static bool IsUniversalApp(IntPtr windowHandle, string windowClass, bool isCoreWindowChild, MWin64PathModeEnum pathMode)
        {
            return GarneNix.UniversalAppHelper.IsUniversalAppWindow(zIfU.BFData.TIsX, windowHandle, windowClass)
                || GarneNix.UniversalAppHelper.IsUniversalAppWindowClass(windowHandle, windowClass, isCoreWindowChild, GarneNix.oEi8.Any);
        }
    }
}
