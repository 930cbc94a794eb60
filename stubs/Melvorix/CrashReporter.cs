// Stand-in for the crash-reporting service that the program sends its errors to. The service
// is not reached from here: a report is kept in memory for the process, nothing is sent.
using System;
using System.Collections.Generic;

namespace Melvorix
{
    public static class CrashReporter
    {
        public static readonly List<string> Reports = new List<string>();

        public static void LogException(Exception ex, string source, string method, string details, Sentry.SentryLevel level, object attachments, bool includeLog, string tag)
        {
            lock (Reports)
            {
                Reports.Add(level + " " + source + " " + tag + " " + (ex?.Message ?? details));
            }
        }
    }
}
