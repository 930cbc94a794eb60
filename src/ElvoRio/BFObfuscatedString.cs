/*
 * Groups string properties into nested static classes by the area that uses them. Each property is
 * an expression-bodied getter that calls InH5.AnHh.KnQX with its own "Group.Name" key. That call
 * runs on every read, and no result is kept here. The key is a separate literal, so renaming a
 * class or member leaves its key unchanged.
 */
namespace ElvoRio
{
    /// <summary>
    /// Named holder of the program's hidden strings, grouped by where they are used. The text itself
    /// is not part of this source: like InH5.AnHh.KnQX, each member returns a placeholder that carries
    /// its id, here the member's group and name.
    /// </summary>
    public static class BFObfuscatedString
    {
        /// <summary>
        /// Holds keys with the "General." prefix.
        /// </summary>
        public static class General
        {
            public static string SKIP => InH5.AnHh.KnQX("General.SKIP");
        }

        public static class LocalGUI
        {
            public static string IPC_TimeoutSendingData => InH5.AnHh.KnQX("LocalGUI.IPC_TimeoutSendingData");
            public static string IPC_DataReceivedFromTheOSIsNothingModernPipeError => InH5.AnHh.KnQX("LocalGUI.IPC_DataReceivedFromTheOSIsNothingModernPipeError");
        }

        /// <summary>
        /// Each key here is "LocalCode." followed by the member's own name, so a key can be found
        /// from the member and the member from the key.
        /// </summary>
        public static class LocalCode
        {
            public static string IPCSUPPORT_WORKERERRORFILENAME => InH5.AnHh.KnQX("LocalCode.IPCSUPPORT_WORKERERRORFILENAME");
            public static string IPCSUPPORT_WORKERERRORMETHODNAME => InH5.AnHh.KnQX("LocalCode.IPCSUPPORT_WORKERERRORMETHODNAME");
            public static string IPCSUPPORT_STARTIPCCALLED => InH5.AnHh.KnQX("LocalCode.IPCSUPPORT_STARTIPCCALLED");
            public static string STOREDSETTINGSMANAGER_FILENAME => InH5.AnHh.KnQX("LocalCode.STOREDSETTINGSMANAGER_FILENAME");
            public static string IPCSUPPORT_STARTIPC_WORKERERRORMETHODNAME => InH5.AnHh.KnQX("LocalCode.IPCSUPPORT_STARTIPC_WORKERERRORMETHODNAME");
            public static string IPCSUPPORT_STARTIPC_THREADNAME => InH5.AnHh.KnQX("LocalCode.IPCSUPPORT_STARTIPC_THREADNAME");
            public static string IPCSUPPORT_STARTIPC_THREADNAME_POSTFIXINDEXER => InH5.AnHh.KnQX("LocalCode.IPCSUPPORT_STARTIPC_THREADNAME_POSTFIXINDEXER");
            public static string IPCSUPPORT_THREADERRORFILENAME => InH5.AnHh.KnQX("LocalCode.IPCSUPPORT_THREADERRORFILENAME");
            public static string IPCSUPPORT_STARTIPC_THREADERRORMETHODNAME => InH5.AnHh.KnQX("LocalCode.IPCSUPPORT_STARTIPC_THREADERRORMETHODNAME");
            public static string IPCSUPPORT_STARTED => InH5.AnHh.KnQX("LocalCode.IPCSUPPORT_STARTED");
            public static string IPCSUPPORT_DATARECEIVED => InH5.AnHh.KnQX("LocalCode.IPCSUPPORT_DATARECEIVED");
            public static string IPCSUPPORT_SENDBY => InH5.AnHh.KnQX("LocalCode.IPCSUPPORT_SENDBY");
        }

        /// <summary>
        /// Follows the same rule: each key is the class name, a dot, then the member name.
        /// </summary>
        public static class LocalClassMethodDefConsts
        {
            public static string BFIPCSUPPORT_IPC_CLASSNAME => InH5.AnHh.KnQX("LocalClassMethodDefConsts.BFIPCSUPPORT_IPC_CLASSNAME");
            public static string BFIPCSUPPORT_IPC_CALLBACKASYNC_METHODNAME => InH5.AnHh.KnQX("LocalClassMethodDefConsts.BFIPCSUPPORT_IPC_CALLBACKASYNC_METHODNAME");
        }
    }
}
