using System.Globalization;

namespace DirectNCore
{
    /// <summary>
    /// Tolerant conversions of values of unknown type (a control's Tag, a property read by
    /// reflection).
    /// </summary>
    public static partial class ObjectExtensions
    {
        /// <summary>The value as text in the invariant culture; "" for null.</summary>
        public static string ToString(object? value)
        {
            return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }

        /// <summary>The value as a whole number (a number of any type, or text holding one); 0 when it is none.</summary>
        public static int ToInt(this object? value)
        {
            switch (value)
            {
                case null:
                    return 0;
                case int i:
                    return i;
                case string s:
                    return s.ToInt();
                case IConvertible c:
                    try
                    {
                        return c.ToInt32(CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        return 0;
                    }
                default:
                    return ToString(value).ToInt();
            }
        }
    }
}
