namespace ElvoRio
{
    /// <summary>
    /// Window message numbers that message loops compare m.Msg with.
    /// </summary>
    public static partial class BFNativeConstants
    {
        public const int WM_SETTINGCHANGE = 0x001A;
        public const int WM_DISPLAYCHANGE = 0x007E;
        public const int WM_WTSSESSION_CHANGE = 0x02B1;
    }
}
