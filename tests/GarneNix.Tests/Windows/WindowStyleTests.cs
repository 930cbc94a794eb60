/*
 * Checks ExtensionMethods_WindowStyle: HasWindowStyle and HasWindowStyleEx need every bit of the
 * asked-for flag, and GetStyleDebugInfo names the flags in a style given as a number or as decimal
 * text. Its second argument switches to extended-style names, and text it cannot parse comes back
 * as an error report.
 */
using GarneNix.ExtensionMethods;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Windows
{
    public class WindowStyleTests
    {
        [Fact]
        public void HasWindowStyle_NeedsEveryBitOfACombinedStyle()
        {
            // WS_CAPTION is WS_BORDER | WS_DLGFRAME: a bordered window has no caption.
            Assert.False(ExtensionMethods_WindowStyle.HasWindowStyle(BFWindowStyle.WS_BORDER | BFWindowStyle.WS_VISIBLE, BFWindowStyle.WS_CAPTION));
            Assert.True(ExtensionMethods_WindowStyle.HasWindowStyle(BFWindowStyle.WS_OVERLAPPEDWINDOW__TILEDWINDOW, BFWindowStyle.WS_CAPTION));
            // WS_OVERLAPPED is 0, and a zero flag counts as present in any style.
            Assert.True(ExtensionMethods_WindowStyle.HasWindowStyle(BFWindowStyle.WS_POPUP, BFWindowStyle.NULL__WS_OVERLAPPED__TILED));
            // WS_POPUP is the top bit; it must not be lost to a sign.
            Assert.True(ExtensionMethods_WindowStyle.HasWindowStyle((BFWindowStyle)0x80000000u, BFWindowStyle.WS_POPUP));
            // WS_EX_PALETTEWINDOW combines WS_EX_TOPMOST and WS_EX_TOOLWINDOW with
            // WS_EX_WINDOWEDGE, so it holds both, while a lone WS_EX_TOOLWINDOW lacks the rest.
            Assert.True(ExtensionMethods_WindowStyle.HasWindowStyleEx(BFWindowStyleEx.WS_EX_PALETTEWINDOW, BFWindowStyleEx.WS_EX_TOPMOST | BFWindowStyleEx.WS_EX_TOOLWINDOW));
            Assert.False(ExtensionMethods_WindowStyle.HasWindowStyleEx(BFWindowStyleEx.WS_EX_TOOLWINDOW, BFWindowStyleEx.WS_EX_PALETTEWINDOW));
        }

        [Fact]
        public void StyleDebugInfo_NamesEveryContainedFlagAndNoOther()
        {
            // Casting through uint keeps the widened long free of sign extension, and a combined
            // flag is named alongside each of its parts.
            string text = ExtensionMethods_WindowStyle.GetStyleDebugInfo(false, false, (long)(uint)BFWindowStyle.WS_OVERLAPPEDWINDOW__TILEDWINDOW | (uint)BFWindowStyle.WS_VISIBLE, "");
            foreach (string name in new[] { "WS_CAPTION", "WS_SYSMENU", "WS_THICKFRAME__SIZEBOX", "WS_MINIMIZEBOX__GROUP", "WS_MAXIMIZEBOX__TABSTOP", "WS_VISIBLE", "WS_OVERLAPPEDWINDOW__TILEDWINDOW" })
            {
                Assert.Contains(name, text);
            }
            Assert.DoesNotContain("WS_POPUP", text);
            Assert.DoesNotContain("WS_CHILD", text);

            string ex = ExtensionMethods_WindowStyle.GetStyleDebugInfo(true, true, (long)(uint)(BFWindowStyleEx.WS_EX_TOPMOST | BFWindowStyleEx.WS_EX_LAYERED), "");
            Assert.Contains("WS_EX_TOPMOST", ex);
            Assert.Contains("WS_EX_LAYERED", ex);
            Assert.DoesNotContain("WS_EX_TOOLWINDOW", ex);
            // With the extended switch set, only WS_EX names appear.
            Assert.DoesNotContain("WS_CAPTION", ex);
        }

        [Fact]
        public void StyleDebugInfo_FromText_ParsesDecimal_AndReportsBadTextInsteadOfThrowing()
        {
            long style = (long)(uint)(BFWindowStyle.WS_CHILD__CHILDWINDOW | BFWindowStyle.WS_VISIBLE);
            // Leading and trailing spaces are ignored, so the text gives the same report as the
            // number.
            Assert.Equal(
                ExtensionMethods_WindowStyle.GetStyleDebugInfo(true, false, style, ""),
                ExtensionMethods_WindowStyle.GetStyleDebugInfo(true, false, "  " + style + " ", ""));

            // Unparsable text yields a report naming FormatException and no flag names.
            string bad = ExtensionMethods_WindowStyle.GetStyleDebugInfo(true, false, "not a style", "");
            Assert.DoesNotContain("WS_", bad);
            Assert.Contains("FormatException", bad);
        }
    }
}
