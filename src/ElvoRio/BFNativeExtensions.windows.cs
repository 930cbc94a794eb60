using System;
using System.Runtime.Serialization;

namespace ElvoRio
{
    /// <summary>
    /// Helpers the native structures use to store themselves and to read their bit flags.
    /// </summary>
    public static partial class BFNativeExtensions
    {
        /// <summary>Adds a value under its declared (compile-time) type, so it reads back as that type.</summary>
        public static void AddValueC<T>(this SerializationInfo info, string name, T value)
        {
            info.AddValue(name, value, typeof(T));
        }

        /// <summary>The enum value whose number is value (a stored uint read back into its enum).</summary>
        public static T bfParseEnum<T>(this uint value) where T : struct, Enum
        {
            return (T)Enum.ToObject(typeof(T), value);
        }

        /// <summary>True when the bit at position bitIndex (0 = lowest) is set.</summary>
        public static bool bfHasFlag(this uint value, int bitIndex)
        {
            return (value & (1u << bitIndex)) != 0;
        }
    }
}
