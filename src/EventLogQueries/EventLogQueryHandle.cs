/*
 * Runs an event log query with EvtQuery against a session, and keeps the query handle in the
 * inherited SIh3 field so callers can read results from it. On failure the exception message joins
 * the path, the query text, the flags and the text that o5T.t5X.e52 returns for the last Win32
 * error code.
 */
using ElvoRio;
using System;
using System.Runtime.InteropServices;
using static ElvoRio.BFNativeEnums;

#pragma warning disable SYSLIB1054, CA1401, CA1069, CA2211, CA2101, CS9193, SYSLIB1092, SYSLIB1090

namespace EventLogQueries
{
    public class EventLogQueryHandle : dIh5.lIhh
    {
        private static EventLogQueryHandle instance;

        public EventLogQueryHandle(EventLogSessions.EventLogSession session, string path, string queryOrLoaded, EVT_QUERY_FLAGS flags)
        {  FnLg.znLS.zY7Q();
            if (session is null) throw new Exception(InH5.AnHh.KnQX(724685064 << 1 ^ 2057854403 ^ BnLs.inLf.pn4Q.knWf));
            // path names a channel or a log file, and queryOrLoaded holds an XPath or structured
            // XML query. The flags select which of these applies and the direction of reading.
            SIh3 = BFNativeMethods.EvtQuery(session.SIh3, path, queryOrLoaded, flags);
            if (SIh3 == IntPtr.Zero) throw new Exception(InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 2068658387 ^ BnLs.inLf.pn4Q.Tn48) + path + InH5.AnHh.KnQX(1447085603 ^ 1458272441 ^ BnLs.inLf.pn4Q.anLi) +
                queryOrLoaded + InH5.AnHh.KnQX(2128409294 ^ 1233198648 ^ BnLs.inLf.pn4Q.InWD) + flags.ToString() +
                InH5.AnHh.KnQX(-1387356864 ^ -472471124 ^ BnLs.inLf.pn4Q.Qn4F) + o5T.t5X.e52(Marshal.GetLastWin32Error(), null));
        }

        internal static bool HasNoInstance()
        {
            return instance is null;
        }

        internal static EventLogQueryHandle GetInstance()
        {
            return instance;
        }
    }
}
