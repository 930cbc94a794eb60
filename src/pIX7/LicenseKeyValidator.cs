/*
 * Validates a license key string for a product and, when it passes, reports its username, expiry
 * date, type, reseller ID, reseller-lock flag, status and tier through out parameters.
 * LicenseValidateWORKER works in order: it cleans the raw key and splits it into five
 * dash-separated segments. It then checks the product prefix, the fixed "ST" marker and two
 * ten-character segments that each carry their own checksum. Next it AES-decrypts the fifth
 * segment with a product-specific key and IV and reads tagged, pipe-separated fields from the
 * plaintext. Every rejection sets all out parameters to neutral values, logs through
 * dITI.wITl.VITc and returns false, and exceptions from any step end in one catch block that does
 * the same.
 */
using System;
using System.Text;
using ElvoRio;
using dIXU;
using jIXv;
using JIXd;

namespace pIX7 {
    /// <summary>
    /// Abstract, and every member shown is static, so the validator is used through the class
    /// itself rather than through objects of it.
    /// </summary>
    internal abstract class LicenseKeyValidator {
        /// <summary>
        /// Shared static slot read by HasNoInstance and GetInstance; it can be null.
        /// </summary>
        private static LicenseKeyValidator? instance;

        /// <summary>
        /// Returns true only when every check passes; licenseStatus is then Valid, error is empty
        /// and licenseKeyCleaned holds the parsed key, including any suffix added during
        /// decryption. On false, error holds a user-facing reason and licenseStatus is Invalid,
        /// Expired or InvalidReseller. checkLists turns on the PersonalLicense steps, and
        /// checkBranding turns on the reseller comparison near the end.
        /// </summary>
        internal static bool LicenseValidateWORKER(BFPublicEnums.BFProductID productID, Guid brandingProductResellerID, bool brandingProductLicenseKeyResellerLocked, string licenseKeyRAW, BFPublicEnums.BFLicenseCheckListEnum checkLists, bool checkBranding, out string licenseKeyCleaned, out string username, out DateTime expiryDate, out BFPublicEnums.BFLicenseKeyTypeEnum licenseType, out Guid licenseKeyResellerID, out bool licenseKeyIsResellerLocked, out BFPublicEnums.BFLicenseKeyStatusEnum licenseStatus, out BFPublicEnums.BFLicenseProEnum licensePro, out string error) {
            // Every exception is caught below and turned into a false result, including the
            // explicit throws for missing keys and failed decryption, so no exception reaches the
            // caller.
            try {
                //
                // helpers
                //
                string licenseKeyTempToParse = AIXF.LicenseKeyClean(licenseKeyRAW);

                //
                // validation
                //

                // product
                byte[] productEncKey = jsF.gsg.Psv(productID);
                // The AES IV, like the key fetched just above, depends only on productID. Both are
                // fetched before any format check and are used only in the decryption loop.
                byte[] productEncIV = jsF.gsg.jsr(productID);
                // PersonalLicense keys need both HIX6.OIXT and FIX2.uIXg to be present. If either
                // is null, the exception is caught and the call returns false.
                if (checkLists == BFPublicEnums.BFLicenseCheckListEnum.PersonalLicense) {
                    if (HIX6.OIXT == null) {
                        throw new Exception("Public/private keys weren't exchanged!");
                    }
                    if (FIX2.uIXg == null) {
                        throw new Exception("Public/private keys weren't loaded!");
                    }
                    // HIX6.JIXX gets the cleaned key here and again after decryption, by which
                    // time the retry loop may have lengthened it.
                    HIX6.JIXX(licenseKeyTempToParse);
                }

                // parse
                string[] lineSplit = licenseKeyTempToParse.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

                // parse magic
                if (lineSplit.Length != 5) {
                    // The split drops empty entries, so "P-ST--A-B-C" still gives five parts, but
                    // any dash inside the fifth part adds a segment and the key fails here. Each
                    // early rejection resets every out parameter to the same neutral values (empty
                    // strings, MinValue, NULL type, Guid.Empty, Invalid, Free), so callers never
                    // see partial results.
                    licenseKeyCleaned = "";
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                    licenseKeyResellerID = Guid.Empty;
                    licenseKeyIsResellerLocked = false;
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License Key Validate:: INVALID product id (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    error = "License key does not exist!";
                    return false;
                }

                // product
                if (lineSplit[0].Equals(G9H.L9r.a9x(productID)) == false) {
                    // The first segment must equal, case-sensitively, the string G9H.L9r.a9x
                    // returns for productID; a key for another product stops here.
                    licenseKeyCleaned = "";
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                    licenseKeyResellerID = Guid.Empty;
                    licenseKeyIsResellerLocked = false;
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License Key Validate:: INVALID product id (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    error = "License key is for a different product!";
                    return false;
                }

                // line check 2
                if (lineSplit[1].ToUpperInvariant() != "ST") {
                    // The second segment is compared after uppercasing, so "st" and "ST" both
                    // pass.
                    licenseKeyCleaned = "";
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                    licenseKeyResellerID = Guid.Empty;
                    licenseKeyIsResellerLocked = false;
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License Key Validate:: INVALID product id (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    error = "License key is for a different product!";
                    return false;
                }

                // line check 3
                if (lineSplit[2].Length != 10) {
                    // Segments three and four must each be exactly ten characters. The checksum
                    // loop reads two fixed five-character halves, and Substring would throw on a
                    // shorter segment.
                    licenseKeyCleaned = "";
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                    licenseKeyResellerID = Guid.Empty;
                    licenseKeyIsResellerLocked = false;
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License Key Validate:: INVALID len (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    error = "License key corruption detected!";
                    return false;
                }

                // line check 4
                if (lineSplit[3].Length != 10) {
                    licenseKeyCleaned = "";
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                    licenseKeyResellerID = Guid.Empty;
                    licenseKeyIsResellerLocked = false;
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License Key Validate:: INVALID len (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    error = "License key corruption detected!";
                    return false;
                }

                //
                // checksums of line 3 and 4
                //
                for (int segmentCounter = 2; segmentCounter <= 3; segmentCounter++) {
                    // In each of the two segments the first five characters are the value and the
                    // last five its checksum, both uppercased; for example "abcde12345" gives
                    // value "ABCDE" and checksum "12345".
                    string segmentValue = lineSplit[segmentCounter].Substring(0, 5).ToUpperInvariant();
                    string segmentChecksum = lineSplit[segmentCounter].Substring(5, 5).ToUpperInvariant();
                    // The value is hashed after uppercasing, so lowercase input gives the same
                    // hash as uppercase input.
                    BFHashSha1 segmentHash = BFHashSha1.HashValue(segmentValue, (Encoding?)null);

                    // The expected checksum joins, in order, the elements at indexes 3 through 7
                    // of segmentHash.Value, each formatted with string.Format and uppercased.
                    string checksumShouldBe = "";
                    for (int hashCounter = 3; hashCounter < 8; hashCounter++) {
                        checksumShouldBe += string.Format("{0}", segmentHash.Value[hashCounter]).ToUpperInvariant();
                    }

                    // A false result from this comparison against the segment's last five
                    // characters rejects the key, and one failing segment out of the two is
                    // enough.
                    if (qMW.QM4.EqualsOrdinalIgnoreCase(checksumShouldBe, new string[] { segmentChecksum }) == false) {
                        licenseKeyCleaned = "";
                        username = "";
                        expiryDate = DateTime.MinValue;
                        licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                        licenseKeyResellerID = Guid.Empty;
                        licenseKeyIsResellerLocked = false;
                        licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                        licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                        dITI.wITl.VITc("License Key Validate:: INVALID checksum (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                        error = "License key corruption detected!";
                        return false;
                    }
                }

                //
                // decrypt
                //

                // line 5 [4]
                string? decryptedLine = null;
                // Only the fifth segment is encrypted, and its plaintext holds all the license
                // fields parsed below.
                string lineToDecrypt = lineSplit[4];
                bool successLine = false;

                // Up to three attempts are made. For example, if the second attempt succeeds,
                // lineToDecrypt and licenseKeyTempToParse have each gained one "deAdBeeF" before
                // it.
                for (int counter = 0; counter < 3; counter++) {
                    // try decrypt
                    successLine = global::GarneNix.Encryption.AesEncryption.Decrypt(lineToDecrypt, productEncKey, productEncIV, out decryptedLine);

                    // success
                    if (successLine) {
                        break;
                    }

                    // fail -> add padding
                    licenseKeyTempToParse += "deAdBeeF";
                    // The suffix is also appended to licenseKeyTempToParse, so licenseKeyCleaned
                    // on success and the second HIX6.JIXX call both carry every suffix added here.
                    lineToDecrypt += "deAdBeeF";
                }

                // decrypt success?
                if (!successLine || decryptedLine == null) {
                    // After three failed attempts this throw goes to the catch block below and
                    // becomes a false result.
                    throw new Exception("Unable to validate the Branding Product Reseller License key (LK decrypt failed)!");
                }

                // Same PersonalLicense step as before parsing, now with the key as it stands after
                // the retry loop.
                if (checkLists == BFPublicEnums.BFLicenseCheckListEnum.PersonalLicense) {
                    HIX6.JIXX(licenseKeyTempToParse);
                }

                // split line
                string[] fields = decryptedLine.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                // should always be at least 7 fields
                if (fields.Length < 7) {
                    // Empty entries are dropped before counting, so "a||b" counts as two fields.
                    // Fewer than seven non-empty fields rejects the key even if the tags needed
                    // later are present.
                    licenseKeyCleaned = "";
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                    licenseKeyResellerID = Guid.Empty;
                    licenseKeyIsResellerLocked = false;
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License Key Validate:: INVALID fields (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    error = "Unable to interpet the license key at this time!";
                    return false;
                }

                // defaults
                username = "";
                // Starting values for the parsed outputs. A tag that never appears keeps its
                // default, and the checks after the loop reject a missing username, a failing
                // expiry date and a NULL type. licenseKeyCleaned and licenseStatus are set only on
                // an exit path.
                expiryDate = DateTime.MinValue;
                licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                licenseKeyResellerID = Guid.Empty;
                licenseKeyIsResellerLocked = false;

                // parse each field
                for (int fieldCounter = 0; fieldCounter < fields.Length; fieldCounter++) {
                    // Each field is a four-character tag followed by its value, matched
                    // case-insensitively. Unknown tags are ignored, and a repeated tag overwrites
                    // the earlier value.
                    string line = fields[fieldCounter];

                    // Fields of four characters or fewer have no value after the tag and are
                    // skipped.
                    if (line.Length <= 4) {
                        continue;
                    }

                    // fullusername
                    if (line.StartsWith("FUEN", StringComparison.OrdinalIgnoreCase)) {
                        // Everything after the tag is kept as it is, as the username.
                        username = line.Remove(0, 4);
                        continue;
                    }

                    // validto
                    if (line.StartsWith("VALI", StringComparison.OrdinalIgnoreCase)) {
                        // The value is read as yyyyMMdd, so "VALI20301231" gives year 2030, month
                        // 12 and day 31. A value shorter than eight characters makes Substring
                        // throw, and an impossible date such as month 13 makes the DateTime
                        // constructor throw; both end in the catch block.
                        string tempDate = line.Remove(0, 4);
                        int year = G9H.L9r.A9B(tempDate.Substring(0, 4));
                        int month = G9H.L9r.A9B(tempDate.Substring(4, 2));
                        int day = G9H.L9r.A9B(tempDate.Substring(6, 2));

                        // A date matching AIXF.EIXf by year, month and day is stored as AIXF.EIXf
                        // itself and skips the expiry comparison.
                        if (year == (AIXF.EIXf).Year && month == (AIXF.EIXf).Month && day == (AIXF.EIXf).Day) {
                            expiryDate = AIXF.EIXf;
                            continue;
                        } else {
                            expiryDate = new(year, month, day);
                        }

                        // Only dates strictly before today's local date fail, so a key that
                        // expires today is still accepted.
                        if (expiryDate < DateTime.Now.Date) {
                            // Status becomes Expired rather than Invalid; licenseKeyResellerID and
                            // licenseKeyIsResellerLocked keep whatever values they had at this
                            // point.
                            licenseKeyCleaned = "";

                            username = "";

                            expiryDate = DateTime.MinValue;

                            licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;

                            licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Expired;

                            licensePro = BFPublicEnums.BFLicenseProEnum.Free;

                            dITI.wITl.VITc("License Key Validate:: INVALID expiry date (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                            error = "License key has expired!";
                            return false;
                        }

                        continue;
                    }

                    // licensetype
                    if (line.StartsWith("LICE", StringComparison.OrdinalIgnoreCase)) {
                        // The value is converted with G9H.L9r.A9B and the result passed to
                        // G9H.L9r.R94 to get the type; a NULL outcome is rejected after the loop.
                        licenseType = G9H.L9r.R94(G9H.L9r.A9B(line.Remove(0, 4)));
                        continue;
                    }

                    // resellerid
                    if (line.StartsWith("RESE", StringComparison.OrdinalIgnoreCase)) {
                        // A RESE value that converts to Guid.Empty rejects the key at once, while
                        // a missing RESE tag just leaves the default Guid.Empty in place.
                        licenseKeyResellerID = G9H.L9r.M9R(line.Remove(0, 4));

                        if (licenseKeyResellerID == Guid.Empty) {
                            licenseKeyCleaned = "";
                            username = "";
                            expiryDate = DateTime.MinValue;
                            licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                            licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                            licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                            dITI.wITl.VITc("License Key Validate:: INVALID reseller id (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                            error = "License key reseller is invalid!";
                            return false;
                        }

                        continue;
                    }

                    // resellerlocked
                    if (line.StartsWith("RESL", StringComparison.OrdinalIgnoreCase)) {
                        // The flag is true only when the converted value equals 1.
                        licenseKeyIsResellerLocked = G9H.L9r.A9B(G9H.L9r.A9B(line.Remove(0, 4))) == 1;
                        continue;
                    }
                }

                // username
                if (username.Length == 0) {
                    // These checks run after the loop, so field order in the plaintext does not
                    // matter; a missing FUEN tag fails here.
                    licenseKeyCleaned = "";
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License Key Validate:: INVALID username (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    error = "License keys username was invalid!";
                    return false;
                }

                // expiry date
                if (jOF.UOg.mO0(expiryDate)) {
                    // The expiry date is passed to jOF.UOg.mO0 whether it was parsed, copied from
                    // AIXF.EIXf or left at MinValue, and a true result rejects the key.
                    licenseKeyCleaned = "";
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License Key Validate:: INVALID date (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    error = "License key date is invalid!";
                    return false;
                }

                // license type
                if (licenseType == BFPublicEnums.BFLicenseKeyTypeEnum.NULL) {
                    // A missing LICE tag, or a value that converts to NULL, fails here.
                    licenseKeyCleaned = "";
                    username = "";
                    expiryDate = DateTime.MinValue;
                    licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                    licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;
                    licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                    dITI.wITl.VITc("License Key Validate:: INVALID license type (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    error = "License key type is invalid!";
                    return false;
                }

                // branding
                if (checkBranding && (licenseKeyResellerID != Guid.Empty || brandingProductResellerID != Guid.Empty)) {
                    // This block runs only when checkBranding is set and at least one of the two
                    // reseller IDs is non-empty. Each of its three rules needs the IDs to differ,
                    // and this first rule rejects the key when the product side requires a locked
                    // reseller.
                    if (licenseKeyResellerID != brandingProductResellerID && brandingProductLicenseKeyResellerLocked) {
                        licenseKeyCleaned = "";
                        username = "";
                        expiryDate = DateTime.MinValue;
                        licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                        licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.InvalidReseller;
                        licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                        dITI.wITl.VITc("License Key Validate:: INVALID reseller (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                        error = "License key is not valid for this product";
                        return false;
                    }

                    // Rejects the key when the key itself is marked reseller-locked. For example,
                    // with an empty product ID, key ID X, neither side locked and X not the fixed
                    // GUID below, all three rules pass.
                    if (licenseKeyResellerID != brandingProductResellerID && licenseKeyIsResellerLocked) {
                        licenseKeyCleaned = "";
                        username = "";
                        expiryDate = DateTime.MinValue;
                        licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                        licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.InvalidReseller;
                        licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                        dITI.wITl.VITc("License Key Validate:: INVALID reseller locked (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                        error = "License key is not valid for this product";
                        return false;
                    }

                    // Rejects a key whose reseller ID is the fixed GUID ending in 1, when that ID
                    // differs from the product's.
                    if (licenseKeyResellerID != brandingProductResellerID && licenseKeyResellerID == new Guid("00000000-0000-0000-0000-000000000001")) {
                        licenseKeyCleaned = "";
                        username = "";
                        expiryDate = DateTime.MinValue;
                        licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;
                        licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.InvalidReseller;
                        licensePro = BFPublicEnums.BFLicenseProEnum.Free;
                        dITI.wITl.VITc("License Key Validate:: INVALID reseller product (BAD) | brandingProductResellerID := '" + (brandingProductResellerID).ToString() + "' | brandingProductLicenseKeyResellerLocked := '" + ((brandingProductLicenseKeyResellerLocked) ? ("YES") : ("NO")), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                        error = "License key is not valid for this product";
                        return false;
                    }
                }

                // valid
                licenseKeyCleaned = licenseKeyTempToParse;
                // licensePro is computed by AIXF.WIXC from the final expiry date and the product's
                // reseller ID, and only on this path; every failure path returns Free.
                licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Valid;
                licensePro = AIXF.WIXC(expiryDate, brandingProductResellerID);
                error = "";
                return true;
            } catch (Exception exKeyValidate) {
                // The exception itself is logged first, followed by a fixed failure line below.
                dITI.wITl.VITc("", exKeyValidate, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);

                //
                // return values
                //
                licenseKeyCleaned = "";

                // Same neutral values as the early rejections, so callers handle an exception
                // exactly like any other invalid key.
                username = "";

                expiryDate = DateTime.MinValue;

                licenseType = BFPublicEnums.BFLicenseKeyTypeEnum.NULL;

                licenseKeyResellerID = Guid.Empty;

                licenseKeyIsResellerLocked = false;

                licenseStatus = BFPublicEnums.BFLicenseKeyStatusEnum.Invalid;

                licensePro = BFPublicEnums.BFLicenseProEnum.Free;

                dITI.wITl.VITc("License Key Validate:: EXCEPTION (BAD)", null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                // The error text joins a fixed prefix with the string Melvorix.ExceptionHelper.Es9
                // builds from the caught exception.
                error = "Cheat detected! " + Melvorix.ExceptionHelper.Es9(exKeyValidate);
                return false;
            }
        }

        /// <summary>
        /// True while the static instance slot is null.
        /// </summary>
        internal static bool HasNoInstance() {
            return instance == null;
        }

        /// <summary>
        /// Returns the shared instance, which may be null; HasNoInstance reports the same condition
        /// as a bool.
        /// </summary>
        internal static LicenseKeyValidator? GetInstance() {
            return instance;
        }
    }
}
