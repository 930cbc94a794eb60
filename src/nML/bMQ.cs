using System;
using System.IO;
using static ElvoRio.BFPublicEnums;

namespace nML
{
    /// <summary>
    /// Stream reading.
    /// </summary>
    public abstract partial class bMQ
    {
        /// <summary>
        /// Reads the stream to its end in blocks of bufferSize bytes. SeekToBeginning starts at
        /// the stream's start rather than its position; CheckStreamLengthAgainstReadLength throws
        /// when fewer bytes came than the stream's length promised. A maxBytes above 0 throws
        /// once more than that many bytes were read.
        /// </summary>
        public static byte[] ReadToEndOfStreamTHROWS(Stream stream, ReadToEndOfStreamFlagsEnum flags, int bufferSize, long maxBytes)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            if (bufferSize <= 0)
                throw new ArgumentOutOfRangeException(nameof(bufferSize));
            if ((flags & ReadToEndOfStreamFlagsEnum.SeekToBeginning) != 0)
                stream.Seek(0, SeekOrigin.Begin);
            long expected = stream.CanSeek ? stream.Length - stream.Position : -1;
            using (MemoryStream result = new MemoryStream())
            {
                byte[] buffer = new byte[bufferSize];
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    result.Write(buffer, 0, read);
                    if (maxBytes > 0 && result.Length > maxBytes)
                        throw new InvalidDataException("The stream is longer than " + maxBytes + " bytes.");
                }
                if ((flags & ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength) != 0 && expected >= 0 && result.Length != expected)
                    throw new EndOfStreamException("Read " + result.Length + " bytes of a stream of " + expected + ".");
                return result.ToArray();
            }
        }
    }
}
