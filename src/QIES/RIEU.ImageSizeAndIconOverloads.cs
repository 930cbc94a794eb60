/*
 * Works out an image's pixel size from the bytes at the start of a stream without decoding the
 * image, and turns file icons into bitmaps. GetImageSizeStreamWorker reads the stream from its
 * beginning and tries the format signatures in a fixed order: BMP, two GIF variants, PNG, JPEG,
 * then WebP. It hands the first match to that format's reader and returns the first result with
 * both sides positive, reporting the path taken through modeUsed. A failed read falls through to
 * the next signature. Any exception, including the one for an unrecognised type, is logged and
 * gives Size.Empty with the Error mode.
 */
namespace QIES;

using BFClientTools.BFPublicEnums;
using CXK;
using GarneNix.Extensions;
using Melvorix;
using dITI;
using mIj5;
using MUK;
using nML;
using qMW;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using GarneNix.Arrays;
using zIfU;
using ExtendedBitmap = mIj5.gIjh;

public static partial class RIEU
{
    // ---------------MISC functions------------------------
    [WarnCallingWholeMethod_Time]
    private static Size GetImageSizeStreamWorker(Stream stream, out GetImageSizeModeUsedEnum modeUsed)
    {
        // Each FindSignature call overwrites this, so it always holds the index from the most
        // recent search only.
        int signatureStartIndex = -1;

        Size toReturn_pngSize = default,
            toReturn_bmpSize = default,
            toReturn_gifSize = default,
            toReturn_gifSize2 = default,
            toReturn_jpgSize = default,
            toReturn_webpSize = default;

        try
        {
            // Every read seeks back to the start first, so the stream's current position on entry
            // does not matter.
            byte[] headerBytes = stream.ReadToEndOfStreamTHROWS(ReadToEndOfStreamFlagsEnum.SeekToBeginning, 1048576, 128);

            // The returned index points just past the signature, so this accepts only a signature
            // that ends within the first 128 bytes.
            if (FindSignature(headerBytes, iIEz, out signatureStartIndex) && signatureStartIndex <= 128)
            {
                toReturn_bmpSize = GetImageSizeReadBMP(headerBytes, signatureStartIndex);
                if (toReturn_bmpSize.Width > 0 && toReturn_bmpSize.Height > 0)
                {
                    modeUsed = GetImageSizeModeUsedEnum.FastLoadBmp;
                    return toReturn_bmpSize;
                }
            }

            if (FindSignature(headerBytes, DInl, out signatureStartIndex) && signatureStartIndex <= 128)
            {
                toReturn_gifSize = GetImageSizeReadGIF(headerBytes, signatureStartIndex);
                if (toReturn_gifSize.Width > 0 && toReturn_gifSize.Height > 0)
                {
                    modeUsed = GetImageSizeModeUsedEnum.FastLoadGif1;
                    return toReturn_gifSize;
                }
            }

            if (FindSignature(headerBytes, hInI, out signatureStartIndex) && signatureStartIndex <= 128)
            {
                toReturn_gifSize2 = GetImageSizeReadGIF(headerBytes, signatureStartIndex);
                if (toReturn_gifSize2.Width > 0 && toReturn_gifSize2.Height > 0)
                {
                    modeUsed = GetImageSizeModeUsedEnum.FastLoadGif2;
                    return toReturn_gifSize2;
                }
            }

            if (FindSignature(headerBytes, oInE, out signatureStartIndex) && signatureStartIndex <= 128)
            {
                toReturn_pngSize = GetImageSizeReadPNG(headerBytes, signatureStartIndex);
                if (toReturn_pngSize.Width > 0 && toReturn_pngSize.Height > 0)
                {
                    modeUsed = GetImageSizeModeUsedEnum.FastLoadPng;
                    return toReturn_pngSize;
                }
            }

            // The JPEG size sits in a SOF segment that can lie well past the header, so a miss
            // here rereads from the start with a larger read (10000) and then with the
            // stream-length check before giving up.
            if (FindSignature(headerBytes, XInj, out signatureStartIndex) && signatureStartIndex <= 128)
            {
                toReturn_jpgSize = GetImageSizeReadJPEG(headerBytes, signatureStartIndex);
                if (toReturn_jpgSize.Width > 0 && toReturn_jpgSize.Height > 0)
                {
                    modeUsed = GetImageSizeModeUsedEnum.FastLoadJpgSmallHeader;
                    return toReturn_jpgSize;
                }

                // Reassigning headerBytes means the WebP search below runs on the last buffer read
                // here, not on the original 128-byte header, when a JPEG signature matched but no
                // size was found.
                headerBytes = stream.ReadToEndOfStreamTHROWS(ReadToEndOfStreamFlagsEnum.SeekToBeginning, 1048576, 10000);
                toReturn_jpgSize = GetImageSizeReadJPEG(headerBytes, signatureStartIndex);
                if (toReturn_jpgSize.Width > 0 && toReturn_jpgSize.Height > 0)
                {
                    modeUsed = GetImageSizeModeUsedEnum.FastLoadJpgSmallFile;
                    return toReturn_jpgSize;
                }

                headerBytes = stream.ReadToEndOfStreamTHROWS(ReadToEndOfStreamFlagsEnum.SeekToBeginning |
                    ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength, 1048576, 0);
                toReturn_jpgSize = GetImageSizeReadJPEG(headerBytes, signatureStartIndex);
                if (toReturn_jpgSize.Width > 0 && toReturn_jpgSize.Height > 0)
                {
                    modeUsed = GetImageSizeModeUsedEnum.FastLoadJpgFullFile;
                    return toReturn_jpgSize;
                }
            }

            if (FindSignature(headerBytes, eInn, out signatureStartIndex) && signatureStartIndex <= 128)
            {
                // The four-character chunk tag at byte 12 picks the WebP variant. Only the first
                // branch yields a size, and the other three throw into the catch below.
                string str_format = Encoding.ASCII.GetString(headerBytes, 12, 4).Trim();

                if (str_format.EqualsOrdinalIgnoreCase(Constants.JPEG))
                {
                    // Width and height are read as 16-bit values at bytes 26 and 28 in machine
                    // byte order through BitConverter, not through the big-endian helpers.
                    toReturn_webpSize = new Size(BitConverter.ToInt16(headerBytes, 26), BitConverter.ToInt16(headerBytes, 28));
                    if (toReturn_webpSize.Width > 0 && toReturn_webpSize.Height > 0)
                    {
                        modeUsed = GetImageSizeModeUsedEnum.FastLoadWebP_VP8;
                        return toReturn_webpSize;
                    }
                }
                else if (str_format.EqualsOrdinalIgnoreCase(Constants.GIF1))
                {
                    throw new Exception(Constants.VarexThisIsUnsupportedForGetImageFormat + str_format + Constants.PleasePostAsAnIssueIt + headerBytes.ToStringBF());
                }
                else if (str_format.EqualsOrdinalIgnoreCase(Constants.GIF2))
                {
                    throw new Exception(Constants.VarexThisIsUnsupportedForGetImageFormat + str_format + Constants.TheHeader1000 + headerBytes.ToStringBF());
                }
                else
                {
                    throw new Exception(Constants.VarexWEBPExtendedChunkUndefined + str_format + Constants.ExpectedVP8VP8L + headerBytes.ToStringBF());
                }
            }

            // Reached when no signature matched, or when a match produced no positive size, so the
            // caller gets Error rather than a zero size.
            throw new Exception(Constants.VarexUnknownImageTypeInput + headerBytes.ToStringBF());
        }
        catch (Exception ex)
        {
            // modeUsed is an out parameter and must be set on this path too, which is why the
            // catch assigns it before returning.
            modeUsed = GetImageSizeModeUsedEnum.Error;
            "".ExToLog(ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, tagSearch: Constants.NIEUGetImageSizeStreamWorkerException);
            return Size.Empty;
        }
    }

