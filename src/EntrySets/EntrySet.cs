/*
 * Read-only set of entries whose address is its position in the parsed set table; the same entry
 * may appear in several sets, and ToString reports the count.
 */
using System.Collections.Generic;
using Entries;

namespace EntrySets {

    public class EntrySet {
        public ushort GetAddress () => address; private readonly ushort address;
        public IReadOnlyList<Entry> GetEntries () => entries; private readonly IReadOnlyList<Entry> entries;
        internal EntrySet (ushort address, IReadOnlyList<Entry> entries) => (this.address, this.entries) = (address, entries);

        public override string ToString () => $"Address: {GetAddress()}, Count: {GetEntries().Count}";
    }

}
