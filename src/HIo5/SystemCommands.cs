namespace HIo5
{
    /// <summary>
    /// The window-menu commands (WM_SYSCOMMAND) sent to a window, as the user would pick them from
    /// its window menu.
    /// </summary>
    public static class SystemCommands
    {
        private const uint WM_SYSCOMMAND = 0x0112;

        /// <summary>Sends the command to the window and waits until the window has handled it.</summary>
        public static void Send(IntPtr windowHandle, ElvoRio.BFNativeEnums.WMSysCommandEnum command)
        {
            HI46.iI4Y.SendMessage(false, windowHandle, WM_SYSCOMMAND, new UIntPtr((uint)command), IntPtr.Zero);
        }
    }
}
