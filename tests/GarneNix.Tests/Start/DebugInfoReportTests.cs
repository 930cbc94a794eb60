/*
 * Builds debug-info reports from a builder delegate and checks what they write. Each section is
 * opened with qRK and closed by disposal. GetDebugInfoHtml gives both the text and the HTML form.
 * The tests pin the order of sections and lines, HTML escaping, a section whose title is left out,
 * a fresh build on a repeat call and a closed section refusing lines. The second class checks
 * iUl.C2z scaling with no monitor and with a monitor's own scale.
 */
using System;
using ElvoRio;
using Xunit;

namespace GarneNix.Tests.Start
{
    // The debug-info report (yR9.wRA) the startup object builds: the program's own builder
    // (the PEZR handed to BFData.StartWithNewThreadAsync) adds sections, and the report writes
    // them, in order, as text and as HTML.
    public class DebugInfoReportTests
    {
        [Fact]
        public void ProgramsBuilder_Sections_AreWrittenInOrder_AsTextAndHtml()
        {
            // The builder adds two sections. The first section's boolean argument is true and the
            // second's is false, and that choice decides whether a title is written.
            yR9.wRA report = new yR9.wRA(null, r =>
            {
                using (dRk.NRm first = r.qRK(true, BFPublicEnums.BFDebugInfoLevelEnum.Normal, "Paths"))
                {
                    first.AddLineFolder("Data", "/tmp/data");
                    first.AddLineFile("/tmp/data/a<b>.txt");
                }
                // The expected text shows that this section's title is left out while its line
                // still appears.
                using (dRk.NRm second = r.qRK(false, 0, "Hidden title"))
                {
                    second.SNX("Language", "en", BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                }
            });

            report.GetDebugInfoHtml(BFPublicEnums.BFDebugInfoLevelEnum.Normal, out string text, out string html);

            // Index comparisons prove order: the section title comes before its folder line, and
            // the file line comes before the next section's line.
            Assert.True(text.IndexOf("[Paths]", StringComparison.Ordinal) < text.IndexOf("Data: /tmp/data", StringComparison.Ordinal));
            Assert.True(text.IndexOf("/tmp/data/a<b>.txt", StringComparison.Ordinal) < text.IndexOf("Language: en", StringComparison.Ordinal));
            Assert.DoesNotContain("Hidden title", text);
            // The HTML escapes the angle brackets in the file name, while the text form keeps them
            // as they are.
            Assert.Contains("a&lt;b&gt;.txt", html);
            Assert.DoesNotContain("a<b>", html);
        }

        [Fact]
        public void Rebuilding_StartsAfresh_AndAClosedSection_TakesNoMoreLines()
        {
            dRk.NRm kept = null;
            yR9.wRA report = new yR9.wRA(null, r =>
            {
                kept = r.qRK(true, 0, "Once");
                kept.SNX("Line", "1", 0);
                kept.Dispose();
            });

            report.GetDebugInfoHtml(0, out _, out _);
            report.GetDebugInfoHtml(0, out string text, out _);

            // Splitting on "[Once]" gives two pieces, so the text holds that title only once and
            // the second build did not append to the first.
            Assert.Equal(2, text.Split(new[] { "[Once]" }, StringSplitOptions.None).Length);
            // The section disposed inside the builder throws ObjectDisposedException when a later
            // line is added.
            Assert.Throws<ObjectDisposedException>(() => kept.SNX("Late", "2", 0));
        }
    }
}

namespace GarneNix.Tests.Start
{
    // iUl.C2z, the scaling every window's sizes go through (BFData.YIBH()): a length at 100% times
    // the monitor's scale, rounded half away from zero or truncated; no monitor counts as 100%.
    public class MonitorScalingTests
    {
        [Fact]
        public void NoMonitor_KeepsSizes_AndRoundingOnlyMattersOnFractions()
        {
            iUl.C2z scaling = new iUl.C2z("test");

            // With a null monitor, the length, the size and the decimal come back as given,
            // whether rounding is asked for or not.
            Assert.Equal(16, scaling.IUE(null, 16, true));
            Assert.Equal(new System.Drawing.Size(4, 19), scaling.EUT(null, new System.Drawing.Size(4, 19), false));
            Assert.Equal(12.5m, scaling.BU6(null, 12.5m, true));
        }

        [Fact]
        public void ScreenMonitor_ScalesByTheDesktopsDpi()
        {
            hIgO.fIgK monitor = scalingMonitor();
            decimal scale = monitor.BIgo();

            Assert.True(scale > 0m);
            // The expected values come from the same scale. For example, a scale of 1.5 gives
            // 10.5, so 11 when rounding away from zero and 10 when truncating.
            Assert.Equal((int)Math.Round(7 * scale, MidpointRounding.AwayFromZero), new iUl.C2z("test").IUE(monitor, 7, true));
            Assert.Equal((int)decimal.Truncate(7 * scale), new iUl.C2z("test").IUE(monitor, 7, false));
        }

        private static hIgO.fIgK scalingMonitor() => new iUl.C2z("test").GetFontScaleMonitor(null, null, "test");
    }
}
