/*
 * Extension methods for arrays and lists: sorting and joining strings, Guids and versions into
 * separated text, building images and icons from byte buffers, comparing and trimming byte arrays,
 * and building new generic arrays by copying. No state is shared, and most methods stand alone.
 * The list overload of JoinGuids delegates to the array overload, and the three wrapped-concat
 * helpers delegate to JoinWrapped. Several byte-array methods catch any exception, pass it to a
 * logging call and return false or null instead of throwing.
 */
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.IO;

using zcq;

using System;

using Zkw = ElvoRio.BFPublicEnums;

namespace GarneNix.Arrays
{ 
    public static partial class ArrayExtensions
    {
        
        /// <summary>
        /// Copies into a list so the caller's array keeps its order, then sorts with the default
        /// string comparer.
        /// </summary>
        [Gca]
        public static string[] ToSortedArray(this string[] values)
        {
            List<string> lst = new List<string>(values);
            lst.Sort();
            return lst.ToArray();
        }        
        
        [Gca]
        public static string LB5(this string[] values, string separator)
        {
            return string.Join(separator, values);
        }        

        [Gca]
        public static string JoinWith(this List<string> values, string separator)
        {
            return string.Join(separator, values);
        }

        /// <summary>
        /// Copies the list to an array and reuses the array overload, so both give the same text.
        /// </summary>
        [Gca]
        public static string JoinGuids(this List<Guid> guids, string separator)
        {
            return JoinGuids(guids.ToArray(), separator);
        }
        /// <summary>
        /// The separator is appended only once the builder already holds text, so three Guids give
        /// three formatted entries with two separators between them.
        /// </summary>
        [Gca]
        public static string JoinGuids(this Guid[] guids, string separator)
        {
            StringBuilder sb = new StringBuilder();
            for(int i = 0; i < guids.Length; i++)
            {
                Guid g = guids[i];
                if (sb.Length > 0)
                    sb.Append(separator);
                sb.Append(ehG.zho.Ghz(g));
            }
            return EVDADOR.StringBuilderExtensions.MZe(sb);
        }        
        
        
        [Gca]
        public static Image ToImage(this byte[] data)
        {
            // The stream is left open, as the image reads from it for its whole lifetime.
            MemoryStream ms = new MemoryStream(data);
            return Image.FromStream(ms);
        }

        /// <summary>
        /// The stream is disposed as soon as the constructor returns, so the icon must not depend
        /// on it afterwards.
        /// </summary>
        [Gca]
        public static Icon ToIcon(this byte[] data)
        {            
            using (MemoryStream ms = new MemoryStream(data))
            {
                return new Icon(ms);                
            }
        }

        
        /// <summary>
        /// Scans from the last bitmap to the first and returns the first one whose Width is at most
        /// the requested width. With widths {16, 32, 48} and width 40, index 2 is skipped and 32 is
        /// returned. If nothing fits, for example width 10, bitmaps[0] is returned. An empty array
        /// gives null.
        /// </summary>
        [Gca]
        public static Bitmap BestFitByWidth(this Bitmap[] bitmaps, int width)
        {
            if (bitmaps.Length == 0) return null;
            for (int i = (bitmaps.Length - 1); i >= 0; i--)            
                if (width >= bitmaps[i].Width)
                    return bitmaps[i];
            return bitmaps[0];
        }
        
        /// <summary>
        /// Two nulls count as a match, while a single null or an empty prefix does not. For
        /// example, {1,2,3} starts with {1,2} but not with {}.
        /// </summary>
        [Gca]
        public static bool StartsWith(this byte[] array, byte[] start) 
        {
            try 
            {
                if (array == null && start == null)
                    return true;
                if (array == null)
                    return false;
                if (start == null)
                    return false;

                if (start.Length == 0)
                    return false;

                if (start.Length > array.Length)
                    return false;

                for(int i = 0; i < start.Length; i++)
                {
                    if (array[i] != start[i])
                        return false;
                }
                return true;
        }
        catch(Exception ex) {dITI.wITl.VITc("", ex, Zkw.BFLogModeEnum.InfoUnlessExceptionThenFail, Zkw.BFLogLevelEnum.L1_Important, true, true);    return false;}
        }

