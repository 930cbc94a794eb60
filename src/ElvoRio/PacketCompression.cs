/*
 * Turns an IBFPacket's JSON into a byte payload and turns received bytes back into a BFJsonNode,
 * using no compression, ZIP or GZIP. GetCompressionMode reads the mode from request headers.
 * Decompression branches only on the mode it is given and does not inspect the bytes, so the
 * compressionUsed value returned by compression must travel with the payload. Compress and
 * Decompress simply forward to CompressWithModes and DecompressWithMode. Payloads under 10000
 * bytes are always returned uncompressed.
 */
using System;
using ElvoRio;
using System.Collections.Specialized;
using static QI6Z.mI6M;
using static ElvoRio.BFPublicEnums;
using VestTools;

namespace ElvoRio
{
    public abstract class PacketCompression
    {
        [zcq.Gca]
        public static BFAPICompressionModesEnum GetCompressionMode(NameValueCollection headers)
        {
            if (headers != null)
            {
                // A null collection skips the lookup and yields None. Otherwise the header value
                // goes through G9H.L9r.A9B and is handed to PT1.ETm.PTo with None as its default
                // argument.
                return PT1.ETm<BFAPICompressionModesEnum>.PTo(G9H.L9r.A9B(headers[InH5.AnHh.KnQX(1163787770 << 6 ^ 92767781 ^ BnLs.inLf.pn4Q.Wn4R)]), BFAPICompressionModesEnum.None, false);
            }
            return BFAPICompressionModesEnum.None;
        }

        [zcq.Gca]
        public static byte[] Compress(IBFPacket bfp, out BFAPICompressionModesEnum compressionUsed, out int originalSize, out int compressedSize)
        {
            // Both flags are requested, and CompressWithModes tests ZIP first, so any payload of
            // 10000 bytes or more comes back as ZIP.
            return CompressWithModes(BFAPICompressionModesEnum.GZIP | BFAPICompressionModesEnum.ZIP, bfp, out compressionUsed, out originalSize, out compressedSize);
        }

        [zcq.Gca]
        public static byte[] CompressWithModes(BFAPICompressionModesEnum requestedCompressionModes, IBFPacket bfp, out BFAPICompressionModesEnum compressionUsed, out int originalSize, out int compressedSize)
        {
            byte[]? resultBuffer = null;

            // Null packets and empty JSON are rejected before any out value is set. BFGetJSON is
            // called twice: once here and once again for encoding.
            if (bfp == null || bfp.BFGetJSON().Length == 0) throw new Exception(InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 433276796 ^ BnLs.inLf.pn4Q.VnWS));

            var bufferToCompress = System.Text.Encoding.UTF8.GetBytes(bfp.BFGetJSON());

            // If smaller than 10KB then skip ZIP/GZIP and send plain payload
            originalSize = bufferToCompress.Length;
            // The threshold counts UTF-8 bytes, not characters. For example, 4000 three-byte
            // characters make 12000 bytes and are compressed, while 9999 ASCII characters are
            // returned as is, with compressedSize equal to originalSize.
            if (originalSize < 10000)
            {
                compressionUsed = BFAPICompressionModesEnum.None;
                compressedSize = bufferToCompress.Length;
                return bufferToCompress;
            }

            // ZIP takes precedence when both flags are set. A request of None matches neither test
            // and falls through to the uncompressed return.
            if ((requestedCompressionModes & BFAPICompressionModesEnum.ZIP) == BFAPICompressionModesEnum.ZIP)
            {
                compressionUsed = BFAPICompressionModesEnum.ZIP;
                // The payload is stored as one named entry, which DecompressWithMode later reads
                // back as the first extracted file.
                resultBuffer = CIbV.EIbq.CreateZipArchive(InH5.AnHh.KnQX(-1187095866 ^ -631329966 ^ BnLs.inLf.pn4Q.LnLm), bufferToCompress);
                // A null or empty result throws rather than falling back to the plain payload.
                if (resultBuffer != null && resultBuffer.Length != 0)
                {
                    compressedSize = resultBuffer.Length;
                    return resultBuffer;
                }
                else
                {
                    throw new Exception(InH5.AnHh.KnQX(213156674 ^ 819816184 ^ BnLs.inLf.pn4Q.SnW4));
                }
            }
            else if ((requestedCompressionModes & BFAPICompressionModesEnum.GZIP) == BFAPICompressionModesEnum.GZIP)
            {
                compressionUsed = BFAPICompressionModesEnum.GZIP;
                resultBuffer = sIba.SIbe.CompressDONOTUSE(bufferToCompress);
                if (resultBuffer != null && resultBuffer.Length != 0)
                {
                    compressedSize = resultBuffer.Length;
                    return resultBuffer;
                }
                else
                {
                    throw new Exception(InH5.AnHh.KnQX(-539085880 ^ -1030327005 ^ BnLs.inLf.pn4Q.Ln4p));
                }
            }
            else
            {
                compressionUsed = BFAPICompressionModesEnum.None;
                compressedSize = bufferToCompress.Length;
                return bufferToCompress;
            }
        }

