using System;
using System.Drawing;

namespace QIES
{
    // What RIEU.ImageSizeAndIconOverloads.cs (image size reading) needs that no file in the build declares. The signature
    // fields are declared here and assigned in RIEU.StaticSetupAndPaddingScans.cs's static constructor.
    public static partial class RIEU
    {
        // Fixed leading-byte patterns, assigned in RIEU.StaticSetupAndPaddingScans.cs's static constructor: BMP, GIF87a, GIF89a, JPEG, PNG, RIFF.
        private static byte[] iIEz;
        private static byte[] DInl;
        private static byte[] hInI;
        private static byte[] XInj;
        private static byte[] oInE;
        private static byte[] eInn;

        /// <summary>The texts RIEU.ImageSizeAndIconOverloads.cs's size reader and icon helpers use in messages, log tags and WebP chunk checks.</summary>
        private static class Constants
        {
            // The WebP chunk codes the size reader compares (trimmed): lossy, lossless, extended.
            public const string JPEG = "VP8";
            public const string GIF1 = "VP8L";
            public const string GIF2 = "VP8X";

            public const string VarexThisIsUnsupportedForGetImageFormat = "This WebP format is unsupported for GetImageSize: ";
            public const string PleasePostAsAnIssueIt = " please post it as an issue. Header: ";
            public const string TheHeader1000 = " the header: ";
            public const string VarexWEBPExtendedChunkUndefined = "WebP chunk undefined: ";
            public const string ExpectedVP8VP8L = " expected VP8, VP8L or VP8X. Header: ";
            public const string VarexUnknownImageTypeInput = "Unknown image type, input header: ";
            public const string VarexMatchDataTooSmall = "Match data too small: ";
            public const string NIEUGetImageSizeStreamWorkerException = "GetImageSizeStreamWorker exception";
            public const string DIEUFastLoadBMPException = "FastLoadBMP exception";
            public const string DIEUFastLoadGifException = "FastLoadGif exception";
            public const string DIEUFastloadPNGException = "FastLoadPNG exception";
            public const string DIEUFastloadJPEGException = "FastLoadJPEG exception";
            public const string RIETReturnedNull = "Returned null";
            public const string ExInformation = "Exception information: ";
        }
    }
}
