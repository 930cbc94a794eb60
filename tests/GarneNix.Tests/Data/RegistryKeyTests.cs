/*
 * Checks the registry key wrappers against a real per-user key: a writeable wrapper stores values,
 * a read-only wrapper reads them back with range clamping and defaults, and a key that was never
 * created still answers each read with its default. Each test instance gets its own random subkey,
 * and Dispose removes that whole tree afterwards.
 */
using System;
using ElvoRio.Registry;
using Microsoft.Win32;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Data
{
    public class RegistryKeyTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form (32 hex digits, no dashes) keeps repeated or parallel runs from
        /// sharing a key.
        /// </summary>
        private readonly string subKey = @"Software\GarneNixTests\RegistryKeyTests-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            // Passing false avoids an exception when a test never created the key, as in the
            // missing-key test.
            Registry.CurrentUser.DeleteSubKeyTree(subKey, false);
        }

        [Fact]
        public void WrittenValues_ReadBack_ClampedAndWithDefaultsForMissingOnes()
        {
            using (var writeable = new BFRegistryKeyWriteableBase(BFRegistryHiveEnum.CurrentUser, subKey))
            {
                Assert.True(writeable.WriteValue("Count", 25, RegistryValueKind.DWord));
                Assert.True(writeable.WriteValue("Name", "grid", RegistryValueKind.String));
                Assert.True(writeable.WriteValueStringArray("Lines", new[] { "a", "b" }));
            }

            using (var key = new BFRegistryKeyBase(BFRegistryHiveEnum.CurrentUser, subKey))
            {
                Assert.Equal(25, key.ReadValueInt("Count", 0));
                // 25 lies above the range 1 to 10, so the read gives the upper bound 10 rather
                // than the default 0.
                Assert.Equal(10, key.ReadValueIntInRange("Count", 0, 1, 10));
                Assert.Equal("grid", key.ReadValueString("Name", ""));
                Assert.Equal(new[] { "a", "b" }, key.ReadValueStringArray("Lines", null));
                Assert.Equal(7, key.ReadValueInt("Missing", 7));
            }
        }

        [Fact]
        public void DeletedValue_ReadsAsTheDefault()
        {
            using (var writeable = new BFRegistryKeyWriteableBase(BFRegistryHiveEnum.CurrentUser, subKey))
            {
                writeable.WriteValue("Name", "x", RegistryValueKind.String);
                Assert.True(writeable.DeleteValue("Name"));
                Assert.Equal("none", writeable.ReadValueString("Name", "none"));
            }
        }

        [Fact]
        public void MissingKey_OpensReadOnlyAsNull_AndEveryReadGivesItsDefault()
        {
            using (var key = new BFRegistryKeyBase(BFRegistryHiveEnum.CurrentUser, subKey + @"\NotThere"))
            {
                // A missing key opened read-only is neither created nor an error; the wrapper
                // simply holds no key.
                Assert.False(key.RegistryKeyIsNotNull);
                Assert.Equal("d", key.ReadValueString("Name", "d"));
            }
        }
    }
}
