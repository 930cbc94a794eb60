/*
 * Reads, writes and tests a window's standard and extended style bit masks through the native
 * window-long wrappers, and turns a style value into a readable list of flag names. Setters write
 * a whole mask, replacing the previous one, and can then ask for the frame to be redrawn; getters
 * read the same slot back and cast it to the matching enum. The Has overloads either fetch the
 * current mask or compare two given masks, and both families use the same all-bits test. The debug
 * helpers parse a text style as hex or decimal. They then match it against the general enum and,
 * for some window classes, a class-specific enum, and report the names found and any bits that no
 * name covers. Failures in the debug helpers are logged and returned as a message string instead
 * of being thrown.
 */
using ElvoRio;
using System;
using System.Collections.Generic;
using System.Text;

namespace GarneNix.ExtensionMethods
{
    public abstract class ExtensionMethods_WindowStyle
    {
        /// <summary>
        /// Set the passed-in style on the passed-in window.
        /// Always returns true.
        /// bool forceFrameRefresh: Forces the window to redraw the frame, the non-client area (caption and borders).
        /// </summary>
        public static bool SetWindowStyle(
            IntPtr windowHandle, 
            BFPublicEnums.BFWindowStyle style, 
            bool forceFrameRefresh = false)
        {
            // The whole mask at index -16 is replaced, not merged, so to add one flag, combine it
            // with the result of GetWindowStyle first; GetWindowStyle reads the same index back.
            BFNativeMethods.SetWindowLongWrapperUNSIGNED(
                windowHandle, 
                -16, 
                (uint)style);

            // The frame refresh call runs only when asked for; otherwise only the stored mask
            // changes here.
            if (forceFrameRefresh)
            {
                HIo5.gIoh.fIGa(
                    windowHandle,
                    InH5.AnHh.KnQX(-499308115 ^ -397256663 ^ BnLs.inLf.pn4Q.RnLG),
                    false
                    );
            }
            // The result does not report whether the native write succeeded; every path that
            // returns gives true.
            return true;
        }

        public static BFPublicEnums.BFWindowStyle GetWindowStyle(
            IntPtr windowHandle)
        {
            // The cast to uint keeps the low 32 bits of the wrapper's result before it becomes the
            // enum.
            return (BFPublicEnums.BFWindowStyle)(uint)BFNativeMethods.GetWindowLongWrapper(windowHandle, -16);
        }

        public static bool HasWindowStyle(
            IntPtr windowHandle,
            BFPublicEnums.BFWindowStyle style)
        {
            // Reads the live mask once and delegates, so the answer reflects the window only at
            // the moment of the call.
            return HasWindowStyle(GetWindowStyle(windowHandle), style);
        }

        public static bool HasWindowStyle(
            BFPublicEnums.BFWindowStyle a,
            BFPublicEnums.BFWindowStyle b)
        {
            return IsStyleSet(a, b);
        }

        private static bool IsStyleSet(
            BFPublicEnums.BFWindowStyle a,
            BFPublicEnums.BFWindowStyle b)
        {
            // True only when every bit of b is present in a, not just any of them: with a = 0x3, b
            // = 0x1 gives true, b = 0x5 gives false because bit 0x4 is missing, and b = 0 is
            // always true.
            return (a & b) == b;
        }

        public static bool SetWindowStyleEx(
            IntPtr windowHandle,
            BFPublicEnums.BFWindowStyleEx styleEx,
            bool forceFrameRefresh = false)
        {
            // Same replace-not-merge behavior as SetWindowStyle, but on index -20, the slot that
            // GetWindowStyleEx reads.
            BFNativeMethods.SetWindowLongWrapperUNSIGNED(windowHandle, -20, (uint)styleEx);

            if (forceFrameRefresh)
            {
                HIo5.gIoh.fIGa(
                    windowHandle,
                    InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1471809992 ^ BnLs.inLf.pn4Q.sn4E),
                    false
                    );
            }
            return true;
        }

        public static BFPublicEnums.BFWindowStyleEx GetWindowStyleEx(
            IntPtr windowHandle)
        {
            return (BFPublicEnums.BFWindowStyleEx)(uint)BFNativeMethods.GetWindowLongWrapper(windowHandle, -20);
        }

        public static bool HasWindowStyleEx(
            IntPtr windowHandle,
            BFPublicEnums.BFWindowStyleEx style)
        {
            // Both extended overloads use the same all-bits test as the standard ones, so a zero
            // flag also reports true here.
            return IsStyleExSet(GetWindowStyleEx(windowHandle), style);
        }
        public static bool HasWindowStyleEx(
            BFPublicEnums.BFWindowStyleEx a,
            BFPublicEnums.BFWindowStyleEx b)
        {
            return IsStyleExSet(a, b);
        }

