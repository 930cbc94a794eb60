namespace MUK
{
    public abstract partial class DUB
    {
        /// <summary>BFFunctions.GetUniqueMachineIdentifierWithLicenceKey under the name its callers use.</summary>
        public static string kUy(string licenseKey, bool forceBlank)
        {
            return GetUniqueMachineIdentifierWithLicenceKey(licenseKey, forceBlank);
        }

        /// <summary>BFFunctions.GetCurrentUserTempFolder under the name its callers use.</summary>
        public static string WU1()
        {
            return GetCurrentUserTempFolder();
        }

        /// <summary>BFFunctions.GetSystemIconSizeLikeTaskBarTrayIcon under the name its callers use.</summary>
        public static int KUt()
        {
            return GetSystemIconSizeLikeTaskBarTrayIcon();
        }

        /// <summary>BFFunctions.GetSystemFolder under the name its callers use.</summary>
        public static string XUw(zIfU.BFData bfData, ElvoRio.BFPublicEnums.GetSystemFolderModeEnum mode, bool createFolderIfNotExists, string subFolderOrFilename, bool expectSubFolderAndDotFromMain = true)
        {
            return GetSystemFolder(bfData, mode, createFolderIfNotExists, subFolderOrFilename, expectSubFolderAndDotFromMain);
        }
    }
}
