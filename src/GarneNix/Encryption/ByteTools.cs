using System;
using System.IO;
using BFClientTools.BFPublicEnums;

namespace GarneNix.Encryption
{
    /// <summary>The stream reader nML.bMQ, with the long block size the encryption files pass.</summary>
    public abstract class ByteTools : nML.bMQ
    {
        public static byte[] ReadToEndOfStreamTHROWS(Stream stream, ReadToEndOfStreamFlagsEnum flags, long blockSize, long maxBytes)
        {
            return nML.bMQ.ReadToEndOfStreamTHROWS(stream, flags, checked((int)blockSize), maxBytes);
        }
    }
}
