using static ElvoRio.BFPublicEnums;

namespace ElvoRio
{
    public partial class BFLogger
    {
        /// <summary>
        /// The function the registry key classes log their failures through (message, exception,
        /// mode, level); it writes to the program's log by VITc.
        /// </summary>
        public static Action<string, Exception?, BFLogModeEnum, BFLogLevelEnum> dlgLoggerFunction = (message, exception, logMode, logLevel) => VITc(message, exception, logMode, logLevel);
    }
}
