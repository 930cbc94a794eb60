/*
 * Image operations on KYu that mostly hand back a new image instead of changing this one: colour
 * replacement, paint-based filters, resizing onto a new canvas, and measuring transparent margins
 * for trimming. Every public method here wraps its work in try/catch, sends any exception to
 * dITI.wITl.VITc and returns a fallback (dYC(), a clone, zero or an empty Padding) instead of
 * throwing. The filters and Resize follow one pattern: make a copy or a blank canvas, open a paint
 * on it with zYN, draw or filter, and dispose the paint before returning the image. The margin
 * scanners read WYJ one pixel at a time. TrimTransparent passes the four counts that
 * GetTransparentCount gathers to its Padding overload.
 */
using System;
using System.Text.Json;
using SkiaSharp;
using BFClientTools.BFPublicEnums;

namespace VALLATRO
{
    public partial class KYu : tImq.FIma, IDisposable
    {
        /// <summary>
        /// Builds a copy and, for every pixel of this image that equals colourMatch exactly, sets
        /// the copy's pixel to colourReplace. SKColor equality compares all four channels, so a
        /// pixel that differs only in alpha is left alone. Matching reads this image's WYJ while
        /// writes go to the copy, so a replacement never affects later comparisons. reason is used
        /// only in the failure log text.
        /// </summary>
        [zcq.Gca]
        public KYu ReplaceBitmapColour(SKColor colourMatch, SKColor colourReplace, string reason)
        {
            try
            {
                // A missing WYJ throws into the catch below, so the caller gets dYC() rather than
                // an exception.
                if (WYJ == null) throw new Exception(InH5.AnHh.KnQX(-1387356864 ^ -1640092204 ^ BnLs.inLf.pn4Q.VnWg));
                KYu bmp = CloneTHROWS();
                // One GetPixel per pixel, so the cost grows with the area: a 100×100 image makes
                // 10,000 reads.
                for (int x = 0; x < bmp.Width; x++)
                {
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        if (WYJ.GetPixel(x, y) == colourMatch)
                        {
                            bmp.HYh().SetPixel(x, y, colourReplace);
                        }
                    }
                }
                return bmp;
            }
            catch (Exception ex)
            {
                // The caller's reason is appended to the logged message.
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1160861851 << 1 ^ 479805878 ^ BnLs.inLf.pn4Q.lnWs) + reason, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1023174477 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(-997252079 << 5 ^ -119488538 ^ BnLs.inLf.pn4Q.lnWs), 167);
                return dYC();
            }
        }
        /// <summary>
        /// Measures margins with the four Measure methods. All of them take the same padding holder
        /// by ref, so each writes into one shared value, which is returned after all four have run.
        /// No WYJ, uYa() being true, or any exception gives an all-zero Padding.
        /// </summary>
        [zcq.Gca]
        public System.Windows.Forms.Padding GetBitmapPadding()
        {
            try
            {
                if (WYJ == null || uYa()) return new System.Windows.Forms.Padding();
                KYu.bc padding = new KYu.bc();
                MeasureTransparentLeft(ref padding);
                MeasureRightPadding(ref padding);
                MeasureTopPadding(ref padding);
                MeasureBottomPadding(ref padding);
                return padding.padding;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(	"", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(263086578 ^ 955568362 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(-696440947 >> 6 ^ -1349693507 ^ BnLs.inLf.pn4Q.UnWX), 256);
                return new System.Windows.Forms.Padding();
            }
        }
        /// <summary>
        /// Applies the blur to a copy through a paint opened on that copy. The using block disposes
        /// the paint before the copy is returned, so this image's pixels are not touched. Any
        /// exception is logged and dYC() is returned instead.
        /// </summary>
        [zcq.Gca]
        public KYu Blur(float sigmaX, float sigmaY)
        {
            try
            {
                KYu bmp = CloneTHROWS();
                using (KYu.rE3p paint = bmp.zYN())
                {
                    paint.Blur(sigmaX, sigmaY);
                }
                return bmp;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-1914128872 ^ 693529796 ^ BnLs.inLf.pn4Q.Yn4z), InH5.AnHh.KnQX(-683474306 ^ -1150759939 ^ BnLs.inLf.pn4Q.Pn4q), 280);
                return dYC();
            }
        }
        /// <summary>
        /// Same copy, paint and dispose sequence as Blur, with erosion radii in place of sigmas.
        /// </summary>
        [zcq.Gca]
        public KYu Erode(float radiusX, float radiusY)
        {
            try
            {
                KYu bmp = CloneTHROWS();
                using (KYu.rE3p paint = bmp.zYN())
                {
                    paint.Erode(radiusX, radiusY);
                }
                return bmp;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1717301895 >> 3 ^ 72081081 ^ BnLs.inLf.pn4Q.NnL8), InH5.AnHh.KnQX(-1862942099 ^ -1136759664 ^ BnLs.inLf.pn4Q.knWf), 304);
                return dYC();
            }
        }
        /// <summary>
        /// Same copy, paint and dispose sequence as Blur, passing gain and bias to the paint's
        /// sharpen.
        /// </summary>
        [zcq.Gca]
        public KYu Sharpen(float gain, float bias)
        {
            try
            {
                KYu bmp = CloneTHROWS();
                using (KYu.rE3p paint = bmp.zYN())
                {
                    paint.Sharpen(gain, bias);
                }
                return bmp;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2128409294 ^ 1506938074 ^ BnLs.inLf.pn4Q.bnLO), InH5.AnHh.KnQX(-1387356864 ^ -1377665182 ^ BnLs.inLf.pn4Q.anLi), 328);
                return dYC();
            }
        }
        /// <summary>
        /// Same copy, paint and dispose sequence as Blur, with a single contrast amount.
        /// </summary>
        [zcq.Gca]
        public KYu Contrast(float amount)
        {
            try
            {
                KYu bmp = CloneTHROWS();
                using (KYu.rE3p paint = bmp.zYN())
                {
                    paint.Contrast(amount);
                }
                return bmp;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2039977383 ^ 102438283 ^ BnLs.inLf.pn4Q.UnLk), InH5.AnHh.KnQX(994190425 << 6 ^ -2001956897 ^ BnLs.inLf.pn4Q.Xn4b), 355);
                return dYC();
            }
        }
        /// <summary>
        /// Same sequence as the other filters. Returning inside the using still disposes the paint
        /// before the caller receives bmp.
        /// </summary>
        [zcq.Gca]
        public KYu HighContrast(float amount, bool convertToGreyscale)
        {
            try
            {
                KYu bmp = CloneTHROWS();
                using (KYu.rE3p paint = bmp.zYN())
                {
                    paint.HighContrast(amount, convertToGreyscale);
                    return bmp;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1249952090 ^ 2111468454 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 1659632570 ^ BnLs.inLf.pn4Q.jn4w), 380);
                return dYC();
            }
        }
        /// <summary>
        /// Draws this image onto a new blank canvas of sizeNew, with colourBackground passed to zYN
        /// when the paint is opened, and places it according to resizeMode. No WYJ, or uYa() being
        /// true, yields dYC(). A size equal to the current one yields Clone(allowDispose) without
        /// redrawing.
        /// </summary>
        [zcq.Gca]
        public KYu Resize(ElvoRio.BFSize sizeNew, BFImageResizeModeEnum resizeMode, SKColor? colourBackground = null, bool allowDispose = true)
        {
            try
            {
                if (WYJ == null || uYa())
                {
                    return dYC();
                }
                // Sizes below 1 are raised to 1, so a requested 0×50 canvas becomes 1×50.
                if (sizeNew.Width < 1) sizeNew.Width = 1;
                if (sizeNew.Height < 1) sizeNew.Height = 1;
                if (sizeNew == Size) return Clone(allowDispose);
                KYu image = FromNewBlankImage(sizeNew.Width, sizeNew.Height, allowDispose);
                // Keeps the original pixel size and centres it: a 60×40 image on a 100×80 canvas
                // starts at (20, 20). A source larger than the canvas gives negative offsets and
                // reaches past the edges.
                if (resizeMode == BFImageResizeModeEnum.CenterNoResize)
                {
                    using (KYu.rE3p paint = image.zYN(colourBackground))
                    {
                        paint.DrawBitmap(this, new ElvoRio.BFRectangle((image.Width - Width) / 2, (image.Height - Height) / 2, Width, Height));
                    }
                    return image;
                }
                else if (resizeMode == BFImageResizeModeEnum.Stretch)
                {
                    // Stretch ignores the aspect ratio and fills the whole canvas.
                    using (KYu.rE3p paint = image.zYN(colourBackground))
                    {
                        paint.DrawBitmap(this, new ElvoRio.BFRectangle(0, 0, image.Width, image.Height));
                    }
                    return image;
                }
                else if (resizeMode == BFImageResizeModeEnum.FitWidthMaintain)
                {
                    // Despite its name, widthNew is the height of the drawn strip: the target
                    // width divided by Size.WidthToHeightRatio. With a ratio of 2 and a target
                    // width of 200, the strip is 100 rows tall. It spans the full canvas width and
                    // is offset from image.bYz() by half its height.
                    int widthNew = (int)Math.Round(sizeNew.Width / Size.WidthToHeightRatio, 0);
                    if (Math.Abs(sizeNew.Height - widthNew) < 1)
                    {
                        widthNew = sizeNew.Height; //rounding errors;
                    }
                    using (KYu.rE3p paint = image.zYN(colourBackground))
                    {
                        paint.DrawBitmap(this, new ElvoRio.BFRectangle(0, image.bYz() - (widthNew / 2), image.Width, widthNew));
                    }
                    return image;
                }
                else if (resizeMode == BFImageResizeModeEnum.FitHeightMaintain)
                {
                    // Mirror of the previous case: target height times the ratio gives the width
                    // of a full-height strip. A ratio of 2 on a 50-high canvas gives a 100-wide
                    // strip, offset from image.FYx() by half its width.
                    int heightNew = (int)Math.Round(sizeNew.Height * Size.WidthToHeightRatio, 0);
                    if (Math.Abs(sizeNew.Width - heightNew) < 1)
                    {
                        heightNew = sizeNew.Width; //rounding errors;
                    }
                    using (KYu.rE3p paint = image.zYN(colourBackground))
                    {
                        paint.DrawBitmap(this, new ElvoRio.BFRectangle(image.FYx() - (heightNew / 2), 0, heightNew, image.Height));
                    }
                    return image;
                }
                else if (resizeMode == BFImageResizeModeEnum.Tile)
                {
                    using (KYu.rE3p paint = image.zYN(colourBackground))
                    {
                        // Integer division plus one makes the last partial row and column get
                        // drawn. A 30×20 source on a 100×50 canvas draws 4 columns by 3 rows, 12
                        // tiles, and the last ones reach past the edges.
                        for (int x = 0; x < (sizeNew.Width / Width) + 1; x++)
                        {
                            for (int y = 0; y < (sizeNew.Height / Height) + 1; y++)
                            {
                                paint.DrawBitmap(this, new ElvoRio.BFRectangle(Width * x, Height * y, Width, Height));
                            }
                        }
                    }
                    return image;
                }
                else if (resizeMode == BFImageResizeModeEnum.FitBestMaintainNoClip)
                {
                    // The scaled size is centred by subtracting half its width and height from
                    // image.FYx() and image.bYz(). Any area it leaves uncovered keeps whatever the
                    // canvas held after zYN(colourBackground).
                    ElvoRio.BFSize sizeNew2 = Size.ScaleSize(ElvoRio.BFSize.MinSize, sizeNew);
                    using (KYu.rE3p paint = image.zYN(colourBackground))
                    {
                        paint.DrawBitmap(this, new ElvoRio.BFRectangle(image.FYx() - sizeNew2.WidthHalf, image.bYz() - sizeNew2.HeightHalf, sizeNew2.Width, sizeNew2.Height));
                    }
                    return image;
                }
                else if (resizeMode == BFImageResizeModeEnum.FitBestMaintainClip)
                {
                    // First scales as in the NoClip mode, then checks which side reached the
                    // target. If the width matched, the scale is redone against a target 9999
                    // times wider, so only the height can bind; the drawn image then spans the
                    // full height and runs past the width. The height case is the mirror.
                    ElvoRio.BFSize sizeNew2 = Size.ScaleSize(ElvoRio.BFSize.MinSize, sizeNew);
                    if (sizeNew2.Width == sizeNew.Width)
                    {
                        sizeNew2 = Size.ScaleSize(ElvoRio.BFSize.MinSize, new ElvoRio.BFSize(sizeNew.Width * 9999, sizeNew.Height));
                    }
                    else if (sizeNew2.Height == sizeNew.Height)
                    {
                        sizeNew2 = Size.ScaleSize(ElvoRio.BFSize.MinSize, new ElvoRio.BFSize(sizeNew.Width, sizeNew.Height * 9999));
                    }
                    else
                    {
                        // When neither side matched, the sizes are logged in Fail mode, and
                        // drawing still goes ahead with the first scaled size.
                        dITI.wITl.VITc($"{InH5.AnHh.KnQX(-1187095866 ^ -339252903 ^ BnLs.inLf.pn4Q.Wn4R)}{Size}{InH5.AnHh.KnQX(855390465 ^ 466080765 ^ BnLs.inLf.pn4Q.Tn48)}{sizeNew2}{InH5.AnHh.KnQX(1901625209 >> 3 ^ 391108066 ^ BnLs.inLf.pn4Q.cnWU)}{sizeNew}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-(1635128217) ^ -1861688566 ^ BnLs.inLf.pn4Q.Fn4V), InH5.AnHh.KnQX(1994056723 - 1561301255 ^ 1542917846 ^ BnLs.inLf.pn4Q.hnWd), 137);
                    }
                    using (KYu.rE3p paint = image.zYN(colourBackground))
                    {
                        paint.DrawBitmap(this, new ElvoRio.BFRectangle(image.FYx() - sizeNew2.WidthHalf, image.bYz() - sizeNew2.HeightHalf, sizeNew2.Width, sizeNew2.Height));
                    }
                    return image;
                }
                else
                {
                    // Any other mode value throws. The catch then logs it and returns dYC().
                    throw new Exception(InH5.AnHh.KnQX(-1949401866 >> 4 ^ -931008929 ^ BnLs.inLf.pn4Q.Un4d) + resizeMode.ToString());
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1286345664 >> 1 ^ -1567838321 ^ BnLs.inLf.pn4Q.WnLy), InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1422881166 ^ BnLs.inLf.pn4Q.Pn4q), 154);
                return dYC();
            }
        }
        /// <summary>
        /// Counts the margins on all four sides at threshold and passes them, together with buffer,
        /// to the Padding overload, which produces the trimmed image. When uYa() is true the result
        /// is dYC(). On an exception it is Clone() rather than dYC(), unlike the other methods
        /// here.
        /// </summary>
        [zcq.Gca]
        public KYu TrimTransparent(byte threshold, int buffer)
        {
            KYu image;
            try
            {
                if (!uYa())
                {
                    image = TrimTransparent(GetTransparentCount(threshold), buffer);
                }
                else
                {
                    image = dYC();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-(1231780666) ^ -286773864 ^ BnLs.inLf.pn4Q.An4B), InH5.AnHh.KnQX(-1702607780 - 365030530 ^ -387342977 ^ BnLs.inLf.pn4Q.Pn4q), 23);
                image = Clone();
            }
            return image;
        }
        /// <summary>
        /// Packs the four per-side counts into a Padding in the constructor's order: left, top,
        /// right, bottom. Each side is scanned on its own. If P64 accepts every pixel, left and
        /// right both report Width, and top and bottom both report Height.
        /// </summary>
        [zcq.Gca]
        public System.Windows.Forms.Padding GetTransparentCount(byte threshold)
        {
            try
            {
                if (WYJ == null || uYa()) return new System.Windows.Forms.Padding();
                return new System.Windows.Forms.Padding(GetTransparentCountLeft(threshold), GetTransparentCountTop(threshold), GetTransparentCountRight(threshold), GetTransparentCountBottom(threshold));
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~1022739090 ^ -463296318 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(-1107516937 ^ -1533511150 ^ BnLs.inLf.pn4Q.cnWU), 86);
                return new System.Windows.Forms.Padding();
            }
        }
        /// <summary>
        /// Walks columns from x = 0, checking every row, and returns the index of the first column
        /// that holds a pixel U6d.d66.P64 rejects at threshold. That index equals the number of
        /// fully accepted columns before it. If columns 0 to 2 pass and column 3 has one rejected
        /// pixel, the result is 3. If no pixel is rejected, Width is returned.
        /// </summary>
        [zcq.Gca]
        public int GetTransparentCountLeft(byte threshold)
        {
            try
            {
                if (WYJ == null || uYa()) return 0;
                for (int i = 0; i < Width; i++)
                {
                    for (int j = 0; j < Height; j++)
                    {
                        if (!U6d.d66.P64(WYJ.GetPixel(i, j), threshold))
                        {
                            return i;
                        }
                    }
                }
                return Width;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1140983914 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(1212185706 - 2020493549 ^ -1335971111 ^ BnLs.inLf.pn4Q.UnLk), 112);
                return 0;
            }
        }
        /// <summary>
        /// Same scan from the right edge: i counts columns inward and Width - i - 1 maps it to x,
        /// so on a 10-wide image i = 0 reads column 9.
        /// </summary>
        [zcq.Gca]
        public int GetTransparentCountRight(byte threshold)
        {
            try
            {
                if (WYJ == null || uYa()) return 0;
                for (int i = 0; i < Width; i++)
                {
                    for (int j = 0; j < Height; j++)
                    {
                        if (!U6d.d66.P64(WYJ.GetPixel(Width - i - 1, j), threshold))
                        {
                            return i;
                        }
                    }
                }
                return Width;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 2092917197 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(-1373617747 ^ -1993425373 ^ BnLs.inLf.pn4Q.bnLO), 138);
                return 0;
            }
        }
        /// <summary>
        /// Row-wise version of the left scan: i is the row and j the column, so GetPixel receives
        /// (j, i).
        /// </summary>
        [zcq.Gca]
        public int GetTransparentCountTop(byte threshold)
        {
            try
            {
                if (WYJ == null || uYa()) return 0;
                for (int i = 0; i < Height; i++)
                {
                    for (int j = 0; j < Width; j++)
                    {
                        if (!U6d.d66.P64(WYJ.GetPixel(j, i), threshold))
                        {
                            return i;
                        }
                    }
                }
                return Height;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-653108458 ^ -1357901731 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(-276942087 ^ -562189790 ^ BnLs.inLf.pn4Q.TnW9), 164);
                return 0;
            }
        }
        /// <summary>
        /// Scans rows from the bottom. Height - i - 1 turns the inward count into a y coordinate,
        /// and Height is returned when no row has a rejected pixel.
        /// </summary>
        [zcq.Gca]
        public int GetTransparentCountBottom(byte threshold)
        {
            try
            {
                if (WYJ == null || uYa()) return 0;
                for (int i = 0; i < Height; i++)
                {
                    for (int j = 0; j < Width; j++)
                    {
                        if (!U6d.d66.P64(WYJ.GetPixel(j, Height - i - 1), threshold))
                        {
                            return i;
                        }
                    }
                }
                return Height;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1107516937 ^ -438745636 ^ BnLs.inLf.pn4Q.Xn4b), InH5.AnHh.KnQX(590266369 ^ 1078983611 ^ BnLs.inLf.pn4Q.LnLm), 190);
                return 0;
            }
        }

        /// <summary>
        /// Unlike the threshold scans, this treats only alpha 0 as transparent. After each column
        /// whose pixels all have zero alpha, it sets result.padding.Left to i + 1, the count of
        /// such columns so far. It stops at the first column with any non-zero alpha, leaving the
        /// last value in place. A fully transparent image ends with Left equal to WYJ.Width. WYJ is
        /// read without a null check; GetBitmapPadding guards against null before calling it.
        /// </summary>
        private void MeasureTransparentLeft(ref KYu.bc result)
        {
            for (int i = 0; i < WYJ.Width; i++)
            {
                for (int j = 0; j < WYJ.Height; j++)
                {
                    SKColor colour = WYJ.GetPixel(i, j);
                    if (colour.Alpha > 0)
                    {
                        return;
                    }
                }
                result.padding.Left = i + 1;
            }
        }
    }
}
