/*
 * Converts a bool to invariant text, lowercase text, an integer, and that integer's text.
 * ToLowerString builds on eKQ, and ToIntString builds on ToInt.
 */
using System;
using System.Globalization;

using zcq;

namespace GarneNix.Booleans
{
    public static class BoolExtensions
    {
        [Gca]
        public static string eKQ(this bool value)
        {
            // Invariant culture gives "True" or "False", and ToLowerString lowers that to "true"
            // or "false".
            return value.ToString(CultureInfo.InvariantCulture);
        }

        [Gca]
        public static string ToLowerString(this bool value)
        {
            return value.eKQ().ToLowerInvariant();
        }

        [Gca]
        public static int ToInt(this bool value)
        {
            return G9H.L9r.A9B(value);
        }

        [Gca]
        public static string ToIntString(this bool value)
        {
            return o5T.t5X.e52(value.ToInt(), null);
        }
    }
}