        /// <summary>
        /// The parameter named start is the suffix. With an array of length 5 and a suffix of
        /// length 2, the loop compares array[3] and array[4] with start[0] and start[1].
        /// </summary>
        [Gca]
        public static bool EndsWith(this byte[] array, byte[] start) 
        {
            try 
            {
                if (array == null && start == null)
                    return true;
                if (array == null)
                    return false;
                if (start == null)
                    return false;

                if (start.Length == 0)
                    return false;

                if (start.Length > array.Length)
                    return false;

                for (int i = 0; i < start.Length; i++)
                {
                    if (array[i + array.Length - start.Length] != start[i])
                        return false;
                }
                return true;
            }
            catch (Exception ex) { dITI.wITl.VITc("", ex, Zkw.BFLogModeEnum.InfoUnlessExceptionThenFail, Zkw.BFLogLevelEnum.L1_Important, true, true); return false; }
        }

        /// <summary>
        /// The count is clamped to the length, so removing 9 bytes from {1,2,3,4} gives an empty
        /// array and removing 1 gives {2,3,4}. A count of 0 returns the same instance rather than a
        /// copy. A negative count makes Array.Copy throw, which ends in the catch and returns null.
        /// </summary>
        [Gca]
        public static byte[] RemoveFromStart(this byte[] array, int count)
        {
            try
            {                
                if (array == null) return null;
                if (count > array.Length) count = array.Length;
                
                if (count == 0) return array;                
                byte[] ret = new byte[array.Length - count];
                Array.Copy(array, count, ret, 0, ret.Length);                
                return ret;                
            }
            catch (Exception ex) { dITI.wITl.VITc("", ex, Zkw.BFLogModeEnum.InfoUnlessExceptionThenFail, Zkw.BFLogLevelEnum.L1_Important, true, true); return null; }
        }

        /// <summary>
        /// Keeps the first Length minus count bytes, with the same clamping and the same return of
        /// the same instance when count is 0. A negative count asks Array.Copy for more bytes than
        /// exist, so it ends in the catch and returns null.
        /// </summary>
        [Gca]
        public static byte[] RemoveFromEnd(this byte[] array, int count)
        {
            try
            {
                if (array == null) return null;
                if (count > array.Length) count = array.Length;
                if (count == 0) return array;
                byte[] ret = new byte[array.Length - count];
                Array.Copy(array, 0, ret, 0, ret.Length);                
                return ret;
            }
            catch (Exception ex) { dITI.wITl.VITc("", ex, Zkw.BFLogModeEnum.InfoUnlessExceptionThenFail, Zkw.BFLogLevelEnum.L1_Important, true, true); return null; }
        }

        /// <summary>
        /// Null handling matches StartsWith, and two empty arrays are equal. Lengths are compared
        /// before any byte, so the loop never indexes past a2.
        /// </summary>
        [Gca]
        public static bool AreArraysEqual(this byte[] array, byte[] a2)
        {
            try
            {
                if (array == null && a2 == null) return true;
                if (array == null) return false;
                if (a2 == null) return false;

                if (array.Length != a2.Length) return false;
                for (int i = 0; i < array.Length; i++)                
                    if (array[i] != a2[i])
                        return false;
                return true;
            }
            catch (Exception ex) { dITI.wITl.VITc("", ex, Zkw.BFLogModeEnum.InfoUnlessExceptionThenFail, Zkw.BFLogLevelEnum.L1_Important, true, true); return false; }
        }

        /// <summary>
        /// When allowEmpty is false, value must not be null, because its Length is read. Duplicates
        /// are checked with List.Contains, which is a case-sensitive linear scan.
        /// </summary>
        public static void AddDistinct(this List<string> lst, string value, bool allowEmpty = false)
        {
            if (!allowEmpty && value.Length == 0) return;
            if (!lst.Contains(value))
                lst.Add(value);
        }
             
        [Gca]
        public static string ToStringBF(this byte[] array)
        {
            return Wma.tme.hks(array);           
        }

