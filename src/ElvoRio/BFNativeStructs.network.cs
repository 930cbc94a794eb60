using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>
        /// A property named by number or by string (propidl.h); the union is one pointer wide.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PROPSPEC
        {
            public uint ulKind;
            public IntPtr propidOrLpwstr;
        }

        /// <summary>
        /// A property and its property set (filter.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FULLPROPSPEC
        {
            public Guid guidPropSet;
            public PROPSPEC psProperty;
        }

        /// <summary>
        /// What IFilter.GetChunk tells of the chunk it moved to (filter.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct STAT_CHUNK
        {
            public uint idChunk;
            public BFNativeEnums.IFILTER_CHUNK_BREAKTYPE breakType;
            public uint flags;
            public uint locale;
            public FULLPROPSPEC attribute;
            public uint idChunkSource;
            public uint cwcStartSource;
            public uint cwcLenSource;
        }

        /// <summary>
        /// A span of a chunk (filter.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FILTERREGION
        {
            public uint idChunk;
            public uint cwcStart;
            public uint cwcExtent;
        }
    }
}
