/*
 * Computes a lowercase checksum string for a file using CRC32 or one of the .NET hash algorithms,
 * reading it in 150000-byte chunks and reporting progress to hIW.iI4.FormMain as it goes. OL opens
 * the file, hands CRC32 to ComputeCrc32 and feeds the other algorithms through TransformBlock and
 * TransformFinalBlock. Both paths poll hIW.iI4.pIC() and return false with empty outputs when it
 * returns true. A failure anywhere is retried once, and a second failure yields false with error
 * text in hash.
 */
using InH5;
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace GarneNix
{
    abstract class FileUtils
    {
        /// <summary>
        /// Read by IsInstanceNull and GetInstance; neither of them assigns it.
        /// </summary>
        internal static FileUtils Instance;

        /// <summary>
        /// Selects the algorithm in OL; a value outside this list leaves the algorithm null, which
        /// throws and goes down the retry path.
        /// </summary>
        internal enum HashType
        {
            CRC32 = 0,
            MD5 = 1,
            SHA1 = 2,
            SHA256 = 3,
            SHA384 = 4,
            SHA512 = 5,
        }

        internal static bool IsInstanceNull()
        {
            return Instance == null;
        }

        internal static FileUtils GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Returns true with hash set on success, otherwise false; isRetry is false on the outer
        /// call and the catch passes true for a single second attempt.
        /// </summary>
        internal static bool OL(string path, HashType hashType, bool isRetry, out string hash, out string note)
        {
            HashAlgorithm algorithm = null;
            try
            {
                // FileShare.None makes the open fail while another handle holds the file, which
                // lands in the catch and triggers the one retry.
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    switch (hashType)
                    {
                        case HashType.CRC32:
                            // A false result from ComputeCrc32 is normalized to an empty hash and
                            // note.
                            if (ComputeCrc32(stream, out hash, out note)) { return true; }
                            else { hash = ""; note = ""; return false; }
                        case HashType.MD5:
                            algorithm = new MD5CryptoServiceProvider();
                            break;
                        case HashType.SHA1:
                            algorithm = new SHA1Managed();
                            break;
                        case HashType.SHA256:
                            algorithm = new SHA256Managed();
                            break;
                        case HashType.SHA384:
                            algorithm = new SHA384Managed();
                            break;
                        case HashType.SHA512:
                            algorithm = new SHA512Managed();
                            break;
                    }
                    if (algorithm == null)
                    {
                        throw new Exception(AnHh.KnQX(1219370206 >> 2 ^ 776119999 ^ BnLs.inLf.pn4Q.SnW4));
                    }
                    var buffer = new byte[150000];
                    long position = 0;
                    // Whole chunks go through TransformBlock only while more than one chunk
                    // remains, so the tail always reaches TransformFinalBlock. For a 400000-byte
                    // file two passes bring position to 300000 and the final block takes 100000;
                    // at exactly 300000 bytes one pass runs and the final block takes 150000.
                    while (stream.Length - position > 150000)
                    {
                        stream.Read(buffer, 0, 150000);
                        // TransformBlock returns the count it processed, which advances position.
                        position += algorithm.TransformBlock(buffer, 0, 150000, null, 0);
                        hIW.iI4.FormMain.UpdateProgress(false, position, stream.Length);
                        if (hIW.iI4.pIC()) { hash = ""; note = ""; return false; }
                    }
                    stream.Read(buffer, 0, (int)(stream.Length - position));
                    algorithm.TransformFinalBlock(buffer, 0, (int)(stream.Length - position));
                    stream.Close();
                    // Hash is only available after TransformFinalBlock has run.
                    byte[] hashBytes = algorithm.Hash;
                    if (hashBytes == null)
                    {
                        throw new Exception(AnHh.KnQX(-1187095866 ^ -818060425 ^ BnLs.inLf.pn4Q.Rn47));
                    }
                    var builder = new StringBuilder();
                    for (int index = 0; index < hashBytes.Length; index++)
                    {
                        var value = hashBytes[index];
                        // Each byte is formatted with a string from AnHh.KnQX, and the joined
                        // result is then lowercased.
                        builder.Append(string.Format(AnHh.KnQX(1129887134 ^ 1272519365 ^ BnLs.inLf.pn4Q.NnL8), value));
                    }
                    hash = builder.ToString().ToLower();
                    note = "";
                    // Reports completion explicitly because the loop only reports after full
                    // chunks.
                    hIW.iI4.FormMain.UpdateProgress(true, 1, 1);
                    return true;
                }
            }
            catch (Exception ex)
            {
                if (isRetry)
                {
                    // Second failure: hash carries a prefix plus exception text from
                    // Melvorix.ExceptionHelper.Es9, so callers must go by the false return, not by
                    // hash being empty.
                    hash = AnHh.KnQX(-1160861851 << 1 ^ 1452147750 ^ BnLs.inLf.pn4Q.Pn46) + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
                    note = "";
                    return false;
                }
                else
                {
                    // First failure: calls XI11.nI1k.Sleep(2000, false), then calls OL once more
                    // with isRetry true, so recursion stops after one level.
                    XI11.nI1k.Sleep(2000, false);
                    return OL(path, hashType, true, out hash, out note);
                }
            }
        }

        private static bool ComputeCrc32(FileStream stream, out string hash, out string note)
        {
            // An empty file returns a fixed string from AnHh.KnQX without building the table or
            // reading.
            if (stream.Length == 0)
            {
                hash = AnHh.KnQX(1717301895 >> 3 ^ 293863173 ^ BnLs.inLf.pn4Q.Ln4p);
                note = "";
                return true;
            }
            var polynomial = (uint)3988292384;
            uint[] table = new uint[256];
            // Builds the 256-entry lookup: each byte value is shifted right eight times and XORed
            // with the polynomial whenever the low bit was set.
            for (uint n = 0; n < table.Length; n++)
            {
                uint entry = n;
                for (uint bit = 8; bit > 0;)
                {
                    if ((entry & 1) == 1)
                    {
                        entry = (entry >> 1) ^ polynomial;
                    }
                    else
                    {
                        entry = entry >> 1;
                    }
                    --bit;
                }
                table[n] = entry;
                if (hIW.iI4.pIC()) { hash = ""; note = ""; return false; }
            }
            // The register starts at all ones and is XORed with all ones after the last byte.
            uint crc = uint.MaxValue;
            var buffer = new byte[150000];
            long total = 0;
            while (true)
            {
                // Progress and pIC() are checked after every read, including the final zero-byte
                // read that ends the loop.
                var read = stream.Read(buffer, 0, 150000);
                total += read;
                hIW.iI4.FormMain.UpdateProgress(false, total, stream.Length);
                if (hIW.iI4.pIC()) { hash = ""; note = ""; return false; }
                if (read == 0) break;
                for (int j = 0; j < read; j++)
                {
                    // The low byte of crc XOR the input byte picks the table entry, which is XORed
                    // with crc shifted right eight.
                    crc = table[((int)crc ^ buffer[j]) & 0xFF] ^ (crc >> 8);
                }
            }
            crc ^= uint.MaxValue;
            hash = crc.ToString(AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -1958587301 ^ BnLs.inLf.pn4Q.Fn4V));
            note = "";
            // The trailer check looks at the last 12 bytes; files shorter than that return with an
            // empty note.
            var offset = stream.Length - 12;
            if (offset < 0)
            {
                return true;
            }
            stream.Seek(offset, SeekOrigin.Begin);
            // Only the first seven of those 12 bytes are compared with fixed values; a match sets
            // note and leaves the hash unchanged.
            if (stream.Read(buffer, 0, 12) == 12
                && buffer[0] == 65 && buffer[1] == 117 && buffer[2] == 116 && buffer[3] == 111
                && buffer[4] == 67 && buffer[5] == 82 && buffer[6] == 67)
            {
                note = AnHh.KnQX(-68323407 ^ 994582850 ^ -1065445635 ^ BnLs.inLf.pn4Q.FnWl);
            }
            // A last pIC() check can still discard a finished result.
            if (hIW.iI4.pIC()) { hash = ""; note = ""; return false; }
            return true;
        }
    }
}
