/*
 * Works out the colours used for the client's accent and colour schemes from Windows settings, the
 * accent palette, app settings and an Explorer accent override, and reports them for debugging.
 * Each public colour and the Controlled Folder Access flag is a static xQK.JQs value built with a
 * label, a starting value, a two-second interval and a loader method from the nested ValueLoaders
 * class. The loaders call GetSchemeColour or read one another's values in a chain: the rainbow
 * loader reads AccentColour, and the fallback loader on Windows 11 reads RainbowColour.
 * GetSchemeColour also reads ControlledFolderAccessEnabled, which switches alpha to 220 and
 * changes the colour on Windows 10 and 11.
 */
using System;
using System.Drawing;
using ElvoRio;
using BFClientTools.BFNativeEnums;
using BFClientTools.BFPublicEnums;
using mKB;
using HResult = ElvoRio.BFNativeEnums.HResultCodesEnum;

namespace GarneNix;

public abstract class ColourSchemes
{
    /// <summary>
    /// Writes every scheme colour, the raw registry and DWM accent values and palette entries 0 to
    /// 9 into one "Colour schemes" section of info; the section is disposed when the using block
    /// ends.
    /// </summary>
    public static void GetDebugInfo(yR9.wRA info)
    {
        using (dRk.NRm debugInfo = info.Add(true, 0, "Colour schemes"))
        {
            debugInfo.SetBool("Controlled Folder Access: ", ControlledFolderAccessEnabled?.Value ?? false, 0);

            debugInfo.Set("GarneNix client colour scheme: ", AccentColour.Value.ToStringBF(), 0);
            debugInfo.Set("Complete Rainbow colour scheme: ", RainbowColour.Value.ToStringBF(), 0);
            debugInfo.Set("Complete Fallback colour scheme: ", FallbackColour.Value.ToStringBF(), 0);
            debugInfo.Set("Complete Dark colour scheme: ", DarkColour.Value.ToStringBF(), 0);
            debugInfo.Set("Complete Light colour scheme: ", LightColour.Value.ToStringBF(), 0);
            debugInfo.Set("Complete Windows 11 default colour scheme: ", Win11DefaultColour.Value.ToStringBF(), 0);

            debugInfo.Set("Registry accent: ", AeroColours.GetAccentColour("Debug info").ToStringBF(), 0);
            debugInfo.Set("Real visible aero colour: ", AeroColours.SafeGetAeroColorRealVisible("Debug info").ToStringBF(), 0);

            // Reads the palette entries 0 to 9 one by one; the success result of each read is not
            // checked, so whatever the out value holds is logged.
            for (int i = 0; i < 10; i++)
            {
                AeroColours.SafeGetAeroColorAccentPalletteWIN10(i, "Debug info", out Color result);
                debugInfo.Set("Item #" + i.ToString(), result.ToStringBF(), 0);
            }

            if (OS.GetWindowsVersion() == BFOSVersionEnum.Win11)
            {
                HResult hr = BFNativeMethodsUNDOC.DwmGetColorizationColorDONOTUSE(out uint colorization, out uint afterglow);
                debugInfo.Set("DwmGetColorizationColor result: ", hr.ToString(), 0);
                debugInfo.Set("Colorization colour: ", ColourConversion.UIntToColourBGRA(colorization).ToStringBF(), 0);
                debugInfo.Set("Colorization afterglow: ", afterglow.ToString(), 0);
                debugInfo.Set("Colorization afterglow colour: ", ColourConversion.UIntToColourBGRA(afterglow).ToStringBF(), 0);

                // Gives the same result LoadAccentColour returns on Windows 11 when Controlled
                // Folder Access is on: the DWM colorization alpha combined with the accent's RGB.
                byte approxAlpha = ColourConversion.UIntToColourBGRA(colorization).A;
                Color approxAccent = Color.FromArgb(approxAlpha, AccentColour.Value.R, AccentColour.Value.G, AccentColour.Value.B);
                debugInfo.Set("Approx accent (unsafe): ", approxAccent.ToStringBF(), 0);
            }
        }
    }
    /// <summary>
    /// Feeds LoadLightColour; a Transparent result from this setting makes that loader fall back to
    /// the palette.
    /// </summary>
    private static readonly ColourSetting accentColourSetting = new(BFSettingModeEnum.Registry_RealTime, null, string.Empty, WConsts.DWMKEY_COLORIZATIONCOLOR, Color.Transparent, Color.Transparent, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.Cache_1_Second);

