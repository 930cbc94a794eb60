using System;

namespace kW4
{
    public static partial class DWL
    {
        /// <summary>
        /// The colour theme the user picked on the settings window (Light or Dark; automatic
        /// detection until one is picked), kept in the program's registry settings; it works on
        /// every OS (no minimum version).
        /// </summary>
        public static readonly ThemeSetting hWe = new ThemeSetting(ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", "ColourTheme", ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection, ElvoRio.BFPublicEnums.BFOSVersionEnum.NULL, ElvoRio.BFPublicEnums.BFSettingCacheModeEnum.NoCaching);

        /// <summary>The picked theme as xWW last applied it; read from hWe on first use.</summary>
        private static ElvoRio.BFPublicEnums.BFColourControlsThemeEnum? appliedTheme;

        private static ElvoRio.BFPublicEnums.BFColourControlsThemeEnum AppliedTheme()
        {
            if (!appliedTheme.HasValue)
            {
                appliedTheme = hWe.Value;
            }
            return appliedTheme.Value == ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection ? HWu() : appliedTheme.Value;
        }

        /// <summary>
        /// Applies the theme stored in hWe: colours asked for with automatic detection follow it
        /// from now on. The control given (with its children) is repainted at once; with null the
        /// caller announces the change (RaiseThemeOrLanguageOrDpiChangedEventUITHREADONLY).
        /// </summary>
        public static void xWW(System.Windows.Forms.Control root)
        {
            appliedTheme = hWe.Value;
            root?.Invalidate(true);
        }

        /// <summary>A theme setting, stored as the theme's name; a name that is no theme reads as the default.</summary>
        public sealed class ThemeSetting : nIZY.BFSetting<ElvoRio.BFPublicEnums.BFColourControlsThemeEnum>
        {
            public ThemeSetting(ElvoRio.BFPublicEnums.BFSettingModeEnum settingMode, UTv.xTF.nEiQ functionCheckLicense, string registryKeyPath, string valueName, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum defaultValue, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum notAllowedValue, ElvoRio.BFPublicEnums.BFOSVersionEnum minimumOSVersion, ElvoRio.BFPublicEnums.BFSettingCacheModeEnum cacheMode)
                : base(settingMode, functionCheckLicense, registryKeyPath, valueName, defaultValue, notAllowedValue, defaultValue, defaultValue, ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.NotEncrypted, minimumOSVersion, cacheMode)
            {
            }

            protected override ElvoRio.BFPublicEnums.BFColourControlsThemeEnum ParseValue(string text)
            {
                return Enum.TryParse((text ?? "").Trim(), true, out ElvoRio.BFPublicEnums.BFColourControlsThemeEnum value) && Enum.IsDefined(typeof(ElvoRio.BFPublicEnums.BFColourControlsThemeEnum), value) ? value : DefaultValue;
            }

            protected override string FormatValue(ElvoRio.BFPublicEnums.BFColourControlsThemeEnum value) => value.ToString();

            protected override ElvoRio.BFPublicEnums.BFColourControlsThemeEnum NormalizeValue(ElvoRio.BFPublicEnums.BFColourControlsThemeEnum value)
            {
                return Enum.IsDefined(typeof(ElvoRio.BFPublicEnums.BFColourControlsThemeEnum), value) ? value : DefaultValue;
            }

            protected override void OnValueChanged(ElvoRio.BFPublicEnums.BFColourControlsThemeEnum value)
            {
            }

            /// <summary>
            /// Shows the setting in the theme list as SettingADMSetControlValue shows a flag in a
            /// check box: on an OS older than the setting needs the list is disabled with nothing
            /// selected; where the licence check refuses the setting its value shows read-only;
            /// otherwise the value is selected and the list is editable unless an administrator
            /// locked it, which also adds the lock notice to the label.
            /// </summary>
            public void xIyA(zIfU.BFData bfData, ojLN.BjL9<ElvoRio.BFPublicEnums.BFColourControlsThemeEnum> list, Hj9d.Nj96 lblUserNotification)
            {
                try
                {
                    if ((int)oIRR.hIR9.tIRZ() < (int)MinimumOSVersion)
                    {
                        list.SelectedIndex = -1;
                        list.Enabled = false;
                        return;
                    }
                    if (!IsAllowed)
                    {
                        list.SelectValue(NotAllowedValue);
                        list.Enabled = false;
                        return;
                    }
                    list.SelectValue(Value);
                    list.Enabled = !IsLocked;
                    if (lblUserNotification != null)
                    {
                        bfData.SettingADMShowLocked(IsLocked, lblUserNotification);
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
            }
        }
    }
}
