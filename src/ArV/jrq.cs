namespace ArV
{
    /// <summary>
    /// The universal-app window tools under the name the window, icon and full-screen files use:
    /// GarneNix.UniversalAppHelper's members, two of them under the short names those files call.
    /// </summary>
    public abstract partial class jrq : GarneNix.UniversalAppHelper
    {
        /// <summary>The real window behind a universal app's frame window (GetUniversalAppRealWindow).</summary>
        public static IntPtr drG(zIfU.BFData bfData, IntPtr windowHandle, string universalAppId, aIRq.lIRa.tEwG processMainFileMode, out bool isRealHandleFound)
        {
            return GetUniversalAppRealWindow(bfData, windowHandle, universalAppId, processMainFileMode, out isRealHandleFound);
        }

        /// <summary>Whether the window's class is one of a universal app's (IsUniversalAppWindowClass).</summary>
        public static bool Bro(IntPtr windowHandle, string windowClass, bool isCoreWindowChild, GarneNix.oEi8 maximizeBoxMode = GarneNix.oEi8.Any)
        {
            return IsUniversalAppWindowClass(windowHandle, windowClass, isCoreWindowChild, maximizeBoxMode);
        }
    }
}