    [WarnCallingWholeMethod_Time]
    private static bool FindSignature(byte[] data, byte[] signature, out int matchIndex)
    {
        // A buffer shorter than the signature throws instead of returning false. Inside the size
        // worker that throw is caught and reported as Error.
        if (data.Length < signature.Length)
        {
            throw new Exception(Constants.VarexMatchDataTooSmall + data.Length.ToStringBF());
        }

        // Each start position is compared byte by byte, and the inner loop breaks at the first
        // mismatch to move on to the next start.
        for (int i = 0; i < data.Length - signature.Length; i++)
        {
            for (int j = 0; j < signature.Length; j++)
            {
                if (data[i + j] != signature[j])
                {
                    break;
                }

                // The index handed back is the first byte past the signature, where the size
                // readers count their offsets from (a PNG's width is 8 bytes past it).
                if (j + 1 == signature.Length)
                {
                    // For example, a 4-byte signature found at i = 0 gives matchIndex 4.
                    matchIndex = i + j + 1;
                    return true;
                }
            }
        }

        // On no match the index is 0, and callers must check the bool before using it.
        matchIndex = 0;
        return false;
    }

    /// <summary>Read the big-endian 16 bit signed int located within the byte array at the specified start index.</summary>
    [WarnCallingWholeMethod_Time]
    private static short ReadInt16BigEndian(byte[] data, int startIndex)
    {
        // Reversing the two bytes before BitConverter gives a big-endian read on a little-endian
        // machine. For example, bytes 0x01 0x2C become buffer {0x2C, 0x01}, which reads as 300.
        byte[] buffer = new byte[2];
        for (int i = 0; i < 2; i++)
        {
            buffer[1 - i] = data[startIndex + i];
        }
        return BitConverter.ToInt16(buffer, 0);
    }

