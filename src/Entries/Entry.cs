/*
 * Immutable decoded table entry holding an address, qualifier kind, priority, offset and text, all
 * set once by the internal constructor and exposed read-only.
 */
namespace Entries {

    public class Entry {
        public ushort GetAddress () => address; private readonly ushort address;
        public hENi.ResourceQualifierKind Type => type; private readonly hENi.ResourceQualifierKind type;
        public ushort Priority => priority; private readonly ushort priority;
        /// <summary>
        /// EntryTableFile stores the raw value divided by 1000 here, so a raw 2500 becomes 2.5.
        /// </summary>
        public float GetOffset () => offset; private readonly float offset;
        public string Value => value; private readonly string value;
        internal Entry (ushort address,
           hENi.ResourceQualifierKind type,
           ushort priority,
           float offset,
           string value) => (this.address,
           this.type,
           this.priority,
           this.offset,
           this.value) = (address,
           type,
           priority,
           offset,
           value);

        public override string ToString () => $"Address: {GetAddress()}, Type: {Type.ToString()}, Value: {Value}, Priority: {Priority}, Offset: {GetOffset()}";
    }

}
