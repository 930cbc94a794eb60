using System.Globalization;
using ElvoRio;
using FS5;

namespace oIyq
{
    /// <summary>
    /// A time setting (registry or file, as nIZY.BFSetting keeps it), held between its minimum
    /// and maximum. Stored as a number of seconds in invariant text ("10", "2.5").
    /// </summary>
    public partial class cIya : nIZY.BFSetting<cSh>
    {
        public cIya(BFPublicEnums.BFSettingModeEnum settingMode, UTv.xTF.nEiQ functionCheckLicense, string registryKeyPath, string valueName, cSh defaultValue, cSh notAllowedValue, cSh minimumValue, cSh maximumValue, BFPublicEnums.BFOSVersionEnum minimumOSVersion, BFPublicEnums.BFSettingCacheModeEnum cacheMode, BFPublicEnums.BFSettingLoadValueInConstructorEnum loadValueInConstructor = BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue)
            : base(settingMode, functionCheckLicense, registryKeyPath, valueName, defaultValue, notAllowedValue, minimumValue, maximumValue, BFPublicEnums.BFSettingEncryptionModeEnum.NotEncrypted, minimumOSVersion, cacheMode, loadValueInConstructor)
        {
        }

        protected override cSh ParseValue(string text)
        {
            return decimal.TryParse((text ?? "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal seconds) ? cSh.QSM(seconds) : DefaultValue;
        }

        protected override string FormatValue(cSh value) => (value.mSb() / 1000m).ToString(CultureInfo.InvariantCulture);

        /// <summary>A time outside the range is taken to the nearest end of it.</summary>
        protected override cSh NormalizeValue(cSh value)
        {
            if (value == null)
                return DefaultValue;
            if (MinimumValue != null && MaximumValue != null && MaximumValue.mSb() > MinimumValue.mSb())
            {
                if (value.mSb() < MinimumValue.mSb())
                    return MinimumValue;
                if (value.mSb() > MaximumValue.mSb())
                    return MaximumValue;
            }
            return value;
        }

        protected override void OnValueChanged(cSh value)
        {
        }

        /// <summary>The setting's value (NotAllowedValue when the licence check refuses it).</summary>
        public override cSh PnDx() => IsAllowed ? Value : NotAllowedValue;
    }
}