        /// <summary>
        /// Null entries are skipped completely, including their separator. With escape false, {"a",
        /// null, "b"}, separator ",", prefix "[" and suffix "]" give "[a],[b]". With escape true,
        /// each value first passes through qMW.QM4.vMD.
        /// </summary>
        [Gca]
        public static string JoinWrapped(this string[] values, string separator, string prefix, string suffix, bool escape = true)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string? s in values)
            {
                if (s == null) continue;
                if (sb.Length > 0)
                    sb.Append(separator);
                if (escape)
                    sb.Append($"{prefix}{qMW.QM4.vMD(s)}{suffix}");
                else
                    sb.Append($"{prefix}{s}{suffix}");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Concatenates with no separator, wrapping each value in a prefix and suffix obtained from
        /// the two lookup calls.
        /// </summary>
        [Gca]
        public static string ConcatWrapped(this string[] values, bool escape = true)
        {
            return ArrayExtensions.JoinWrapped(values, "", InH5.AnHh.KnQX(~1619615880 ^ -1582691176 ^ BnLs.inLf.pn4Q.Sn4H), InH5.AnHh.KnQX(1178697754 ^ 2023560161 ^ BnLs.inLf.pn4Q.Sn4H), escape);
        }

        /// <summary>
        /// Same as ConcatWrapped but with a different prefix and suffix pair from the lookup.
        /// </summary>
        [Gca]
        public static string ConcatWrappedAlt(this string[] values, bool escape = true)
        {
            return ArrayExtensions.JoinWrapped(values, "", InH5.AnHh.KnQX(-189008690 ^ -578577408 ^ BnLs.inLf.pn4Q.Tn48), InH5.AnHh.KnQX(2128409294 ^ 939531599 ^ BnLs.inLf.pn4Q.Yn4U), escape);
        }

        /// <summary>
        /// The separator, prefix and suffix all come from lookup calls, and the escape flag is
        /// passed through unchanged.
        /// </summary>
        [Gca]
        public static string JoinWrappedList(this string[] values, bool escape = true)
        {
            return ArrayExtensions.JoinWrapped(values, InH5.AnHh.KnQX(1253894659 ^ 892449159 ^ BnLs.inLf.pn4Q.UnLk), InH5.AnHh.KnQX(-1862942099 ^ -1863464995 ^ BnLs.inLf.pn4Q.VnWS), InH5.AnHh.KnQX(590266369 ^ 343255181 ^ BnLs.inLf.pn4Q.InWD), escape);
        }

        /// <summary>
        /// Keeps order and keeps empty strings, dropping only null entries.
        /// </summary>
        [Gca]
        public static string[] WithoutNulls(this string[] array)
        {
            List<string> lst = new List<string>();
            foreach (string? s in array)
            {
                if (s == null) continue;
                lst.Add(s);
            }
            return lst.ToArray();
        }

        /// <summary>
        /// A null value matches the first null element. Otherwise null elements are skipped, so the
        /// comparison call never receives a null entry. An empty array gives false.
        /// </summary>
        [Gca]
        public static bool ContainsIgnoreCase(this string[] values, string value)
        {
            foreach(string s in values)
            {
                if (s == null && value == null) return true;
                if (s == null) continue;
                if(qMW.QM4.EqualsOrdinalIgnoreCase(s, value))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// An empty array returns false rather than true, so only a non-empty array of zero bytes
        /// qualifies.
        /// </summary>
        [Gca]
        public static bool IsAllZeros(this byte[] data)
        {
            if (data.Length == 0) return false;
            for (int i = 0; i < data.Length; i++)
                if (data[i] != 0) return false;
            return true;
        }

        /// <summary>
        /// With trim, the trimmed text is what is kept: {" a ", " ", null} gives {"a"}. Without
        /// trim it gives {" a ", " "}, because whitespace-only strings have a non-zero length.
        /// </summary>
        [Gca]
        public static string[] WithoutEmpty(this string[] values, bool trim = false)
        {
            List<string> lst = new List<string>();
            foreach(var v in values)
            {
                if (v == null) continue;
                string s = v;
                if (trim)
                    s = s.Trim();
                if (s.Length > 0)
                    lst.Add(s);
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Null versions are skipped, and each remaining version is formatted in Raw mode before
        /// being passed with the separator to eyE.
        /// </summary>
        [Gca]
        public static string JoinVersionsRaw(this System.Version[] versions, string sep = ", ")
        {
            StringBuilder sb = new StringBuilder();            
            foreach (Version? v in versions)
            {
                if (v == null) continue;
                EVDADOR.StringBuilderExtensions.eyE(sb, sep, Qm6.nmY.ToStringBF(v, Zkw.BFVersionFormatEnum.Raw));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same loop as JoinVersionsRaw, but each version is formatted through Qm6.nmY.ymd instead.
        /// </summary>
        [Gca]
        public static string GBx(this System.Version[] versions, string sep = ", ")
        {
            StringBuilder sb = new StringBuilder();
            foreach(Version? v in versions)
            {
                if (v == null) continue;
                EVDADOR.StringBuilderExtensions.eyE(sb, sep, Qm6.nmY.ymd(v));
            }            
            return sb.ToString();
        }        
        
        /// <summary>
        /// A null array is treated as empty, and a null item returns the array without copying.
        /// Otherwise a new array one element longer is built, with the item last.
        /// </summary>
        [Gca]
        public static T[] AppendItem<T>(this T[] array, T item)
        {
            if (array == null) array = new T[0];
            if (item == null) return array;
            T[] ret = new T[array.Length + 1];
            array.CopyTo(ret, 0);
            ret[ret.Length - 1] = item;
            return ret;
        }

        /// <summary>
        /// Null inputs are treated as empty, so the result is always a new array of the combined
        /// length.
        /// </summary>
        [Gca]
        public static T[] ConcatArray<T>(this T[] first, T[] second)
        {
            if (first == null) first = new T[0];
            if (second == null) second = new T[0];
            T[] ret = new T[first.Length + second.Length];
            first.CopyTo(ret, 0);
            second.CopyTo(ret, first.Length);
            return ret;
        }

        /// <summary>
        /// Copies every element except the one at index, so {a,b,c} with index 1 gives {a,c}. Index
        /// must lie in the range 0 to Length minus 1, otherwise the write at j overruns the shorter
        /// result. An empty array fails when the result is allocated.
        /// </summary>
        [Gca]
        public static T[] PKI<T>(this T[] array, int index)
        {            
            T[] ret = new T[array.Length - 1];
            int j = 0;
            for (int i = 0; i < array.Length; i++)
                if(i != index)
                {
                    ret[j] = array[i];
                    j++;
                }
            return ret;
        }
        /// <summary>
        /// A null or empty values returns the same array instance. Otherwise values come first,
        /// followed by array.
        /// </summary>
        [Gca]
        public static T[] PrependRange<T>(this T[] array, T[] values)
        {
            if (values == null || values.Length == 0)
                return array;
            T[] ret = new T[array.Length + values.Length];
            Array.Copy(values, 0, ret, 0, values.Length);
            Array.Copy(array, 0, ret, values.Length, array.Length);
            return ret;
        }

        /// <summary>
        /// A null value matches a null element. Otherwise each non-null element's Equals decides,
        /// so the result depends on the element type's equality.
        /// </summary>
        [Gca]
        public static bool Contains<T>(this T[] array, T value)
        {
            foreach (T item in array)
                if (item == null && value == null)
                    return true;
                else if (item?.Equals(value) == true)
                    return true;
            return false;
        }

        /// <summary>
        /// Array.Copy throws if offset plus length runs past the end of the source.
        /// </summary>
        [Gca]
        public static T[] SubArray<T>(this T[] array, int offset, int length)
        {
            T[] ret = new T[length];
            Array.Copy(array, offset, ret, 0, length);
            return ret;
        }
        
        /// <summary>
        /// Only an empty array yields defaultValue, and a null array throws on Length.
        /// </summary>
        [Gca]
        public static T LastOr<T>(this T[] array, T defaultValue)
        {
            if (array.Length == 0)
                return defaultValue;
            return array[array.Length - 1];
        }
        
        /// <summary>
        /// Keeps the first occurrence of each value in its original order. Each element is checked
        /// with List.Contains, so the cost grows quadratically with the array's length.
        /// </summary>
        [Gca]
        public static T[] DistinctArray<T>(this T[] array) 
        {
            List<T> lst = new List<T>();
            foreach(T f in array)
            {
                if (lst.Contains(f))
                    continue;
                lst.Add(f);
            }
            return lst.ToArray();
        }
        
        /// <summary>
        /// Null elements are passed to eyE as empty strings rather than being skipped.
        /// </summary>
        [Gca]
        public static string JoinToString<T>(this T[] array, string sep = ", ")
        {
            StringBuilder sb = new StringBuilder();
            foreach (var v in array)            
                EVDADOR.StringBuilderExtensions.eyE(sb, sep, v?.ToString() ?? "");                            
            return sb.ToString();
        }
        
    }
}
