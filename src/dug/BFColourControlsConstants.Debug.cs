/*
 * Estimates an image's dominant colour with a hue histogram. A working copy of the bitmap, at most
 * 480 pixels high, is scanned pixel by pixel. Translucent pixels are blended onto white, pixels
 * below the saturation or value thresholds are skipped, and the rest are counted into 100 hue
 * buckets, each also keeping saturation and value histograms. The fullest bucket's hue and most
 * common saturation and value are turned into a colour. Colours judged too dark, grey or pale are
 * replaced by the caller's default.
 */
namespace dug
{
    #region using...

    using BFClientTools.BFPublicEnums;

    using System;
    using System.Drawing;
    using ImageTools = QIES.RIEU;
    using DisposeTools = STD.DTu;
    using U6d;

    #endregion using...

    public abstract class BFDominantColourTools
    {
        #region classes

        /// <summary>
        ///     a hue bucket, holding the number of pixels that fell into it, together with
        ///     histograms of the saturations and values of those pixels.
        /// </summary>
        private class HueBucket
        {
            #region constructors

            public HueBucket()
            {
                // 100 bins each, so saturation and value are resolved in steps of 0.01.
                saturationCounts = new int[100];
                valueCounts = new int[100];
            }

            #endregion constructors

            #region properties

            internal int Count
            {
                get { return amountOfPixels; }
                set { amountOfPixels = value; }
            }

            #endregion properties

            #region methods

            /// <returns>
            /// <para>0 to 1.0, representing the most common saturation of the bucket's pixels.</para>
            /// </returns>
            internal float GetApproximateSaturation()
            {
                // Takes the first bin with the highest count, since ties do not replace it; bin i
                // maps to (i + 1) / 100, so results run from 0.01 to 1.0, and an empty histogram
                // gives 0.01.
                var mostCommon = 0;
                for (var i = 0; i < saturationCounts.Length; i++)
                {
                    if (saturationCounts[i] > saturationCounts[mostCommon])
                    {
                        mostCommon = i;
                    }
                }
                return (mostCommon + 1f) / saturationCounts.Length;
            }

            /// <returns>
            /// <para>0 to 1.0, representing the most common 'value brightness' of the bucket's
            /// pixels, in the hue, saturation, and value spectrum.</para>
            /// </returns>
            internal float GetApproximateValue()
            {
                // Same rule as the saturation histogram: first highest bin, mapped to (i + 1) /
                // 100.
                var mostCommon = 0;
                for (var i = 0; i < valueCounts.Length; i++)
                {
                    if (valueCounts[i] > valueCounts[mostCommon])
                    {
                        mostCommon = i;
                    }
                }
                return (mostCommon + 1f) / valueCounts.Length;
            }

            internal void AddSaturation(float saturation)
            {
                // Scales 0–1 to a bin index and clamps 1.0 into the last bin; 0.257 goes to bin 25
                // and 1.0 to bin 99.
                var index = Math.Min((int)(saturation * saturationCounts.Length), saturationCounts.Length - 1);
                saturationCounts[index] += 1;
            }

            internal void AddValue(float value)
            {
                var index = Math.Min((int)(value * valueCounts.Length), valueCounts.Length - 1);
                valueCounts[index] += 1;
            }

            public override string ToString()
            {
                return Count.ToString("N0", System.Globalization.CultureInfo.CurrentCulture);
            }

            #endregion methods

            #region fields

            private int amountOfPixels;

            private readonly int[] saturationCounts;

            private readonly int[] valueCounts;

            #endregion fields
        }

        #endregion classes

        #region methods

        /// <summary>
        /// Composites a translucent colour over opaque white; with alpha 128 and red 0, alpha is
        /// about 0.502 and red becomes 0 + 255 × 0.498 ≈ 127. Fully transparent pixels become pure
        /// white.
        /// </summary>
        private static Color BlendOntoWhite(Color a)
        {
            var alpha = a.A / 255f;
            var rest = 1f - alpha;
            var r = (int)((a.R * alpha) + (255f * rest));
            var g = (int)((a.G * alpha) + (255f * rest));
            var b = (int)((a.B * alpha) + (255f * rest));
            return Color.FromArgb(255, r, g, b);
        }

        #region GetDominantImageColour...

        /// <summary>
        /// Rejects near-black colours, with every channel below 30, in all cases. When greyscale is
        /// not allowed it also rejects colours whose channels all lie within 50 of each other, such
        /// as (200,180,170), and colours with every channel at 235 or above.
        /// </summary>
        private static bool IsUsableDominantColour(Color a, bool allowGreyscale)
        {
            if (a.R < 30 && a.G < 30 && a.B < 30)
            {
                return false;
            }
            if (allowGreyscale)
            {
                return true;
            }
            if (Math.Abs(a.R - a.G) <= 50 && Math.Abs(a.G - a.B) <= 50 && Math.Abs(a.R - a.B) <= 50)
            {
                return false;
            }
            return a.R < 235 || a.G < 235 || a.B < 235;
        }

