using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using BFClientTools.BFNativeEnums;
using BFClientTools.BFNativeInterfaces;
using BFClientTools.BFNativeStructs;
using IStream = BFClientTools.BFNativeInterfaces.IStream;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;
/// <summary>
/// RCW for UCOMIStream from native PInvoke.
/// This is primarily for the ability to serialize/deserialize to com+ structured storages
/// in order to do direct storage.
/// </summary>
namespace GarneNix.NativeStreams
{
    /// <summary>
    /// Adapts a managed Stream to an IStream whose methods return an HRESULT as int. Reading,
    /// writing, seeking, resizing and Stat forward to the wrapped stream; every other member throws
    /// NotSupportedException.
    /// </summary>
    public class NativeStreamWrapper : IStream
    {
        private const int STGM_READ = 0;
        private const int STGM_WRITE = 1;
        private const int STGM_READWRITE = 2;

        private readonly Stream baseStream;

        /// <summary>
        /// Nothing in this class assigns this field, so IsCurrentMissing and GetCurrent report
        /// whatever other code last stored here.
        /// </summary>
        internal static NativeStreamWrapper Current;

        public NativeStreamWrapper(Stream InputStream)
        {
            if (InputStream == null)
            {
                // A null stream is rejected here, so every later member can use baseStream without
                // a null check.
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
        public int Read(byte[] pv, int cb, nint pcbRead)
        {
            // The wrapped stream may return fewer than cb bytes, and returns 0 at end of stream.
            // The count actually read is what goes back to the caller, and the method still
            // returns 0.
            var num = baseStream.Read(pv, 0, cb);
            // The caller may pass a null pointer when it does not want the count, so the write is
            // skipped in that case.
            if (pcbRead != IntPtr.Zero)
            {
                Marshal.WriteInt32(pcbRead, num);
            }

            return 0; // S_OK
        }

        /// <summary>
        ///     Repositions the seek to the offset location.
        /// </summary>
        /// <param name="dlibMove">Offset location.</param>
        /// <param name="dwOrigin">Seek type.</param>
        /// <param name="plibNewPosition">New position.</param>
        [SecurityCritical]
        public int Seek(long dlibMove, IStreamSeekOriginEnum dwOrigin, nint plibNewPosition)
        {
            SeekOrigin origin;
            switch (dwOrigin)
            {
                case IStreamSeekOriginEnum.STREAM_SEEK_SET:
                    origin = SeekOrigin.Begin;
                    break;
                case IStreamSeekOriginEnum.STREAM_SEEK_CUR:
                    origin = SeekOrigin.Current;
                    break;
                case IStreamSeekOriginEnum.STREAM_SEEK_END:
                    origin = SeekOrigin.End;
                    break;
                // An origin outside the three known values throws a plain Exception instead of
                // returning an error code.
                default:
                    throw new Exception("Invalid seek origin. " +
                                        "Is " + dwOrigin);
            }

            var num = baseStream.Seek(dlibMove, origin);
            // The 64-bit absolute position is written back, for example 100 after seeking 40 from
            // the current position 60.
            if (plibNewPosition != IntPtr.Zero) Marshal.WriteInt64(plibNewPosition, num);

            return 0;
        }

        /// <summary>
        ///     Sets the length of the current stream.
        /// </summary>
        /// <param name="libNewSize">New size of the stream.</param>
        public int SetSize(long libNewSize)
        {
            // Throws through to the caller if the wrapped stream cannot seek or cannot be written.
            baseStream.SetLength(libNewSize);
            return 0; // S_OK
        }

        public int Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = default;
            // Type 2 is the stream kind of storage element. This method always fills in only the
            // size and access mode.
            pstatstg.type = 2;
            pstatstg.cbSize = baseStream.Length;
            pstatstg.grfMode = 0;
            // The access bits are chosen from the wrapped stream's capabilities. Read-only gives
            // 0, write-only 1 and read-write 2.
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
                // A stream that can neither read nor write, such as one already disposed, throws
                // here.
                if (!baseStream.CanWrite)
                {
                    throw new Exception("Stream access type unknown.");
                }

                pstatstg.grfMode |= STGM_WRITE;
            }

            return 0;
        }

        /// <summary>
        ///     Writes the contents of a stream to an array.
        /// </summary>
        /// <param name="pv">Array to push values on.</param>
        /// <param name="cb">Number of items to push.</param>
        /// <param name="pcbWritten">Actual number pushed.</param>
        [SecurityCritical]
        public int Write(byte[] pv, int cb, nint pcbWritten)
        {
            baseStream.Write(pv, 0, cb);
            // The full cb is reported as written, because Stream.Write either writes every byte or
            // throws.
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt32(pcbWritten, cb);
            return 0; // S_OK
        }

        /// <summary>
        ///     Not yet implemented.
        /// </summary>
        /// <param name="streamCopy"></param>
        public int Clone(out object streamCopy)
        {
            // The out parameter must be assigned before the throw for the method to compile.
            streamCopy = null;
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Not yet implemented.
        /// </summary>
        /// <param name="pstm"></param>
        /// <param name="cbCopy"></param>
        /// <param name="pcbRead"></param>
        /// <param name="pcbWritten"></param>
        public int CopyTo(IStream pstm, long cbCopy, nint pcbRead, nint pcbWritten)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Not yet implemented.
        /// </summary>
        /// <param name="grfCommitFlags"></param>
        public int Commit(int grfCommitFlags)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Not yet implemented.
        /// </summary>
        /// <param name="libOffset"></param>
        /// <param name="cb"></param>
        /// <param name="dwLockType"></param>

        public int LockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Not yet implemented.
        /// </summary>
        public int Revert()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Not yet implemented.
        /// </summary>
        /// <param name="libOffset"></param>
        /// <param name="cb"></param>
        /// <param name="dwLockType"></param>

        public int UnlockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new NotSupportedException();
        }

        internal static bool IsCurrentMissing()
        {
            return Current == null;
        }

        internal static NativeStreamWrapper GetCurrent()
        {
            return Current;
        }
    }
}
