// Stands in for the overloads that newer .NET added to System.Linq.Enumerable and that .NET
// Framework 4.8 lacks; files of the project call them. Each does what the .NET one does.
using System.Collections.Generic;

namespace System.Linq
{
    public static partial class EnumerableNet6
    {
        /// <summary>The first element, or defaultValue when there is none.</summary>
        public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> source, TSource defaultValue)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            foreach (TSource item in source)
            {
                return item;
            }
            return defaultValue;
        }
    }
}