        private static bool IsStyleExSet(
            BFPublicEnums.BFWindowStyleEx a,
            BFPublicEnums.BFWindowStyleEx b)
        {
            return (a & b) == b;
        }

        public static string GetStyleDebugInfo(
            bool singleLine, 
            bool checkEx, 
            string style, 
            string windowClass)
        {
            try
            {
                // Trimming first tolerates surrounding whitespace; a null style throws here and
                // ends in the catch block below.
                style = style.Trim();
                // Input with the given prefix is parsed as base 16 and anything else as base 10,
                // so a hex value without the prefix, such as "1A", fails the decimal parse and
                // reaches the catch block.
                if (qMW.QM4.StartsWithOrdinalIgnoreCase(style, new string[] { InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 420368128 ^ BnLs.inLf.pn4Q.Bn4X) }))
                {
                    // Parsing to long means a hex value such as 80000000 stays positive
                    // (2147483648) instead of wrapping.
                    return GetStyleDebugInfo(singleLine, checkEx, Convert.ToInt64(style, 16), windowClass);
                }
                return GetStyleDebugInfo(singleLine, checkEx, Convert.ToInt64(style, 10), windowClass);
            }
            catch (Exception Ex)
            {
                // Parse errors are logged here, and the method returns a message built from the
                // exception text instead of throwing, so callers always get a string back.
                dITI.wITl.VITc("", Ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1988732321 << 6 ^ -2057237472 ^ BnLs.inLf.pn4Q.bnLO), InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -864664304 ^ BnLs.inLf.pn4Q.Wn4R));
                return InH5.AnHh.KnQX(~-966571984 ^ 1457858661 ^ BnLs.inLf.pn4Q.anLK)
                    + Melvorix.ExceptionHelper.Es9(Ex, false, true, true, 0);
            }

        }
        public static string GetStyleDebugInfo(
            bool singleLine,
            bool checkEx,
            long style, 
            string windowClass)
        {
            try
            {
                List<string> l = new List<string>();
                // Collects the OR of every matched flag, which is later compared with the input to
                // spot bits that no enum member names.
                long allStyles = 0;

                // checkEx chooses between the extended family and the standard family; each call
                // examines only one family.
                if (checkEx)
                {
                    foreach (BFPublicEnums.BFWindowStyleEx? wsEx in Enum.GetValues(typeof(BFPublicEnums.BFWindowStyleEx)))
                    {
                        if (wsEx != null)
                        {
                            // Enum members whose value is zero always pass the all-bits test, so
                            // their names are listed for any style.
                            AddIfStyleSet(l, style, (uint)wsEx, wsEx.ToString(), ref allStyles);
                        }
                    }

                    // windowClass is compared on every call in both branches, so a null
                    // windowClass throws and the call returns the error string from the catch
                    // block.
                    if (windowClass.Equals(InH5.AnHh.KnQX(282449369 ^ 1224136130 ^ BnLs.inLf.pn4Q.Xn4b), StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (BFPublicEnums.BFWindowStyleListViewEx? ws in Enum.GetValues(typeof(BFPublicEnums.BFWindowStyleListViewEx)))
                        {
                            if (ws != null)
                            {
                                AddIfStyleSet(l, style, (uint)ws, ws.ToString(), ref allStyles);
                            }
                        }
                    }
                }
                else
                {
                    // The general standard enum is always checked; the class-specific enums below
                    // add further names only when windowClass matches, ignoring case.
                    foreach (BFPublicEnums.BFWindowStyle? ws in Enum.GetValues(typeof(BFPublicEnums.BFWindowStyle)))
                    {
                        if (ws != null)
                        {
                            AddIfStyleSet(l, style, (uint)ws, ws.ToString(), ref allStyles);
                        }
                    }

                    // The class checks are independent ifs, so each one that matches adds its
                    // names; a class that matches none adds nothing beyond the general flags.
                    if (windowClass.Equals(InH5.AnHh.KnQX(-683474306 ^ -227365283 ^ BnLs.inLf.pn4Q.YnLz), StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (BFPublicEnums.BFWindowStyleListView? ws in Enum.GetValues(typeof(BFPublicEnums.BFWindowStyleListView)))
                        {
                            if (ws != null)
                            {
                                AddIfStyleSet(l, style, (uint)ws, ws.ToString(), ref allStyles);
                            }
                        }
                    }
                    if (windowClass.Equals(InH5.AnHh.KnQX(-539085880 ^ -1526969497 ^ BnLs.inLf.pn4Q.rnWv), StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (BFPublicEnums.BFWindowStyleToolTips? ws in Enum.GetValues(typeof(BFPublicEnums.BFWindowStyleToolTips)))
                        {
                            if (ws != null)
                            {
                                AddIfStyleSet(l, style, (uint)ws, ws.ToString(), ref allStyles);
                            }
                        }
                    }
                    if (windowClass.Equals(InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -1796825963 ^ BnLs.inLf.pn4Q.RnLG), StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (BFPublicEnums.BFWindowStyleButton? ws in Enum.GetValues(typeof(BFPublicEnums.BFWindowStyleButton)))
                        {
                            if (ws != null)
                            {
                                AddIfStyleSet(l, style, (uint)ws, ws.ToString(), ref allStyles);
                            }
                        }
                    }
                }

                // Sorted with the default string comparer, so the order of names does not follow
                // enum declaration order.
                l.Sort();
                StringBuilder stringBuilder = new StringBuilder();
                if (singleLine)
                {
                    foreach (string s in l)
                    {
                        // The separator goes only between names and never before the first,
                        // because it is added only when the builder already holds text.
                        if (stringBuilder.Length > 0)
                        {
                            stringBuilder.Append(InH5.AnHh.KnQX(-335452966 ^ -1126955265 ^ BnLs.inLf.pn4Q.UnWX));
                        }
                        stringBuilder.Append(s);
                    }
                    // After the names comes a summary with the input style and the OR of the
                    // matched flags, each formatted with its own format string.
                    stringBuilder.Append(InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1202528946 ^ BnLs.inLf.pn4Q.Rn47) + style.ToString(InH5.AnHh.KnQX(-276942087 ^ -1720063027 ^ BnLs.inLf.pn4Q.KnWT)) + InH5.AnHh.KnQX(-(1954357114) ^ -41529755 ^ BnLs.inLf.pn4Q.Rn47) + allStyles.ToString(InH5.AnHh.KnQX(1901625209 >> 3 ^ 658103472 ^ BnLs.inLf.pn4Q.jn4w)) + InH5.AnHh.KnQX(-(-59060572) ^ 2024045043 ^ BnLs.inLf.pn4Q.rnWv));
                    // A mismatch means the style has bits that no checked enum member covers: for
                    // style 0x10000003 where only 0x1 and 0x2 are named, allStyles is 0x3 and the
                    // extra text is appended.
                    if (allStyles != style)
                    {
                        stringBuilder.Append(InH5.AnHh.KnQX(1647785640 << 5 ^ 1269450790 ^ BnLs.inLf.pn4Q.Nn4J));
                    }
                }
                else
                {
                    // Multi-line mode puts each name on its own line, then an empty line, then the
                    // same summary and mismatch note as the single-line form.
                    foreach (string s in l)
                    {
                        stringBuilder.AppendLine(s);
                    }
                    stringBuilder.AppendLine();
                    stringBuilder.AppendLine(InH5.AnHh.KnQX(-645596526 ^ -725063702 ^ BnLs.inLf.pn4Q.Nn4J) + style.ToString(InH5.AnHh.KnQX(-1187095866 ^ -1892544378 ^ BnLs.inLf.pn4Q.znWL)) + InH5.AnHh.KnQX(2072922194 ^ 237185493 ^ BnLs.inLf.pn4Q.RnLJ) + allStyles.ToString(InH5.AnHh.KnQX(-1857822558 ^ -415180473 ^ BnLs.inLf.pn4Q.Rn47)) + InH5.AnHh.KnQX(1249952090 ^ 1573774615 ^ BnLs.inLf.pn4Q.fn4x));
                    if (allStyles != style)
                    {
                        stringBuilder.AppendLine(InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -619776382 ^ BnLs.inLf.pn4Q.Wn4R));
                    }
                }

                return EVDADOR.StringBuilderExtensions.MZe(stringBuilder);
            }
            catch (Exception Ex)
            {
                // Formatting errors are logged and returned as a message string, as in the text
                // overload.
                dITI.wITl.VITc("", Ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-476038363 ^ -540111049 ^ BnLs.inLf.pn4Q.SnW4), InH5.AnHh.KnQX(545061979 ^ 991792404 ^ BnLs.inLf.pn4Q.qnWE));
                return InH5.AnHh.KnQX(-745913582 ^ -456000104 ^ BnLs.inLf.pn4Q.InWD)
                    + Melvorix.ExceptionHelper.Es9(Ex, false, true, true, 0);
            }
        }
        private static void AddIfStyleSet(List<string> list, long style, uint value, string testName, ref long allStyles)
        {
            // A null name skips the flag entirely, so its bits are neither listed nor added to
            // allStyles.
            if (testName == null)
            {
                return;
            }
            // The uint flag is widened to long with zero fill, so a flag with bit 31 set matches a
            // style of 2147483648 or higher only when that bit is set.
            if ((style & (long)value) == (long)value)
            {
                // allStyles grows only from matched flags, so it never holds a bit that is absent
                // from style.
                allStyles |= value;
                list.Add(testName);
            }
        }
    }
}
