/*
 * Opens an event log file or channel with EvtOpenLog on a session's handle, and stores the result
 * in the inherited SIh3 field. Both a null session and a zero handle throw.
 */
using ElvoRio;
using System;
using static ElvoRio.BFNativeEnums;

#pragma warning disable SYSLIB1054, CA1401, CA1069, CA2211, CA2101, CS9193, SYSLIB1092, SYSLIB1090

namespace EventLogFiles
{
    public class EventLogFileHandle : dIh5.lIhh
    {
        private static EventLogFileHandle instance;

        public EventLogFileHandle(EventLogSessions.EventLogSession session, string filename, EVT_OPEN_LOG_FLAGS flags)
        {  FnLg.znLS.zY7Q();
            // A session whose constructor returned early keeps SIh3 at its initial value. A null
            // session handle makes the Evt APIs work on the local computer.
            if (session is null) throw new Exception(InH5.AnHh.KnQX(1901625209 >> 3 ^ 27939722 ^ BnLs.inLf.pn4Q.Fn4V));
            // The flags tell EvtOpenLog whether filename is a channel name or a file path.
            SIh3 = BFNativeMethods.EvtOpenLog(session.SIh3, filename, flags);
            if (SIh3 == IntPtr.Zero) throw new Exception(InH5.AnHh.KnQX(~-830590478 ^ 412446746 ^ BnLs.inLf.pn4Q.jn4w) + filename);
        }

        internal static bool HasNoInstance()
        {
            return instance is null;
        }

        internal static EventLogFileHandle GetInstance()
        {
            return instance;
        }
    }
}
