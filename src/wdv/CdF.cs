/*
 * Offers equality checks for string and uint lists, byte arrays, files, bitmaps and generic
 * values, each returning a bool instead of throwing. Each public method runs inside a try block
 * whose catch passes the exception to dITI.wITl.VITc and returns false. CompareBitmaps is the
 * exception: its catch falls back to CompareBitmapsFallback. CompareFiles and both bitmap paths
 * reduce their inputs to byte arrays and finish in CompareByteArrays; the bitmap paths compare
 * SHA-1 hashes of the serialised images. AreValuesEqual handles nulls, compares strings without
 * regard to case and converts enums to integers through AreValuesEqualLONG and
 * AreValuesEqualULONG, falling back to Equals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using bIcc;
using InH5;
using qMW;

// ReSharper disable PossibleInvalidOperationException
// ReSharper disable once NonReadonlyMemberInGetHashCode

namespace wdv
{
    /// <summary>
    /// Abstract with only static members, and the methods keep no state between calls.
    /// </summary>
    public abstract class CdF
    {
        #region Compare Functions

        // ---------------------------------------
        // Compare List<> (start) ----------------
        // ---------------------------------------
        #region Compare List<>

        // ---------------------------------------
        // Compare List<String> ------------------
        // ---------------------------------------
        public static bool CompareLists(List<string> list1, List<string> list2)
        {
            // Order-sensitive, with each pair compared by EqualsOrdinal. ["a","b"] against
            // ["b","a"] has equal counts but fails at index 0. A null list throws on Count, and
            // the catch turns that into false after logging.
            try
            {
                // NOTE: ORDER is important when comparing the items within the two lists

                // 1) QUICK CHECKS
                if (list1.Count != list2.Count) return false;

                // 2) AGGREGATE comparison
                for (var i = 0; i < list1.Count; i++)
                    if (!list1[i].EqualsOrdinal(list2[i]))
                        return false;

                // Also reached for two empty lists, which therefore compare equal.
                return true;
            }
            catch (Exception ex)
            {
                // Inform the user about the EXCEPTION -----------------------------------------------------
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-680101930 << 1 ^ -2136375264 ^ BnLs.inLf.pn4Q.bn42), InH5.AnHh.KnQX(855390465 ^ 841387321 ^ BnLs.inLf.pn4Q.FnWl), 30);

                // Each failure is reported through dITI.wITl.VITc with InfoUnlessExceptionThenFail
                // and L1_Important before this false; the trailing integer is different at each
                // call site in this class.
                return false;
            }
        }

        // ---------------------------------------
        // Compare List<uint> --------------------
        // ---------------------------------------
        public static bool CompareLists(List<uint> list1, List<uint> list2)
        {
            // Same shape as the string overload, with the uint values compared by ==. [1,2]
            // against [1,2,3] fails at the count check without entering the loop.
            try
            {
                // NOTE: ORDER is important when comparing the items within the two lists

                // 1) QUICK CHECKS
                if (list1.Count != list2.Count) return false;

                // 2) AGGREGATE comparison
                for (var i = 0; i < list1.Count; i++)
                    if (list1[i] != list2[i])
                        return false;

                return true;
            }
            catch (Exception ex)
            {
                // Inform the user about the EXCEPTION -----------------------------------------------------
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-966571984 ^ 1801845902 ^ BnLs.inLf.pn4Q.Wn4R), InH5.AnHh.KnQX(213156674 ^ 1110151458 ^ BnLs.inLf.pn4Q.Qn4F), 52);

                return false;
            }
        }

        #endregion
        // ---------------------------------------
        // Compare List<> (end) ------------------
        // ---------------------------------------

        // ---------------------------------------
        // Compare byte[] (start) ----------------
        // ---------------------------------------
        #region Compare byte[]

        public static bool CompareByteArrays(byte[] b1, byte[] b2)
        { 
            try
            {
                // Either argument being null gives false, so two null arrays are unequal here,
                // unlike AreValuesEqual, where two nulls are equal.
                if (b1 == null) return false;
                if (b2 == null) return false;
                if (b1.Length != b2.Length) return false;

                // Stops at the first differing byte; two empty arrays skip the loop and return
                // true.
                for (var i = 0; i < b1.Length; i++)
                    if (b1[i] != b2[i])
                        return false;

                return true;
            }
            catch (Exception ex)
            {
                // Inform the user about the EXCEPTION -----------------------------------------------------
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-70070245 ^ -589539549 ^ BnLs.inLf.pn4Q.bnLO), InH5.AnHh.KnQX(213156674 ^ 115150926 ^ BnLs.inLf.pn4Q.RnLG), 76);

                return false;
            }
        }
        #endregion
        // ---------------------------------------
        // Compare byte[] (end) ------------------
        // ---------------------------------------

        // ---------------------------------------
        // Compare File[] (start) ----------------
        // ---------------------------------------
        #region Compare File[]

        public static bool CompareFiles(string filename1, string filename2)
        { 
            try
            {
		        // Both names must pass lIcn.sIcU with false before anything is read, and their
		        // lIcn.YIcQ results must match, so a mismatch returns before ReadAllBytes runs.
		        if (!lIcn.sIcU(filename1, false)) return false;
                if (!lIcn.sIcU(filename2, false)) return false;
                if (lIcn.YIcQ(filename1) != lIcn.YIcQ(filename2)) return false;
                // Both files are read whole into memory and compared byte by byte; a read error
                // lands in the catch and gives false.
                return CompareByteArrays(File.ReadAllBytes(filename1), File.ReadAllBytes(filename2));
            }
            catch (Exception ex)
            {
                // Inform the user about the EXCEPTION -----------------------------------------------------
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1857822558 ^ -539167944 ^ BnLs.inLf.pn4Q.Qn4F), InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -680293638 ^ BnLs.inLf.pn4Q.RnLJ), 97);
                return false;
            }
        }

        #endregion
        // ---------------------------------------
        // Compare File[] (end) ------------------
        // ---------------------------------------

        // ---------------------------------------
        // Compare Bitmaps (start) ---------------
        // ---------------------------------------
        #region Compare Bitmaps

        public static bool CompareBitmaps(Bitmap bitmap1, Bitmap bitmap2)
        {
            try
            {
                // Null and size checks come first, so bitmaps of different sizes return false
                // without either one being serialised.
                if (bitmap1 == null) return false;
                if (bitmap2 == null) return false;
                if (bitmap1.Width != bitmap2.Width) return false;
                if (bitmap1.Height != bitmap2.Height) return false;

                // Bitmap to Byte[] conversion
                var converter = new ImageConverter();
                // ImageConverter serialises each bitmap to an encoded byte array, so the result
                // compares those encoded bytes, not decoded pixels.
                var bitmapArray1 = converter.ConvertTo(bitmap1, typeof(byte[])) as byte[];
                var bitmapArray2 = converter.ConvertTo(bitmap2, typeof(byte[])) as byte[];

                // A null from the as-cast counts as unequal at once and does not trigger the
                // fallback; only an exception does.
                if (bitmapArray1 == null) return false;
                if (bitmapArray2 == null) return false;
                if (bitmapArray1.Length != bitmapArray2.Length) return false;

                // The lengths already match here. Each array is hashed with SHA-1 into a 20-byte
                // digest, and the two digests go to CompareByteArrays.
                using (var sha1 = SHA1.Create())
                    return CompareByteArrays(sha1.ComputeHash(bitmapArray1), sha1.ComputeHash(bitmapArray2));
            }
            catch (Exception ex)
            {
                // Inform the user about the EXCEPTION -----------------------------------------------------
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-276942087 ^ -2091548504 ^ BnLs.inLf.pn4Q.Pn4q), InH5.AnHh.KnQX(-653108458 ^ -31662662 ^ BnLs.inLf.pn4Q.bnLO), 124);

                // Any exception above is logged, and the comparison is tried again by encoding
                // both bitmaps as PNG instead of through ImageConverter.
                return CompareBitmapsFallback(bitmap1, bitmap2);
            }
        }

        private static bool CompareBitmapsFallback(Bitmap bitmap1, Bitmap bitmap2)
        {
            try
            {
                if (bitmap1 == null) return false;
                if (bitmap2 == null) return false;
                if (bitmap1.Width != bitmap2.Width) return false;
                if (bitmap1.Height != bitmap2.Height) return false;

                // Each bitmap is saved as PNG into its own MemoryStream. ToArray then copies the
                // whole stream content for hashing, whatever the stream position.
                using (var ms1 = new MemoryStream())
                using (var ms2 = new MemoryStream())
                {
                    // Bitmap to Byte[] conversion
                    bitmap1.Save(ms1, System.Drawing.Imaging.ImageFormat.Png);
                    bitmap2.Save(ms2, System.Drawing.Imaging.ImageFormat.Png);

                    using (var sha1 = SHA1.Create()) 
                            return CompareByteArrays(sha1.ComputeHash(ms1.ToArray()), sha1.ComputeHash(ms2.ToArray()));
                }
            }
            catch (Exception ex)
            {
                // Inform the user about the EXCEPTION -----------------------------------------------------
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(545061979 ^ 1609565675 ^ BnLs.inLf.pn4Q.UnLk), InH5.AnHh.KnQX(~-966571984 ^ 871703747 ^ BnLs.inLf.pn4Q.RnLG), 154);
                // There is no further fallback: a failure while saving or hashing is logged and
                // the bitmaps count as different.
                return false;
            }
        }

        #endregion
        // ---------------------------------------
        // Compare Bitmaps (end) -----------------
        // ---------------------------------------

        // ---------------------------------------
        // Compare Generic<T> (generics) (start) -------------------
        // ---------------------------------------
        #region Compare Generic<T>

        // ---------------------------------------
        // Helper method
        // Compare Or Equals ---------------------
        // ---------------------------------------
        public static bool AreValuesEqual<T>(T value1, T value2)
        {
            // The checks run in a fixed order: nulls, string, enums as long, enums as ulong, then
            // Equals; the first one that applies decides. With T string, "Abc" and "aBC" compare
            // equal. With T object, boxed int 5 and boxed long 5 are not enums, so they reach
            // Equals, which returns false because the boxed types differ.
            try
            {
                // ReSharper disable ExpressionIsAlwaysNull
                if (value1 == null && value2 == null)
                    return true;
                // For a non-nullable value type T, comparing with null is false, so value types
                // pass straight through both null checks. Two null references, or two Nullable<T>
                // values without a value, return true in the check above.
                if (value1 == null || value2 == null)
                    return false;
                // ReSharper restore ExpressionIsAlwaysNull
                if (typeof(T) == typeof(string))
                {
                    // FORCE Case-INSENSITIVE comparison for string type
                    return value1.ToString()?.EqualsOrdinalIgnoreCase(value2.ToString() ?? "") ?? false;
                }

                // Compare two SIGNED types
                if (AreValuesEqualLONG(value1, out var long1) &&
                    AreValuesEqualLONG(value2, out var long2))
                    return long1 == long2;

                // Compare two UNSIGNED types
                if (AreValuesEqualULONG(value1, out var ulong1) &&
                    AreValuesEqualULONG(value2, out var ulong2))
                    return ulong1 == ulong2;

                // This is what you are born to do (EQUALITY of VALUES)
                return value1.Equals(value2);
            }
            catch (Exception ex)
            {
                // Inform the user about the EXCEPTION -----------------------------------------------------
                // ReSharper disable once RedundantStringFormatCall
                dITI.wITl.VITc(string.Format(InH5.AnHh.KnQX(~-342380375 ^ -925937868 ^ BnLs.inLf.pn4Q.anLK) + InH5.AnHh.KnQX(~-630252329 ^ 614056275 ^ BnLs.inLf.pn4Q.zn4m) + InH5.AnHh.KnQX(315147201 >> 2 ^ 706270253 ^ BnLs.inLf.pn4Q.UnLk) + InH5.AnHh.KnQX(~-1834480257 >> 2 ^ -1739037265 ^ BnLs.inLf.pn4Q.XnLw)), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-136196545 ^ -2051741093 ^ BnLs.inLf.pn4Q.hnWd), InH5.AnHh.KnQX(-831286611 ^ -2026789074 ^ BnLs.inLf.pn4Q.bnLO), 188);
                // An exception from ToString, the conversions or Equals is logged with a message
                // joined from several KnQX texts, and the values are treated as unequal.
                return false;
            }
        }

        // ---------------------------------------
        // COMPARE these enums Asap (ENUM TRICK) 
        // ---------------------------------------
        private static bool AreValuesEqualLONG(object enumInput, out long valueReal)
        {
            try
            {
                IConvertible convertValue;

                // Only enum inputs are converted. Null, plain numbers and other types leave
                // valueReal at 0 and return false, so AreValuesEqual goes on to its next check.
                if (enumInput != null && enumInput.GetType().IsEnum)
                {
                    // Convert this enum to a value
                    convertValue = enumInput as IConvertible;
                    if (convertValue != null)
                    {
                        // Pass out the VALUE
                        valueReal = convertValue.ToInt64(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);

                        // Example: with T as object, two different enum types that both hold 1
                        // both convert to 1 here, so AreValuesEqual reports them equal although
                        // Equals would not.
                        return true;
                    }
                }

                valueReal = 0;
                return false;
            }
            catch (Exception ex)
            {
                // Inform the user about the EXCEPTION -----------------------------------------------------
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1481407671 ^ 636612956 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -910244530 ^ BnLs.inLf.pn4Q.hnWd), 208);
                // An enum whose ulong value exceeds long.MaxValue, such as 18446744073709551615,
                // makes ToInt64 throw OverflowException. It is logged here, and false sends
                // AreValuesEqual on to AreValuesEqualULONG.
                valueReal = 0;
                return false;
            }
        }

        private static bool AreValuesEqualULONG(object enumInput, out ulong valueReal)
        {
            try
            {
                IConvertible convertValue;

                // For enums this runs only after the signed conversion failed for one of the two
                // values, so it handles the large unsigned values that ToInt64 rejects.
                if (enumInput != null && enumInput.GetType().IsEnum)
                {
                    // Convert this enum to a value
                    convertValue = enumInput as IConvertible;
                    if (convertValue != null)
                    {
                        // Pass out the VALUE
                        valueReal =
                            convertValue.ToUInt64(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);

                        return true;
                    }
                }

                valueReal = 0;
                return false;
            }
            catch (Exception ex)
            {
                // Inform the user about the EXCEPTION -----------------------------------------------------
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1115737270 ^ 46380237 ^ BnLs.inLf.pn4Q.Wn49), InH5.AnHh.KnQX(unchecked(-(662641110 - 1611990537)) ^ 2079933751 ^ BnLs.inLf.pn4Q.Xn4b), 230);
                // A negative enum value makes ToUInt64 throw, so it is logged and false lets
                // AreValuesEqual fall through to Equals.
                valueReal = 0;
                return false;
            }
        }
        #endregion
        // ---------------------------------------
        // Compare Generic<T> (generics) ---------
        // ---------------------------------------
        #endregion // COMPARE functions!
    } // cls
}
