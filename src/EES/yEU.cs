using System;

namespace EES
{
    /// <summary>
    /// The service calls' shared rules: which app id a product sends, which functions need a pro
    /// licence, the heading of a service error, and signing out.
    /// </summary>
    public static partial class yEU
    {
        /// <summary>The app id a product's Windows program sends with its requests: "&lt;product&gt;_Windows",
        /// else "&lt;product&gt;_Native_Windows"; NULL when the product has neither.</summary>
        public static BFAPIAppIDEnum GEF(BFProductID productId)
        {
            foreach (string name in new[] { productId + "_Windows", productId + "_Native_Windows" })
            {
                if (Enum.TryParse(name, false, out BFAPIAppIDEnum appId))
                    return appId;
            }
            return BFAPIAppIDEnum.NULL;
        }

        /// <summary>True for the functions that only a pro licence may call: the synced items.</summary>
        public static bool mEv(BFAPIFunctionEnum function)
        {
            switch (function)
            {
                case BFAPIFunctionEnum.SyncItems:
                case BFAPIFunctionEnum.GetItems:
                case BFAPIFunctionEnum.DeleteAllItems:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>The first line of every service error the user sees.</summary>
        public static string kE4(zIfU.BFData bfData)
        {
            return bfData.bIs1().OIdD(ijx.Vj8.Key.BFAPI_ErrorCommunicatingWithServer);
        }

        /// <summary>The heading of a service error shown with a reply's own message (the same line as kE4).</summary>
        public static string bEW(zIfU.BFData bfData)
        {
            return kE4(bfData);
        }

        /// <summary>Signs out: forgets the saved account, logging why.</summary>
        public static void Logout(bool showMessage, string reason)
        {
            dITI.wITl.VITc("Logout: " + reason, null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);
            TcT.zcX.ClearLoginValues();
        }
    }
}
