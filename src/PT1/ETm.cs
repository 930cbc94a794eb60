using System.Linq;

namespace PT1
{
    /// <summary>
    /// Enum helpers for one enum type.
    /// </summary>
    public abstract partial class ETm<T> where T : struct, Enum
    {
        /// <summary>
        /// The enum value of that number. A number that is no value of the enum (for a [Flags]
        /// enum: that holds a bit no value has) gives the fallback, or throws with throwIfUndefined.
        /// </summary>
        public static T PTo(int value, T fallback, bool throwIfUndefined)
        {
            return FromNumber(value, fallback, throwIfUndefined);
        }

        /// <summary>Every value of the enum, in the order of their numbers, as a new list the caller may change.</summary>
        public static System.Collections.Generic.List<T> RTp()
        {
            return new System.Collections.Generic.List<T>((T[])Enum.GetValues(typeof(T)));
        }

        /// <summary>The same as PTo for an unsigned number.</summary>
        public static T wTb(uint value, T fallback, bool throwIfUndefined)
        {
            return FromNumber(value, fallback, throwIfUndefined);
        }

        private static T FromNumber(long value, T fallback, bool throwIfUndefined)
        {
            bool defined;
            if (typeof(T).IsDefined(typeof(FlagsAttribute), false))
            {
                long allBits = 0;
                foreach (object item in Enum.GetValues(typeof(T)))
                {
                    allBits |= Convert.ToInt64(item);
                }
                defined = (value & ~allBits) == 0;
            }
            else
            {
                defined = Enum.IsDefined(typeof(T), Enum.ToObject(typeof(T), value));
            }
            if (defined)
            {
                return (T)Enum.ToObject(typeof(T), value);
            }
            if (throwIfUndefined)
            {
                throw new ArgumentOutOfRangeException(nameof(value), value, typeof(T).Name);
            }
            return fallback;
        }
    }
}
