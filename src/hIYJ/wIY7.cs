using System.Collections.Generic;
using System.Linq;
using System.Text;
using TIYZ;

namespace hIYJ
{
    /// <summary>
    /// A JSON object: named nodes in the order they were added. Reading a missing name hands out a
    /// lazy placeholder that adds the entry only when something is written through it.
    /// </summary>
    public partial class wIY7 : tIYM
    {
        private readonly List<KeyValuePair<string, tIYM>> items = new List<KeyValuePair<string, tIYM>>();

        public override tIYM this[string name]
        {
            get
            {
                int i = IndexOf(name);
                return i >= 0 ? items[i].Value : new TinyJSONLazy.JSONLazyCreator(this, name);
            }
            set
            {
                Add(name, value);
            }
        }

        /// <summary>The entry at the position; an index out of range gives null, and a write there is ignored.</summary>
        public override tIYM this[int index]
        {
            get
            {
                return index >= 0 && index < items.Count ? items[index].Value : null;
            }
            set
            {
                if (index >= 0 && index < items.Count)
                {
                    items[index] = new KeyValuePair<string, tIYM>(items[index].Key, value);
                }
            }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        /// <summary>A name already there gets the new node in its place; a new name goes at the end.</summary>
        public override void Add(string aKey, tIYM aItem)
        {
            string key = aKey ?? "";
            int i = IndexOf(key);
            if (i >= 0)
            {
                items[i] = new KeyValuePair<string, tIYM>(key, aItem);
                return;
            }
            items.Add(new KeyValuePair<string, tIYM>(key, aItem));
        }

        public override void Remove(int aIndex)
        {
            if (aIndex >= 0 && aIndex < items.Count)
            {
                items.RemoveAt(aIndex);
            }
        }

        public override void Remove(tIYM aNode)
        {
            int i = items.FindIndex(p => ReferenceEquals(p.Value, aNode));
            if (i >= 0)
            {
                items.RemoveAt(i);
            }
        }

        public override IEnumerable<tIYM> Tnua()
        {
            return items.Select(p => p.Value);
        }

        public override string ToString()
        {
            var sb = new StringBuilder("{");
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(',');
                }
                sb.Append(new mIY3.hIY5(items[i].Key).ToString()).Append(':').Append(items[i].Value?.ToString() ?? "null");
            }
            return sb.Append('}').ToString();
        }

        public override string ToString(string aPrefix)
        {
            var sb = new StringBuilder("{");
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(',');
                }
                sb.Append('\n').Append(aPrefix).Append("  ").Append(new mIY3.hIY5(items[i].Key).ToString()).Append(" : ")
                  .Append(items[i].Value?.ToString(aPrefix + "  ") ?? "null");
            }
            return sb.Append('\n').Append(aPrefix).Append('}').ToString();
        }

        private int IndexOf(string name)
        {
            return items.FindIndex(p => p.Key == (name ?? ""));
        }
    }
}
