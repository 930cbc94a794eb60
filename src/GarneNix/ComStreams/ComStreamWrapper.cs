using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;
using IStream = System.Runtime.InteropServices.ComTypes.IStream;

namespace GarneNix.ComStreams
{
    /// <summary>
    /// Implements the framework's IStream, whose members return void. Failures reach COM as
    /// exceptions instead of returned codes. Reading, writing, seeking, resizing and Stat are
    /// supported; the rest throw NotSupportedException.
    /// </summary>
    public class ComStreamWrapper : IStream
    {
        private const int STREAM_SEEK_SET = 0;
        private const int STREAM_SEEK_CUR = 1;
        private const int STREAM_SEEK_END = 2;

        private const int STGM_READ = 0;
        private const int STGM_WRITE = 1;
        private const int STGM_READWRITE = 2;

        private readonly Stream baseStream;

        /// <summary>
        /// This class never assigns the field, so GetCurrent returns whatever other code stored
        /// here, possibly null.
        /// </summary>
        internal static ComStreamWrapper Current;

        public ComStreamWrapper(Stream InputStream)
        {
            if (InputStream == null)
            {
                // A null stream is rejected at construction, so later calls can use baseStream
                // directly.
                throw new Exception("ArgumentNullException: InputStream is null.");
            }

            baseStream = InputStream;
        }

        /// <summary>
        ///     Reads a stream into an array.
        /// </summary>
        /// <param name="pv">Array to pop items into.</param>
        /// <param name="cb">Number to move into pv.</param>
        /// <param name="pcbRead"></param>
        [SecurityCritical]
        public void Read(byte[] pv, int cb, nint pcbRead)
        {
            // A short read is allowed. For example, asking for 4096 bytes with 100 left yields
            // 100, and that count is reported through pcbRead.
            var num = baseStream.Read(pv, 0, cb);
            // Callers may pass a null pointer to skip the count.
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt32(pcbRead, num);
        }

        /// <summary>
        ///     Repositions the seek to the offset location.
        /// </summary>
        /// <param name="dlibMove">Offset location.</param>
        /// <param name="dwOrigin">Seek type.</param>
        /// <param name="plibNewPosition">New position.</param>
        [SecurityCritical]
        public void Seek(long dlibMove, int dwOrigin, nint plibNewPosition)
        {
            SeekOrigin origin;
            // The numeric origins must match SeekOrigin's order, 0 Begin, 1 Current and 2 End. Any
            // other value throws.
            switch (dwOrigin)
            {
                case STREAM_SEEK_SET:
                    origin = SeekOrigin.Begin;
                    break;
                case STREAM_SEEK_CUR:
                    origin = SeekOrigin.Current;
                    break;
                case STREAM_SEEK_END:
                    origin = SeekOrigin.End;
                    break;
                default:
                    throw new Exception("Invalid seek origin. " +
                                        "Is " + dwOrigin);
            }

            var num = baseStream.Seek(dlibMove, origin);
            // The resulting absolute position is returned as a 64-bit value, and only when a
            // pointer is supplied.
            if (plibNewPosition != IntPtr.Zero) Marshal.WriteInt64(plibNewPosition, num);
        }

        /// <summary>
        ///     Sets the length of the current stream.
        /// </summary>
        /// <param name="libNewSize">New size of the stream.</param>
        public void SetSize(long libNewSize)
        {
            baseStream.SetLength(libNewSize);
        }

        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            // Type 2 marks a stream element. Only the size and access mode are filled in; other
            // fields stay at their defaults.
            pstatstg = new STATSTG
            {
                type = 2,
                cbSize = baseStream.Length,
                grfMode = 0
            };
            // Read-write is tested first, so a stream that can do both is reported as 2 and not as
            // read-only 0.
            if (baseStream.CanRead && baseStream.CanWrite)
            {
                pstatstg.grfMode |= STGM_READWRITE;
            }
            else if (baseStream.CanRead)
            {
                pstatstg.grfMode |= STGM_READ;
            }
            else
            {
                // A stream with neither capability, for example a closed one, throws here.
                if (!baseStream.CanWrite)
                {
                    throw new Exception("Stream access type unknown.");
                }

                pstatstg.grfMode |= STGM_WRITE;
            }
        }

        /// <summary>
        ///     Writes the contents of a stream to an array.
        /// </summary>
        /// <param name="pv">Array to push values on.</param>
        /// <param name="cb">Number of items to push.</param>
        /// <param name="pcbWritten">Actual number pushed.</param>
        [SecurityCritical]
        public void Write(byte[] pv, int cb, nint pcbWritten)
        {
            baseStream.Write(pv, 0, cb);
            // Stream.Write writes all cb bytes or throws, so cb is the reported count.
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt32(pcbWritten, cb);
        }

        /// <summary>
        ///     Not yet implemented.
        /// </summary>
        /// <param name="streamCopy"></param>
        public void Clone(out IStream streamCopy)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Not yet implemented.
        /// </summary>
        /// <param name="pstm"></param>
        /// <param name="cbCopy"></param>
        /// <param name="pcbRead"></param>
        /// <param name="pcbWritten"></param>
        public void CopyTo(IStream pstm, long cbCopy, nint pcbRead, nint pcbWritten)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Not yet implemented.
        /// </summary>
        /// <param name="grfCommitFlags"></param>
        public void Commit(int grfCommitFlags)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Not yet implemented.
        /// </summary>
        /// <param name="libOffset"></param>
        /// <param name="cb"></param>
        /// <param name="dwLockType"></param>

        public void LockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Not yet implemented.
        /// </summary>
        public void Revert()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Not yet implemented.
        /// </summary>
        /// <param name="libOffset"></param>
        /// <param name="cb"></param>
        /// <param name="dwLockType"></param>

        public void UnlockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new NotSupportedException();
        }

        internal static bool IsCurrentMissing()
        {
            return Current == null;
        }

        internal static ComStreamWrapper GetCurrent()
        {
            return Current;
        }
    }
}
