using System;

namespace djk
{
    /// <summary>
    /// Makes GUIDs as RFC 4122 lays them out: random ones (version 4) and time-based ones
    /// (version 1) that carry the moment they stand for.
    /// </summary>
    public class Ejm
    {
        /// <summary>The start of the RFC 4122 clock: 15 October 1582, UTC.</summary>
        private static readonly DateTime GregorianStart = new DateTime(1582, 10, 15, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>A random GUID (version 4), for when there is no moment to carry.</summary>
        public Guid KjN()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// A time-based GUID (version 1) for the moment: its 60-bit timestamp counts 100 ns steps
        /// since 15 October 1582 (UTC; a local or unspecified time is taken as local time), the
        /// clock sequence and node are random (the node with its multicast bit set, as RFC 4122
        /// asks for a node that is no network card address).
        /// </summary>
        public Guid KnWi(DateTime timestamp)
        {
            DateTime utc = timestamp.Kind == DateTimeKind.Utc ? timestamp : timestamp.ToUniversalTime();
            long ticks = (utc - GregorianStart).Ticks;
            if (ticks < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(timestamp));
            }

            byte[] random = Guid.NewGuid().ToByteArray();
            uint timeLow = (uint)(ticks & 0xFFFFFFFF);
            ushort timeMid = (ushort)((ticks >> 32) & 0xFFFF);
            ushort timeHiAndVersion = (ushort)(((ticks >> 48) & 0x0FFF) | (1 << 12));
            byte clockSeqHiAndVariant = (byte)((random[0] & 0x3F) | 0x80);
            byte clockSeqLow = random[1];
            byte[] node = new byte[6];
            Array.Copy(random, 2, node, 0, 6);
            node[0] |= 0x01;

            return new Guid(timeLow, timeMid, timeHiAndVersion, clockSeqHiAndVariant, clockSeqLow, node[0], node[1], node[2], node[3], node[4], node[5]);
        }
    }
}
