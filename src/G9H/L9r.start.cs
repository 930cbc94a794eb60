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
    }
}
