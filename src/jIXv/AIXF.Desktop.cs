using System;
using BFClientTools.BFPublicEnums;

namespace jIXv
{
    internal abstract partial class AIXF
    {
        /// <summary>
        /// Validates a desktop licence key for the running product through the licence key
        /// validator (pIX7.LicenseKeyValidator). The product carries no reseller branding, so the
        /// key is checked as unbranded. Desktop keys give no format version, download id or beta
        /// flag here: NULL, Guid.Empty and false. Every rejection leaves the cleaned key empty.
        /// </summary>
        internal static bool LicenseValidateDESKTOPONLY(zIfU.BFData bfData, string licenseKeyRAW, bool checkBranding, BFLicenseCheckListEnum checkLists, out string licenseKeyCleaned, out string username, out DateTime expiryDate, out BFLicenseKeyVersionEnum version, out BFLicenseKeyTypeEnum licenseType, out Guid downloadUUID, out bool isBeta, out BFLicenseKeyStatusEnum licenseStatus, out BFLicenseProEnum licensePro)
        {
            version = BFLicenseKeyVersionEnum.NULL;
            downloadUUID = Guid.Empty;
            isBeta = false;
            return pIX7.LicenseKeyValidator.LicenseValidateWORKER(bfData.ProductID, Guid.Empty, false, licenseKeyRAW, checkLists, checkBranding, out licenseKeyCleaned, out username, out expiryDate, out licenseType, out _, out _, out licenseStatus, out licensePro, out _);
        }
    }
}
