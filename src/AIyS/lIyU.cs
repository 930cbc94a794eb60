using System.Globalization;
using ElvoRio;

namespace AIyS
{
    /// <summary>
    /// A decimal setting (registry or file, as nIZY.BFSetting keeps it), held between its minimum
    /// and maximum. Stored as invariant text ("12.5").
    /// </summary>
    public partial class lIyU : nIZY.BFSetting<decimal>
    {
        public lIyU(BFPublicEnums.BFSettingModeEnum settingMode, UTv.xTF.nEiQ functionCheckLicense, string registryKeyPath, string valueName, decimal defaultValue, decimal notAllowedValue, decimal minimumValue, decimal maximumValue, BFPublicEnums.BFOSVersionEnum minimumOSVersion, BFPublicEnums.BFSettingCacheModeEnum cacheMode, BFPublicEnums.BFSettingLoadValueInConstructorEnum loadValueInConstructor = BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue)
            : base(settingMode, functionCheckLicense, registryKeyPath, valueName, defaultValue, notAllowedValue, minimumValue, maximumValue, BFPublicEnums.BFSettingEncryptionModeEnum.NotEncrypted, minimumOSVersion, cacheMode, loadValueInConstructor)
        {
        }

        protected override decimal ParseValue(string text)
        {
            return decimal.TryParse((text ?? "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value) ? value : DefaultValue;
        }

        protected override string FormatValue(decimal value) => value.ToString(CultureInfo.InvariantCulture);

        /// <summary>A value outside the range (when one is given) is taken to the nearest end of it.</summary>
        protected override decimal NormalizeValue(decimal value)
        {
            if (MaximumValue > MinimumValue)
            {
                if (value < MinimumValue)
                    return MinimumValue;
                if (value > MaximumValue)
                    return MaximumValue;
            }
            return value;
        }

        protected override void OnValueChanged(decimal value)
        {
        }

        /// <summary>The setting's value (NotAllowedValue when the licence check refuses it).</summary>
        public override decimal PnDx() => IsAllowed ? Value : NotAllowedValue;
    }
}
