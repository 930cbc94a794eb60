namespace EnumTools
{
    /// <summary>Typed access to an enum's values.</summary>
    public static partial class EnumHelper<T> where T : struct, Enum
    {
        /// <summary>Every value the enum declares, in the order of their numbers.</summary>
        public static T[] GetValues()
        {
            return (T[])Enum.GetValues(typeof(T));
        }
    }
}
