using System.Collections.Generic;

namespace PT1
{
    public abstract partial class ETm<T> where T : struct, Enum
    {
        /// <summary>
        /// Every value the enum declares, in the order of their numbers, as a new list the caller
        /// may change (EnumTools.EnumHelper gives the values).
        /// </summary>
        public static List<T> RTp()
        {
            return new List<T>(EnumTools.EnumHelper<T>.GetValues());
        }
    }
}
