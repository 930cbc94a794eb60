using System;
using System.Security.Cryptography;
using System.Text;
using ElvoRio;

namespace DIml
{
    /// <summary>
    /// A text setting (registry or file, as nIZY.BFSetting keeps it). ProtectedCurrentUser and
    /// ProtectedLocalMachine store it encrypted with the Windows data protection of that scope,
    /// as base64.
    /// </summary>
    public partial class FIyz : nIZY.BFSetting<string>
    {
        public FIyz(BFPublicEnums.BFSettingModeEnum settingMode, UTv.xTF.nEiQ functionCheckLicense, string registryKeyPath, string valueName, string defaultValue, string notAllowedValue, BFPublicEnums.BFSettingEncryptionModeEnum encryptionMode, BFPublicEnums.BFOSVersionEnum minimumOSVersion, BFPublicEnums.BFSettingCacheModeEnum cacheMode, BFPublicEnums.BFSettingLoadValueInConstructorEnum loadValueInConstructor = BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue)
            : base(settingMode, functionCheckLicense, registryKeyPath, valueName, defaultValue ?? "", notAllowedValue ?? "", "", "", encryptionMode, minimumOSVersion, cacheMode, loadValueInConstructor)
        {
        }

        private DataProtectionScope? Scope
        {
            get
            {
                switch (EncryptionMode)
                {
                    case BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedCurrentUser:
                        return DataProtectionScope.CurrentUser;
                    case BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedLocalMachine:
                        return DataProtectionScope.LocalMachine;
                    default:
                        return null;
                }
            }
        }

        protected override string ParseValue(string text)
        {
            text ??= "";
            DataProtectionScope? scope = Scope;
            if (scope == null || text.Length == 0)
                return text;
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, scope.Value));
            }
            catch (Exception ex)
            {
                // A value that does not decrypt (another user's, or damaged) reads as the default.
                dITI.wITl.VITc("", ex);
                return DefaultValue;
            }
        }

        protected override string FormatValue(string value)
        {
            value ??= "";
            DataProtectionScope? scope = Scope;
            if (scope == null || value.Length == 0)
                return value;
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, scope.Value));
        }

        protected override string NormalizeValue(string value) => value ?? "";

        protected override void OnValueChanged(string value)
        {
        }

        /// <summary>The setting's value (NotAllowedValue when the licence check refuses it).</summary>
        public string PnDx() => IsAllowed ? Value : NotAllowedValue;

        public bool jIZh() => IsLocked;

        public bool XIZk() => IsAllowed;

        public BFPublicEnums.BFOSVersionEnum bIZp => MinimumOSVersion;

        public string GetValue() => PnDx();

        public bool IsDefault() => Value == DefaultValue;

        /// <summary>Sets the value unless the setting is locked; false when it is.</summary>
        public bool CIZK(string value) => TrySetValue(value);

        /// <summary>Sets the value even when locked and saves it at once.</summary>
        public void aIZf(string value)
        {
            SetValue(value);
            SaveSetting(false);
        }
    }
}
