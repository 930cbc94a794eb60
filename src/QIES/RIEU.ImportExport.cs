using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ElvoRio;
using GarneNix.Extensions;
using qMW;
using static ElvoRio.BFPublicEnums;

namespace QIES
{
    // The import/export helpers of RIEU.UniversalAppIcons.cs, apart from its Appx icon lookups so that they can
    // be built on their own.
    public static partial class RIEU
    {
        #region Import/Export
        public static ImageCodecInfo? GetImageEncoderFromMimeType(string mime)
        {
            try
            {
                ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
                for (int i = 0; i < encoders.Length; i++)
                {
                    ImageCodecInfo? encoder = encoders[i];
                    // Encoders with a null entry or a null MIME type are skipped. The comparison
                    // is ordinal and ignores case.
                    if (!(encoder?.MimeType?.EqualsOrdinalIgnoreCase(mime) ?? false)) { continue; }
                    return encoder;
                }
                // When no encoder matches, the throw sends control to the catch block, which logs
                // the failure and returns null.
                throw new Exception("");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("" + mime, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return null;
            }
        }
        public static string? SaveBitmapAsBase64PNG(Bitmap? bmp)
        {
            try
            {
                if (bmp == null) { throw new Exception(""); }
                byte[]? bytes = SaveBitmapAsByteArrayPNG(bmp);
                return bytes == null ? throw new Exception("") : Convert.ToBase64String(bytes, 0, bytes.Length, Base64FormattingOptions.None);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                // Failure returns an empty string, not null, so callers must test for empty.
                return "";
            }
        }
        public static byte[]? SaveBitmapAsByteArrayPNG(Bitmap? bmp)
        {
            try
            {
                if (bmp == null) { throw new Exception(""); }
                using var stream = new MemoryStream();
                bmp.Save(stream, ImageFormat.Png);
                // Seeking back to the beginning is needed because Save leaves the stream position
                // at the end of the written data.
                return stream.ReadToEndOfStreamTHROWS(ReadToEndOfStreamFlagsEnum.SeekToBeginning | ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return null;
            }
        }
        public static byte[]? SaveBitmapAsByteArrayJPEG(Bitmap? bmp, int quality)
        {
            try
            {
                if (bmp == null) { throw new Exception(""); }
                var encoder = GetImageEncoderFromMimeType("image/jpeg") ?? throw new Exception("");

                using var parameters = new EncoderParameters(1);
                // The quality value is passed unchanged to the JPEG encoder, which expects it in
                // the 0–100 range.
                parameters.Param[0] = new(System.Drawing.Imaging.Encoder.Quality, quality);

                using var stream = new MemoryStream();
                bmp.Save(stream, encoder, parameters);
                return stream.ReadToEndOfStreamTHROWS(ReadToEndOfStreamFlagsEnum.SeekToBeginning | ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return null;
            }
        }
        #endregion
    }
}