        /// <summary>
        ///     determines the dominant colour of the provided image
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="minSaturation"></param>
        /// <param name="minValue"></param>
        /// <returns>false if there is no image, or the colour could not be determined</returns>
        public static bool GetDominantImageColour(Bitmap bitmap, bool allowGreyscale, Color defaultColour, out Color color, float minSaturation = 0.05f, float minValue = 0.25f)
        {
            try
            {
                Bitmap tempBMP;
                if (bitmap is null)
                {
                    color = defaultColour;
                    return false;
                }
                else
                {
                    tempBMP = null;
                }
                // Images up to 480 pixels high are copied at their own size, and taller ones are
                // scaled to fit an 854×480 box by height. Either way a separate bitmap is scanned
                // and then disposed, leaving the caller's bitmap untouched.
                if (bitmap.Height <= 480)
                {
                    tempBMP = ImageTools.ResizeImageTHROWS(false, "", bitmap, Color.Transparent, BFImageColourModeEnum.Normal, new Size(bitmap.Width, bitmap.Height), BFImageResizeModeEnum.Centre, true, false);
                }
                else
                {
                    tempBMP = ImageTools.ResizeImageTHROWS(false, "", bitmap, Color.Transparent, BFImageColourModeEnum.Normal, new Size(854, 480), BFImageResizeModeEnum.FitHeightMaintain, true, false);
                }
                // A null resize result is turned into an exception so the catch block logs it and
                // falls back to the default colour.
                if (tempBMP is null)
                {
                    throw new Exception("aha. The system's first reported file size must be an estimate. When I called load_SnapShot," + '\n' + "BF_GetImage() was now determining that the thumbnail was still too big, so I'm not doing" + '\n' + "that (because I will eventually stop logging full file size at the time of arching and" + '\n' + "at the time of capture, anyway, which is when I suspect I need to resort to using" + '\n' + "estimated file sizes (although I logged the other day that i need to actually fix it," + '\n' + "and maybe it's come true today).");
                }

                // bucket all pixels into 100 categories based on hue, skipping those that are
                // too unsaturated or too dark.
                var arr = new HueBucket[100];
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = new HueBucket();
                }

                for (int w = 0; w < tempBMP.Width; ++w)
                {
                    for (int h = 0; h < tempBMP.Height; ++h)
                    {
                        Color colorFromPixel = tempBMP.GetPixel(w, h);
                        if (colorFromPixel.A != 255)
                        {
                            colorFromPixel = BlendOntoWhite(colorFromPixel);
                        }

                        var colorFromPixelRProportion = colorFromPixel.R / 255f;
                        var colorFromPixelGProportion = colorFromPixel.G / 255f;
                        var colorFromPixelBProportion = colorFromPixel.B / 255f;
                        var fMin = Math.Min(Math.Min(colorFromPixelRProportion, colorFromPixelGProportion), colorFromPixelBProportion);
                        var fMax = Math.Max(Math.Max(colorFromPixelRProportion, colorFromPixelGProportion), colorFromPixelBProportion);
                        var delta = fMax - fMin;

                        // HSV saturation is delta / max, left at 0 for pure greys where delta is
                        // zero; the value is the largest channel.
                        float saturation = 0f;
                        if (Math.Abs(delta) > float.Epsilon)
                        {
                            saturation = delta / fMax;
                        }
                        if (minSaturation > saturation)
                        {
                            continue;
                        }

                        float value = fMax;
                        if (minValue > value)
                        {
                            continue;
                        }

                        // Hue 0–360 maps to 100 buckets of 3.6 degrees each; hue 200 gives 55.5,
                        // so bucket 55, and the clamp keeps 360 inside bucket 99.
                        var bucketIndex = Math.Min((int)(colorFromPixel.GetHue() * arr.Length / 360f), arr.Length - 1);
                        var bucket = arr[bucketIndex];
                        bucket.Count = bucket.Count + 1;
                        bucket.AddSaturation(saturation);
                        bucket.AddValue(value);
                    }
                }

                if (tempBMP != null)
                {
                    DisposeTools.Dispose(ref tempBMP);
                }

                // find the bucket with the largest number of pixels
                var biggestBucket = 0;
                // The first bucket with the highest count wins. If no pixel passed the filters,
                // all counts are zero, so bucket 0 is chosen with the 0.01 saturation and value an
                // empty histogram yields.
                for (var i = 0; i < arr.Length; ++i)
                {
                    if (arr[i].Count > arr[biggestBucket].Count)
                    {
                        biggestBucket = i;
                    }
                }

                // The hue passed is the start of the bucket's range, so bucket 55 becomes 198
                // degrees, paired with the bucket's most common saturation and value.
                color = d66.x6W((float)(biggestBucket * 360) / (float)arr.Length, arr[biggestBucket].GetApproximateSaturation(), arr[biggestBucket].GetApproximateValue()).h62();

                if (!IsUsableDominantColour(color, allowGreyscale))
                {
                    color = defaultColour;
                }
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                color = defaultColour;
                return false;
            }
        }

        #endregion GetDominantImageColour...

        #endregion methods
    }
}
