/*
 * Implements two JSON node types on the shared tIYM base. JSONLazyCreator is a placeholder handed
 * out for an index or key that does not exist, and it stores nothing itself. The first write to
 * it, or a read through one of its typed getters, builds a real node and attaches it to the node
 * it came from, using its key if it has one. Because a creator's parent can be another creator,
 * a[9]["x"] = v builds nested containers from the inside outward. JSONArray keeps items in a list
 * and answers out-of-range reads with such creators.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TinyJSONLazy;
using ElvoRio;
using TinyJSONArray;
using TIYZ;
using hIYJ;
using mIY3;

namespace TinyJSONLazy
{
    internal class JSONLazyCreator : TIYZ.tIYM
    {
        private readonly TIYZ.tIYM node;
        private readonly string key;

        public JSONLazyCreator(TIYZ.tIYM parent)
        {
            // A null parent is rejected at once because every later write needs a node to attach
            // to.
            if (parent == null)
            {
                throw new Exception(InH5.AnHh.KnQX(-603801112 ^ -1932297517 ^ BnLs.inLf.pn4Q.UnWX));
            }
            this.node = parent;
            this.key = null;
        }

        public JSONLazyCreator(TIYZ.tIYM parent, string parentKey)
        {
            this.node = parent;
            if (this.node == null)
            {
                throw new Exception(InH5.AnHh.KnQX(-385063868 ^ -1071988279 ^ BnLs.inLf.pn4Q.jn4w));
            }
            this.key = parentKey;
        }

        /// <summary>
        /// This is the only path by which a creator changes the tree. Each call adds a new node to
        /// the parent, so writing twice through the same creator adds two nodes.
        /// </summary>
        private void AttachToParent(TIYZ.tIYM value)
        {
            if (this.key == null)
            {
                this.node.Add(value);
                return;
            }
            this.node.Add(this.key, value);
        }

        public override string lnu3(BFPublicEnums.BFJSONWriterFormattingEnum formatting)
        {
            if (formatting != BFPublicEnums.BFJSONWriterFormattingEnum.None)
            {
                return this.ToString("");
            }
            return this.ToString();
        }

        public override TIYZ.tIYM this[int index]
        {
            get
            {
                // Reading by index attaches nothing; the new creator has this one as parent and no
                // key, so it attaches only when written.
                return new JSONLazyCreator(this);
            }
            set
            {
                // Writing at any index wraps the value in a new one-item array and attaches that
                // array, so the index itself is not used.
                JSONArray array = new JSONArray();
                array.Add(value);
                this.AttachToParent(array);
            }
        }

        public override TIYZ.tIYM this[string name]
        {
            get
            {
                return new JSONLazyCreator(this, name);
            }
            set
            {
                // Builds a new wIY7 holding only this name and value and attaches it, so c["a"] =
                // v adds one node keyed a to the parent.
                hIYJ.wIY7 obj = new hIYJ.wIY7();
                obj.Add(name, value);
                this.AttachToParent(obj);
            }
        }

        public override void Add(TIYZ.tIYM aItem)
        {
            JSONArray array = new JSONArray();
            array.Add(aItem);
            this.AttachToParent(array);
        }

        public override void Add(string aKey, TIYZ.tIYM aItem)
        {
            hIYJ.wIY7 obj = new hIYJ.wIY7();
            obj.Add(aKey, aItem);
            this.AttachToParent(obj);
        }

        /// <summary>
        /// Compares by reference only: a non-null creator equals only itself and never null.
        /// </summary>
        public static bool operator ==(JSONLazyCreator left, object right)
        {
            if ((object)left == null)
            {
                return (object)right == null;
            }
            return (object)left == right;
        }

        public static bool operator !=(JSONLazyCreator left, object right)
        {
            return !(left == right);
        }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return false;
            }
            return (object)this == other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return "";
        }

        public override string ToString(string aPrefix)
        {
            return "";
        }

        /// <summary>
        /// Reading a typed value attaches a default, so the slot exists afterwards. XnuZ adds
        /// hIY5(0) and returns 0, and tnum and Knu1 do the same with 0 and false.
        /// </summary>
        public override int XnuZ()
        {
            this.AttachToParent(new hIY5(0));
            return 0;
        }

        public override void Vnuy(int value)
        {
            this.AttachToParent(new hIY5(value));
        }

        public override decimal tnum()
        {
            this.AttachToParent(new hIY5(0));
            return default(decimal);
        }

        public override void Knuk(decimal value)
        {
            this.AttachToParent(new hIY5(value));
        }

        public override bool Knu1()
        {
            this.AttachToParent(new hIY5(false));
            return false;
        }

        public override void bnuw(bool value)
        {
            this.AttachToParent(new hIY5(value));
        }

        /// <summary>
        /// Attaches a fresh empty array and returns that same array, so items added to the result
        /// appear in the parent.
        /// </summary>
        public override JSONArray pnup()
        {
            JSONArray array = new JSONArray();
            this.AttachToParent(array);
            return array;
        }
    }
}

namespace TinyJSONArray
{
    public class JSONArray : TIYZ.tIYM, System.Collections.IEnumerable
    {
        /// <summary>
        /// Backing store created in the constructor; every member assumes it is non-null.
        /// </summary>
        private readonly System.Collections.Generic.List<TIYZ.tIYM> items;

        public override string lnu3(BFPublicEnums.BFJSONWriterFormattingEnum formatting)
        {
            if (formatting != BFPublicEnums.BFJSONWriterFormattingEnum.None)
            {
                return this.ToString("");
            }
            return this.ToString();
        }

        public override TIYZ.tIYM this[int index]
        {
            get
            {
                // Out-of-range reads, negative indexes included, return a keyless creator, so a
                // later write to it goes through this array's single-argument Add.
                if (index < 0 || index >= this.items.Count)
                {
                    return new JSONLazyCreator(this);
                }
                return this.items[index];
            }
            // In-range indexes replace the item; anything else appends, so setting index 10 or -1
            // on a three-item array stores the value at position 3.
            set
            {
                if (index >= 0)
                {
                    if (index < this.items.Count)
                    {
                        this.items[index] = value;
                        return;
                    }
                }
                this.items.Add(value);
            }
        }

        /// <summary>
        /// The name is ignored in both directions: reads give a keyless creator and writes append.
        /// </summary>
        public override TIYZ.tIYM this[string name]
        {
            get
            {
                return new JSONLazyCreator(this);
            }
            set
            {
                this.items.Add(value);
            }
        }

        public override int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        public override void Add(string aKey, TIYZ.tIYM aItem)
        {
            this.items.Add(aItem);
        }

        /// <summary>
        /// Out-of-range indexes are ignored silently instead of throwing.
        /// </summary>
        public override void Remove(int aIndex)
        {
            if (aIndex < 0)
            {
                return;
            }
            if (aIndex >= this.items.Count)
            {
                return;
            }
            this.items.RemoveAt(aIndex);
        }

        public override void Remove(TIYZ.tIYM aNode)
        {
            this.items.Remove(aNode);
        }

        /// <summary>
        /// Returns the list itself, not a copy, so changing the array while a caller enumerates the
        /// result makes the list enumerator throw.
        /// </summary>
        public override IEnumerable<TIYZ.tIYM> Tnua()
        {
            return this.items;
        }

        public IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        public override string ToString()
        {
            string result = InH5.AnHh.KnQX(50030686 ^ 1008869201 ^ BnLs.inLf.pn4Q.Sn4H);
            using (List<TIYZ.tIYM>.Enumerator enumerator = this.items.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    TIYZ.tIYM item = enumerator.Current;
                    // A separator precedes an item only once the result is longer than 2
                    // characters, so the test depends on the length of the opening text and of the
                    // items already written.
                    if (result.Length > 2)
                    {
                        result += InH5.AnHh.KnQX(855390465 ^ 300917767 ^ BnLs.inLf.pn4Q.Pn46);
                    }
                    result += item.ToString();
                }
            }
            result += InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -1890521230 ^ BnLs.inLf.pn4Q.Sn4H);
            return result;
        }

        public override string ToString(string aPrefix)
        {
            string text = InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -723802183 ^ BnLs.inLf.pn4Q.KnWT);
            using (List<TIYZ.tIYM>.Enumerator enumerator = this.items.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    TIYZ.tIYM item = enumerator.Current;
                    if (text.Length > 3)
                    {
                        text += InH5.AnHh.KnQX(1982361036 ^ 1163464338 ^ BnLs.inLf.pn4Q.VnWg);
                    }
                    text = text + (InH5.AnHh.KnQX(1884340331 ^ 1497502868 ^ BnLs.inLf.pn4Q.jn4w) + aPrefix + InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 342429181 ^ BnLs.inLf.pn4Q.Ln4p));
                    // Each item is rendered with this prefix plus an added piece, so nested
                    // containers receive a longer prefix at each level.
                    text += item.ToString(aPrefix + InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 270957513 ^ BnLs.inLf.pn4Q.knWf));
                }
            }
            return text + (InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 536707734 ^ BnLs.inLf.pn4Q.Pn46) + aPrefix + InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -276283463 ^ BnLs.inLf.pn4Q.Nn4J));
        }

        public JSONArray()
        {
            this.items = new System.Collections.Generic.List<TIYZ.tIYM>();
        }
    }
}
