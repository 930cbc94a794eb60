/*
 * Tests reading a stream to its end in fixed-size blocks, from the current position or from the
 * start, with an optional byte cap and an optional check that the bytes read match the stream
 * length.
 */
using System;
using System.IO;
using GarneNix.Extensions;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Data
{
    public class StreamReadTests
    {
        private static MemoryStream Bytes(int count)
        {
            var data = new byte[count];
            // Each byte is its index times seven, truncated to a byte, so any position can be
            // checked; index 999 gives 6993, which wraps to 81.
            for (int i = 0; i < count; i++) data[i] = (byte)(i * 7);
            return new MemoryStream(data);
        }

        [Fact]
        public void ReadToEnd_ReadsAcrossBlocks_FromTheStartWhenAsked()
        {
            using (MemoryStream stream = Bytes(1000))
            {
                stream.Position = 990;
                // Starting at 990 of 1000, only the last 10 bytes come back, across a 64-byte
                // block.
                Assert.Equal(10, stream.ReadToEndOfStreamTHROWS(ReadToEndOfStreamFlagsEnum.None, 64).Length);
                byte[] all = stream.ReadToEndOfStreamTHROWS(ReadToEndOfStreamFlagsEnum.SeekToBeginning | ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength, 64);
                Assert.Equal(1000, all.Length);
                Assert.Equal(unchecked((byte)(999 * 7)), all[999]);
            }
        }

        [Fact]
        public void ReadToEnd_CapKeepsTheFirstBytes_AndALengthCheckThenFails()
        {
            using (MemoryStream stream = Bytes(300))
            {
                byte[] first = stream.ReadToEndOfStreamTHROWS(ReadToEndOfStreamFlagsEnum.SeekToBeginning, 1048576, 100);
                Assert.Equal(100, first.Length);
                Assert.Equal(unchecked((byte)(99 * 7)), first[99]);
                // The cap of 100 cuts the 300-byte stream short, so the length check makes this
                // read throw.
                Assert.Throws<Exception>(() => stream.ReadToEndOfStreamTHROWS(ReadToEndOfStreamFlagsEnum.SeekToBeginning | ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength, 1048576, 100));
                // A block size of 0 is refused with an exception.
                Assert.Throws<Exception>(() => stream.ReadToEndOfStreamTHROWS(ReadToEndOfStreamFlagsEnum.None, 0));
            }
        }
    }
}
