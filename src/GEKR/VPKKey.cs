/*
 * Holds an immutable record of an archive header, a size, an offset and a key string, all set once
 * by the internal constructor and exposed through getter methods.
 */
namespace GEKR
{
    public class VPKKey
    {
        private readonly GarneNix.Trees.FileHeader archive;
        private readonly uint size;
        private readonly uint offset;
        private readonly string key;
        internal static VPKKey? Instance;

        public GarneNix.Trees.FileHeader Archive() => archive;
        public uint Size() => size;
        public uint Offset() => offset;
        public string Key() => key;

        internal VPKKey(GarneNix.Trees.FileHeader archive, uint size, uint offset, string key)
        {
            this.archive = archive;
            this.size = size;
            this.offset = offset;
            this.key = key;
        }

        internal static bool IsInstanceNull() => Instance == null;

        /// <summary>
        /// Returns the static field unchecked, so callers test IsInstanceNull first.
        /// </summary>
        internal static VPKKey GetInstance() => Instance!;
    }
}
