/*
 * Holds a key and four text fields, with a shared static Current slot that HasNoCurrent and
 * GetCurrent read. ToString joins the key and fields, placing a literal string from KnQX after
 * each one.
 */
using System.Runtime.CompilerServices;

namespace wIn2
{
    /// <summary>
    /// Every instance field starts as an empty string, so ToString never sees an unset field unless
    /// code assigns null later.
    /// </summary>
    internal class EntryRecord
    {
        internal readonly string Key;
        internal string Field1;
        internal string Field2;
        internal string Field3;
        internal string Field4;
        internal static EntryRecord Current;

        internal EntryRecord(string key)
        {
            global::FnLg.znLS.zY7Q();
            // The empty string is overwritten below, so Key ends up as the argument, even if that
            // argument is null.
            Key = "";
            Field1 = "";
            Field2 = "";
            Field3 = "";
            Field4 = "";
            Key = key;
        }

        public override string ToString()
        {
            // The 54 and 5 are buffer sizing hints, the literal length and the count of formatted
            // holes, and they do not limit the output.
            DefaultInterpolatedStringHandler defaultInterpolatedStringHandler = new DefaultInterpolatedStringHandler(54, 5);
            defaultInterpolatedStringHandler.AppendFormatted(Key);
            defaultInterpolatedStringHandler.AppendLiteral(global::InH5.AnHh.KnQX(1481407671 ^ 2105436554 ^ global::BnLs.inLf.pn4Q.YnLz));
            defaultInterpolatedStringHandler.AppendFormatted(Field1);
            defaultInterpolatedStringHandler.AppendLiteral(global::InH5.AnHh.KnQX(-696440947 >> 6 ^ -253896405 ^ global::BnLs.inLf.pn4Q.Fn4V));
            defaultInterpolatedStringHandler.AppendFormatted(Field2);
            defaultInterpolatedStringHandler.AppendLiteral(global::InH5.AnHh.KnQX(-680101930 << 1 ^ -846661650 ^ global::BnLs.inLf.pn4Q.LnLm));
            defaultInterpolatedStringHandler.AppendFormatted(Field3);
            defaultInterpolatedStringHandler.AppendLiteral(global::InH5.AnHh.KnQX(-1844291292 ^ -818733018 ^ global::BnLs.inLf.pn4Q.Vn44));
            defaultInterpolatedStringHandler.AppendFormatted(Field4);
            defaultInterpolatedStringHandler.AppendLiteral(global::InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -1980160169 ^ global::BnLs.inLf.pn4Q.Nn4J));
            // Returns the text and releases the handler's buffer, so the handler must not be used
            // after this line.
            return defaultInterpolatedStringHandler.ToStringAndClear();
        }

        internal static bool HasNoCurrent()
        {
            // Current is static, so this answer is shared by all instances.
            return Current == null;
        }

        internal static EntryRecord GetCurrent()
        {
            return Current;
        }
    }
}
