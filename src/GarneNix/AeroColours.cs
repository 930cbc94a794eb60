using System;
using System.Drawing;
using ElvoRio;
using Microsoft.Win32;

namespace GarneNix
{
    /// <summary>
    /// The accent and colourization colours Windows keeps (the DWM's registry values, its
    /// colourization call and the Explorer accent palette). Each read that fails is logged with the
    /// reason given and answers "no colour".
    /// </summary>
    public static class AeroColours
    {
        private const string DwmKey = @"Software\Microsoft\Windows\DWM";

        /// <summary>
        /// The accent colour (AccentColor under the DWM key, 0xAABBGGRR); Transparent when there
        /// is none or it can't be read.
        /// </summary>
        public static Color GetAccentColour(string reason)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(DwmKey, false))
                {
                    if (key?.GetValue("AccentColor") is int value)
                    {
                        return G9H.L9r.UIntToColourRGBA(unchecked((uint)value));
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("Accent colour (" + reason + ")", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L2_Detailed, false, true);
            }
            return Color.Transparent;
        }

        /// <summary>
        /// The colourization colour the DWM draws with (DwmGetColorizationColor, 0xAARRGGBB);
        /// Transparent when the call fails.
        /// </summary>
        public static Color SafeGetAeroColorRealVisible(string reason)
        {
            try
            {
                if (BFNativeMethodsUNDOC.DwmGetColorizationColorDONOTUSE(out uint colorization, out _) == BFNativeEnums.HResultCodesEnum.S_OK)
                {
                    return ColourConversion.UIntToColourBGRA(colorization);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("Colourization colour (" + reason + ")", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L2_Detailed, false, true);
            }
            return Color.Transparent;
        }

        /// <summary>
        /// One entry of the accent palette (AccentPalette under the Explorer accent key: four bytes
        /// red, green, blue, alpha per entry). False, with Transparent, for an index the palette
        /// doesn't hold or when it can't be read.
        /// </summary>
        public static bool SafeGetAeroColorAccentPalletteWIN10(int index, string reason, out Color colour)
        {
            colour = Color.Transparent;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(WConsts.REGSUBK_ACCENT_PALETTE, false))
                {
                    if (key?.GetValue("AccentPalette") is byte[] palette && index >= 0 && index * 4 + 3 < palette.Length)
                    {
                        int at = index * 4;
                        colour = Color.FromArgb(palette[at + 3], palette[at], palette[at + 1], palette[at + 2]);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("Accent palette entry " + index + " (" + reason + ")", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L2_Detailed, false, true);
            }
            return false;
        }
    }
}
