/*
 * Reads the Windows high-contrast setting and, while it is on, maps system colours onto a set of
 * named style slots. HighContrast hands a loader delegate to JQs. The loader queries
 * SPI_GETHIGHCONTRAST and returns null with a mode and info text when high contrast is off or the
 * query fails. Otherwise it fills a BFValues record through GetSysColor, which turns each native
 * colour value into a Color. AddDebugInfoSection reads HighContrast.Value and writes either one
 * false property or the scheme path and all fifteen colours to a properties writer. Exceptions in
 * the loader and in the debug section are logged and swallowed rather than rethrown.
 */
using BFClientTools.BFNativeStructs;
using BFClientTools.BFNativeEnums;
using BFClientTools.BFPublicConstants;
using BFClientTools.BFPublicEnums;
using dITI;
using InH5;
using JetBrains.Profiler.Api;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using xQK;
using yR9;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeStructs;

namespace ElvoRio.BFPublicClasses
{
    /// <summary>Class containing visual style related logic and values.</summary>
    [SuppressUnmanagedCodeSecurity]
    public abstract class BFStyle
    {
        /// <summary>Gets the system colours of the active high-contrast theme, or null while high contrast is off.</summary>
        public static readonly JQs<BFValues> HighContrast =
            new(AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -1734464344 ^ BnLs.inLf.pn4Q.jn4w), null, FS5.cSh.QSM(5m), (BFValues? valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
        {
            // Every path out of this delegate assigns both out parameters before returning,
            // including the catch path, as C# requires for out arguments.
            try
            {
#pragma warning disable CA1416 // Validate platform compatibility
                var hwc = new HIGHCONTRASTW();

                // Win32 structures of this kind carry their own byte size, so cbSize must hold the
                // unmanaged size of HIGHCONTRASTW before the query.
                hwc.cbSize = (uint)Marshal.SizeOf(hwc);
                hwc.dwFlags = HIGHCONTRASTW_Flags.HCF_OPTION_NOTHEMECHANGE;

                // A false result becomes an exception so that the catch below handles it in one
                // place: it logs, reports DefaultValue and returns null.
                if (!xI4P.mI4G.GIWY(SystemParametersInfoActionEnum.SPI_GETHIGHCONTRAST, ref hwc, SystemParametersUpdateEnum.NULL))
                {
                    throw new Exception(AnHh.KnQX(-848854757 ^ -1236801642 ^ BnLs.inLf.pn4Q.rnWv));
                }

                // High contrast being off is a normal outcome, not an error: it returns null like
                // the failure path but reports ValueLoadedFromSource, and the mode is what tells
                // the two apart.
                if (!hwc.dwFlags.HasFlag(HIGHCONTRASTW_Flags.HCF_HIGHCONTRASTON))
                {
                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = AnHh.KnQX(181262066 >> 3 ^ 248591593 ^ BnLs.inLf.pn4Q.Fn4V);

                    return null;
                }
                else
                {
                    var rBFValues2 = new BFValues();
                    // The path stays "" when the structure holds a zero pointer or the marshalled
                    // string comes back null, so the field is never null.
                    rBFValues2.lpszDefaultSchemeAbsoluteFilePath = "";
                    if (hwc.lpszDefaultScheme != IntPtr.Zero)
                    {
                        rBFValues2.lpszDefaultSchemeAbsoluteFilePath = Marshal.PtrToStringAuto(hwc.lpszDefaultScheme) ?? "";
                    }
                    // Several slots share one system colour. BTNFACE feeds both the background and
                    // the control-box-off background, BTNTEXT feeds both matching foregrounds,
                    // HIGHLIGHT feeds the selected, alternative and control-box-on backgrounds,
                    // and HIGHLIGHTTEXT feeds their foregrounds.
                    rBFValues2.ColorBackground = GetSysColor(GetSysColorsElementEnum.COLOR_BTNFACE);
                    rBFValues2.ColorForeground_Selected = GetSysColor(GetSysColorsElementEnum.COLOR_HIGHLIGHTTEXT);
                    rBFValues2.ColorForeground_AlternativeA = GetSysColor(GetSysColorsElementEnum.COLOR_HIGHLIGHTTEXT);
                    rBFValues2.ColorBackground_ControlBox_Off = GetSysColor(GetSysColorsElementEnum.COLOR_BTNFACE);
                    // The terminal slots use the WINDOW and WINDOWTEXT pair instead of the button
                    // colours used by the general background and foreground.
                    rBFValues2.ColorBackground_Terminal = GetSysColor(GetSysColorsElementEnum.COLOR_WINDOW);
                    rBFValues2.ColorForeground = GetSysColor(GetSysColorsElementEnum.COLOR_BTNTEXT);
                    rBFValues2.ColorBackground_Selected = GetSysColor(GetSysColorsElementEnum.COLOR_HIGHLIGHT);
                    rBFValues2.ColorForeground_ControlBox_On = GetSysColor(GetSysColorsElementEnum.COLOR_HIGHLIGHTTEXT);
                    rBFValues2.ColorForeground_Disabled = GetSysColor(GetSysColorsElementEnum.COLOR_GRAYTEXT);
                    rBFValues2.ColorForeground_ControlBox_Off = GetSysColor(GetSysColorsElementEnum.COLOR_BTNTEXT);
                    rBFValues2.ColorBackground_AlternativeA = GetSysColor(GetSysColorsElementEnum.COLOR_HIGHLIGHT);
                    rBFValues2.ColorBackground_ControlBox_On = GetSysColor(GetSysColorsElementEnum.COLOR_HIGHLIGHT);
                    rBFValues2.ColorForeground_ControlBox_Disabled = GetSysColor(GetSysColorsElementEnum.COLOR_GRAYTEXT);

                    // Links take HOTLIGHT, the only slot drawn from that element. Together with
                    // the thirteen lines above, every colour field of BFValues gets a value here,
                    // so none keeps its Transparent default.
                    rBFValues2.ColorForeground_Links = GetSysColor(GetSysColorsElementEnum.COLOR_HOTLIGHT);
                    rBFValues2.ColorForeground_Terminal = GetSysColor(GetSysColorsElementEnum.COLOR_WINDOWTEXT);

                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = AnHh.KnQX(~-830590478 ^ 2079004759 ^ BnLs.inLf.pn4Q.An4g);

                    return rBFValues2;
                }

#pragma warning restore CA1416 // Validate platform compatibility
            }
            catch (Exception rEx)
            {
                // The exception is logged with an empty message text; its own message is also
                // appended to returnedExtraInfo below.
                wITl.VITc("", rEx, BFLogModeEnum.InfoUnlessExceptionThenFail,
                        BFLogLevelEnum.L1_Important, true, true);

                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = AnHh.KnQX(679816319 << 6 ^ 252321700 ^ BnLs.inLf.pn4Q.bn42) + rEx.Message;

                return null;
            }
        }, null);