    /// <summary>
    /// Each of these values is built with a label, a starting colour, a two-second interval and a
    /// loader from ValueLoaders.
    /// </summary>
    public static readonly xQK.JQs<Color> AccentColour = new($"Current GarneNix Accent (mixture of {nameof(Win11DefaultColour)} and {nameof(FallbackColour)})", Color.FromArgb(255, 23, 23, 23), TimeSpan.FromSeconds(2), ValueLoaders.Instance.LoadAccentColour, null);
    public static readonly xQK.JQs<Color> RainbowColour = new("Current Rainbow Colours Scheme", Color.FromArgb(0, 0, 0, 0), TimeSpan.FromSeconds(2), ValueLoaders.Instance.LoadRainbowColour, null);
    public static readonly xQK.JQs<Color> FallbackColour = new("Current Fallback Colours Scheme", Color.FromArgb(0, 0, 0, 0), TimeSpan.FromSeconds(2), ValueLoaders.Instance.LoadFallbackColour, null);
    public static readonly xQK.JQs<Color> DarkColour = new("Current DARK Colours Scheme", Color.FromArgb(255, 23, 23, 23), TimeSpan.FromSeconds(2), ValueLoaders.Instance.LoadDarkColour, null);
    public static readonly xQK.JQs<Color> LightColour = new("Current LIGHT Colours Scheme", Color.FromArgb(255, 23, 23, 23), TimeSpan.FromSeconds(2), ValueLoaders.Instance.LoadLightColour, null);
    public static readonly xQK.JQs<Color> Win11DefaultColour = new("Current Win11 Default Colours Scheme", Color.FromArgb(255, 23, 23, 23), TimeSpan.FromSeconds(2), ValueLoaders.Instance.LoadWin11DefaultColour, null);

    public static readonly xQK.JQs<bool> ControlledFolderAccessEnabled = new("Controlled Folder Access Status", false, TimeSpan.FromSeconds(2), ValueLoaders.Instance.LoadControlledFolderAccess, null);

    private static ColourSchemes instance;

