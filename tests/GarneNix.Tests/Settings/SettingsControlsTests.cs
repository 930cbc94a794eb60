/*
 * Exercises the controls and helpers the settings pages use: the drop list bound to a setting
 * value, the process-wide theme pick, two list helpers and the read-only file helper. The theme
 * test changes shared state, so it saves the current pick and restores and reapplies it in a
 * finally block, keeping later tests unaffected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Settings
{
    /// <summary>The rules the settings pages rest on: the setting-bound drop list, the theme pick, list and file helpers.</summary>
    public class SettingsControlsTests
    {
        [Fact]
        public void DropList_SelectsTheSettingsValue_ReportsSetupOnceThenEachChange_AndLocksWhenLocked()
        {
            using (var list = new ojLN.BjL9<BFLogLevelEnum>())
            {
                list.AddItem(true, BFLogLevelEnum.L0_Disabled, "off");
                list.AddItem(true, BFLogLevelEnum.L2_Detailed, "detailed");
                var calls = new List<(bool, BFLogLevelEnum?)>();
                // Setup passes the current value L2_Detailed, so that entry is selected and the
                // callback fires once with true. The later index change fires it again with false
                // and the newly selected value.
                list.SetupRealTime(null, null, BFLogLevelEnum.L2_Detailed, BFOSVersionEnum.NULL, true, false, null, (setup, item) => calls.Add((setup, item?.jnYa)), null);
                Assert.Equal("detailed", list.SelectedItem.znYw);
                Assert.True(list.Enabled);
                list.SelectedIndex = 0;
                Assert.Equal(new List<(bool, BFLogLevelEnum?)> { (true, BFLogLevelEnum.L2_Detailed), (false, BFLogLevelEnum.L0_Disabled) }, calls);

                // A value no entry holds selects nothing; a locked setting disables the list.
                list.SetupRealTime(null, null, BFLogLevelEnum.L3_All, BFOSVersionEnum.NULL, true, true, null, null, null);
                // L3_All was never added as an entry, hence the null selection.
                Assert.Null(list.SelectedItem);
                Assert.False(list.Enabled);
            }
        }

        [Fact]
        public void PickedTheme_IsWhatAutomaticDetectionDrawsWith_OnceApplied()
        {
            var before = kW4.DWL.hWe.Value;
            try
            {
                // Setting the pick is not enough on its own: xWW(null) applies it, and only then
                // does AutomaticDetection resolve to Dark. An explicit Light stays Light.
                kW4.DWL.hWe.aIZf(BFColourControlsThemeEnum.Dark);
                kW4.DWL.xWW(null);
                Assert.Equal(BFColourControlsThemeEnum.Dark, kW4.DWL.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection));
                Assert.Equal(BFColourControlsThemeEnum.Light, kW4.DWL.ThemeMode(BFColourControlsThemeEnum.Light));

                // Back to automatic detection: the Windows app theme again.
                kW4.DWL.hWe.aIZf(BFColourControlsThemeEnum.AutomaticDetection);
                kW4.DWL.xWW(null);
                // Once automatic detection is picked and applied, the result equals whatever HWu
                // reports.
                Assert.Equal(kW4.DWL.HWu(), kW4.DWL.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection));
            }
            finally
            {
                // Puts back the pick saved before the test and applies it, so the shared theme
                // state leaves as it came.
                kW4.DWL.hWe.aIZf(before);
                kW4.DWL.xWW(null);
            }
        }

        [Fact]
        public void ListHelpers_SwapTwoEntries_AndGiveTheFirstOrADefault()
        {
            var list = new List<string> { "a", "b", "c" };
            // Swapping "a" and "c" exchanges their places. A second swap naming the absent "x"
            // leaves the list untouched.
            I5A.R50.C3D(list, "a", "c");
            Assert.Equal(new[] { "c", "b", "a" }, list);
            I5A.R50.C3D(list, "a", "x");
            Assert.Equal(new[] { "c", "b", "a" }, list);
            // k51 gives the first entry, or the given default when the list is empty.
            Assert.Equal("c", I5A.R50.k51(list, "none"));
            Assert.Equal("none", I5A.R50.k51(new List<string>(), "none"));
        }

        [Fact]
        public void RemoveReadOnlyAttribute_MakesTheFileWritable_AndAMissingFileGivesFalse()
        {
            string path = Path.Combine(Path.GetTempPath(), "ro_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, "x");
            try
            {
                File.SetAttributes(path, FileAttributes.ReadOnly);
                // True is returned after the flag is cleared, and the write that follows proves
                // the file is writable.
                Assert.True(bIcc.lIcn.RemoveReadOnlyAttribute(path, true));
                File.WriteAllText(path, "y");
                Assert.Equal("y", File.ReadAllText(path));
            }
            finally
            {
                File.Delete(path);
            }
            // Once the file is deleted, the same call returns false rather than throwing.
            Assert.False(bIcc.lIcn.RemoveReadOnlyAttribute(path, true));
        }
    }
}
