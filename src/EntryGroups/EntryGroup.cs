/*
 * Read-only group of entry sets whose id is its position in the parsed group table; ToString
 * reports the id and number of sets.
 */
using System.Collections.Generic;
using EntrySets;

namespace EntryGroups {

    public class EntryGroup {
        public ushort GetId () => id; private readonly ushort id;
        public IReadOnlyList<EntrySet> GetSets () => sets; private readonly IReadOnlyList<EntrySet> sets;
        internal EntryGroup (ushort id, IReadOnlyList<EntrySet> sets) => (this.id, this.sets) = (id, sets);

        public override string ToString () => $"Group: {GetId()}, Count: {GetSets().Count}";
    }

}
