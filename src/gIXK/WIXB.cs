/*
 * Validates a license key for one product and, on success, reports the cleaned key, user name,
 * expiry date and license tier through out parameters. The key is cleaned, optionally looked up in
 * two loaded check lists, split on hyphens into six groups, and tested in a fixed order: group
 * count, product prefix, four-character groups, two MD5-derived checksums, then decryption of the
 * last group with per-product key holders. The decrypted text carries an eight-digit date followed
 * by the user name, which is vetted, and the date is compared with today. Every failure returns
 * false with neutral outputs, and exceptions are caught and reported the same way.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.Json;
using Newtonsoft.Json;
using JetBrains.Profiler.Api;
using System.Security.Cryptography;
using ElvoRio.BFPublicClasses;
using BFPublicEnums = ElvoRio.BFPublicEnums;
#nullable enable

namespace gIXK
{
    /// <summary>
    /// Abstract, so it is never instantiated directly; every shown member is static.
    /// </summary>
    internal abstract class WIXB
    {
        #region def
        #endregion def

        #region var
        /// <summary>
        /// Shared reference handed out by GetInstance; it starts as null.
        /// </summary>
        private static WIXB? instance = null;
        #endregion var

        #region pro
        #endregion pro

        #region con
        #endregion con

        #region pub
        /// <summary>
        /// Returns true only when the key passes every check. On any false return the out values
        /// are empty strings, DateTime.MinValue and Free, with status Invalid or, for an outdated
        /// key, Expired. Passing Check for checkLists adds the list lookups and makes an unloaded
        /// list an error.
        /// </summary>
        internal static bool LicenseValidateWORKER(BFPublicEnums.BFProductID productID
            , String? licenseKeyRAW
            , BFPublicEnums.BFLicenseCheckListEnum checkLists
            , out String? licenseKeyCleaned
            , out String? username
            , out DateTime expiryDate
            , out BFPublicEnums.BFLicenseKeyStatusEnum licenseStatus
            , out BFPublicEnums.BFLicenseProEnum licensePro)
        {
            // Any exception below, including the unloaded-list errors, a failed second decryption
            // or an impossible date, lands in the catch and yields Invalid.
            try
            {
                // 1. license key must be 6 groups: product, 4 groups of 4 characters, encrypted group
                String licenseKeyCleanedLOC = jIXv.AIXF.LicenseKeyClean(licenseKeyRAW);

                // Both key holders are looked up per product and are used only in the group 5
                // decryption.
                BenefactorFactoryTools.KeyHolder groupKeyLOC = jsF.gsg.rsH(productID);
                BenefactorFactoryTools.KeyHolder groupPubXmlLOC = jsF.gsg.csQ(productID);

                if (checkLists == BFPublicEnums.BFLicenseCheckListEnum.Check)
                {
                    // A list that was never loaded is treated as an error rather than a silent
                    // pass; the throw is caught below and reported as Invalid.
                    if (JIXd.HIX6.OIXT == null)
                        throw new Exception("License key check list is not loaded");
                    if (dIXU.FIX2.uIXg == null)
                        throw new Exception("License code check list is not loaded");
                    // The lists are consulted with the cleaned key before any parsing, and again
                    // after decryption.
                    JIXd.HIX6.JIXX(licenseKeyCleanedLOC);
                    dIXU.FIX2.KIXS(licenseKeyCleanedLOC);
                }

                char[] delimiterChars = { '-' };
                // RemoveEmptyEntries drops empty pieces, so doubled or trailing hyphens are
                // ignored: "A--B-" yields just two groups.
                string[] wordsLOC = licenseKeyCleanedLOC.Split(delimiterChars
                    , StringSplitOptions.RemoveEmptyEntries);
                if (wordsLOC.Length != 6)
                {
                    licenseKeyCleaned = "";
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License key has a wrong number of groups", null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }

                // product group must be the first, and not encrypted
                if (wordsLOC[0].ToUpperInvariant() != uh3.dh5.Hhi(productID))
                {
                    licenseKeyCleaned = "";
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License key does not belong to this product", null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }

                // groups 1 to 4 must be 4 characters each
                for (int i = 1; i <= 4; i++)
                {
                    // Group 5 is excluded from the length rule because the encrypted group may
                    // have any non-empty length; the count check above guarantees that indexes 1
                    // to 5 exist.
                    if (wordsLOC[i].Length != 4)
                    {
                        licenseKeyCleaned = "";
                        licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                        username = "";
                        expiryDate = DateTime.MinValue;
                        licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                        dITI.wITl.VITc("License key group has a wrong length", null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                        return false;
                    }
                }

                // calculate MD5 values of group1 and group3, they must match group2 and group4
                using MD5 MD5LOC = MD5.Create();
                // With j = 0, group 1 is hashed and compared with group 2; with j = 1, group 3 is
                // hashed and compared with group 4.
                for (int j = 0; j < 2; j++)
                {
                    // The upper-cased group is hashed as ASCII bytes, so its case does not matter;
                    // non-ASCII characters become '?' before hashing.
                    byte[] hash = MD5LOC.ComputeHash(new ASCIIEncoding().GetBytes((wordsLOC[1 + j * 2]).ToUpperInvariant()));
                    StringBuilder hashStringLOC = new StringBuilder();
                    // Each hash byte is written as two lowercase hex digits followed by a space.
                    foreach (byte h in hash)
                        hashStringLOC.Append(string.Format(CultureInfo.InvariantCulture, @"{0:x2} ", h));

                    String hashLOC = hashStringLOC.ToString().Substring(3, 4).Trim().ToUpper();

                    if (((wordsLOC[2 + (j) * 2]).ToUpper() != hashLOC))
                    {
                        licenseKeyCleaned = "";
                        licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                        username = "";
                        expiryDate = DateTime.MinValue;
                        licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                        dITI.wITl.VITc("License key checksum does not match", null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                        return false;
                    }
                }

                // both hashes are valid, which means none of the first 4 groups are corrupted
                // now we extract the data from group 5 (encrypted)
                if (wordsLOC[5].Length == 0)
                {
                    licenseKeyCleaned = "";
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License key has an empty encrypted group", null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }

                String groupDecryptedLOC;

                // If decrypting group 5 fails, it is retried once with "-XXXX" appended. The
                // cleaned key gets the same suffix, so the returned key and the second list lookup
                // use the extended form. A second failure throws and ends as Invalid.
                if (!BenefactorFactoryTools.AESDataEncrypter.Decrypt(wordsLOC[5], groupKeyLOC, groupPubXmlLOC, out groupDecryptedLOC))
                {
                    licenseKeyCleanedLOC = licenseKeyCleanedLOC + "-XXXX";

                    if (!BenefactorFactoryTools.AESDataEncrypter.Decrypt(String.Concat(wordsLOC[5], "-XXXX"), groupKeyLOC, groupPubXmlLOC,
                            out groupDecryptedLOC))
                        throw new Exception("Failed on Decryption of license key in group5");
                }

                // This second lookup sees the key with any "-XXXX" suffix added above.
                if (checkLists == BFPublicEnums.BFLicenseCheckListEnum.Check)
                {
                    JIXd.HIX6.JIXX(licenseKeyCleanedLOC);
                    dIXU.FIX2.KIXS(licenseKeyCleanedLOC);
                }

                // The decrypted text must hold an eight-character date plus at least one more
                // character for the user name.
                if (groupDecryptedLOC.Length < 9)
                {
                    licenseKeyCleaned = "";
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("Decrypted license data is too short", null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }

                // Everything after the first eight characters, trimmed, is the user name. For
                // example, "20301231 abc " gives year 2030, month 12, day 31 and user name "abc".
                username = groupDecryptedLOC.Substring(8, groupDecryptedLOC.Length - 8).Trim();
                if (username.Length == 0)
                {
                    licenseKeyCleaned = "";
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License key holds no user name", null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }

                // The user name must also pass a further acceptance check before the date is read.
                if (!jIXv.AIXF.zIXr(username))
                {
                    licenseKeyCleaned = "";
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License key user name is not accepted", null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }

                // date group
                int yearLOC = G9H.L9r.A9B(groupDecryptedLOC.Substring(0, 4));
                // The positions are fixed: characters 0 to 3 are the year, 4 to 5 the month and 6
                // to 7 the day.
                int monthLOC = G9H.L9r.A9B(groupDecryptedLOC.Substring(4, 2));
                int dayLOC = G9H.L9r.A9B(groupDecryptedLOC.Substring(6, 2));

                // A date equal to the value in jIXv.AIXF.EIXf is taken as it is and skips the
                // expiry comparison.
                if (yearLOC == jIXv.AIXF.EIXf.Year
                    && monthLOC == jIXv.AIXF.EIXf.Month
                    && dayLOC == jIXv.AIXF.EIXf.Day)
                {
                    expiryDate = jIXv.AIXF.EIXf;
                }
                else
                {
                    // An impossible date, such as month 13 or April 31, makes the constructor
                    // throw, which the catch turns into Invalid.
                    expiryDate = new DateTime(yearLOC, monthLOC, dayLOC);

                    // Only the date part of the local clock is compared, so a key expiring today
                    // still passes. An earlier date returns Expired without writing a log entry.
                    if (expiryDate < DateTime.Now.Date)
                    {
                        licenseKeyCleaned = "";
                        licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Expired;
                        username = "";
                        expiryDate = DateTime.MinValue;
                        licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                        return false;
                    }
                }

                // username and expiryDate were already set above; the tier is derived from the
                // expiry date together with an empty Guid.
                licenseKeyCleaned = licenseKeyCleanedLOC;
                licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Valid;
                licensePro = jIXv.AIXF.WIXC(expiryDate, Guid.Empty);
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged first, then a generic failure line, and all outputs are
                // reset to the neutral values.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                licenseKeyCleaned = "";
                licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                username = "";
                expiryDate = DateTime.MinValue;
                licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                dITI.wITl.VITc("License key validation failed", null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
        /// <summary>
        /// Reports whether the shared reference is unset, without creating anything.
        /// </summary>
        internal static bool IsInstanceNull()
        {
            return instance == null;
        }
        /// <summary>
        /// Returns the shared reference as it is, which may be null.
        /// </summary>
        internal static WIXB? GetInstance()
        {
            return instance;
        }
        #endregion pub

        #region pri
        #endregion pri

        #region oth
        #endregion oth
    }
}
