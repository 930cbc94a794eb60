/*
 * Drives the program's two licence-key validators through reflection, the way the licence pages
 * call them, and checks the refusal each malformed key gets. Validate and ValidateOlderFormat fill
 * an argument array whose trailing nulls stand for the out parameters. They invoke the non-public
 * static worker, then read the outs back from that same array. AssertRefused requires a refused
 * key to leave every parsed field at its empty value. The cases cover a missing group, a wrong
 * product or tag, a bad checksum, and list checks with no key lists loaded.
 */
using System;
using System.Reflection;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Settings
{
    public class LicenceKeyTests
    {
        /// <summary>
        /// Holds the out values of one validator call, each cast from the reflection argument
        /// array.
        /// </summary>
        private sealed class Result
        {
            public bool Ok;
            public string Cleaned = "", User = "", Error = "";
            public DateTime Expiry;
            public BFLicenseKeyTypeEnum Type;
            public Guid Reseller;
            public bool ResellerLocked;
            public BFLicenseKeyStatusEnum Status;
            public BFLicenseProEnum Pro;
        }

        // pIX7.LicenseKeyValidator is internal to the program; it is called as the licence pages call it.
        private static Result Validate(string key, BFLicenseCheckListEnum lists = BFLicenseCheckListEnum.CheckNothing)
        {
            Type validator = typeof(ElvoRio.BFHashSha1).Assembly.GetType("pIX7.LicenseKeyValidator", true);
            MethodInfo worker = validator.GetMethod("LicenseValidateWORKER", BindingFlags.Static | BindingFlags.NonPublic);
            // Index positions matter here: 0 to 5 are inputs, and 6 to 14 are out parameters that
            // Invoke writes back into this array, in the order copied below.
            object[] args = { BFProductID.GarneNix, Guid.Empty, false, key, lists, true, null, null, null, null, null, null, null, null, null };
            var r = new Result { Ok = (bool)worker.Invoke(null, args) };
            // The outs are read only after Invoke, since reflection stores them into args when the
            // call returns.
            r.Cleaned = (string)args[6]; r.User = (string)args[7]; r.Expiry = (DateTime)args[8];
            r.Type = (BFLicenseKeyTypeEnum)args[9]; r.Reseller = (Guid)args[10]; r.ResellerLocked = (bool)args[11];
            r.Status = (BFLicenseKeyStatusEnum)args[12]; r.Pro = (BFLicenseProEnum)args[13]; r.Error = (string)args[14];
            return r;
        }

        /// <summary>
        /// A refused key must report Free, no cleaned key, no user, no expiry, no type and no
        /// reseller. Only the start of the error text is compared.
        /// </summary>
        private static void AssertRefused(Result r, BFLicenseKeyStatusEnum status, string error)
        {
            Assert.False(r.Ok);
            Assert.Equal(status, r.Status);
            Assert.Equal(BFLicenseProEnum.Free, r.Pro);
            Assert.Equal("", r.Cleaned);
            Assert.Equal("", r.User);
            Assert.Equal(DateTime.MinValue, r.Expiry);
            Assert.Equal(BFLicenseKeyTypeEnum.NULL, r.Type);
            Assert.Equal(Guid.Empty, r.Reseller);
            Assert.StartsWith(error, r.Error);
        }

        [Fact]
        public void MalformedKeys_AreRefusedWithTheReasonAndNoParsedData()
        {
            // An empty key and a key with only four groups both fail as missing. A wrong product
            // name or an unknown tag fails as another product. A group 3 that is one character
            // short fails as corruption.
            AssertRefused(Validate(""), BFLicenseKeyStatusEnum.Invalid, "License key does not exist!");
            AssertRefused(Validate("GarneNix-ST-AAAAA12345-BBBBB12345"), BFLicenseKeyStatusEnum.Invalid, "License key does not exist!");
            AssertRefused(Validate("OtherApp-ST-AAAAA12345-BBBBB12345-xyz"), BFLicenseKeyStatusEnum.Invalid, "License key is for a different product!");
            AssertRefused(Validate("GarneNix-XX-AAAAA12345-BBBBB12345-xyz"), BFLicenseKeyStatusEnum.Invalid, "License key is for a different product!");
            AssertRefused(Validate("GarneNix-ST-AAAAA1234-BBBBB12345-xyz"), BFLicenseKeyStatusEnum.Invalid, "License key corruption detected!");
        }

        [Fact]
        public void BlanksAndLineBreaksInAPastedKey_AreIgnored_LetterCaseOfTheTagIsNot()
        {
            // Blanks go before the groups are counted, so a spaced-out key reaches the product check.
            AssertRefused(Validate(" Other App -\r\n ST-AAAAA12345-BBBBB12345-xyz\t"), BFLicenseKeyStatusEnum.Invalid, "License key is for a different product!");
            // "st" is accepted as the tag, so this key goes on to the checksum of group 3.
            AssertRefused(Validate("GarneNix-st-AAAAA00000-BBBBB00000-xyz"), BFLicenseKeyStatusEnum.Invalid, "License key corruption detected!");
        }

        [Fact]
        public void PersonalLicenceCheck_WithoutLoadedKeyLists_RefusesEveryKey()
        {
            // When the personal-licence list is requested but none is loaded, a key of the right
            // shape is still refused, with its own error text.
            AssertRefused(Validate("GarneNix-ST-AAAAA12345-BBBBB12345-xyz", BFLicenseCheckListEnum.PersonalLicense), BFLicenseKeyStatusEnum.Invalid, "Cheat detected!");
        }

        // gIXK.WIXB validates the older six-group key format: product, two value/checksum pairs, encrypted group.
        private static (bool ok, BFLicenseKeyStatusEnum status, BFLicenseProEnum pro, string cleaned) ValidateOlderFormat(string key, BFLicenseCheckListEnum lists)
        {
            Type validator = typeof(ElvoRio.BFHashSha1).Assembly.GetType("gIXK.WIXB", true);
            MethodInfo worker = validator.GetMethod("LicenseValidateWORKER", BindingFlags.Static | BindingFlags.NonPublic);
            // Here indexes 3 to 7 are out parameters. Only the cleaned key at 3, the status at 6
            // and the pro level at 7 are read.
            object[] args = { BFProductID.GarneNix, key, lists, null, null, null, null, null };
            bool ok = (bool)worker.Invoke(null, args);
            return (ok, (BFLicenseKeyStatusEnum)args[6], (BFLicenseProEnum)args[7], (string)args[3]);
        }

        [Fact]
        public void OlderKeyFormat_RefusesMalformedKeys_AndWithoutLoadedListsEveryKey()
        {
            // Under CheckNothing, each of these is refused: five groups, another product, a
            // lower-case product with a three-letter group, and a key of the right shape.
            foreach (string key in new[] { "GARNENIX-AAAA-BBBB-CCCC-DDDD", "OTHER-AAAA-BBBB-CCCC-DDDD-xyz", "garnenix-AAA-BBBB-CCCC-DDDD-xyz", "GARNENIX-AAAA-BBBB-CCCC-DDDD-xyz" })
            {
                var r = ValidateOlderFormat(key, BFLicenseCheckListEnum.CheckNothing);
                Assert.False(r.ok, key);
                Assert.Equal(BFLicenseKeyStatusEnum.Invalid, r.status);
                Assert.Equal(BFLicenseProEnum.Free, r.pro);
                Assert.Equal("", r.cleaned);
            }
            // When lists are requested but none is loaded, the same key is refused as Invalid.
            var checkedKey = ValidateOlderFormat("GARNENIX-AAAA-BBBB-CCCC-DDDD-xyz", BFLicenseCheckListEnum.Check);
            Assert.False(checkedKey.ok);
            Assert.Equal(BFLicenseKeyStatusEnum.Invalid, checkedKey.status);
        }
    }
}
