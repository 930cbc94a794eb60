namespace ElvoRio
{
    /// <summary>Window message numbers the ElvoRio helpers post as plain numbers (winuser.h).</summary>
    public static class BFNativeVariables
    {
        /// <summary>A window-menu command; wParam is the command (BFNativeEnums.WMSysCommandEnum).</summary>
        public const uint WM_SYSCOMMAND = 0x0112;
    }
}
