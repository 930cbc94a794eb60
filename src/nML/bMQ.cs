/*
 * Reads a whole stream into a byte array by forwarding to GarneNix's StreamExtensions.
 */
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
        /// The callers' name for GarneNix.Extensions.StreamExtensions.ReadToEndOfStreamTHROWS.
        /// </summary>
        public static byte[] ReadToEndOfStreamTHROWS(Stream stream, ReadToEndOfStreamFlagsEnum flags, int bufferSize, long maxBytes)
        {
            // The checked cast throws OverflowException for a maxBytes above int.MaxValue instead
            // of wrapping it.
            return GarneNix.Extensions.StreamExtensions.ReadToEndOfStreamTHROWS(stream, flags, bufferSize, checked((int)maxBytes));
        }
    }
}