        /// <summary>
        /// Each call reads one system colour and also passes the element name and raw value to
        /// PdH.Gdr.udK. A single high-contrast load therefore makes fifteen such calls.
        /// </summary>
        public static Color GetSysColor(GetSysColorsElementEnum nIndex)
        {
#pragma warning disable CA1416 // Validate platform compatibility
            var ret = BFNativeMethods.GetSysColor(nIndex);
#pragma warning restore CA1416 // Validate platform compatibility

            PdH.Gdr.udK(nIndex.ToString() + AnHh.KnQX(-364667116 >> 3 ^ -433160583 ^ BnLs.inLf.pn4Q.qnWE) + vyB.xys.Ky7(ret, false), ConsoleColor.White, ConsoleColor.Black, true);

            // The native value is a COLORREF laid out as 0x00BBGGRR, so red is the low byte. For
            // example 0x00FF8000 gives R=0x00, G=0x80, B=0xFF, which becomes FromArgb(255, 0, 128,
            // 255). Alpha is always forced to 255, because COLORREF has no alpha.
            return Color.FromArgb(0xFF, (int)(byte)(ret & 0xFF), (int)(byte)((ret >> 8) & 0xFF), (int)(byte)((ret >> 16) & 0xFF));
        }

        /// <summary>
        /// Adds a debug section that describes the current high-contrast style. Any exception is
        /// logged and not rethrown, so a caller building debug output continues with its other
        /// sections.
        /// </summary>
        internal static void AddDebugInfoSection(wRA debugInfo)
        {
            try
            {
                // The using declaration disposes the writer when the method exits, whether the try
                // body finishes normally or throws.
                using var propertiesWriter = debugInfo.OpenPropertiesWriter(true, 0, AnHh.KnQX(-2009593143 ^ 29971554 ^ -1753970222 ^ BnLs.inLf.pn4Q.xnW0));

                var style = HighContrast.Value;

                // The loader above returns null both when high contrast is off and when the query
                // failed. In either case this branch records only a single false property.
                if (style == null)
                {
                    propertiesWriter.AddProperty(AnHh.KnQX(725043382 << 2 ^ -214809755 ^ BnLs.inLf.pn4Q.FnLq), false, 0);
                }
                else
                {
                    // The order of these sixteen properties, the scheme path followed by the
                    // fifteen colours, follows the assignment order in the loader.
                    propertiesWriter.AddProperty(AnHh.KnQX(855390465 ^ 1239223528 ^ BnLs.inLf.pn4Q.WnLy), style!.lpszDefaultSchemeAbsoluteFilePath, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(724685064 << 1 ^ 1407523621 ^ BnLs.inLf.pn4Q.LnL5), style!.ColorBackground, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(-1909027890 >> 1 ^ -104651480 ^ BnLs.inLf.pn4Q.Sn4H), style!.ColorForeground_Selected, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(-364667116 >> 3 ^ -1509083025 ^ BnLs.inLf.pn4Q.Yn4z), style!.ColorForeground_AlternativeA, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(1901625209 >> 3 ^ 821260124 ^ BnLs.inLf.pn4Q.Sn4H), style!.ColorBackground_ControlBox_Off, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(1585541603 ^ 931210039 ^ BnLs.inLf.pn4Q.lnWs), style!.ColorBackground_Terminal, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(873860987 ^ 123918975 ^ BnLs.inLf.pn4Q.VnWg), style!.ColorForeground, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(59060572 ^ 1787126826 ^ BnLs.inLf.pn4Q.lnWs), style!.ColorBackground_Selected, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(2128409294 ^ 648294606 ^ BnLs.inLf.pn4Q.An4B), style!.ColorForeground_ControlBox_On, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(-1064210425 ^ -1069942071 ^ BnLs.inLf.pn4Q.anLi), style!.ColorForeground_Disabled, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(263086578 ^ 1424698811 ^ BnLs.inLf.pn4Q.Yn4z), style!.ColorForeground_ControlBox_Off, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(68304398 ^ -2136947291 ^ -1383236699 ^ BnLs.inLf.pn4Q.Tn48), style!.ColorBackground_AlternativeA, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(-603801112 ^ -1056110949 ^ BnLs.inLf.pn4Q.HnLV), style!.ColorBackground_ControlBox_On, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(~-966571984 ^ 121950438 ^ BnLs.inLf.pn4Q.Sn4H), style!.ColorForeground_ControlBox_Disabled, 0);

                    propertiesWriter.AddProperty(AnHh.KnQX(-438941767 ^ 230833001 ^ -548756206 ^ BnLs.inLf.pn4Q.InWD), style!.ColorForeground_Links, 0);
                    propertiesWriter.AddProperty(AnHh.KnQX(-1914406132 ^ -1285992124 ^ BnLs.inLf.pn4Q.Gn4D), style!.ColorForeground_Terminal, 0);
                }
            }
            catch (Exception rEx)
            {
                wITl.VITc(AnHh.KnQX(725043382 << 2 ^ 1680577793 ^ FnLg.znLS.TpaM()), rEx, BFLogModeEnum.InfoUnlessExceptionThenFail,
                        BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>Colours and scheme file of the active high-contrast theme.</summary>
        public record BFValues
        {
            /// <summary>
            /// Full absolute file path to the visual style file used by the processes of the current user, or "" if none is reported.
            /// </summary>
            public string lpszDefaultSchemeAbsoluteFilePath = "";
            /// <summary>
            /// Transparent marks a slot the loader has not filled. Because BFValues is a record,
            /// equality compares every one of these fields, so two loads that read identical system
            /// colours and the same path compare equal.
            /// </summary>
            public Color ColorBackground = Color.Transparent;
            public Color ColorForeground_Selected = Color.Transparent;
            public Color ColorForeground_AlternativeA = Color.Transparent;
            public Color ColorBackground_ControlBox_Off = Color.Transparent;
            public Color ColorBackground_Terminal = Color.Transparent;
            public Color ColorForeground = Color.Transparent;
            public Color ColorBackground_Selected = Color.Transparent;
            public Color ColorForeground_ControlBox_On = Color.Transparent;
            public Color ColorForeground_Disabled = Color.Transparent;
            public Color ColorForeground_ControlBox_Off = Color.Transparent;
            public Color ColorBackground_AlternativeA = Color.Transparent;
            public Color ColorBackground_ControlBox_On = Color.Transparent;
            public Color ColorForeground_ControlBox_Disabled = Color.Transparent;
            public Color ColorForeground_Links = Color.Transparent;
            public Color ColorForeground_Terminal = Color.Transparent;
        }
    }
}