        [zcq.Gca]
        public static ElvoRio.BFJsonNode Decompress(byte[] data, BFAPICompressionModesEnum compressionUsed, out string outputStr)
        {
            return DecompressWithMode(data, compressionUsed, out outputStr);
        }

        [zcq.Gca]
        public static ElvoRio.BFJsonNode DecompressWithMode(byte[] data, BFAPICompressionModesEnum compressionUsed, out string outputStr)
        {
            byte[]? payloadBytes = null;

            if (data == null || data.Length == 0)
            {
                throw new Exception(InH5.AnHh.KnQX(2128409294 ^ 1740235587 ^ BnLs.inLf.pn4Q.cnWU));
            }

            // These branches test exact values, unlike the bitwise tests in CompressWithModes. A
            // combined ZIP|GZIP value therefore reaches the final throw.
            if (compressionUsed == BFAPICompressionModesEnum.GZIP)
            {
                payloadBytes = sIba.SIbe.DecompressDONOTUSE(data);
            }
            else if (compressionUsed == BFAPICompressionModesEnum.None)
            {
                // Uncompressed input returns immediately. The GZIP branch instead stores
                // payloadBytes and continues to the checks after the chain.
                outputStr = (System.Text.Encoding.UTF8.GetString(data)).TrimSecure();
                return JsonToBFNode(outputStr);
            }
            else if (compressionUsed == BFAPICompressionModesEnum.ZIP)
            {
                // Only the first extracted entry is used; any further entries are ignored.
                if (CIbV.EIbq.ExtractZipArchiveFromBytes(data, out var extractedFiles))
                {
                    if (extractedFiles != null && extractedFiles.Count != 0)
                    {
                        if (extractedFiles[0].NIbx())
                        {
                            if (extractedFiles[0].XIbP != null)
                            {
                                outputStr = System.Text.Encoding.UTF8.GetString(extractedFiles[0].XIbP ?? Array.Empty<byte>()).TrimSecure();
                                return JsonToBFNode(outputStr);
                            }
                            else
                            {
                                throw new Exception(InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -58111157 ^ BnLs.inLf.pn4Q.cn4i));
                            }
                        }
                        else
                        {
                            throw new Exception(InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -58111157 ^ BnLs.inLf.pn4Q.cn4i));
                        }
                    }
                    else
                    {
                        throw new Exception(InH5.AnHh.KnQX(724685064 << 1 ^ 249194092 ^ BnLs.inLf.pn4Q.XnLw));
                    }
                }
                else
                {
                    // The failure message appends the whole input as Base64, so its length grows
                    // with the payload.
                    throw new Exception(InH5.AnHh.KnQX(1781784353 ^ 840404012 ^ BnLs.inLf.pn4Q.Xn4b) + G9H.L9r.ConvertToBase64String(data, false));
                }
            }
            else
            {
                throw new Exception(InH5.AnHh.KnQX(unchecked(-(1914406132)) ^ -218512475 ^ BnLs.inLf.pn4Q.xn4y) + compressionUsed.ToString());
            }

            // Only the GZIP branch reaches this point, because every other branch returns or
            // throws. Null and empty output both throw the same message.
            if (payloadBytes != null)
            {
                if (payloadBytes.Length != 0)
                {
                    outputStr = (System.Text.Encoding.UTF8.GetString(payloadBytes)).TrimSecure();
                    return JsonToBFNode(outputStr);
                }
                else
                {
                    throw new Exception(InH5.AnHh.KnQX(2128409294 ^ 1958007462 ^ BnLs.inLf.pn4Q.RnLG));
                }
            }
            else
            {
                throw new Exception(InH5.AnHh.KnQX(2128409294 ^ 1958007462 ^ BnLs.inLf.pn4Q.RnLG));
            }
        }

    }
}
