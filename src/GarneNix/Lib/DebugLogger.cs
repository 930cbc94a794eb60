namespace GarneNix.Lib;

/// <summary>
/// The library's logger: its messages and exceptions go to the program's log.
/// </summary>
public sealed partial class DebugLogger
{
    public static readonly DebugLogger Instance = new DebugLogger();

    /// <summary>Writes the message and the exception (null for a plain message) to the log.</summary>
    public bool WriteException(string message, Exception? ex, BFLogModeEnum logMode = BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum logLevel = BFLogLevelEnum.L1_Important)
    {
        dITI.wITl.VITc(message, ex, logMode, logLevel);
        return true;
    }
}
