/*
 * Reads a stream to its end in fixed-size blocks into one byte array. Optionally it seeks to the
 * start first, caps the result at a byte limit and checks the count against Stream.Length. Any
 * failure, including its own validation errors, is logged and rethrown wrapped in a new Exception
 * whose InnerException holds the cause.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using ElvoRio;
using Melvorix;
using dITI;
using G3e;
using InH5;
using JetBrains.Annotations;
using o5T;
using GarneNix.Arrays;

#pragma warning disable 1591
#pragma warning disable CS1591
// ReSharper disable InconsistentNaming
// ReSharper disable CheckNamespace

namespace GarneNix.Extensions
{
    public static class StreamExtensions
    {
        /// <summary><see cref="Stream.Length" /> can be unknown or may vary each time it is read, in this case
        /// use the <see cref="BFPublicEnums.ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength" /> to validate the read is complete.</summary>
        /// <exception cref="Exception" />
        [PublicAPI]
        public static byte[] ReadToEndOfStreamTHROWS(this Stream stream,
            BFPublicEnums.ReadToEndOfStreamFlagsEnum flags,
            int blockSize = 1048576,
            int maxBytesToRead = 0)
        {
            try
            {
                // A limit smaller than the block size shrinks the block: blockSize 1048576 with
                // maxBytesToRead 1000 reads 1000-byte blocks.
                if (maxBytesToRead > 0 && blockSize > maxBytesToRead)
                {
                    blockSize = maxBytesToRead;
                }

                // This check runs after the clamp, so a zero or negative block size is rejected
                // whatever the limit.
                if (blockSize <= 0)
                {
                    throw new Exception(AnHh.KnQX(-1491047622 ^ -931423553 ^ BnLs.inLf.pn4Q.sn4E));
                }

                if (flags.HasFlag(BFPublicEnums.ReadToEndOfStreamFlagsEnum.SeekToBeginning))
                {
                    // Seek throws NotSupportedException on a stream that cannot seek, and the
                    // catch below wraps that exception.
                    stream.Seek(0, SeekOrigin.Begin);
                }

                var streamLength = 0L;

                if (flags.HasFlag(BFPublicEnums.ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength))
                {
                    // The length is read once, after any seek and before reading, and only when
                    // the check flag is set.
                    streamLength = stream.Length;
                }

                List<byte> buffer = [];
                // The same block array is reused for every read, and only its first blockReadCount
                // bytes are appended each time.
                var block = new byte[blockSize];
                var readCount = 0;

                // The loop ends when Read returns 0 or after 999999 blocks, whichever comes first.
                while (readCount < 999999)
                {
                    int blockReadCount = stream.Read(block, 0, blockSize);

                    if (blockReadCount == 0)
                    {
                        break;
                    }

                    buffer.AddRange(block.SubArray(0, blockReadCount));
                    readCount++;
                }

                // The limit is applied after everything has been read. With 1000-byte blocks and a
                // 2500-byte stream, three reads give 2500 bytes, and the list is then cut to 1000.
                if (maxBytesToRead > 0 && buffer.Count > maxBytesToRead)
                {
                    buffer.RemoveRange(maxBytesToRead, buffer.Count - maxBytesToRead);
                }

                // Compares the possibly trimmed count with the length captured before reading.
                if (flags.HasFlag(BFPublicEnums.ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength) && buffer.Count != streamLength)
                {
                    throw new Exception(AnHh.KnQX(-230338834 ^ -1989802233 ^ BnLs.inLf.pn4Q.rnWv)
                                        + o5T.t5X.Q5S(buffer.Count, "", true, null)
                                        + AnHh.KnQX(-307839273 ^ -1769605306 ^ BnLs.inLf.pn4Q.rnWv)
                                        + G3e.r3p.O3q(streamLength, "", true, null)
                                        + AnHh.KnQX(1641767670 ^ 1683648447 ^ BnLs.inLf.pn4Q.LnL5));
                }

                return buffer.ToArray();
            }
            catch (Exception ex)
            {
                // The original exception is logged here once, before it is wrapped.
                wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                throw new Exception(AnHh.KnQX(1988732321 << 6 ^ -2063443255 ^ BnLs.inLf.pn4Q.wn4j), ex);
            }
        }
    }
}