    /// <summary>Read the big-endian 32-bit signed int located within the byte array at the specified start index.</summary>
    [WarnCallingWholeMethod_Time]
    private static int ReadInt32BigEndian(byte[] data, int startIndex)
    {
        // Same reversal as the 16-bit helper across four bytes: 0x00 0x00 0x01 0x00 reads as 256
        // on a little-endian machine.
        byte[] buffer = new byte[4];
        for (int i = 0; i < 4; i++)
        {
            buffer[3 - i] = data[startIndex + i];
        }
        return BitConverter.ToInt32(buffer, 0);
    }

    [WarnCallingWholeMethod_Time]
    private static Size GetImageSizeReadBMP(byte[] data, int offset)
    {
        try
        {
            // Width and height are read as 32-bit values at 16 and 20 bytes past the signature
            // end. An index past the buffer throws and becomes Size.Empty.
            return new Size(BitConverter.ToInt32(data, offset + 16), BitConverter.ToInt32(data, offset + 20));
        }
        catch (Exception ex)
        {
            "".ExToLog(ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, tagSearch: Constants.DIEUFastLoadBMPException);
            return Size.Empty;
        }
    }

    [WarnCallingWholeMethod_Time]
    private static Size GetImageSizeReadGIF(byte[] data, int offset)
    {
        Size toReturn;
        try
        {
            // GIF width and height are the two 16-bit values directly after the signature, read in
            // machine byte order.
            toReturn = new(BitConverter.ToInt16(data, offset), BitConverter.ToInt16(data, offset + 2));
        }
        catch (Exception ex)
        {
            "".ExToLog(ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, tagSearch: Constants.DIEUFastLoadGifException);
            toReturn = Size.Empty;
        }
        return toReturn;
    }

    [WarnCallingWholeMethod_Time]
    private static Size GetImageSizeReadPNG(byte[] data, int offset)
    {
        Size toReturn;
        try
        {
            // Width and height are 32-bit big-endian values, so they go through ReadInt32BigEndian
            // rather than BitConverter directly.
            toReturn = new Size(ReadInt32BigEndian(data, offset + 8), ReadInt32BigEndian(data, offset + 12));
        }
        catch (Exception ex)
        {
            "".ExToLog(ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, tagSearch: Constants.DIEUFastloadPNGException);
            toReturn = Size.Empty;
        }
        return toReturn;
    }

