using System.Globalization;
using System.Text;

namespace EVDADOR
{
    /// <summary>
    /// The removal helpers of StringBuilderExtensions that qMW.QM4 calls: each takes out one kind of character from
    /// the builder, in place, and returns the same builder.
    /// </summary>
    public static partial class StringBuilderExtensions
    {
        /// <summary>Removes all new lines (carriage return and line feed).</summary>
        public static StringBuilder RZt(StringBuilder a) => RemoveWhere(a, c => c == '\r' || c == '\n');

        /// <summary>
        /// Removes all invisible characters: format characters (zero-width space and joiners, the
        /// byte order mark, soft hyphen) and unassigned or private-use code points.
        /// </summary>
        public static StringBuilder WZx(StringBuilder a) => RemoveWhere(a, c =>
        {
            UnicodeCategory cat = char.GetUnicodeCategory(c);
            return cat == UnicodeCategory.Format || cat == UnicodeCategory.OtherNotAssigned || cat == UnicodeCategory.PrivateUse;
        });

        /// <summary>Removes all digits.</summary>
        public static StringBuilder dZo(StringBuilder a) => RemoveWhere(a, char.IsDigit);

        /// <summary>Removes all punctuation.</summary>
        public static StringBuilder cZG(StringBuilder a) => RemoveWhere(a, char.IsPunctuation);

        /// <summary>Removes all symbols (math, currency, modifier and other symbols).</summary>
        public static StringBuilder oZP(StringBuilder a) => RemoveWhere(a, char.IsSymbol);

        /// <summary>Removes all separators (space, line and paragraph separators).</summary>
        public static StringBuilder uZb(StringBuilder a) => RemoveWhere(a, char.IsSeparator);

        /// <summary>Removes all letters.</summary>
        public static StringBuilder bZz(StringBuilder a) => RemoveWhere(a, char.IsLetter);

        /// <summary>Removes all control characters (such as horizontal tabs).</summary>
        public static StringBuilder fyl(StringBuilder a) => RemoveWhere(a, char.IsControl);

        /// <summary>
        /// Removes all control characters; with keepLineBreaks the carriage return and new line
        /// characters stay.
        /// </summary>
        public static StringBuilder uyI(StringBuilder a, bool keepLineBreaks)
            => RemoveWhere(a, c => char.IsControl(c) && !(keepLineBreaks && (c == '\r' || c == '\n')));

        private static StringBuilder RemoveWhere(StringBuilder a, System.Func<char, bool> remove)
        {
            if (a == null)
            {
                return new StringBuilder();
            }
            int write = 0;
            for (int read = 0; read < a.Length; read++)
            {
                char c = a[read];
                if (!remove(c))
                {
                    a[write++] = c;
                }
            }
            a.Length = write;
            return a;
        }
    }
}
