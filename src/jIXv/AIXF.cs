using System;
using System.Text;
using BFClientTools.BFPublicEnums;

namespace jIXv
{
    /// <summary>
    /// Shared helpers of the licence key validators: key clean-up, the "never expires" date and the
    /// edition a valid key gives.
    /// </summary>
    internal abstract partial class AIXF
    {
        /// <summary>
        /// The expiry date a key carries when it never expires. Validators store it as it is and
        /// skip the past-date check; the licence pages hide the expiry row for it.
        /// </summary>
        internal static readonly DateTime EIXf = DateTime.MaxValue.Date;

        /// <summary>
        /// True for the expiry date of a key that never expires (a purchased licence); the licence
        /// pages then speak of Pro rather than of a trial.
        /// </summary>
        internal static bool GIXH(DateTime expiryDate)
        {
            return expiryDate.Date == EIXf.Date;
        }

        /// <summary>
        /// The key as typed or pasted, with every blank and line break taken out; "" for null.
        /// Letter case stays, since the encrypted group is case-sensitive.
        /// </summary>
        internal static string LicenseKeyClean(string? licenseKeyRAW)
        {
            if (licenseKeyRAW == null)
            {
                return "";
            }
            StringBuilder cleaned = new StringBuilder(licenseKeyRAW.Length);
            foreach (char c in licenseKeyRAW)
            {
                if (!char.IsWhiteSpace(c) && !char.IsControl(c))
                {
                    cleaned.Append(c);
                }
            }
            return cleaned.ToString();
        }

        /// <summary>
        /// Whether a user name read from a key is one a licence can be made out to: it must hold
        /// at least one letter or digit and no control characters.
        /// </summary>
        internal static bool zIXr(string username)
        {
            bool hasLetterOrDigit = false;
            foreach (char c in username ?? "")
            {
                if (char.IsControl(c))
                {
                    return false;
                }
                hasLetterOrDigit |= char.IsLetterOrDigit(c);
            }
            return hasLetterOrDigit;
        }

        /// <summary>
        /// The edition of a valid key, from its expiry date and the product's reseller: a key that
        /// never expires, or one for a reseller-branded product, is ProLicensed; a key with an end
        /// date is ProTrial.
        /// </summary>
        internal static BFLicenseProEnum WIXC(DateTime expiryDate, Guid brandingProductResellerID)
        {
            if (GIXH(expiryDate) || brandingProductResellerID != Guid.Empty)
            {
                return BFLicenseProEnum.ProLicensed;
            }
            return BFLicenseProEnum.ProTrial;
        }
    }
}
