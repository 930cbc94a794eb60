using System;
using System.Globalization;

namespace ElvoRio
{
    public static partial class BFEnumTools
    {
        /// <summary>An enum value as its number in text, for example 12 for a product id (invariant culture).</summary>
        public static string ToIntString<T>(T value) where T : struct, Enum
        {
            return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
    }

    public static partial class BFEnum<T> where T : struct, Enum
    {
        /// <summary>
        /// The value whose name is name (case-insensitive unless caseSensitive is set); defaultValue
        /// when no value has that name.
        /// </summary>
        public static T GetValueByName(string name, T defaultValue, bool caseSensitive)
        {
            if (string.IsNullOrEmpty(name))
                return defaultValue;
            foreach (string valueName in Enum.GetNames(typeof(T)))
            {
                if (string.Equals(valueName, name, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
                    return (T)Enum.Parse(typeof(T), valueName);
            }
            return defaultValue;
        }
    }
}
