using System;

namespace ElvoRio
{
    /// <summary>
    /// The data of an item kept on the service: its bytes and the version of their layout.
    /// </summary>
    public sealed class BFAPIData
    {
        public readonly byte[] DataBytes;

        public readonly int DataVersion;

        /// <summary>Null bytes are kept as an empty array.</summary>
        public BFAPIData(byte[] dataBytes, int dataVersion)
        {
            DataBytes = dataBytes ?? new byte[0];
            DataVersion = dataVersion;
        }
    }
}
