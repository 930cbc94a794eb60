using System.Globalization;

namespace oI7H
{
    public static partial class EI7r
    {
        /// <summary>
        /// A registry value as a whole number (a DWORD, or text holding one); defaultValue when the
        /// key or value is missing or holds no number.
        /// </summary>
        public static int JI7D(BFRegistryHiveEnum hive, string keyName, string valueName, int defaultValue, bool logErrors)
        {
            string text = ReadValueString(hive, keyName, valueName, logErrors).Trim();
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
        }
    }
}
