/*
 * Converts between delimited text and int or string collections, compares string arrays element by
 * element, and concatenates arrays. The List overloads copy to an array and delegate to the array
 * joiners, and ParseIntList calls ParseIntListInRange with the full int range, so only duplicate
 * filtering applies. Nothing is shared between calls.
 */
using System;
using System.Collections.Generic;
using BFClientTools.BFPublicEnums;

namespace GarneNix.Common
{
    public static class CollectionHelper
    {
        public static string JoinIntList(
            List<int> values,
            string separator
        )
        {
            return JoinIntArray(values.ToArray(), separator);
        }

        /// <summary>
        /// A separator goes in before each element once the result is non-empty, so {1,2,3} with
        /// "," gives "1,2,3" and an empty array gives "".
        /// </summary>
        public static string JoinIntArray(int[] values, string separator)
        {
            var result = "";
            var index = 0;
            while (index < values.Length)
            {
                if (result.Length > 0)
                    result += separator;

                result += values[index];

                index++;
            }
            return result;
        }

        public static string JoinStringList(
            List<string> values,
            string separator
        )
        {
            return JoinStringArray(values.ToArray(), separator);
        }

        /// <summary>
        /// Because the separator depends on the result being non-empty, leading empty strings get
        /// no separator: {"", "b"} with "," gives "b", while {"a", ""} gives "a,".
        /// </summary>
        public static string JoinStringArray(
            string[] values,
            string separator
        )
        {
            var result = "";
            var index = 0;
            while (index < values.Length)
            {
                if (result.Length > 0)
                    result += separator;
                
                result += values[index];

                index++;
            }
            return result;
        }
        
        public static List<int> ParseIntList(
            string text,
            char separator,
            bool allowDuplicates
        )
        {
            return ParseIntListInRange(text, separator, int.MinValue, int.MaxValue, allowDuplicates);
        }
        
        /// <summary>
        /// Values outside [minValue, maxValue] are dropped silently, and with allowDuplicates false
        /// only the first occurrence is kept, in input order. For example, "3,1,3,9" with range
        /// 0..5 gives [3, 1].
        /// </summary>
        public static List<int> ParseIntListInRange(
            string text,
            char separator,
            int minValue,
            int maxValue,
            bool allowDuplicates
        )
        {
            var r = new List<int>();
            // Empty entries are removed before trimming, so only zero-length entries are skipped
            // here.
            foreach (var a in text.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                var b = G9H.L9r.A9B(a.Trim());
                if (b < minValue || b > maxValue)
                    continue;

                if (!allowDuplicates && r.Contains(b))
                    continue;
                
                r.Add(b);
            }
            return r;
        }
        
        /// <summary>
        /// Two nulls count as equal and one null as unequal, while any exception is logged and
        /// yields false.
        /// </summary>
        public static bool AreArraysEqual(string[] a1, string[] a2)
        {
            bool result;
            try
            {
                if (a1 == null && a2 == null)
                    result = true;
                else if (a1 == null || a2 == null)
                    result = false;
                else if (a1.Length != a2.Length)
                {
                    result = false;
                }
                else
                {
                    result = true;
                    var index = 0;
                    
                    // The loop stops at the first mismatching index.
                    while (index < a1.Length)
                        if (!qMW.QM4.EqualsOrdinal(a1[index], a2[index]))
                        {
                            result = false;
                            break;
                        }
                        else
                            ++index;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc( "", ex, BFLogModeEnum.InfoUnlessExceptionThenFail  , BFLogLevelEnum.L1_Important );
                result = false;
            }
            return result;
        }

        public static T[] ConcatArrays<T>(
            params T[][] arrays
        )
        {
            // Elements are appended in argument order.
            var source = new List<T>();
            foreach (var collection in arrays)
                source.AddRange((IEnumerable<T>) collection);
            return source.ToArray();
        }
    }
}
