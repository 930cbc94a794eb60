/*
 * Checks how saved monitors are matched to enumerated ones and how they are stored. Id and Monitor
 * build identities and monitors that differ only in raw id, device path, serial and fallback path.
 * Match calls the private GetMonitor through reflection and returns the tier string from its out
 * argument. The other tests write a saved monitor to JSON and read it back, read defaults from
 * sparse JSON, and split a wide monitor into 1920x1080 parts.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ElvoRio;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Windows
{
    public class MonitorMatchTests
    {
        /// <summary>
        /// Each identity gets the same fixed manufacturer, product, year, week and size values, so
        /// only the four arguments tell two identities apart.
        /// </summary>
        private static IIHP.NIHG Id(uint monitorId, string devicePath, string serial, string fallbackPath)
            => IIHP.NIHG.PIHz(null, monitorId, devicePath, serial, "DEL", "A0C2", 2020, 10, 27m, fallbackPath);

        /// <summary>
        /// The raw id goes into two arguments, and the rest is empty or default.
        /// </summary>
        private static hIgO.fIgK Monitor(uint monitorId, IIHP.NIHG identity)
            => new hIgO.fIgK(null, identity, null, monitorId, monitorId, "", "", BFMonitorDriverModeEnum.NULL, BFMonitorAddSource.NewApi, "", 0u,
                default, default, default, default, default, default, default, default, BFNativeEnums.DisplayConfigScalingEnum.NULL);

        /// <summary>SIQ3.uIQ5.GetMonitor: the enumerated monitor a saved one (identity and raw id) stands for, and the tier that matched.</summary>
        private static hIgO.fIgK Match(hIgO.fIgK[] monitors, IIHP.NIHG saved, uint savedRawId, out string tier)
        {
            MethodInfo getMonitor = typeof(SIQ3.uIQ5).GetMethod("GetMonitor", BindingFlags.NonPublic | BindingFlags.Static);
            // args[3] is the out parameter. Invoke writes it back into this array, so the array is
            // kept and read after the call.
            object[] args = { monitors, saved, savedRawId, null, "test" };
            var result = (hIgO.fIgK)getMonitor.Invoke(null, args);
            tier = (string)args[3];
            return result;
        }

        [Fact]
        public void SavedMonitor_MatchesByIdentityThenDeviceThenFallbackPathThenRawId()
        {
            var left = Monitor(1, Id(1, @"\\?\DISPLAY#DEL#1", "SN1", "DISPLAY1"));
            var right = Monitor(2, Id(2, @"\\?\DISPLAY#DEL#2", "SN2", "DISPLAY2"));
            var monitors = new[] { left, right };

            // Every identity field equals right's, giving tier [0].
            Assert.Same(right, Match(monitors, Id(2, @"\\?\DISPLAY#DEL#2", "SN2", "DISPLAY2"), 2, out string tier));
            Assert.Equal("[0]", tier);

            // The same monitor under another id (the ports were swapped) still matches by device.
            Assert.Same(right, Match(monitors, Id(7, @"\\?\DISPLAY#DEL#2", "SN2", ""), 7, out tier));
            // Raw id 7 belongs to no monitor and the fallback path is empty, so the matching
            // device path and serial pick right.
            Assert.Equal("[1]", tier);

            // Another monitor on the saved monitor's device name.
            Assert.Same(left, Match(monitors, Id(9, @"\\?\DISPLAY#OTHER", "X", "DISPLAY1"), 9, out tier));
            // The device path and serial match neither monitor; the fallback path DISPLAY1 is
            // left's.
            Assert.Equal("[2]", tier);

            // Nothing else matches, so raw id 2 picks right, reported as tier [9].
            Assert.Same(right, Match(monitors, Id(9, @"\\?\DISPLAY#OTHER", "X", ""), 2, out tier));
            Assert.Equal("[9]", tier);

            // Raw id 0 matches neither monitor, so the result is null with tier [-1].
            Assert.Null(Match(monitors, Id(9, @"\\?\DISPLAY#OTHER", "X", ""), 0, out tier));
            Assert.Equal("[-1]", tier);
        }

        [Fact]
        public void SavedMonitor_ReadsBackItsIdentityLayoutRateAndSplits()
        {
            var splits = new List<BFMonitorEnumSplitSub> { new BFMonitorEnumSplitSub(new Rectangle(960, 0, 960, 1080), new Padding(1, 2, 3, 4)) };
            var saved = new SIQ3.uIQ5.kE1U(2, Id(2, @"\\?\DISPLAY#DEL#2", "SN2", "DISPLAY2"), splits, BFMonitorAddSource.ClassicApi)
            {
                IsAttached = true,
                Bounds = new Rectangle(1920, 0, 1080, 1920),
                Orientation = BFMonitorOrientationEnum.Portrait,
                DpiScalingPercent = 125,
                DisplayConfigScaling = BFNativeEnums.DisplayConfigScalingEnum.DISPLAYCONFIG_SCALING_CENTERED,
            };
            // The rate given to lE1H must come back from kE1r after loading.
            saved.lE1H(new GIHB.FIHs(60000, 1001, true));

            var writer = new vI6c.BI6n(out iI6N.iI6R json, BFJSONWriterFormattingEnum.Minified, true);
            saved.WriteToJson(writer);
            writer.Dispose();
            // The loaded object is built only from the JSON text, so every property asserted below
            // has to be written by WriteToJson.
            var loaded = new SIQ3.uIQ5.kE1U(null, new BFJsonNode(JObject.Parse(json.pI6B())));

            Assert.Equal(2u, loaded.nE1O);
            // Identities are compared with IsSameMonitorWithId, not by reference.
            Assert.True(loaded.NE17.IsSameMonitorWithId(saved.NE17));
            Assert.True(loaded.IsAttached);
            Assert.Equal(saved.Bounds, loaded.Bounds);
            Assert.Equal(BFMonitorOrientationEnum.Portrait, loaded.Orientation);
            Assert.Equal(125u, loaded.DpiScalingPercent);
            Assert.Equal(BFNativeEnums.DisplayConfigScalingEnum.DISPLAYCONFIG_SCALING_CENTERED, loaded.DisplayConfigScaling);
            Assert.Equal(new GIHB.FIHs(60000, 1001, true), loaded.kE1r());
            Assert.Equal(BFMonitorAddSource.ClassicApi, loaded.MonitorAddSource);
            Assert.Single(loaded.YE1J);
            Assert.Equal(splits[0].SplitBounds, loaded.YE1J[0].SplitBounds);
            Assert.Equal(splits[0].SplitPadding, loaded.YE1J[0].SplitPadding);
        }

        [Fact]
        public void SavedMonitor_UnknownScaleAndMissingValuesReadAsDefaults()
        {
            // A DPI scale Windows doesn't offer reads as 100, an unknown orientation as landscape.
            var loaded = new SIQ3.uIQ5.kE1U(null, new BFJsonNode(JObject.Parse(
                "{\"namePair\":{\"Device_Path\":\"X\"},\"dpi\":130,\"orientation\":9,\"scaling\":77,\"width\":800}")));

            Assert.Equal(100u, loaded.DpiScalingPercent);
            Assert.Equal(BFMonitorOrientationEnum.Landscape, loaded.Orientation);
            // Scaling 77 reads as NULL.
            Assert.Equal(BFNativeEnums.DisplayConfigScalingEnum.NULL, loaded.DisplayConfigScaling);
            // Only width is present, so the bounds are (0, 0, 800, 0). The missing attached flag
            // and splits read as false and empty.
            Assert.Equal(new Rectangle(0, 0, 800, 0), loaded.Bounds);
            Assert.False(loaded.IsAttached);
            Assert.Empty(loaded.YE1J);
        }

        [Fact]
        public void AutoSplit_OfAMonitorRightOfThePrimary_GivesSplitsFromItsOwnLeftEdge()
        {
            var wide = Monitor(2, Id(2, @"\\?\DISPLAY#DEL#2", "SN2", "DISPLAY2"));
            // The monitor starts at x = 1920 on the desktop and is 3840 wide.
            wide.zIvn = new Rectangle(1920, 0, 3840, 1080);

            var splits = aIvs.pIvf.GetSplits_For1080p_4SplitOnly(wide);

            // Splits are measured from the monitor's own left edge, so they start at 0 and 1920
            // rather than 1920 and 3840. The 3840 width gives two 1920-wide parts.
            Assert.Equal(new[] { new Rectangle(0, 0, 1920, 1080), new Rectangle(1920, 0, 1920, 1080) }, splits.ConvertAll(s => s.SplitBounds));
        }

        [Fact]
        public void SavedMonitor_TwoEqualMonitorsMatchNeitherByIdentity()
        {
            // Two monitors that report the same identity can't be told apart, so the match falls
            // through to the saved device name.
            var first = Monitor(1, Id(1, @"\\?\DISPLAY#DEL#1", "SN1", "DISPLAY1"));
            // The twin shares raw id, device path and serial with first, and only its fallback
            // path DISPLAY2 differs.
            var twin = Monitor(1, Id(1, @"\\?\DISPLAY#DEL#1", "SN1", "DISPLAY2"));

            Assert.Same(twin, Match(new[] { first, twin }, Id(1, @"\\?\DISPLAY#DEL#1", "SN1", "DISPLAY2"), 0, out string tier));
            // With raw id 0, the fallback path DISPLAY2 selects the twin, giving tier [2].
            Assert.Equal("[2]", tier);
        }
    }
}
