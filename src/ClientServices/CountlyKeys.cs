using static ElvoRio.BFPublicEnums;

namespace ClientServices
{
    /// <summary>
    /// Stand-in for the analytics account's keys: the maker's analytics server and the app keys it
    /// issued can't be had, so no environment, program or login area resolves to a server or a key.
    /// With an empty key the analytics client sends nothing (it logs the missing key and returns).
    /// </summary>
    public static partial class CountlyKeys
    {
        public static void Resolve(BFLogCrashHandlerEnvironmentEnum environment, BFAPIAppIDEnum appId, MI7E.DI7j.fEpK loginArea, out string serverUrl, out string appKey)
        {
            serverUrl = "";
            appKey = "";
        }
    }
}
