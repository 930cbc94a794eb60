using System;
using System.Globalization;

namespace ElvoRio
{
    /// <summary>
    /// Conversions of values read from the registry, settings and parsed data. A value that is null, of a
    /// wrong format or out of range gives the type's empty value (0, false, "", Guid.Empty, null, NULL);
    /// text is read with the invariant culture, as the registry helpers write it.
    /// </summary>
    public static partial class BFConvert
    {
        public static string ToString(object value) => G9H.L9r.ToString(value);

        public static string ToStringBF(object value)
        {
            return ToString(value);
        }

        public static string IntToString(int value, string format)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        public static bool ToBool(object value)
        {
            if (value is bool b) return b;
            if (value is string text)
            {
                text = text.Trim();
                if (bool.TryParse(text, out bool parsed)) return parsed;
                return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long number) && number != 0;
            }
            return ToLong(value) != 0;
        }

        public static int ToInt(object value)
        {
            long number = ToLong(value);
            return number < int.MinValue || number > int.MaxValue ? 0 : (int)number;
        }

        public static uint ToUInt(object value) => G9H.L9r.D9O(value);

        public static uint ToUInt32(object value)
        {
            return ToUInt(value);
        }

        public static long ToLong(object value) => G9H.L9r.n95(value);

        public static decimal ToDecimal(object value) => G9H.L9r.e9m(value);

        public static Guid ToGuid(object value) => G9H.L9r.M9R(value);

        /// <summary>The address as a Uri of the given kind; null when it is not one.</summary>
        public static Uri ToUri(string address, UriKind kind)
        {
            return Uri.TryCreate(address ?? "", kind, out Uri uri) ? uri : null;
        }

        /// <summary>The product a name (as in a link tag's prefix) stands for, case ignored; NULL for none.</summary>
        public static BFPublicEnums.BFProductID ToProductID(string name)
        {
            name = (name ?? "").Trim();
            if (name.Length == 0 || int.TryParse(name, out _)) return BFPublicEnums.BFProductID.NULL;
            return Enum.TryParse(name, true, out BFPublicEnums.BFProductID productId) ? productId : BFPublicEnums.BFProductID.NULL;
        }
    }
}
