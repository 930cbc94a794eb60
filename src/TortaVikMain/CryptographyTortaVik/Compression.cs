#nullable disable
using System;
using System.IO;
using System.IO.Compression;
using EVDADOR;
using ElvoRio;
using Melvorix;
using dITI;
using G9H;
using InH5;

namespace TortaVikMain.CryptographyTortaVik
{
    /// <summary>
    /// Legacy GZip helpers; every method logs and returns null on failure instead of throwing.
    /// </summary>
    public abstract class Compression
    {
        /// <summary>
        /// Returns null if an exception was encountered or if dataRaw is null.
        /// This function does NOT append this byte{1}identifier to the beginning of the data - you must do tht yourself when needed And into ConvertBytesToSecureString(bytes).
        /// </summary>
        [Obsolete("Use the newer BFZip class instead.", false)]
        public static byte[] CompressDONOTUSE(byte[] dataRaw)
        {
            try
            {
                // Empty input is treated like null and gives null, not an empty GZip stream.
                if ((dataRaw == null) || (dataRaw.Length == 0))
                {
                    return null;
                }
                using (MemoryStream memoryStream = new MemoryStream())
                using (GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
                {
                    gZipStream.Write(dataRaw, 0, dataRaw.Length);
                    // Closing flushes the GZip footer; reading the buffer before this would give a
                    // truncated stream.
                    gZipStream.Close();
                    return memoryStream.ToArray();
                }

            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1982361036 ^ 940668274 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(-93504250 ^ -2055744239 ^ BnLs.inLf.pn4Q.xn4y));
                return null;
            }
        }

        /// <summary>
        /// Returns null if an exception was encountered or if dataRaw is null.
        /// This function does NOT append this byte{1}identifier to the beginning of the data - you must do tht yourself when needed And into ConvertBytesToSecureString(bytes).
        /// </summary>
        [Obsolete("Use the newer BFZip class instead.", false)]
        public static string CompressAsBase64DONOTUSE(byte[] dataRaw)
        {
            try
            {
                if ((dataRaw == null) || (dataRaw.Length == 0))
                {
                    return null;
                }
                // Caller input was checked non-empty above, so null here means compression failed.
                byte[] compressedRawBytes = CompressDONOTUSE(dataRaw);
                if (compressedRawBytes == null)
                {
                    // A failed compression becomes an empty base64 string ("") rather than null.
                    compressedRawBytes = new byte[0];
                }

                string s = Convert.ToBase64String(compressedRawBytes);
                return s;
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-53543183 ^ -1527907024 ^ BnLs.inLf.pn4Q.Xn4b), InH5.AnHh.KnQX(1585541603 ^ 1583162655 ^ BnLs.inLf.pn4Q.FnWl));
                return null;
            }
        }


        /// <summary>
        /// Returns null if an exception was encountered or if dataCompressed is null or zero length.
        /// </summary>
        [Obsolete("Use the newer BFZip class instead.", false)]
        public static byte[] DecompressDONOTUSE(byte[] dataCompressed)
        {
            try
            {
                if ((dataCompressed == null) || (dataCompressed.Length == 0))
                {
                    return null;
                }
                using MemoryStream memoryStream = new MemoryStream(dataCompressed, false);

                using GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress);
                using MemoryStream memoryStream2 = new MemoryStream();
                // Output is capped at 104857600 bytes (100 MiB); a stream that expands past this
                // throws and is logged, returning null.
                for (int j = 1; j <= 104857600; j++)
                {
                    // ReadByte returns -1 at end of stream, which ends the copy normally.
                    int i = gZipStream.ReadByte();
                    if (i < 0)
                    {
                        return memoryStream2.ToArray();
                    }
                    // Values above 255 cannot come from ReadByte; the branch just stops and
                    // returns what was read.
                    if (i <= 255)
                    {
                        memoryStream2.WriteByte((byte)i);
                        continue;
                    }
                    return memoryStream2.ToArray();
                }
                throw new Exception(InH5.AnHh.KnQX(-1425942415 ^ -953382312 ^ BnLs.inLf.pn4Q.Pn4q));

            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1178697754 ^ 859751534 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 625084321 ^ BnLs.inLf.pn4Q.Sn4H));
                return null;
            }
        }
        /// <summary>
        /// Returns null if an exception was encountered or if dataBase64 is null or zero length.
        /// </summary>
        [Obsolete("Use the newer BFZip class instead.", false)]
        public static byte[] DecompressFromBase64DONOTUSE(string dataBase64)
        {
            try
            {
                // Null or empty text gives null; invalid base64 throws and is caught below, also
                // giving null.
                return ((dataBase64 != null) && (dataBase64.Length != 0)) ? DecompressDONOTUSE(L9r.ConvertFromBase64StringToByteArrayTHROWS(dataBase64)) : null; 
            } 
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(921100232 ^ 1839292505 ^ BnLs.inLf.pn4Q.Yn4z), InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -913412911 ^ BnLs.inLf.pn4Q.xn4y));
                return null;
            }
        }
    }
}
