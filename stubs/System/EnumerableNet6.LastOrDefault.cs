// Stands in for Enumerable.LastOrDefault(source, defaultValue), which newer .NET added to System.Linq and
// .NET Framework 4.8 lacks; files of the project call it. It does what the .NET one does.
using System.Collections.Generic;

namespace System.Linq
{
    public static partial class EnumerableNet6
    {
        /// <summary>The last element, or defaultValue when there is none.</summary>
        public static TSource LastOrDefault<TSource>(this IEnumerable<TSource> source, TSource defaultValue)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            TSource last = defaultValue;
            foreach (TSource item in source)
            {
                last = item;
            }
            return last;
        }
    }
}
