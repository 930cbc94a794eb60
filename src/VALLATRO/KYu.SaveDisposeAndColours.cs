/*
 * Turns an image into other forms and builds recoloured copies of it. It saves the image to a GDI+
 * Bitmap, to PNG or JPEG files, or to a Base64 PNG string, and every save path catches and logs
 * its failures. It disposes and nulls the wrapped WYJ bitmap, and it defines identity-based
 * equality. It finds a dominant colour with a hue histogram, redraws the image through a
 * colour-mode filter, and swaps pixel colours into a clone. Most methods that return a new KYu
 * fall back to dYC(true) after logging a failure, and never let the exception escape.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SkiaSharp;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using System.Text.Json.Serialization;
using System.Linq;
using tImq;
using U6d;
using dITI;
using nML;
using bIcc;
using zcq;
using STD;
using o5T;

namespace VALLATRO
{
    /// <summary>
    /// Represents an image
    /// </summary>
    public partial class KYu : FIma, IDisposable
    {
        /// <summary>
        /// Saves to the passed GDI Image, may cause problems with GDI+, including having to restart the program
        /// </summary>
        public void ToGdiBitmapTHROWS(Bitmap bitmapTarget)
        {
            try
            {
                // Checks uYa() before peeking the pixels, so an invalid image fails with a plain
                // message and not a Skia error.
                if (uYa())
                {
                    throw new Exception("Image is invalid.");
                }
                using SKPixmap skiaPeek = HYh().PeekPixels();
                using SKImage skImage = SKImage.FromPixels(skiaPeek);
                d66.g6F(skImage, bitmapTarget);
            }
            catch (Exception ex)
            {
                // The failure is logged first and then rethrown wrapped, so unlike the other
                // savers this method tells the caller it failed by throwing and not by returning
                // false.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Exception", "ToGdiBitmapTHROWS");
                throw new Exception("Failed to save to Gdi.Bitmap", ex);
            }
        }

        public bool SaveToFileAsPng(string filename)
        {
            while (true)
            {
                try
                {
                    // PNG is always asked for at quality 100, which SaveToFile's clamp leaves
                    // unchanged.
                    return SaveToFile(filename, SKEncodedImageFormat.Png, 100);
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Exception", "SaveToFileAsPng");
                }
                // SaveToFile already catches its own exceptions and returns false, so this catch
                // only handles exceptions thrown outside that method's try block.
                return false;
            }
        }

        public bool SaveToFileAsJpeg(string filename, int quality = 100)
        {
            while (true)
            {
                try
                {
                    // Quality is passed through as given, and SaveToFile clamps it: a quality of 0
                    // becomes 1, and 150 becomes 100.
                    return SaveToFile(filename, SKEncodedImageFormat.Jpeg, quality);
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Exception", "SaveToFileAsJpeg");
                }
                return false;
            }
        }

        /// <summary>
        /// Encodes into memory before touching the file, so a failed encode never creates or
        /// truncates the target. Every failure ends up in the single catch below and comes back as
        /// false.
        /// </summary>
        public bool SaveToFile(string filename, SKEncodedImageFormat imageFormat, int quality)
        {
            try
            {
                using (MemoryStream imageStream = new())
                {
                    // Clamps quality to the range 1 to 100, so out-of-range values are accepted
                    // without complaint.
                    if (quality < 1)
                    {
                        quality = 1;
                    }
                    else if (quality > 100)
                    {
                        quality = 100;
                    }
                    // Encode reports failure by returning false and not by throwing, so the result
                    // has to be checked here.
                    if (!HYh().Encode(imageStream, imageFormat, quality))
                    {
                        throw new Exception("Failed to save to imageBytes");
                    }
                    // The SeekToBeginning flag matters because Encode leaves the stream position
                    // at the end, and reading from there would return nothing.
                    byte[] imageBytes = bMQ.ReadToEndOfStreamTHROWS(imageStream, ReadToEndOfStreamFlagsEnum.SeekToBeginning, 1048576, 0);
                    // An empty byte array is treated as a failure here, so a zero-byte file is
                    // never written.
                    if (imageBytes.Length == 0)
                    {
                        throw new Exception("My bytes are coming back empty! and I notice you didn't check for that!");
                    }
                    // WriteAllBytes reports its error through the out parameter, and that error
                    // becomes the inner exception of the one thrown here.
                    if (!lIcn.WriteAllBytes(filename, imageBytes, out Exception exOut))
                    {
                        throw new Exception("Failed to save bytes to file", exOut);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Exception", "SaveToFile");
            }
            return false;
        }

        [Gca]
        public string ToBase64StringAsPng()
        {
            while (true)
            {
                try
                {
                    // ToByteArrayAsPngTHROWS may throw. Any exception it throws is logged in the
                    // catch, and the method then returns an empty string.
                    return Convert.ToBase64String(ToByteArrayAsPngTHROWS());
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Exception", "ConvertToBase64String");
                }
                return "";
            }
        }

        /// <summary>
        /// Returns this so the call can be chained. It throws when either dimension is zero, so a
        /// 0×5 image fails just as a 0×0 one does.
        /// </summary>
        public KYu EnsureValid(string message = "Image is invalid.")
        {
            if (Width == 0 || Height == 0)
            {
                throw new Exception(message);
            }
            return this;
        }

        public void Dispose()
        {
            // A plain Dispose is not forced, so whether the bitmap is released depends on what
            // xY3() returns.
            Dispose(forceDispose: false);
        }

        public void Dispose(bool forceDispose)
        {
            // With forceDispose false, the method returns at once unless xY3() is true. A forced
            // call skips that check.
            if (!forceDispose && !xY3())
            {
                return;
            }
            DTu.DisposeNeedSetNull(WYJ);
            // Setting WYJ to null also changes GetHashCode to 0, so an instance stored in a
            // hash-based collection will hash differently after disposal.
            WYJ = null;
        }

        [Obsolete("You probably shouldn't be using this...")]
        public static bool operator ==(KYu a, object b)
        {
            // The casts to object stop this operator from calling itself. With them, a == null is
            // true only for a null reference.
            if ((object)a == null)
            {
                return (object)b == null;
            }
            if (b == null)
            {
                return false;
            }
            // Two non-null operands are equal only when they are the same reference, and pixel
            // content is never compared.
            return (object)a == b;
        }

        [Obsolete("You probably shouldn't be using this...")]
        public static bool operator !=(KYu a, object b)
        {
            return !(a == b);
        }

        public override bool Equals(object a)
        {
            // Equals uses reference identity, to match the == operator.
            return (object)this == a;
        }

        public bool IsSameInstance(KYu other)
        {
            return (object)this == (object)other;
        }

        public override int GetHashCode()
        {
            // Equal instances are the same object and share WYJ, so their hashes agree. The hash
            // is 0 when WYJ is null.
            return WYJ?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return $"Width: {t5X.e52(Width, null)}\r\nHeight: {t5X.e52(Height, null)}\r\nBitsPerPixel: {GarneNix.Booleans.BoolExtensions.eKQ(BYZ())}\r\nBitmapColourType: {GarneNix.Booleans.BoolExtensions.eKQ(PYm())}";
        }

        /// <summary>
        /// Returns false, with color set to defaultColour, when WYJ is null or an exception occurs.
        /// It returns true once a colour is computed, even if that colour is swapped for the
        /// default because it fails IsUsableColour.
        /// </summary>
        [Gca]
        public bool GetDominantImageColour(bool allowGreyscale, SKColor defaultColour, out SKColor color, float minSaturation = 0.05f, float minValue = 0.25f)
        {
            try
            {
                if (WYJ == null)
                {
                    color = defaultColour;
                    return false;
                }
                BFSize size = Size;
                // Creates a resized copy fitted within the given bounds and throws if uYa()
                // reports that copy.
                using (KYu bgra = Resize(size.ScaleSize(BFSize.MinSize, new BFSize(960, 480)), BFImageResizeModeEnum.FitBestMaintainNoClip))
                {
                    if (bgra.uYa())
                    {
                        throw new Exception("Gah");
                    }
                    // The hue circle is split into 100 buckets, so each bucket covers 3.6 degrees.
                    BucketHistogram[] hueBuckets = new BucketHistogram[100];
                    for (int k = 0; k < hueBuckets.Length; k++)
                    {
                        hueBuckets[k] = new BucketHistogram();
                    }
                    for (int i = 0; i < Width; i++)
                    {
                        for (int j = 0; j < Height; j++)
                        {
                            SKColor skColor = WYJ.GetPixel(i, j);
                            // A pixel that is not fully opaque is composited onto white first, so
                            // transparent areas count as light and not as their raw RGB.
                            if (skColor.Alpha != byte.MaxValue)
                            {
                                skColor = BlendOnWhite(skColor);
                            }
                            float red = skColor.Red / 255f;
                            float green = skColor.Green / 255f;
                            float blue = skColor.Blue / 255f;
                            float min = Math.Min(Math.Min(red, green), blue);
                            float max = Math.Max(Math.Max(red, green), blue);
                            // Saturation and value follow the HSV model: value is the largest
                            // channel and saturation is delta/max. For RGB (200,100,50), value ≈
                            // 0.784 and saturation ≈ 0.75, so the pixel passes the defaults.
                            float delta = max - min;
                            float saturation = 0f;
                            // The epsilon check avoids dividing by max when it may be 0, as for
                            // black. A pixel with no channel spread keeps saturation 0.
                            if (Math.Abs(delta) > float.Epsilon)
                            {
                                saturation = delta / max;
                            }
                            // Pixels that are too grey (low saturation) or too dark (low value)
                            // are skipped, so they never add to any bucket.
                            if (minSaturation > saturation)
                            {
                                continue;
                            }
                            if (minValue > max)
                            {
                                continue;
                            }
                            // Hue 200 maps to bucket 55 (200×100/360 = 55.5, truncated). Math.Min
                            // keeps a hue of 360 inside the last bucket, number 99.
                            int bucket = Math.Min((int)(skColor.Hue * hueBuckets.Length / 360f), hueBuckets.Length - 1);
                            hueBuckets[bucket].Count = hueBuckets[bucket].Count + 1;
                            hueBuckets[bucket].AddFirst(saturation);
                            hueBuckets[bucket].AddSecond(max);
                        }
                    }
                    // Picks the bucket with the highest count. With a strict greater-than, ties go
                    // to the lower hue, and if no pixel was counted the result is bucket 0.
                    int best = 0;
                    for (int k = 0; k < hueBuckets.Length; k++)
                    {
                        if (hueBuckets[k].Count > hueBuckets[best].Count)
                        {
                            best = k;
                        }
                    }
                    // The hue is the lower edge of the winning bucket: bucket 55 gives 55×360/100
                    // = 198 degrees. Saturation and value come from the peaks of the values
                    // gathered in that bucket.
                    color = d66.x6W((float)(best * 360) / hueBuckets.Length, hueBuckets[best].GetFirstPeak(), hueBuckets[best].GetSecondPeak());
                    if (!IsUsableColour(color, allowGreyscale))
                    {
                        color = defaultColour;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Exception", "GetDominantImageColour");
            }
            color = defaultColour;
            return false;
        }

        [Gca]
        private static bool IsUsableColour(SKColor colour, bool allowGreyscale)
        {
            // Colours whose channels are all below 30 are rejected as near-black, whether or not
            // greyscale is allowed.
            if (colour.Red < 30 && colour.Green < 30 && colour.Blue < 30)
            {
                return false;
            }
            if (allowGreyscale)
            {
                return true;
            }
            // When greyscale is not allowed, a colour whose channels all lie within 50 of each
            // other is rejected. For example, (240,240,240) and (100,130,140) are both rejected.
            if (Math.Abs(colour.Red - colour.Green) <= 50 && Math.Abs(colour.Green - colour.Blue) <= 50 && Math.Abs(colour.Red - colour.Blue) <= 50)
            {
                return false;
            }
            // A colour reaching this point is accepted if any channel is below 235.
            if (colour.Red < 235)
            {
                return true;
            }
            if (colour.Green < 235)
            {
                return true;
            }
            return colour.Blue < 235;
        }

        [Gca]
        private static SKColor BlendOnWhite(SKColor colour)
        {
            float alpha = colour.Alpha / 255f;
            float inverse = 1f - alpha;
            // Each channel becomes c×a + 255×(1−a). For alpha 128, a pure black channel becomes
            // about 127. The byte cast truncates, and the result is fully opaque.
            return new SKColor((byte)(colour.Red * alpha + 255f * inverse), (byte)(colour.Green * alpha + 255f * inverse), (byte)(colour.Blue * alpha + 255f * inverse));
        }

        [Gca]
        public rE3p zYN(SKColor? a = null)
        {
            // Wraps this image in a new rE3p, which is returned undisposed for the caller to own.
            // It is cleared to the given colour only when one is passed.
            rE3p kYu = new(this);
            if (a.HasValue)
            {
                kYu.Clear(a.Value);
            }
            return kYu;
        }

        [Gca]
        public KYu AdjustColourMode(BFImageColourModeEnum colourMode, bool allowDispose = true)
        {
            try
            {
                // Normal mode just returns a clone, so the caller always receives a new instance
                // that it must dispose.
                if (colourMode == BFImageColourModeEnum.Normal)
                {
                    return CloneTHROWS(allowDispose);
                }
                // Draws onto a new blank image of the same size through the filter. The rE3p
                // wrapper is disposed when the using block ends, but the returned kYu is not.
                KYu kYu = FromNewBlankImage(Width, Height, allowDispose);
                using (rE3p kYu2 = kYu.zYN())
                {
                    SKColorFilter sKColorFilter2 = kYu2.CreateColourFilter(colourMode);
                    kYu2.DrawBitmap(this, null, null, true, 0m, PE3w.Centre, sKColorFilter2, null, 1m, false);
                    return kYu;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Exception", "AdjustColourMode");
            }
            return dYC(true);
        }

        [Gca]
        public KYu ReplaceBitmapColour(SKColor colour, string reason)
        {
            try
            {
                if (WYJ == null)
                {
                    throw new Exception("object reference ain't set.");
                }
                KYu kYu = CloneTHROWS(true);
                for (int i = 0; i < kYu.Height; i++)
                {
                    for (int j = 0; j < kYu.Width; j++)
                    {
                        // Only the RGB values are replaced, and each pixel keeps its source alpha.
                        // With red, a pixel of alpha 64 becomes (255,0,0,64), so the image's shape
                        // and antialiasing are kept.
                        kYu.HYh().SetPixel(j, i, new SKColor(colour.Red, colour.Green, colour.Blue, WYJ.GetPixel(j, i).Alpha));
                    }
                }
                return kYu;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("Replacing bitmap colour:" + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Exception", "ReplaceBitmapColour");
            }
            return dYC(true);
        }

        [Gca]
        public KYu ReplaceBitmapColour(SKColor[] coloursMatch, SKColor[] coloursReplace, string reason)
        {
            try
            {
                if (WYJ == null)
                {
                    throw new Exception("object reference ain't set.");
                }
                // The arrays are paired by index, so match k becomes replacement k. A length
                // mismatch throws, is logged, and the call returns dYC(true).
                if (coloursMatch.Length != coloursReplace.Length)
                {
                    throw new Exception("Call with 2 equal length arrays");
                }
                KYu kYu = CloneTHROWS(true);
                for (int i = 0; i < kYu.Height; i++)
                {
                    for (int j = 0; j < kYu.Width; j++)
                    {
                        // Pixels are read from the unmodified source WYJ, not from the clone being
                        // written, so a replacement colour can never be matched again by a later
                        // entry.
                        SKColor pixel = WYJ.GetPixel(j, i);
                        for (int k = 0; k < coloursMatch.Length; k++)
                        {
                            // Matching uses exact SKColor equality, which includes alpha. The
                            // first match wins, and pixels with no match keep their cloned value.
                            if (pixel == coloursMatch[k])
                            {
                                kYu.HYh().SetPixel(j, i, coloursReplace[k]);
                                break;
                            }
                        }
                    }
                }
                return kYu;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("Replacing bitmap colour:" + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Exception", "ReplaceBitmapColour");
            }
            return dYC(true);
        }

        [Gca]
        public KYu ReplaceBitmapColour(SKColor[] coloursMatch, SKColor colourReplace, string reason)
        {
            try
            {
                if (WYJ == null)
                {
                    throw new Exception("Gah");
                }
                KYu kYu = CloneTHROWS(true);
                for (int i = 0; i < kYu.Height; i++)
                {
                    for (int j = 0; j < kYu.Width; j++)
                    {
                        SKColor pixel = WYJ.GetPixel(j, i);
                        // Any colour in coloursMatch maps to the same colourReplace. An empty
                        // array returns an unchanged clone.
                        for (int k = 0; k < coloursMatch.Length; k++)
                        {
                            if (pixel == coloursMatch[k])
                            {
                                kYu.HYh().SetPixel(j, i, colourReplace);
                                break;
                            }
                        }
                    }
                }
                return kYu;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("Replacing bitmap colour:" + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "Exception", "ReplaceBitmapColour");
            }
            return dYC(true);
        }
    }
}
