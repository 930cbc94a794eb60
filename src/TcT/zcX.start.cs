namespace TcT
{
    public static partial class zcX
    {
        private static readonly object loginSync = new object();
        private static string savedAlias = "";
        private static int savedIdInt;
        private static Guid savedIdGuid = Guid.Empty;

        /// <summary>
        /// True when a signed-in account is saved: an alias and an account id. The maker's account
        /// server can't be reached from this build, so nothing is saved unless a sign-in sets it.
        /// </summary>
        public static bool HasValidAuthenticatedDataSaved
        {
            get
            {
                lock (loginSync)
                {
                    return savedAlias.Length > 0 && savedIdGuid != Guid.Empty;
                }
            }
        }

        /// <summary>The saved account's alias (its sign-in name); "" when none is saved.</summary>
        public static string WcD()
        {
            lock (loginSync)
            {
                return savedAlias;
            }
        }

        /// <summary>The saved account's numeric id; 0 when none is saved.</summary>
        public static int LcW()
        {
            lock (loginSync)
            {
                return savedIdInt;
            }
        }

        /// <summary>The saved account's id; Guid.Empty when none is saved.</summary>
        public static Guid acL()
        {
            lock (loginSync)
            {
                return savedIdGuid;
            }
        }
    }
}
