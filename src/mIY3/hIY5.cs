/*
 * Holds one JSON leaf value as its finished text plus a flag saying whether it is a string. The
 * constructors go through the typed writers (Vnuy, Knuk, bnuw) or the Value setter, and each of
 * those sets both the text and the flag together. ToString adds quotes and escapes only for text.
 * Numbers use the invariant culture, so 1.5m is written 1.5 whatever the user's locale.
 */
using System.Globalization;
using System.Text;

namespace mIY3
{
    /// <summary>
    /// A JSON value: a number, a flag or a text. Numbers and flags are written bare, a text in
    /// quotes with its special characters escaped.
    /// </summary>
    public partial class hIY5 : TIYZ.tIYM
    {
        private string value;
        private bool isText;

        public hIY5(int value)
        {
            Vnuy(value);
        }

        public hIY5(decimal value)
        {
            Knuk(value);
        }

        public hIY5(bool value)
        {
            bnuw(value);
        }

        public hIY5(string value)
        {
            Value = value;
        }

        /// <summary>Setting it makes the node a text; the typed writers make it a number or a flag again.</summary>
        public override string Value
        {
            get { return value ?? ""; }
            set
            {
                // A null text is stored as "", so it is written as two quotes.
                this.value = value ?? "";
                isText = true;
            }
        }

        public override void Vnuy(int v)
        {
            value = v.ToString(CultureInfo.InvariantCulture);
            isText = false;
        }

        public override void Knuk(decimal v)
        {
            value = v.ToString(CultureInfo.InvariantCulture);
            isText = false;
        }

        public override void bnuw(bool v)
        {
            value = v ? "true" : "false";
            isText = false;
        }

        public override string ToString()
        {
            // Text a"b is written as "a\"b" with its quotes; the number 12 and the flag true are
            // written bare, as 12 and true.
            return isText ? "\"" + Escape(Value) + "\"" : Value;
        }

        public override string ToString(string aPrefix)
        {
            return ToString();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The flag is compared too, so the number 5 and the text "5" are not equal.
            return obj is hIY5 other && other.isText == isText && other.Value == Value;
        }

        public override int GetHashCode()
        {
            // Only the text is hashed, which stays consistent with Equals because equal nodes
            // always have equal text.
            return Value.GetHashCode();
        }

        private static string Escape(string text)
        {
            var sb = new StringBuilder(text.Length + 2);
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
