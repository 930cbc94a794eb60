/*
 * Adapts the generic BFSetting to a bool by overriding its hooks for parsing and formatting stored
 * text. The constructor passes its arguments through and fixes the remaining base options, such as
 * no encryption. GetValue, IsDefault and CIZK wrap base members for callers.
 */
using ElvoRio;

namespace YIyE
{
    /// <summary>
    /// An on/off setting (registry or file, as nIZY.BFSetting keeps it). Stored as "1"/"0";
    /// "true"/"false" read as well.
    /// </summary>
    public partial class jIyj : nIZY.BFSetting<bool>
    {
        public jIyj(BFPublicEnums.BFSettingModeEnum settingMode, UTv.xTF.nEiQ functionCheckLicense, string registryKeyPath, string valueName, bool defaultValue, bool notAllowedValue, BFPublicEnums.BFOSVersionEnum minimumOSVersion, BFPublicEnums.BFSettingCacheModeEnum cacheMode, BFPublicEnums.BFSettingLoadValueInConstructorEnum loadValueInConstructor)
            : base(settingMode, functionCheckLicense, registryKeyPath, valueName, defaultValue, notAllowedValue, false, true, BFPublicEnums.BFSettingEncryptionModeEnum.NotEncrypted, minimumOSVersion, cacheMode, loadValueInConstructor)
        {
        }

        protected override bool ParseValue(string text)
        {
            // Null becomes empty and surrounding whitespace is dropped, so " 1 " reads as true.
            text = (text ?? "").Trim();
            // Only the digit must match exactly, while "true" matches in any case, so "TRUE" also
            // gives true.
            if (text == "1" || string.Equals(text, "true", System.StringComparison.OrdinalIgnoreCase))
                return true;
            if (text == "0" || string.Equals(text, "false", System.StringComparison.OrdinalIgnoreCase))
                return false;
            // Any other text, such as "yes" or an empty string, falls back to the default instead
            // of throwing.
            return DefaultValue;
        }

        /// <summary>
        /// Only the digit forms are written, and ParseValue checks these first.
        /// </summary>
        protected override string FormatValue(bool value) => value ? "1" : "0";

        protected override bool NormalizeValue(bool value) => value;

        protected override void OnValueChanged(bool value)
        {
        }

        public bool GetValue() => PnDx();

        /// <summary>
        /// This compares values only, so a value explicitly set equal to the default also counts as
        /// default.
        /// </summary>
        public bool IsDefault() => Value == DefaultValue;

        /// <summary>Sets the value unless the setting is locked; false when it is.</summary>
        public bool CIZK(bool value) => TrySetValue(value);
    }
}
