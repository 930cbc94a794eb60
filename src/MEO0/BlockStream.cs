/*
 * Presents a read-only window of blockSize bytes starting at blockOffset inside another stream,
 * translating positions and seeks between the window and the base stream. The window keeps no
 * position of its own: every read and seek moves the shared base stream, so other users of that
 * stream see the same position changes.
 */
using System;
using System.IO;

namespace MEO0
{
    internal class BlockStream : Stream
    {
        private readonly Stream baseStream;
        private readonly long blockOffset;
        private readonly long blockSize;
        internal static BlockStream? Instance;

        public BlockStream(Stream baseStream, long blockOffset, long blockSize)
        {
            this.baseStream = baseStream;
            this.blockOffset = blockOffset;
            this.blockSize = blockSize;
        }

        public long BlockOffset() => blockOffset;

        public override bool CanRead => baseStream.CanRead;
        public override bool CanSeek => baseStream.CanSeek;
        public override bool CanWrite => false;
        public override long Length => blockSize;
        /// <summary>
        /// Window positions are base positions minus blockOffset; with blockOffset 500, a base
        /// position of 520 reads as 20.
        /// </summary>
        public override long Position { get => baseStream.Position - blockOffset; set => baseStream.Position = blockOffset + value; }

        public override void Flush()
        {

        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (Position < 0)
            {
                throw new InvalidOperationException(InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 319904935 ^ BnLs.inLf.pn4Q.NnL8));
            }
            // Reads are clamped to the window's end: with blockSize 100, Position 90 and count 20,
            // count becomes 10, and at or past the end it becomes 0.
            if (Position + count > blockSize)
            {
                count = (int)Math.Max(0L, blockSize - Position);
            }

            return baseStream.Read(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                // Current forwards the relative offset unchanged, since moving by an amount is the
                // same in window and base coordinates.
                case SeekOrigin.Current:
                    {
                        long tempPosition = baseStream.Seek(offset, SeekOrigin.Current) - blockOffset;
                        return tempPosition;
                    }
                case SeekOrigin.Begin:
                    {
                        long tempPosition = baseStream.Seek(blockOffset + offset, SeekOrigin.Begin) - blockOffset;
                        return tempPosition;
                    }
                case SeekOrigin.End:
                    {
                        // End is measured from blockOffset plus blockSize, so offset -4 on a
                        // 100-byte window lands at window position 96.
                        long tempPosition = baseStream.Seek(blockOffset + blockSize + offset, SeekOrigin.Begin) - blockOffset;
                        return tempPosition;
                    }
                default:
                    throw new ArgumentException(InH5.AnHh.KnQX(-53543183 ^ -156337987 ^ BnLs.inLf.pn4Q.RnLG), InH5.AnHh.KnQX(1249952090 ^ 703107424 ^ BnLs.inLf.pn4Q.LnLm));
            }
        }

        public override void SetLength(long length)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        internal static bool IsInstanceNull() => Instance == null;

        internal static BlockStream GetInstance() => Instance!;
    }
}