    /// <summary>
    /// Picks a colour for a palette index in steps. On Windows 11, index 1 returns the palette
    /// entry as read. Under the light theme on 1903 or later, indexes 4 and 5 are fixed greys, 2 is
    /// the palette entry and 3 is the palette entry at full alpha. Otherwise a default dark grey or
    /// the palette entry is changed by the Controlled Folder Access, darken and lightenFallback
    /// flags.
    /// </summary>
    public static Color GetSchemeColour(int scheme, bool usePalette, bool darken, bool lightenFallback)
    {
        if (OS.GetWindowsVersion() == BFOSVersionEnum.Win11 && scheme == 1 && AeroColours.SafeGetAeroColorAccentPalletteWIN10(scheme, "Scheme colour", out Color accentColour))
        {
            return accentColour;
        }

        if (OS.IsWindows10_1903_OrHigher(decimal.Zero) && WindowsTheme.CurrentMode.Value == WindowsColourThemeEnum.Light)
        {
            byte opacity = 255;
            if (ControlledFolderAccessEnabled?.Value ?? false)
            {
                opacity = 220;
            }

            if (scheme == 5)
            {
                return Color.FromArgb(opacity, 238, 238, 238);
            }
            if (scheme == 4)
            {
                return Color.FromArgb(opacity, 248, 248, 248);
            }
            // Returns only when the palette read succeeds; if it fails, index 2 falls through to
            // the general path below.
            if (scheme == 2 && AeroColours.SafeGetAeroColorAccentPalletteWIN10(2, "Scheme colour", out Color colourATT))
            {
                return colourATT;
            }
            if (scheme == 3)
            {
                if (AeroColours.SafeGetAeroColorAccentPalletteWIN10(scheme, "Scheme colour", out Color paletteColour))
                {
                    return Color.FromArgb(255, paletteColour.R, paletteColour.G, paletteColour.B);
                }
                // If the palette read fails, index 3 returns opaque blue rather than falling
                // through.
                return Color.FromArgb(255, 0, 0, 255);
            }
        }

        // In the general path, fallbackUsed is set only when usePalette is false and the registry
        // palette flag is not above zero; the colour then stays at (16,16,16).
        bool fallbackUsed = false;
        Color colour = Color.FromArgb(255, 16, 16, 16);

        if (!usePalette && !RegistryHelpers.ReadDWORDAndCheckIfBiggerThanZero(BFRegistryHiveEnum.CurrentUser, WConsts.REGSUBK_ACCENT_PALETTE, WConsts.REGVAL_ACCENT_PALETTE_ENABLED, false, true))
        {
            fallbackUsed = true;
        }
        else if (AeroColours.SafeGetAeroColorAccentPalletteWIN10(scheme, "Scheme colour", out Color colour2))
        {
            colour = colour2;
        }

        byte alpha = 255;
        if (ControlledFolderAccessEnabled?.Value ?? false)
        {
            alpha = 220;

            // The !darken test keeps this step from running together with the darken step below,
            // so on Windows 10/11 the same 0.28 step is applied once whether darken is on or not.
            if (!darken && (OS.GetWindowsVersion() == BFOSVersionEnum.Win11 || OS.GetWindowsVersion() == BFOSVersionEnum.Win10))
            {
                colour = EW2.WWT.oWv(colour, Color.FromArgb(255, 0, 0, 0), 0.28M, false);
            }
        }

        if (darken)
        {
            colour = EW2.WWT.oWv(colour, Color.FromArgb(255, 0, 0, 0), 0.28M, false);
        }

        // Lightening only happens for the default colour, because fallbackUsed is true only when
        // the palette was not read.
        if (fallbackUsed && lightenFallback)
        {
            colour = EW2.WWT.oWv(colour, Color.FromArgb(255, 255, 255, 255), 0.2M, false);
        }

        // The palette colour's own alpha is replaced: it becomes 255, or 220 when Controlled
        // Folder Access is on.
        return Color.FromArgb(alpha, colour.R, colour.G, colour.B);
    }

    static ColourSchemes()
    {
        FnLg.znLS.zY7Q();
    }
    internal static bool IsInstanceNull()
    {
        return instance == null;
    }
    internal static ColourSchemes GetInstance()
    {
        return instance;
    }
    [Serializable]
    private sealed class ValueLoaders
    {
        public static readonly ColourSchemes.ValueLoaders Instance;

        internal static ColourSchemes.ValueLoaders cached;

