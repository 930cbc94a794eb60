namespace BFClientToolsIpc
{
    /// <summary>
    /// A request sent between instances over a named pipe (KI1.WIy). It is written and read as JSON,
    /// so it keeps a parameterless constructor and settable properties.
    /// </summary>
    public class BFIpcData
    {
        /// <summary>
        /// Which IPC channel a request belongs to; it is part of the pipe name (iIe.WIp.RIa), so each
        /// mode has its own pipe. Its values are named where a channel is set up.
        /// </summary>
        public enum IpcModeEnum
        {
        }

        public IpcModeEnum IpcMode { get; set; }

        /// <summary>
        /// Who sent the request, written to the log by the receiving handler.
        /// </summary>
        public string DebugInfoForLogging { get; set; }
    }

    /// <summary>
    /// A request whose handler answers with a value of type TReturnValue.
    /// </summary>
    public class BFIpcData<TReturnValue> : BFIpcData
    {
    }
}
