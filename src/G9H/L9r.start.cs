using System.Globalization;

namespace G9H
{
    /// <summary>
    /// The conversions of L9r that the command line's typed readers call.
    /// </summary>
    partial class L9r
    {
        /// <summary>
        /// The text as a bool: "true"/"false" in any case, or a whole number (non-zero is true);
        /// false for null or anything else.
        /// </summary>
        public static bool I9q(string? text)
        {
            string t = (text ?? "").Trim();
            if (bool.TryParse(t, out bool value))
            {
                return value;
            }
            return long.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out long number) && number != 0;
        }

        /// <summary>
        /// The text as an unsigned whole number; 0 when it is null or no number in uint range.
        /// </summary>
        public static uint D9O(string? text)
        {
            return uint.TryParse(text?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out uint value) ? value : 0u;
        }

        /// <summary>
        /// The text as a decimal, invariant culture; 0 when it is null or no number.
        /// </summary>
        public static decimal e9m(string? text)
        {
            return decimal.TryParse(text?.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value) ? value : 0m;
        }

        /// <summary>
        /// The text as a handle value (a whole number, as a window handle is passed on a command
        /// line); IntPtr.Zero when it is null or no number.
        /// </summary>
        public static IntPtr ToIntPtr(string? text)
        {
            return long.TryParse(text?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? new IntPtr(value) : IntPtr.Zero;
        }

        /// <summary>
        /// A value as read from the registry (int for DWORD, long for QWORD, string, bool) as an
        /// int; 0 when it is null or no number in int range.
        /// </summary>
        public static int A9B(object? value)
        {
            if (value is string text)
            {
                return A9B(text);
            }
            try
            {
                return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The same as a uint; a DWORD read back as a negative int keeps its bits.
        /// </summary>
        public static uint D9O(object? value)
        {
            if (value is string text)
            {
                return D9O(text);
            }
            if (value is int number)
            {
                return unchecked((uint)number);
            }
            try
            {
                return value == null ? 0u : Convert.ToUInt32(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0u;
            }
        }

        /// <summary>
        /// The same as a long; 0 when it is null or no number in long range.
        /// </summary>
        public static long n95(object? value)
        {
            if (value is string text)
            {
                return long.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long parsed) ? parsed : 0L;
            }
            try
            {
                return value == null ? 0L : Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0L;
            }
        }

        /// <summary>
        /// The same as a decimal, invariant culture; 0 when it is null or no number.
        /// </summary>
        public static decimal e9m(object? value)
        {
            if (value is string text)
            {
                return e9m(text);
            }
            try
            {
                return value == null ? 0m : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0m;
            }
        }

        /// <summary>
        /// The value as invariant text; "" for null.
        /// </summary>
        public static string ToString(object? value)
        {
            return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }

        /// <summary>
        /// A value as read from the registry as a Guid: a Guid itself, or its text in any of the
        /// standard forms; Guid.Empty for null or anything else.
        /// </summary>
        public static Guid M9R(object? value)
        {
            if (value is Guid guid)
            {
                return guid;
            }
            return M9R(value as string);
        }

        /// <summary>
        /// A UTC time stored as its ticks (a number, or text holding one); DateTime.MinValue for
        /// nothing, 0, or a number outside the range of a date.
        /// </summary>
        public static DateTime h9e(object? value)
        {
            long ticks = ElvoRio.BFConvert.ToLong(value);
            if (ticks <= 0 || ticks > DateTime.MaxValue.Ticks)
            {
                return DateTime.MinValue;
            }
            return new DateTime(ticks, DateTimeKind.Utc);
        }
    }
}