        static ValueLoaders()
        {
            FnLg.znLS.zY7Q();
            Instance = new ColourSchemes.ValueLoaders();
        }
        public ValueLoaders()
        {
            FnLg.znLS.zY7Q();
        }
        /// <summary>
        /// Uses the first source that applies, in this order: Explorer accent override, enabled
        /// custom accent with text, enabled custom fallback with text, the Windows 11 registry
        /// accent when it is not Transparent, and then scheme 5.
        /// </summary>
        internal Color LoadAccentColour(Color valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
        {
            ExplorerAccentOverride.Colours explorerAccentOverride = ExplorerAccentOverride.Current.Value;

            if (explorerAccentOverride != null)
            {
                returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                returnedExtraInfo = "Accent override";
                return explorerAccentOverride.AccentColour;
            }

            if (AppSettings.Colours.CustomAccent.ColourText.Value.Length > 0 && AppSettings.Colours.CustomAccent.Enabled.Value)
            {
                if (AppSettings.Colours.CustomAccent.Mode.Value.EqualsOrdinalIgnoreCase("mixfall") || AppSettings.Colours.CustomAccent.Mode.Value.EqualsOrdinalIgnoreCase("fade_ouut"))
                {
                    // Strength is a percentage clamped to 0..1. For example, 50 gives 0.5 and
                    // alpha (byte)127.5 = 127, since the byte cast truncates; 150 is clamped to 1
                    // and gives 255; -10 gives 0.
                    decimal customModePowerValue = ((decimal)AppSettings.Colours.CustomAccent.Strength.Value / 100);
                    if (customModePowerValue < 0)
                    {
                        customModePowerValue = 0;
                    }
                    else if (customModePowerValue > 1)
                    {
                        customModePowerValue = 1;
                    }

                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = "";
                    // Only the alpha comes from strength; RGB comes from the custom colour.
                    return Color.FromArgb((byte)(new decimal(255) * customModePowerValue), AppSettings.Colours.CustomAccent.Colour.Value);
                }

                returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                returnedExtraInfo = "";
                return AppSettings.Colours.CustomAccent.Colour.Value;
            }

            if (AppSettings.Colours.CustomFallback.ColourText.Value.Length > 0 && AppSettings.Colours.CustomFallback.Enabled.Value)
            {
                if (AppSettings.Colours.CustomFallback.Mode.Value.EqualsOrdinalIgnoreCase("mixfall_percent") || AppSettings.Colours.CustomFallback.Mode.Value.EqualsOrdinalIgnoreCase("mixfall_transparency"))
                {
                    // Clamped the same way as the custom accent strength; for example, 25 gives
                    // alpha (byte)63.75 = 63.
                    decimal blendAmount = ((decimal)AppSettings.Colours.CustomFallback.Strength.Value / 100);
                    if (blendAmount < 0)
                    {
                        blendAmount = 0;
                    }
                    else if (blendAmount > 1)
                    {
                        blendAmount = 1;
                    }

                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = "";
                    return System.Drawing.Color.FromArgb((byte)(new decimal(255) * blendAmount), AppSettings.Colours.CustomFallback.Colour.Value);
                }

                returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                returnedExtraInfo = "";
                return AppSettings.Colours.CustomFallback.Colour.Value;
            }

            if (OS.GetWindowsVersion() == BFOSVersionEnum.Win11)
            {
                Color colour = AeroColours.GetAccentColour("Accent colour");

                // A Transparent registry accent skips this block and falls through to the version
                // check below, even on Windows 11.
                if (colour != Color.Transparent)
                {
                    // With Controlled Folder Access on and the DWM call returning S_OK, the
                    // registry accent's RGB is kept and only its alpha is taken from the
                    // colorization value.
                    if ((ControlledFolderAccessEnabled?.Value ?? false) && BFNativeMethodsUNDOC.DwmGetColorizationColorDONOTUSE(out uint colorization, out uint afterglow) == HResult.S_OK)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = "";
                        Color colorizationColour = ColourConversion.UIntToColourBGRA(colorization);
                        return Color.FromArgb(colorizationColour.A, colour.R, colour.G, colour.B);
                    }

                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = "";
                    return colour;
                }
            }

            // Both branches use scheme 5 without the palette; before 1607 darken is also passed.
            if (OS.IsWindows10_1607_OrHigher(decimal.Zero))
            {
                returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                returnedExtraInfo = "";
                return GetSchemeColour(5, false, false, false);
            }
            else
            {
                returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                returnedExtraInfo = "";
                return GetSchemeColour(5, false, true, false);
            }
        }
        /// <summary>
        /// Unless overridden, the result comes from the current AccentColour value through
        /// EW2.WWT.oWv with white, using 0.2 before Windows 11 and 0.08 on Windows 11.
        /// </summary>
        internal Color LoadRainbowColour(Color valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
        {
            ExplorerAccentOverride.Colours explorerAccentOverride = ExplorerAccentOverride.Current.Value;
            if (explorerAccentOverride != null)
            {
                returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                returnedExtraInfo = "Accent override";
                return explorerAccentOverride.RainbowColour;
            }

            returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
            returnedExtraInfo = "";
            if (OS.GetWindowsVersion() != BFOSVersionEnum.Win11)
            {
                return EW2.WWT.oWv(AccentColour.Value, System.Drawing.Color.FromArgb(255, 255, 255, 255), 0.2M, false);
            }
            return EW2.WWT.oWv(AccentColour.Value, System.Drawing.Color.FromArgb(255, 255, 255, 255), 0.08M, false);
        }
        /// <summary>
        /// Before Windows 11, the result comes from AccentColour with white at 0.3. On Windows 11
        /// it is RainbowColour with 125 taken from its alpha and a floor of zero: alpha 200 gives
        /// 75, and alpha 100 gives 0.
        /// </summary>
        internal Color LoadFallbackColour(Color valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
        {
            ExplorerAccentOverride.Colours explorerAccentOverride = ExplorerAccentOverride.Current.Value;
            if (explorerAccentOverride != null)
            {
                returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                returnedExtraInfo = "Accent override";
                return explorerAccentOverride.FallbackColour;
            }

            returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
            returnedExtraInfo = "";
            if (OS.GetWindowsVersion() != BFOSVersionEnum.Win11)
            {
                return EW2.WWT.oWv(AccentColour.Value, System.Drawing.Color.FromArgb(255, 255, 255, 255), 0.3M, false);
            }

            Color rainbow = RainbowColour.Value;
            byte alpha = rainbow.A;
            // The check keeps the byte subtraction from wrapping below zero.
            if (alpha > 125)
            {
                alpha -= 125;
            }
            else
            {
                alpha = 0;
            }
            return System.Drawing.Color.FromArgb(alpha, rainbow.R, rainbow.G, rainbow.B);
        }
        /// <summary>
        /// Uses scheme 4 with lightenFallback, so the default grey is lightened when the palette is
        /// not used; under the light theme on 1903 or later, it returns the fixed (248,248,248)
        /// grey instead.
        /// </summary>
        internal Color LoadDarkColour(Color valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
        {
            returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
            returnedExtraInfo = "";
            return GetSchemeColour(4, false, false, true);
        }
        /// <summary>
        /// Prefers the registry colorization setting. If that gives Transparent, it uses palette
        /// index 1 on Windows 11, which hits the early return in GetSchemeColour, and index 2
        /// elsewhere.
        /// </summary>
        internal Color LoadLightColour(Color valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
        {
            returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
            returnedExtraInfo = "";
            Color noAccent = accentColourSetting.ToRealAccentColour();

            if (noAccent != Color.Transparent)
            {
                return noAccent;
            }

            if (OS.GetWindowsVersion() == BFOSVersionEnum.Win11)
            {
                return GetSchemeColour(1, true, false, false);
            }
            else
            {
                return GetSchemeColour(2, true, false, false);
            }
        }
        /// <summary>
        /// Scheme 3 with the palette; under the light theme it is forced to full alpha, or to blue
        /// if the read fails.
        /// </summary>
        internal Color LoadWin11DefaultColour(Color valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
        {
            returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
            returnedExtraInfo = "";
            return GetSchemeColour(3, true, false, false);
        }
        /// <summary>
        /// True only on Windows 10 or 11 when the registry status DWORD is above zero; every other
        /// version gives false.
        /// </summary>
        internal bool LoadControlledFolderAccess(bool valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
        {
            returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
            returnedExtraInfo = "";
            if (OS.GetWindowsVersion() == BFOSVersionEnum.Win11 || OS.GetWindowsVersion() == BFOSVersionEnum.Win10)
            {
                return RegistryHelpers.ReadDWORDAndCheckIfBiggerThanZero(BFRegistryHiveEnum.CurrentUser, WConsts.REGSUBK_CONTROLLED_FOLDER_ACCESS_FOLDERS, WConsts.REGVAL_CONTROLLED_FOLDER_ACCESS_STATUS_STATUS, false, true);
            }
            else
            {
                return false;
            }
        }
        internal static bool IsCachedNull()
        {
            return cached == null;
        }
        internal static ColourSchemes.ValueLoaders GetCached()
        {
            return cached;
        }
    }
}
