using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using ElvoRio;

namespace CXK
{
    /// <summary>Logging and text helpers in the extension form the image helpers call.</summary>
    public static class LogExtensions
    {
        /// <summary>Writes the message and the exception to the program's log (dITI.wITl.VITc); tagSearch goes with the entry as its comment.</summary>
        public static void ExToLog(this string message, Exception? ex, BFPublicEnums.BFLogModeEnum logMode, BFPublicEnums.BFLogLevelEnum logLevel, string tagSearch = "", [CallerMemberName] string callingMethodName = "")
        {
            dITI.wITl.VITc(message, ex, logMode, logLevel, false, true, tagSearch, callingMethodName);
        }

        /// <summary>The exception's details as text: its type, message and stack, inner exceptions included.</summary>
        public static string Es9Ex(this Exception? ex)
        {
            return ex == null ? string.Empty : ex.ToString();
        }

        /// <summary>The number as invariant-culture text.</summary>
        public static string ToStringBF(this int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
