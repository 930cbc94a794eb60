namespace HIo5
{
    public abstract partial class WindowFunctions
    {
        /// <summary>The window's description for the log (gIoh.vIoM), under the name ElvoRio.BFFunctions (through WindowHelpers, global.cs) calls.</summary>
        public static string GetFormattedWindowStringForDisplay(System.IntPtr windowHandle, ElvoRio.BFPublicEnums.BFLogLevelEnum logLevel, bool extended, ElvoRio.BFPublicEnums.BFWindowDebugModeEnum debugMode) => gIoh.vIoM(windowHandle, logLevel, extended, debugMode);
    }
}
