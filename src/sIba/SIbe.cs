/*
 * Packs a byte array into GZip format and unpacks it again, each time wholly in memory.
 */
using System.IO;
using System.IO.Compression;

namespace sIba
{
    /// <summary>
    /// GZip packing of byte arrays.
    /// </summary>
    public abstract partial class SIbe
    {
        public static byte[] CompressDONOTUSE(byte[] data)
        {
            using MemoryStream output = new MemoryStream();
            // leaveOpen is true, so output stays readable after the GZipStream is disposed.
            // Disposing it writes the GZip footer, so ToArray must come after this block.
            using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress, true))
            {
                gzip.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }

        public static byte[] DecompressDONOTUSE(byte[] data)
        {
            using MemoryStream input = new MemoryStream(data);
            using GZipStream gzip = new GZipStream(input, CompressionMode.Decompress);
            using MemoryStream output = new MemoryStream();
            // CopyTo reads to the end of the stream. Input that is not GZip throws
            // InvalidDataException.
            gzip.CopyTo(output);
            return output.ToArray();
        }
    }
}
