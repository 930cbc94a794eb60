using System.IO.Pipes;
using BFClientToolsIpc;

namespace iIe
{
    /// <summary>
    /// The shared parts of the named pipe IPC in KI1.WIy: the pipe name, the JSON form of the
    /// messages and reading one whole message from a pipe.
    /// </summary>
    public static class WIp
    {
        /// <summary>
        /// Who may connect to a handler's pipe. Untrusted gets an explicit ACL (see KI1.WIy).
        /// </summary>
        public enum eE3C
        {
            Untrusted
        }

        // The reply is a (success, value) tuple, whose Item1/Item2 are fields; without IncludeFields
        // System.Text.Json would write it as {} and read it back as default values.
        private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// The JSON options that both sides of a pipe use.
        /// </summary>
        public static JsonSerializerOptions DIq()
        {
            return jsonOptions;
        }

        /// <summary>
        /// The pipe name of a handler: one pipe per product, IPC mode and security mode.
        /// </summary>
        public static string RIa(string productName, BFIpcData.IpcModeEnum ipcMode, eE3C securityMode)
        {
            return productName + "_" + ipcMode.ToString() + "_" + securityMode.ToString();
        }

        /// <summary>
        /// A message as it goes over the pipe: its JSON text in UTF-16 (the reading side decodes it
        /// with Encoding.Unicode).
        /// </summary>
        public static byte[] QI8<T>(T data)
        {
            return Encoding.Unicode.GetBytes(System.Text.Json.JsonSerializer.Serialize(data, DIq()));
        }

        /// <summary>
        /// Reads one whole message from a pipe in message mode; a message longer than the buffer
        /// arrives in several reads.
        /// </summary>
        public static byte[] gIV(PipeStream pipe)
        {
            using (var memoryStream = new MemoryStream())
            {
                var buffer = new byte[4096];
                do
                {
                    int read = pipe.Read(buffer, 0, buffer.Length);
                    // 0 = the other side closed the pipe
                    if (read == 0) break;
                    memoryStream.Write(buffer, 0, read);
                }
                while (!pipe.IsMessageComplete);

                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// True when a handler has created its pipe, i.e. the pipe name is listed among the
        /// machine's named pipes.
        /// </summary>
        public static bool IsIpcHandlerRunning(string productName, BFIpcData.IpcModeEnum ipcMode, eE3C securityMode)
        {
            try
            {
                const string pipePrefix = @"\\.\pipe\";
                string pipePath = pipePrefix + RIa(productName, ipcMode, securityMode);

                return Directory.GetFiles(pipePrefix).Any(p => string.Equals(p, pipePath, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
    }
}
