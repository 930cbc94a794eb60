using System.Collections.Generic;
using Sentry;

namespace xI2H
{
    /// <summary>
    /// Error reports. The maker's report service can't be reached from here, so a report goes to
    /// the program's own log, where the other failures are.
    /// </summary>
    public static partial class NI2r
    {
        /// <summary>A named piece of data that goes with a report (the page's HTML, say).</summary>
        public sealed class MEme
        {
            public readonly string Name;
            public readonly byte[] Data;

            public MEme(string name, byte[] data)
            {
                Name = name;
                Data = data;
            }
        }

        /// <summary>
        /// Reports the failure (exception and/or message) of the area. Error and Fatal are logged as
        /// failures, the lower levels as warnings; the attachments are named with their sizes.
        /// </summary>
        public static void LogException(Exception ex, string area, string message, string details, SentryLevel level, List<MEme> attachments = null, bool alsoWriteToLog = true, string tag = "")
        {
            var text = new StringBuilder();
            text.Append(area);
            if (!string.IsNullOrEmpty(message))
            {
                text.Append(": ").Append(message);
            }
            if (!string.IsNullOrEmpty(details))
            {
                text.Append(" | ").Append(details);
            }
            if (attachments != null)
            {
                foreach (MEme attachment in attachments)
                {
                    text.Append(" | ").Append(attachment.Name).Append(" (").Append(attachment.Data?.Length ?? 0).Append(" bytes)");
                }
            }
            var mode = level >= SentryLevel.Error ? ElvoRio.BFPublicEnums.BFLogModeEnum.Fail : ElvoRio.BFPublicEnums.BFLogModeEnum.Warn;
            dITI.wITl.VITc(text.ToString(), ex, mode, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, true, tag);
        }
    }
}
