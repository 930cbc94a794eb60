using System;
using ElvoRio;

namespace DIml
{
    /// <summary>
    /// A text setting (registry or file, and encrypted as its mode says, as nIZY.BFSetting keeps
    /// it).
    /// </summary>
    public partial class FIyz : nIZY.BFSetting<string>
    {
        public FIyz(BFPublicEnums.BFSettingModeEnum settingMode, UTv.xTF.nEiQ functionCheckLicense, string registryKeyPath, string valueName, string defaultValue, string notAllowedValue, BFPublicEnums.BFSettingEncryptionModeEnum encryptionMode, BFPublicEnums.BFOSVersionEnum minimumOSVersion, BFPublicEnums.BFSettingCacheModeEnum cacheMode, BFPublicEnums.BFSettingLoadValueInConstructorEnum loadValueInConstructor = BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue)
            : base(settingMode, functionCheckLicense, registryKeyPath, valueName, defaultValue ?? "", notAllowedValue ?? "", "", "", encryptionMode, minimumOSVersion, cacheMode, loadValueInConstructor)
        {
        }

        protected override string ParseValue(string text) => text ?? "";

        protected override string FormatValue(string value) => value ?? "";

        protected override string NormalizeValue(string value) => value ?? "";

        protected override void OnValueChanged(string value)
        {
        }

        public string GetValue() => PnDx();

        public bool IsDefault() => Value == DefaultValue;

        /// <summary>Sets the value unless the setting is locked; false when it is.</summary>
        public bool CIZK(string value) => TrySetValue(value);
    }
}
