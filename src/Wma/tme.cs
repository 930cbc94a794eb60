/*
 * Turns values into display text for logs and the UI. It covers numbers with a chosen group
 * separator, colours, handles, sizes, points, rectangles, fonts, controls, relative times, counted
 * nouns, version numbers, JSON and XML. Nm8 is the general entry point: it matches an object's
 * runtime type and hands it to the matching formatter, and anything unmatched goes to a shared
 * fallback. Several formatters catch their own exceptions and return "Exception: " plus a
 * description, so one bad value cannot break the surrounding log line. The version, JSON and XML
 * formatters log failures and return empty or unchanged text instead. zkL and Lk4 measure a span
 * from the current time and pass it to AkW, which builds its text through AppendUnit and EkA.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ElvoRio;
using BFClientTools.BFNativeStructs;
using static ElvoRio.BFNativeStructs;
using BFClientTools.BFPublicEnums;
using zcq;

namespace Wma
{
    public static partial class tme
    {

        /// <summary>
        /// Group-separator choices; pmq turns each one into a NumberFormatInfo for the numeric
        /// formatters.
        /// </summary>
        public enum KEy3
        {
            Commas,
            Periods,
            Spaces,
            Nothing
        }

        /// <summary>
        /// Builds a new NumberFormatInfo with the chosen group separator. For Periods the decimal
        /// separator becomes ",", so 1234.5 reads as 1.234,5 and the two separators never clash.
        /// For Spaces the decimal separator is set to ".", giving 1 234.5. Commas and Nothing keep
        /// the decimal separator a new NumberFormatInfo starts with.
        /// </summary>
        [Gca]
        public static NumberFormatInfo pmq(this KEy3 a)
        {
            NumberFormatInfo numberFormatInfo;
            string separator;

            switch (a)
            {
                case KEy3.Commas:
                    separator = ",";
                    break;
                case KEy3.Periods:
                    separator = ".";
                    break;
                case KEy3.Spaces:
                    separator = " ";
                    break;
                case KEy3.Nothing:
                    separator = "";
                    break;
                default:
                    // Reached only for a value outside the four named members, such as an integer
                    // cast to KEy3.
                    throw new Exception("Enum value not yet programmed: " + a.ToString());
            }

            numberFormatInfo = new NumberFormatInfo() { NumberGroupSeparator = separator };
            // The ordinal, case-insensitive comparison matches single punctuation or space
            // characters exactly, so case has no effect here.
            if (qMW.QM4.EqualsOrdinalIgnoreCase(separator, " "))
            {
                numberFormatInfo.NumberDecimalSeparator = ".";
            }
            else if (qMW.QM4.EqualsOrdinalIgnoreCase(separator, "."))
            {
                numberFormatInfo.NumberDecimalSeparator = ",";
            }

            return numberFormatInfo;
        }

        /// <summary>
        /// Formats an int with the separator from pmq, passing an empty suffix and true to the
        /// shared int formatter.
        /// </summary>
        [Gca]
        public static string QmV(this KEy3 a, int b)
        {
            return o5T.t5X.Q5S(b, "", true, a.pmq());
        }

        /// <summary>
        /// Formats a decimal with the separator from pmq, forwarding the fixed arguments shown to
        /// the shared decimal formatter.
        /// </summary>
        [Gca]
        public static string Qmt(this KEy3 a, decimal b)
        {
            return wOB.SOs.eOO(b, 5, "", false, true, a.pmq());
        }

        /// <summary>
        /// Picks a formatter by runtime type, and the first matching case wins. b and c are
        /// forwarded only to the numeric formatters; the struct and object formatters ignore them
        /// and use their own fixed layouts. Types with no case, such as RectangleF, Font or
        /// System.Windows.Point, go to the fallback even though this class has dedicated formatters
        /// for them.
        /// </summary>
        [Gca]
        public static string Nm8(
          object a,
          bool b = true,
          NumberFormatInfo? c = null)
        {

            switch (a)
            {
                // Type patterns never match null, so without this case a null would reach the
                // fallback formatter.
                case null:
                    return "null";
                case bool flag:
                    return mmo(flag);
                case int intValue:
                    return o5T.t5X.Q5S(intValue, "", b, c);
                case uint uintValue:
                    return vyB.xys.zyO(uintValue, "", b, c);
                case long longValue:
                    return G3e.r3p.O3q(longValue, "", b, c);
                case ulong ulongValue:
                    return tym.oyy.iy1(ulongValue, "", b, c);
                case float floatValue:
                    return Whe.dhp.lhq(floatValue, 10, "", false, b, c);
                case double doubleValue:
                    return qh9.ghA.FhN(doubleValue, 10, "", false, b, c);
                case Decimal decimalValue:
                    return wOB.SOs.eOO(decimalValue, 5, "", false, b, c);
                case Color color:
                    return ymz(color);
                case IntPtr pointer:
                    return Skl(pointer);
                case Size size:
                    return JkE(size);
                case SizeF sizeF:
                    return mkn(sizeF);
                case BFSize bfSize:
                    return Mkc(bfSize);
                case BFSizeD bfSizeD:
                    return XkY(bfSizeD);
                case Point point:
                    return rkd(point);
                case POINT nativePoint:
                    return OkX(nativePoint);
                case Rectangle rectangle:
                    return vkT(rectangle);
                case Image image:
                    return EkS(image);
                case Padding padding:
                    return wkj(padding);
                // The monitor case delegates to XmG, which also guards against null.
                case hIgO.fIgK monitor:
                    return XmG(monitor);
                default:
                    // Fallback for every type not matched above.
                    return G9H.L9r.t9D(a);
            }
        }

        /// <summary>
        /// Null becomes the literal text "null"; an empty string stays empty, so the two remain
        /// distinguishable in logs.
        /// </summary>
        [Gca]
        public static string jmx(string value)
        {
            return value ?? "null";
        }

        [Gca]
        public static string mmo(bool a)
        {
            return GarneNix.Booleans.BoolExtensions.eKQ(a);
        }

        /// <summary>
        /// Null-safe ToString. There is no try/catch, so an exception thrown by the object's
        /// ToString reaches the caller.
        /// </summary>
        [Gca]
        public static string XmG(hIgO.fIgK monitor)
        {
            return monitor != null ? monitor.ToString() : "null";
        }

        /// <summary>
        /// Same null-safe ToString pattern as XmG, for forms; exceptions are not caught.
        /// </summary>
        [Gca]
        public static string smP(ValtaRel.ThemedForm form)
        {
            return form != null ? form.ToString() : "null";
        }

        /// <summary>
        /// Same null-safe ToString pattern, for native windows.
        /// </summary>
        [Gca]
        public static string Imb(GarneNix.NativeWindows.NativeWindowBase window)
        {
            return window != null ? window.ToString() : "null";
        }

        /// <summary>
        /// Writes alpha first, then red, green and blue, each formatted by zKD.SKu.LKC, in the
        /// layout "A: …, R: …, G: …, B: …".
        /// </summary>
        [Gca]
        public static string ymz(Color a)
        {
            return new StringBuilder()
              .Append("A: ")
              .Append(zKD.SKu.LKC(a.A, null))
              .Append(", R: ")
              .Append(zKD.SKu.LKC(a.R, null))
              .Append(", G: ")
              .Append(zKD.SKu.LKC(a.G, null))
              .Append(", B: ")
              .Append(zKD.SKu.LKC(a.B, null))
              .ToString();
        }

        /// <summary>
        /// Zero becomes "0". Any other handle is written as uppercase hex with at least 12 digits
        /// in invariant culture, so 0x1A2B becomes "0x000000001A2B". The 12 is only a minimum: a
        /// value whose hex form is longer, such as a negative handle in its 16-digit two's
        /// complement form, prints in full.
        /// </summary>
        [Gca]
        public static string Skl(IntPtr a)
        {
            return a == IntPtr.Zero ? "0" : "0x" + a.ToInt64().ToString("X12", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Unsigned counterpart of Skl with the same zero rule and 12-digit minimum.
        /// </summary>
        [Gca]
        public static string dkI(UIntPtr a)
        {
            return a == UIntPtr.Zero ? "0" : "0x" + a.ToUInt64().ToString("X12", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fields are written in the order Left, Right, Top, Bottom, which differs from the Left,
        /// Top, Right, Bottom order used elsewhere.
        /// </summary>
        [Gca]
        public static string wkj(Padding a)
        {
            return new StringBuilder()
              .Append("Left: ")
              .Append(o5T.t5X.e52(a.Left, null))
              .Append(", Right: ")
              .Append(o5T.t5X.e52(a.Right, null))
              .Append(", Top: ")
              .Append(o5T.t5X.e52(a.Top, null))
              .Append(", Bottom: ")
              .Append(o5T.t5X.e52(a.Bottom, null))
              .ToString();
        }

        /// <summary>
        /// Renders a size as "width x height", using the shared int formatter for each side.
        /// </summary>
        [Gca]
        public static string JkE(Size a)
        {
            return o5T.t5X.e52(a.Width, null) +
              " x " +
              o5T.t5X.e52(a.Height, null);
        }

        /// <summary>
        /// Float counterpart of JkE, formatting each side with Whe.dhp.Uha.
        /// </summary>
        [Gca]
        public static string mkn(SizeF a)
        {
            return Whe.dhp.Uha(a.Width, null) +
              " x " +
              Whe.dhp.Uha(a.Height, null);
        }

        /// <summary>
        /// Relies on BFSize's own width and height string properties rather than formatting the
        /// numbers here.
        /// </summary>
        [Gca]
        public static string Mkc(BFSize a)
        {
            return a.WidthString +
              " x " +
              a.HeightString;
        }

        /// <summary>
        /// Formats each side of a BFSizeD with wOB.SOs.dOK.
        /// </summary>
        [Gca]
        public static string XkY(BFSizeD a)
        {
            return wOB.SOs.dOK(a.Width, null) +
              " x " +
              wOB.SOs.dOK(a.Height, null);
        }

        /// <summary>
        /// Takes the WPF point type. Nm8's Point case matches only System.Drawing.Point, so this
        /// overload must be called directly.
        /// </summary>
        [Gca]
        public static string sk6(System.Windows.Point a)
        {
            return qh9.ghA.dhR(a.X, null) +
              ", " +
              qh9.ghA.dhR(a.Y, null);
        }

        /// <summary>
        /// Unlabelled "x, y", unlike the labelled rectangle formats.
        /// </summary>
        [Gca]
        public static string rkd(Point a)
        {
            return o5T.t5X.e52(a.X, null) +
              ", " +
              o5T.t5X.e52(a.Y, null);
        }

        /// <summary>
        /// Native POINT rendered in the same "x, y" shape as rkd, so both point kinds read alike in
        /// logs.
        /// </summary>
        [Gca]
        public static string OkX(POINT a)
        {
            return o5T.t5X.e52(a.X, null) +
              ", " +
              o5T.t5X.e52(a.Y, null);
        }

        /// <summary>
        /// Labels origin and extent as X, Y, Width, Height.
        /// </summary>
        [Gca]
        public static string vkT(Rectangle a)
        {
            return "X: " +
              o5T.t5X.e52(a.X, null) +
              ", Y: " +
              o5T.t5X.e52(a.Y, null) +
              ", Width: " +
              o5T.t5X.e52(a.Width, null) +
              ", Height: " +
              o5T.t5X.e52(a.Height, null);
        }

        /// <summary>
        /// Float counterpart of vkT. Nm8 has no case for RectangleF, so it is only reached by a
        /// direct call.
        /// </summary>
        [Gca]
        public static string Ok2(RectangleF a)
        {
            return "X: " +
              Whe.dhp.Uha(a.X, null) +
              ", Y: " +
              Whe.dhp.Uha(a.Y, null) +
              ", Width: " +
              Whe.dhp.Uha(a.Width, null) +
              ", Height: " +
              Whe.dhp.Uha(a.Height, null);
        }

        /// <summary>
        /// Uses the RECT's Width and Height properties rather than its right and bottom edges, so
        /// the text matches vkT's extent-based form.
        /// </summary>
        [Gca]
        public static string dkU(RECT a)
        {
            return "Left: " +
              o5T.t5X.e52(a.Left, null) +
              ", Top: " +
              o5T.t5X.e52(a.Top, null) +
              ", Width: " +
              o5T.t5X.e52(a.Width, null) +
              ", Height: " +
              o5T.t5X.e52(a.Height, null);
        }

        /// <summary>
        /// Reading Size inside the try means an image whose Size getter throws still produces text.
        /// The exception becomes "Exception: …" rather than escaping into the caller's log
        /// statement.
        /// </summary>
        [Gca]
        public static string EkS(Image image)
        {
            string result;
            try
            {
                result = image != null ? JkE(image.Size) : "null";
            }
            catch (Exception ex)
            {
                result = "Exception: " + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
            }
            return result;
        }

        /// <summary>
        /// Lists family, point size, pixel size, unit, GDI charset and vertical flag. If any getter
        /// throws, the whole result becomes the exception text instead of a partial description.
        /// </summary>
        [Gca]
        public static string zkg(Font font)
        {
            string result;
            try
            {
                result = font != null
                  ? new StringBuilder()
                    .Append("FontFamily: ")
                    .Append(font.FontFamily.Name)
                    .Append(", Size: ")
                    .Append(Whe.dhp.Uha(font.Size, null))
                    .Append(", SizeInPixels: ")
                    .Append(wOB.SOs.dOK(WmB.zms.GetFontSizePixelsAsDecimal(font), null))
                    .Append(", Unit: ")
                    .Append(font.Unit.ToString())
                    .Append(", CharSet: ")
                    .Append(zKD.SKu.LKC(font.GdiCharSet, null))
                    .Append(", VerticalFont: ")
                    .Append(font.GdiVerticalFont.ToString())
                    .ToString()
                  : "null";
            }
            catch (Exception ex)
            {
                result = "Exception: " + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
            }
            return result;
        }

        /// <summary>
        /// Guarded Type.ToString; null becomes "null" and an exception becomes its description.
        /// </summary>
        [Gca]
        public static string QkF(Type type)
        {
            string result;
            try
            {
                result = type != null ? type.ToString() : "null";
            }
            catch (Exception ex)
            {
                result = "Exception: " + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
            }
            return result;
        }

        /// <summary>
        /// Guarded ToString for an interval value, with the same null and exception handling as
        /// QkF.
        /// </summary>
        [Gca]
        public static string pkv(FS5.cSh interval)
        {
            string result;
            try
            {
                result = interval != null ? interval.ToString() : "null";
            }
            catch (Exception ex)
            {
                result = "Exception: " + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
            }
            return result;
        }

        /// <summary>
        /// Builds the full description only when the int value of dITI.wITl.IITF() is at least the
        /// int value of a; otherwise it returns "". For example, if IITF gives 3, a level of 2
        /// produces the description and a level of 4 produces "". A null control returns "null"
        /// whatever the level. The nested formatters handle their own nulls, and zkg and QkF catch
        /// their own exceptions, so a failing font shows inline while the other fields still print.
        /// </summary>
        [Gca]
        public static string Ckr(Control control, BFLogLevelEnum a)
        {
            string result;
            try
            {
                if (control == null)
                {
                    result = "null";
                }
                else if ((int)dITI.wITl.IITF() >= (int)a)
                {
                    result = new StringBuilder()
                      .Append("Name: '")
                      .Append(jmx(control.Name))
                      .Append("', Type: '")
                      .Append(QkF(control.GetType()))
                      .Append("', Bounds: ")
                      .Append(vkT(control.Bounds))
                      .Append(", Text: '")
                      .Append(jmx(control.Text))
                      .Append("', Font: ")
                      .Append(zkg(control.Font))
                      .ToString();
                }
                else
                {
                    result = "";
                }
            }
            catch (Exception ex)
            {
                result = "Exception: " + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
            }
            return result;
        }

        /// <summary>
        /// Same level gate and layout as Ckr, applied to a ToolStripItem, whose Bounds, Text and
        /// Font come from the item itself.
        /// </summary>
        [Gca]
        public static string okH(ToolStripItem control, BFLogLevelEnum a)
        {
            string result;
            try
            {
                if (control == null)
                {
                    result = "null";
                }
                else if ((int)dITI.wITl.IITF() >= (int)a)
                {
                    result = new StringBuilder()
                      .Append("Name: '")
                      .Append(jmx(control.Name))
                      .Append("', Type: '")
                      .Append(QkF(control.GetType()))
                      .Append("', Bounds: ")
                      .Append(vkT(control.Bounds))
                      .Append(", Text: '")
                      .Append(jmx(control.Text))
                      .Append("', Font: ")
                      .Append(zkg(control.Font))
                      .ToString();
                }
                else
                {
                    result = "";
                }
            }
            catch (Exception ex)
            {
                result = "Exception: " + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
            }
            return result;
        }

        /// <summary>
        /// A null object gives "null", while an object whose ToString returns null gives "", so the
        /// two cases stay distinguishable.
        /// </summary>
        [Gca]
        public static string CkQ(object o)
        {
            try
            {
                if (o == null)
                {
                    return "null";
                }
                else
                {
                    return o.ToString() ?? "";
                }
            }
            catch (Exception ex)
            {
                return "Exception: " + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
            }
        }

        /// <summary>
        /// Subtracts from local now, and DateTime.Subtract ignores Kind, so a must be local time;
        /// Lk4 is the UTC counterpart. A past value gives a positive span and takes suffix d.
        /// </summary>
        [Gca]
        public static string zkL(DateTime a, bool b = false, bool c = false, string d = "ago", string e = "from now")
        {
            return AkW(DateTime.Now.Subtract(a), b, c, d, e);
        }

        /// <summary>
        /// UTC counterpart of zkL. Passing a local time here shifts the result by the UTC offset.
        /// </summary>
        [Gca]
        public static string Lk4(
          DateTime a,
          bool b = false,
          bool c = false,
          string d = "ago",
          string e = "from now")
        {
            return AkW(DateTime.UtcNow.Subtract(a), b, c, d, e);
        }

        /// <summary>
        /// Builds relative text from the largest nonzero unit downward. Once a unit has been
        /// written, every smaller unit down to minutes is written too, even when its count is zero.
        /// The minutes step returns as soon as any text exists, so seconds appear only when days,
        /// hours and minutes are all zero. With c set, the result stops at the first of days or
        /// hours that produces text. Example: 1 day exactly, with b and c false, gives the parts "1
        /// day", "0 hours" and "0 minutes", then the suffix "ago".
        /// </summary>
        [Gca]
        public static string AkW(TimeSpan a, bool b = false, bool c = false, string d = "ago", string e = "from now")
        {
            // Only large positive (past) spans are capped here; a negative span of the same size
            // continues to the unit formatting.
            if (a.TotalDays > 100000.0)
            {
                return "Way too long to guess";
            }

            // Spans within five seconds either side read as "now", with no suffix.
            if (Math.Abs(a.TotalSeconds) <= 5.0)
            {
                return "now";
            }

            string text = "";
            // A negative span means a is later than now, so the future suffix e is used.
            string suffix = a.TotalSeconds < 0.0 ? e : d;

            // TimeSpan components share the span's sign, so Math.Abs keeps the counts positive for
            // future times.
            AppendUnit(ref text, Math.Abs(a.Days), "d", "days", "day", "days", b);
            if (c && text.Length > 0)
            {
                return (text + " " + suffix).Trim();
            }

            AppendUnit(ref text, Math.Abs(a.Hours), "h", "hours", "hour", "hours", b);
            if (c && text.Length > 0)
            {
                return (text + " " + suffix).Trim();
            }

            AppendUnit(ref text, Math.Abs(a.Minutes), "m", "minutes", "minute", "minutes", b);
            if (text.Length > 0)
            {
                return (text + " " + suffix).Trim();
            }

            AppendUnit(ref text, Math.Abs(a.Seconds), "s", "seconds", "second", "seconds", b);
            if (text.Length > 0)
            {
                return (text + " " + suffix).Trim();
            }

            return ((b ? "0s" : "0 seconds") + " " + suffix).Trim();
        }

        /// <summary>
        /// Skips a unit while nothing has been written yet and its count is zero. This drops
        /// leading zero units while keeping zeros that follow a written unit. Short mode writes the
        /// count directly followed by the short unit. Long mode goes through EkA, which chooses
        /// zeroUnit, oneUnit or manyUnit by count.
        /// </summary>
        private static void AppendUnit(
          ref string text,
          int count,
          string shortUnit,
          string zeroUnit,
          string oneUnit,
          string manyUnit,
          bool useShortUnit)
        {
            if (count <= 0 && text.Length <= 0)
            {
                return;
            }

            if (text.Length > 0)
            {
                text = text + ", ";
            }

            if (useShortUnit)
            {
                text = text + o5T.t5X.e52(count, null) + shortUnit;
            }
            else
            {
                text = text + EkA(count, zeroUnit, oneUnit, manyUnit, null);
            }
        }

        /// <summary>
        /// Chooses only the word: b for zero, c for one, d for any other value including negatives.
        /// No number is included.
        /// </summary>
        [Gca]
        public static string CkD(int a, string b, string c, string d)
        {
            if (a == 0)
            {
                return b;
            }

            if (a == 1)
            {
                return c;
            }

            return d;
        }

        /// <summary>
        /// Widens the int and uses Kk0's rules.
        /// </summary>
        [Gca]
        public static string AkC(int a, string b, string c, string d, NumberFormatInfo? numberFormat = null)
        {
            return Kk0(a, b, c, d, numberFormat);
        }

        /// <summary>
        /// Zero returns b on its own, with no number, so a caller can supply text such as a "none"
        /// word. One uses c and every other value uses d, each placed after the formatted number
        /// with a space. Negative values, including -1, take the plural d.
        /// </summary>
        [Gca]
        public static string Kk0(
          long a,
          string b,
          string c,
          string d,
          NumberFormatInfo? numberFormat = null)
        {

            if (a == 0L)
                return b;
            if (a == 1L)
                return G3e.r3p.O3q(a, " " + c, false, numberFormat);
            return G3e.r3p.O3q(a, " " + d, false, numberFormat);

        }

        /// <summary>
        /// Widens the int and uses mk9's rules.
        /// </summary>
        [Gca]
        public static string EkA(
          int a,
          string b,
          string c,
          string d,
          NumberFormatInfo? numberFormat = null)
        {
            return mk9(a, b, c, d, numberFormat);
        }

        /// <summary>
        /// Unlike Kk0, zero still prints the number, followed by b. One takes c and anything else
        /// takes d, each separated from the number by a space.
        /// </summary>
        [Gca]
        public static string mk9(
          long a,
          string b,
          string c,
          string d,
          NumberFormatInfo? numberFormat = null)
        {

            if (a == 0L)
                return G3e.r3p.O3q(a, " " + b, false, numberFormat);
            else if (a == 1L)
                return G3e.r3p.O3q(a, " " + c, false, numberFormat);
            return G3e.r3p.O3q(a, " " + d, false, numberFormat);
        }

        /// <summary>
        /// Widens the uint and uses FkN's rules.
        /// </summary>
        [Gca]
        public static string NkR(
          uint a,
          string b,
          string c,
          string d,
          NumberFormatInfo? numberFormat = null)
        {
            return FkN(a, b, c, d, numberFormat);
        }

        /// <summary>
        /// Unsigned counterpart of mk9: the number is always printed, followed by b, c or d.
        /// </summary>
        [Gca]
        public static string FkN(
          ulong a,
          string b,
          string c,
          string d,
          NumberFormatInfo? numberFormat = null)
        {

            if (a == 0UL)
                return tym.oyy.iy1(a, " " + b, false, numberFormat);
            if (a == 1UL)
                return tym.oyy.iy1(a, " " + c, false, numberFormat);
            return tym.oyy.iy1(a, " " + d, false, numberFormat);
        }

        /// <summary>
        /// Decimal equality ignores trailing zeros, so 1.00 selects e and 0.0 selects d, while 0.5
        /// or 2 select f. b and c pass straight through to the decimal formatter.
        /// </summary>
        [Gca]
        public static string kkf(
          decimal a,
          int b,
          bool c,
          string d,
          string e,
          string f,
          NumberFormatInfo? numberFormat = null)
        {
            if (a == 0.0M)
                return wOB.SOs.eOO(a, b, " " + d, c, false, numberFormat);
            else if (a == 1.0M)
                return wOB.SOs.eOO(a, b, " " + e, c, false, numberFormat);
            return wOB.SOs.eOO(a, b, " " + f, c, false, numberFormat);
        }

        /// <summary>
        /// Strips surrounding whitespace and dots, so " .2.1. " becomes "2.1". A single number gets
        /// ".0" appended, so "2" becomes "2.0". The string is then converted by G9H.L9r.tRj and
        /// formatted by the worker. Null or blank input, and any failure, give "".
        /// </summary>
        [Gca]
        public static string FormatVersionBF(string version, BFVersionFormatEnum format)
        {
            string result;
            try
            {
                if (version == null)
                {
                    result = "";
                }
                else
                {
                    version = version.Trim().Trim('.').Trim();

                    if (version.Length == 0)
                    {
                        result = "";
                    }
                    else
                    {
                        // Appending ".0" ensures the string has at least major and minor parts
                        // before conversion.
                        if (!version.Contains("."))
                        {
                            version += ".0";
                        }

                        result = FormatVersionBFWORKER(G9H.L9r.tRj(version), format);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with this method's name and the empty result is returned
                // rather than rethrown.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Strings", "FormatVersionBF", 584);
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Version-typed entry point; null gives "" and exceptions are logged and swallowed like
        /// the string overload.
        /// </summary>
        [Gca]
        public static string FormatVersionBF(Version version, BFVersionFormatEnum format)
        {
            string str;
            try
            {
                if (version == null)
                {
                    str = "";
                }
                else
                {
                    str = FormatVersionBFWORKER(version, format);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Strings", "FormatVersionBF", 604);
                str = "";
            }
            return str;
        }

        [Gca]
        private static string FormatVersionBFWORKER(Version version, BFVersionFormatEnum format)
        {
            string result;
            try
            {
                int major = version.Major;
                int minor = version.Minor;
                int build = version.Build;
                int revision = version.Revision;

                if (format == BFVersionFormatEnum.Full)
                {
                    return $"{o5T.t5X.e52(major, null)}.{o5T.t5X.e52(minor, null)}.{o5T.t5X.e52(build, null)}.{o5T.t5X.e52(revision, null)}";
                }

                string suffix = "";
                if (revision > 0)
                {
                    if (revision > 100 && revision < 150)
                    {
                        build++;
                        // Carries are decimal per part, so build and minor never reach 10 after
                        // the bump.
                        if (build >= 10)
                        {
                            build = 0;
                            minor++;
                            if (minor >= 10)
                            {
                                minor = 0;
                                major++;
                            }
                        }

                        // For the same prerelease, DownloadPage gives "2.0 Prerelease 3", Filename
                        // gives "2.0-prerelease3" with no spaces, and every other format uses the
                        // bracketed form.
                        if (format == BFVersionFormatEnum.DownloadPage)
                            suffix = " Prerelease " + o5T.t5X.e52(revision - 100, null);
                        else if (format == BFVersionFormatEnum.Filename)
                            suffix = "-prerelease" + o5T.t5X.e52(revision - 100, null);
                        else
                            suffix = " (Prerelease " + o5T.t5X.e52(revision - 100, null) + ")";
                    }
                    else
                    {
                        suffix = "." + o5T.t5X.e52(revision, null);
                    }
                }

                // A build that is zero, or negative when the version omits it, is left out unless
                // the three-part format is forced.
                if (build > 0 || format == BFVersionFormatEnum.NormalForce3PartVersion)
                {
                    result = $"{o5T.t5X.e52(major, null)}.{o5T.t5X.e52(minor, null)}.{o5T.t5X.e52(build, null)}{suffix}";
                }
                else
                {
                    result = o5T.t5X.e52(major, null) + "." + o5T.t5X.e52(minor, null) + suffix;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Strings", "FormatVersionBFWORKER", 657);
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Null gives "". Otherwise the version goes through G9H.L9r.tRj, is written with all four
        /// parts, and nkK then trims trailing zero parts.
        /// </summary>
        [Gca]
        public static string vkB(Version version)
        {
            if (version == null)
            {
                return "";
            }
            else
            {
                return nkK(G9H.L9r.tRj(version).ToString(4));
            }
        }

        /// <summary>
        /// Repeatedly removes a trailing ".0", at most four times. It stops when the text no longer
        /// ends in ".0", or when qMW.QM4.lMb(version, ".") is at most 1, which keeps a minimum form
        /// intact. Null gives "" and surrounding whitespace is trimmed first.
        /// </summary>
        [Gca]
        public static string nkK(string version)
        {
            if (version == null)
                return "";
            version = version.Trim();
            for (int index = 0; index < 4; ++index)
            {
                if (qMW.QM4.lMb(version, ".") <= 1)
                    return version;
                if (qMW.QM4.EndsWithOrdinalIgnoreCase(version, ".0"))
                    version = version.Remove(version.Length - 2, 2).Trim();
                else
                    return version;
            }
            return version;
        }

        /// <summary>
        /// The explicit decimal-to-long cast discards any fraction, so 1536.9 is formatted as 1536.
        /// A value outside the long range throws OverflowException, which is not caught here.
        /// </summary>
        [Gca]
        public static string ukO(decimal a, LXn.xXE.hEil b = LXn.xXE.hEil.Base_1024, NumberFormatInfo? numberFormat = null)
        {
            return LXn.xXE.BXc((long)a).sXu(b, numberFormat);
        }

        /// <summary>
        /// Parses the text with QI6Z.mI6M.eI6k and re-serialises it indented. Invalid JSON is
        /// logged and the input is returned unchanged, so callers always get displayable text.
        /// </summary>
        [Gca]
        public static string FormatJSON(string json)
        {
            string result;
            try
            {
                result = QI6Z.mI6M.eI6k(json).ToString(Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Strings", "FormatJSON", 16);
                result = json;
            }
            return result;
        }

        /// <summary>
        /// Null or blank input gives "". Otherwise the XML is parsed and rewritten with one tab per
        /// nesting level. On failure the error is logged and the trimmed input is returned as it
        /// was.
        /// </summary>
        [Gca]
        public static string FormatXML(string xml)
        {
            string result;
            try
            {
                if (xml == null)
                {
                    return "";
                }

                xml = xml.Trim();
                if (xml.Length == 0)
                {
                    return "";
                }

                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(xml);
                using (MemoryStream memoryStream = new MemoryStream())
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.Unicode))
                {
                    xmlTextWriter.Formatting = System.Xml.Formatting.Indented;
                    xmlTextWriter.Indentation = 1;
                    xmlTextWriter.IndentChar = '\t';
                    // WriteContentTo writes the document's child nodes, so an XML declaration
                    // present in the input is written again.
                    xmlDocument.WriteContentTo(xmlTextWriter);
                    xmlTextWriter.Flush();
                    memoryStream.Flush();
                    // Rewinds to the start; without this ReadToEnd would begin at the end of the
                    // written data and return an empty string.
                    memoryStream.Position = 0L;
                    using (StreamReader streamReader = new StreamReader(memoryStream))
                    {
                        result = streamReader.ReadToEnd().Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Strings", "FormatXML", 52);
                result = xml;
            }
            return result;
        }

        /// <summary>
        /// Reports whether Wnau is null.
        /// </summary>
        internal static bool AnaD()
        {
            return Wnau == null;
        }
    }
}
