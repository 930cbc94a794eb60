using System;
using System.Drawing;
using System.Globalization;
using ElvoRio;

namespace GarneNix
{
    /// <summary>
    /// A colour setting (registry or file, as nIZY.BFSetting keeps it), stored as its ARGB value
    /// in hex ("FF102030"; "#102030" reads as opaque). Transparent stands for "no colour set".
    /// </summary>
    public partial class ColourSetting : nIZY.BFSetting<Color>
    {
        public ColourSetting(BFPublicEnums.BFSettingModeEnum settingMode, UTv.xTF.nEiQ functionCheckLicense, string registryKeyPath, string valueName, Color defaultValue, Color notAllowedValue, BFPublicEnums.BFOSVersionEnum minimumOSVersion, BFPublicEnums.BFSettingCacheModeEnum cacheMode)
            : base(settingMode, functionCheckLicense, registryKeyPath, valueName, defaultValue, notAllowedValue, Color.Transparent, Color.Transparent, BFPublicEnums.BFSettingEncryptionModeEnum.NotEncrypted, minimumOSVersion, cacheMode)
        {
        }

        protected override Color ParseValue(string text)
        {
            text = (text ?? "").Trim();
            if (text.StartsWith("#", StringComparison.Ordinal))
                text = text.Substring(1);
            if (text.Length == 6)
                text = "FF" + text;
            if (text.Length == 8 && int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int argb))
                return Color.FromArgb(argb);
            return DefaultValue;
        }

        protected override string FormatValue(Color value) => value.ToArgb().ToString("X8", CultureInfo.InvariantCulture);

        protected override Color NormalizeValue(Color value) => value;

        protected override void OnValueChanged(Color value)
        {
        }

        /// <summary>The colour (NotAllowedValue when the licence check refuses it).</summary>
        public override Color PnDx() => IsAllowed ? Value : NotAllowedValue;
    }
}
