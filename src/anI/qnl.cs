using System;

namespace anI
{
    /// <summary>
    /// One licence the service lists for the user (Yn7.UnO.GetLicensesWithWindowBLOCKS): its key,
    /// when it expires (UTC) and its kind.
    /// </summary>
    public class qnl
    {
        public readonly string LicenseKey;

        public readonly DateTime DateExpiryUTC;

        public readonly BFLicenseKeyTypeEnum LicenseKeyType;

        public qnl(string licenseKey, DateTime dateExpiryUTC, BFLicenseKeyTypeEnum licenseKeyType)
        {
            LicenseKey = licenseKey ?? "";
            DateExpiryUTC = dateExpiryUTC;
            LicenseKeyType = licenseKeyType;
        }
    }
}
