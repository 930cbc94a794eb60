using System.Runtime.CompilerServices;

namespace QIES
{
    // The names that RIEU.ImageUtility.cs (the readable-name part of RIEU) calls, joined to the
    // program's own: its log calls go to the program's logger, its hidden texts to the hidden-text
    // placeholders.
    public static partial class RIEU
    {
        private static class Logging
        {
            internal static class Log
            {
                /// <summary>The program's logger (dITI.wITl.VITc); LOGLINE is the calling line.</summary>
                internal static void Write(string messageToWrite, Exception ex, BFLogModeEnum logMode, BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries, string userComment, string callingMethodName, int LOGLINE, [CallerFilePath] string filename = "")
                {
                    dITI.wITl.VITc(messageToWrite, ex, logMode, logLevel, showAlertOnFail, trimDuplicateEntries, userComment, callingMethodName, LOGLINE, filename);
                }
            }
        }

        private static class TextResources
        {
            internal static class Strings
            {
                /// <summary>
                /// A hidden text, as the placeholder InH5.AnHh.KnQX gives; its id is the two
                /// numbers joined as the other files join theirs (a ^ b).
                /// </summary>
                internal static string Get(int id, int key)
                {
                    return InH5.AnHh.KnQX(id ^ key);
                }

                /// <summary>A key number; like the BnLs.inLf.pn4Q values these are plain constants, 0.</summary>
                internal static int Key(int index)
                {
                    return 0;
                }
            }
        }
    }
}
