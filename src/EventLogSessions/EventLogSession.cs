/*
 * Opens a remote event log session with EvtOpenSession using RPC login details, and stores the
 * handle in the inherited SIh3 field. Blank user, domain or password values are passed as null. A
 * zero handle throws only when logins is true and is otherwise kept without notice.
 */
using ElvoRio;
using System;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeStructs;

#pragma warning disable SYSLIB1054, CA1401, CA1069, CA2211, CA2101, CS9193, SYSLIB1092, SYSLIB1090

namespace EventLogSessions
{
	public class EventLogSession : dIh5.lIhh
	{
        internal static EventLogSession instance;

        public EventLogSession(bool logins, string server, string user, string domain, string pd)
        {  FnLg.znLS.zY7Q();
            server = G9H.L9r.t9D(server);
            // With an empty server no session is opened, and the constructor returns with SIh3 not
            // assigned here.
            if (server.Length == 0) return;
            EVT_RPC_LOGIN rpcLogin = default;
            rpcLogin.Server = server;
            user = G9H.L9r.t9D(user);
            // A null User makes the RPC login use the credentials of the calling user.
            if (user.Length == 0) rpcLogin.User = null; else rpcLogin.User = user;
            domain = G9H.L9r.t9D(domain);
            if (domain.Length == 0) rpcLogin.Domain = null; else rpcLogin.Domain = domain;
            // The password goes through G9H.L9r.ToString, while server, user and domain go through
            // t9D.
            pd = G9H.L9r.ToString(pd);
            if (pd.Length == 0) rpcLogin.Password = null; else rpcLogin.Password = pd;
            rpcLogin.Flags = EVT_RPC_LOGIN_FLAGS.EvtRpcLoginAuthDefault;
            // The two trailing zeros are the timeout and flags arguments, which EvtOpenSession
            // reserves and requires to be zero.
            SIh3 = BFNativeMethods.EvtOpenSession(EVT_LOGIN_CLASS.EvtRpcLogin, ref rpcLogin, 0, 0);
            if (logins)
            {
                // The message includes the server, user and domain but leaves out the password.
                if (SIh3 == IntPtr.Zero) throw new Exception(string.Concat(InH5.AnHh.KnQX(-364667116 >> 3 ^ -1278183346 ^ BnLs.inLf.pn4Q.Qn4F), server,
                            InH5.AnHh.KnQX(-1064210425 ^ -374604721 ^ BnLs.inLf.pn4Q.Tn48), user,
                            InH5.AnHh.KnQX(-70070245 ^ -75540905 ^ BnLs.inLf.pn4Q.anLi), domain));
            }
        }

        internal static bool HasNoInstance()
        {
            return instance is null;
        }

        internal static EventLogSession GetInstance()
        {
            return instance;
        }
	}
}
