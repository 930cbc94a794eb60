namespace DirectNCore
{
    public static partial class L
    {
        /// <summary>How the program runs: as the desktop program, or hosted as a server (which reads no user settings).</summary>
        public enum RunModeEnum
        {
            Desktop = 0,
            Server = 1
        }

        /// <summary>The run mode; a server host sets Server before it starts.</summary>
        public static RunModeEnum RunMode = RunModeEnum.Desktop;

        public static RunModeEnum GetRunMode() => RunMode;
    }
}
