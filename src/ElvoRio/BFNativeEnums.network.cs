namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>
        /// The results of the IFilter calls (filterr.h); 0 is success.
        /// </summary>
        public enum IFILTER_RETURNCODE : uint
        {
            S_OK = 0,
            FILTER_E_END_OF_CHUNKS = 0x80041700,
            FILTER_E_NO_MORE_TEXT = 0x80041701,
            FILTER_E_NO_MORE_VALUES = 0x80041702,
            FILTER_E_ACCESS = 0x80041703,
            FILTER_W_MONIKER_CLIPPED = 0x00041704,
            FILTER_E_NO_TEXT = 0x80041705,
            FILTER_E_NO_VALUES = 0x80041706,
            FILTER_E_EMBEDDING_UNAVAILABLE = 0x80041707,
            FILTER_E_LINK_UNAVAILABLE = 0x80041708,
            FILTER_S_LAST_TEXT = 0x00041709,
            FILTER_S_LAST_VALUES = 0x0004170A,
            FILTER_E_PASSWORD = 0x8004170B,
            FILTER_E_UNKNOWNFORMAT = 0x8004170C
        }

        /// <summary>
        /// How IFilter.Init is to present the text (filter.h).
        /// </summary>
        [Flags]
        public enum IFILTER_INIT : uint
        {
            CANON_PARAGRAPHS = 1,
            HARD_LINE_BREAKS = 2,
            CANON_HYPHENS = 4,
            CANON_SPACES = 8,
            APPLY_INDEX_ATTRIBUTES = 16,
            APPLY_OTHER_ATTRIBUTES = 32,
            INDEXING_ONLY = 64,
            SEARCH_LINKS = 128,
            APPLY_CRAWL_ATTRIBUTES = 256,
            FILTER_OWNED_VALUE_OK = 512
        }

        /// <summary>
        /// What IFilter.Init reports back (filter.h).
        /// </summary>
        [Flags]
        public enum IFILTER_FLAGS : uint
        {
            NONE = 0,
            OLE_PROPERTIES = 1
        }

        /// <summary>
        /// Whether a chunk holds text or a value (filter.h).
        /// </summary>
        [Flags]
        public enum IFILTER_CHUNKSTATE : uint
        {
            CHUNK_TEXT = 1,
            CHUNK_VALUE = 2,
            CHUNK_FILTER_OWNED_VALUE = 4
        }

        /// <summary>
        /// The break between a chunk and the one before it (filter.h).
        /// </summary>
        public enum IFILTER_CHUNK_BREAKTYPE : uint
        {
            CHUNK_NO_BREAK = 0,
            CHUNK_EOW = 1,
            CHUNK_EOS = 2,
            CHUNK_EOP = 3,
            CHUNK_EOC = 4
        }
    }
}
