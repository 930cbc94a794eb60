namespace TcT
{
    public static partial class zcX
    {
        private static string savedMachineIsDirty = "";
        private static string savedMachineStateBadReason = "";
        private static string savedLogonArgs = "";

        /// <summary>The saved machine parameter "machine is dirty" (Y/N) sent with each request; "" when none.</summary>
        public static string Kcg()
        {
            lock (loginSync)
            {
                return savedMachineIsDirty;
            }
        }

        /// <summary>The saved reason why the machine state is bad; "" when none.</summary>
        public static string Wcv()
        {
            lock (loginSync)
            {
                return savedMachineStateBadReason;
            }
        }

        /// <summary>The saved logon arguments; "" when none.</summary>
        public static string XcH()
        {
            lock (loginSync)
            {
                return savedLogonArgs;
            }
        }

        /// <summary>Saves a signed-in account (and the machine parameters sent with it), logging why.</summary>
        public static void SetLoginValues(string machineIsDirty, string machineStateBadReason, string logonArgs, Guid idGuid, int idInt, string alias, string reason)
        {
            lock (loginSync)
            {
                savedMachineIsDirty = machineIsDirty ?? "";
                savedMachineStateBadReason = machineStateBadReason ?? "";
                savedLogonArgs = logonArgs ?? "";
                savedIdGuid = idGuid;
                savedIdInt = idInt;
                savedAlias = alias ?? "";
            }
            dITI.wITl.VITc("Login values saved: " + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
        }

        /// <summary>Forgets the saved account.</summary>
        public static void ClearLoginValues()
        {
            lock (loginSync)
            {
                savedIdGuid = Guid.Empty;
                savedIdInt = 0;
                savedAlias = "";
            }
        }
    }
}
namespace TcT
{
    public static partial class zcX
    {
        /// <summary>
        /// The setting that says where the service is: the base address that every product's API
        /// path lies under. It points at this machine; the maker's server is not reached from here.
        /// </summary>
        public static string ApiServerBaseUrl = ElvoRio.BFWebConstants.Website_Base + "api";

        /// <summary>The API path of a product's service functions: the base address and the product's name.</summary>
        public static string vc2(BFProductID productId)
        {
            return ApiServerBaseUrl.TrimEnd('/') + "/" + productId.ToString().ToLowerInvariant();
        }

        /// <summary>True when a reply may be cached: cache parameters are given and were made for this function.</summary>
        public static bool qcU(BFAPIFunctionEnum function, GarneNix.Misc.CacheParameters cacheParameters)
        {
            return cacheParameters != null && cacheParameters.ApiFunction == function.ToString();
        }
    }
}
namespace TcT
{
    public static partial class zcX
    {
        private static string savedUserToken = "";

        /// <summary>Saves the user token a sign-in answer hands back, logging where it came from.</summary>
        public static void SetLoginValuesUserToken(string userToken, string reason)
        {
            lock (loginSync)
            {
                savedUserToken = userToken ?? "";
            }
            dITI.wITl.VITc("Login user token saved: " + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
        }
    }
}