    [WarnCallingWholeMethod_Time]
    private static Size GetImageSizeReadJPEG(byte[] data, int offset)
    {
        // Stays Empty unless a SOF segment is reached. Leaving the loop by break or by running off
        // the end returns Empty.
        Size toReturn = Size.Empty;

        try
        {
            byte marker = 0;
            short segmentLength;
            int position = offset;

            // Walks the JPEG segments from the signature end. Each segment must start with a 255
            // byte, followed by a marker byte and a 2-byte big-endian length.
            while (position < data.Length)
            {
                // Any byte other than 255 where a marker should be means the walk has lost sync,
                // so it stops with Empty.
                if (data[position] != 255)
                {
                    toReturn = Size.Empty;
                    break;
                }
                position++;
                marker = data[position];
                position++;
                // Math.Abs turns a length read as negative (a high bit set in the first byte) into
                // a positive skip.
                segmentLength = Math.Abs(ReadInt16BigEndian(data, position));
                position += 2;
                switch (marker)
                {
                    case 192: //SOF0
                    case 193: //SOF1
                    case 194: //SOF2
                        {
                            // Skips the one byte between the length field and the height, then
                            // reads height first and width second.
                            position++;

                            int height = ReadInt16BigEndian(data, position);
                            position += 2;
                            return new Size(ReadInt16BigEndian(data, position), height);
                        }
                    default:
                        // With the increment below, this moves to p + 2 + length for a segment
                        // starting at p. For example, a segment of length 16 at position 100
                        // leaves the next marker at 118.
                        position += segmentLength - 3;
                        break;
                }

                if (position >= data.Length)
                {
                    break;
                }
                // Steps past the last byte skipped above so the next pass lands on the following
                // 255 marker byte.
                position++;
            }
        }
        catch (Exception ex)
        {
            "".ExToLog(ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, tagSearch: Constants.DIEUFastloadJPEGException);
            // Reading past the buffer (for example, a short 128-byte header) throws here and gives
            // Empty. The caller then retries with more of the stream.
            toReturn = Size.Empty;
        }

        return toReturn;
    }

    // ---------------SHELL functions------------------------
    [WarnCallingWholeMethod_Time]
    public static ExtendedBitmap GetIconFromFileAsBitmap(BFData bfData, string path, int targetSize, string universalAppId, bool logExceptions, string reason, out string debugInfo)
    {
        // Uses the shared current Windows colour theme as the theme for the overload that takes an
        // explicit theme.
        return GetIconFromFileAsBitmap(bfData, path, targetSize, universalAppId, BFPublicPropertiesSHARED.WindowsColourTheme.Value, logExceptions, reason, out debugInfo);
    }


    [WarnCallingWholeMethod_Time]
    public static Bitmap? GetIconFromFileAsBitmapNullable(BFData bfData, string path, int targetSize, string universalAppId, bool logExceptions, string reason, out string debugInfo)
    {
        // Same theme defaulting, but returns the result of the nullable overload converted with
        // AsNullable rather than substituting a placeholder.
        return GetIconFromFileAsBitmapNullable(bfData, path, targetSize, universalAppId, BFPublicPropertiesSHARED.WindowsColourTheme.Value, logExceptions, reason, out debugInfo).AsNullable();
    }

    [WarnCallingWholeMethod_Time]
    public static ExtendedBitmap GetIconFromFileAsBitmap(BFData bfData, string path, int targetSize, string universalAppId, WindowsColourThemeEnum forceThemeOverride, bool logExceptions, string reason, out string debugInfo)
    {
        try
        {
            // On success, debugInfo is whatever the nullable overload set. The catch below
            // overwrites it with the exception details.
            ExtendedBitmap toReturn = GetIconFromFileAsBitmapNullable(bfData, path, targetSize, universalAppId, forceThemeOverride, logExceptions, reason, out debugInfo);
            if (!toReturn.IsNull)
            {
                return toReturn;
            }

            // A null result is turned into an exception so that null results and thrown errors
            // share the same fallback path.
            throw new Exception(Constants.RIETReturnedNull);
        }
        catch (Exception exception)
        {
            debugInfo = Constants.ExInformation + exception.Es9Ex();

            // Logging is optional, but debugInfo is always filled on failure, so callers can
            // inspect it even with logExceptions false.
            if (logExceptions)
            {
                $"Unable to get Bitmap thumbnail! With input path: <<{path}>> for reason: <<{reason}>>"
                      .ExToLog(exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }

            // Never returns null. A failure yields a blank 32bpp ARGB bitmap of targetSize by
            // targetSize, or 1 by 1 when targetSize is zero or negative.
            return (targetSize > 0) ? new ExtendedBitmap(targetSize, targetSize, PixelFormat.Format32bppArgb)
                : new ExtendedBitmap(1, 1, PixelFormat.Format32bppArgb);
        }
    }
}
