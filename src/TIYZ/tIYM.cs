using System.Collections.Generic;
using System.Globalization;
using TinyJSONArray;
using static ElvoRio.BFPublicEnums;

namespace TIYZ
{
    /// <summary>
    /// A node of the small JSON tree (TinyJSONLazy): an array, an object, a value, or the lazy
    /// placeholder for a missing entry. The base answers as an empty node: its indexers give null
    /// and ignore writes, it has no children, and the typed readers and writers go through Value.
    /// </summary>
    public abstract partial class tIYM
    {
        /// <summary>The node's value as text; "" for containers.</summary>
        public virtual string Value
        {
            get { return ""; }
            set { }
        }

        /// <summary>The JSON text: compact for None, laid out over lines otherwise.</summary>
        public virtual string lnu3(BFJSONWriterFormattingEnum formatting)
        {
            return formatting == BFJSONWriterFormattingEnum.None ? ToString() : ToString("");
        }

        public virtual tIYM this[int index]
        {
            get { return null; }
            set { }
        }

        public virtual tIYM this[string name]
        {
            get { return null; }
            set { }
        }

        public virtual int Count
        {
            get { return 0; }
        }

        /// <summary>Adds an item without a name (the name is empty).</summary>
        public virtual void Add(tIYM aItem)
        {
            Add("", aItem);
        }

        public virtual void Add(string aKey, tIYM aItem)
        {
        }

        public virtual void Remove(int aIndex)
        {
        }

        public virtual void Remove(tIYM aNode)
        {
        }

        /// <summary>The child nodes in order.</summary>
        public virtual IEnumerable<tIYM> Tnua()
        {
            yield break;
        }

        /// <summary>The JSON text laid out over lines, each nested level starting with aPrefix and more.</summary>
        public virtual string ToString(string aPrefix)
        {
            return ToString();
        }

        /// <summary>The value as a whole number; 0 when it is none.</summary>
        public virtual int XnuZ()
        {
            return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;
        }

        public virtual void Vnuy(int value)
        {
            Value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The value as a decimal number; 0 when it is none.</summary>
        public virtual decimal tnum()
        {
            return decimal.TryParse(Value, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out decimal v) ? v : 0m;
        }

        public virtual void Knuk(decimal value)
        {
            Value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The value as a flag: "true" (any case) is true, a number is true when not 0, anything else false.</summary>
        public virtual bool Knu1()
        {
            if (bool.TryParse(Value, out bool b))
            {
                return b;
            }
            return tnum() != 0m;
        }

        public virtual void bnuw(bool value)
        {
            Value = value ? "true" : "false";
        }

        /// <summary>The node as an array; null when it is none.</summary>
        public virtual JSONArray pnup()
        {
            return this as JSONArray;
        }
    }
}
