using System.Globalization;
using ElvoRio;

namespace oIyp
{
    /// <summary>
    /// A whole-number setting (registry or file, as nIZY.BFSetting keeps it), held within its minimum
    /// and maximum; text that holds no number reads as the default.
    /// </summary>
    public partial class CIyw : nIZY.BFSetting<int>
    {
        public CIyw(BFPublicEnums.BFSettingModeEnum settingMode, UTv.xTF.nEiQ functionCheckLicense, string registryKeyPath, string valueName, int defaultValue, int notAllowedValue, int minimumValue, int maximumValue, BFPublicEnums.BFOSVersionEnum minimumOSVersion, BFPublicEnums.BFSettingCacheModeEnum cacheMode, BFPublicEnums.BFSettingLoadValueInConstructorEnum loadValueInConstructor = BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue)
            : base(settingMode, functionCheckLicense, registryKeyPath, valueName, defaultValue, notAllowedValue, minimumValue, maximumValue, BFPublicEnums.BFSettingEncryptionModeEnum.NotEncrypted, minimumOSVersion, cacheMode, loadValueInConstructor)
        {
        }

        protected override int ParseValue(string text)
        {
            return int.TryParse((text ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : DefaultValue;
        }

        protected override string FormatValue(int value) => value.ToString(CultureInfo.InvariantCulture);

        protected override int NormalizeValue(int value)
        {
            if (value < MinimumValue)
                return MinimumValue;
            return value > MaximumValue ? MaximumValue : value;
        }

        protected override void OnValueChanged(int value)
        {
        }

        /// <summary>The setting's value (NotAllowedValue when the licence check refuses it).</summary>
        public override int PnDx() => IsAllowed ? Value : NotAllowedValue;
    }
}
