/*
 * Draws onto a Skia canvas and measures transparent edges of an image. Three padding methods walk
 * pixels of WYJ from one edge inward, counting fully transparent rows or columns into a bc result.
 * BucketHistogram counts two streams of 0..1 values in 100 buckets each and reports the fullest
 * bucket of each. rE3p wraps an SKCanvas built over the bitmap from its owner's HYh and offers
 * clear, border, circle and rectangle helpers. Those helpers return false on empty sizes or caught
 * exceptions, which they log instead of rethrowing.
 */
using System;
using ElvoRio;
using SkiaSharp;
using static VALLATRO.KYu;

namespace VALLATRO;
public partial class KYu
{

    /// <summary>
    /// Scans columns from the right edge and stops at the first column holding any pixel with alpha
    /// above zero; each fully transparent column before it raises padding.Right by one. Example: a
    /// 10-wide image whose last two columns are empty ends with Right = 2. An empty image gives
    /// Right = Width, and if the rightmost column is already visible Right is left untouched.
    /// </summary>
    private void MeasureRightPadding(ref KYu.bc result)
    {
        int count = 0;
        for (int x = WYJ.Width - 1; x >= 0; x--)
        {
            for (int y = 0; y < WYJ.Height; y++)
            {
                SKColor pixel = WYJ.GetPixel(x, y);
                if (pixel.Alpha > 0)
                {
                    return;
                }
            }
            result.padding.Right = count = count + 1;
        }
    }
    /// <summary>
    /// Scans rows from the top edge down, counting fully transparent rows into padding.Top until a
    /// row with any visible pixel is found; as with the right edge, a visible first row leaves Top
    /// unchanged.
    /// </summary>
    private void MeasureTopPadding(ref KYu.bc result)
    {
        int count = 0;
        for (int y = 0; y < WYJ.Height; y++)
        {
            for (int x = 0; x < WYJ.Width; x++)
            {
                SKColor pixel = WYJ.GetPixel(x, y);
                if (pixel.Alpha > 0)
                {
                    return;
                }
            }
            result.padding.Top = count = count + 1;
        }
    }
    /// <summary>
    /// Scans rows from the bottom edge up, counting fully transparent rows into padding.Bottom
    /// until a row with any visible pixel is found.
    /// </summary>
    private void MeasureBottomPadding(ref KYu.bc result)
    {
        int count = 0;
        for (int y = WYJ.Height - 1; y >= 0; y--)
        {
            for (int x = 0; x < WYJ.Width; x++)
            {
                SKColor pixel = WYJ.GetPixel(x, y);
                if (pixel.Alpha > 0)
                {
                    return;
                }
            }
            result.padding.Bottom = count = count + 1;
        }
    }

    /// <summary>
    /// Two independent 100-bucket histograms; values are expected in 0..1, and Count is a separate
    /// figure that the Add methods never change.
    /// </summary>
    private class BucketHistogram
    {
        private readonly int[] firstBuckets;
        private readonly int[] secondBuckets;
        private int count;

        internal int Count
        {
            get { return count; }
            set { count = value; }
        }

        public BucketHistogram()
        {
            firstBuckets = new int[100];
            secondBuckets = new int[100];
        }

        /// <summary>
        /// Returns the upper edge of the fullest bucket: bucket 42 fullest gives (42 + 1) / 100 =
        /// 0.43. The strict comparison makes ties go to the lowest index, so an empty histogram
        /// returns 0.01.
        /// </summary>
        internal float GetFirstPeak()
        {
            int peak = 0;
            for (int i = 0; i < firstBuckets.Length; i++)
            {
                if (firstBuckets[peak] < firstBuckets[i])
                {
                    peak = i;
                }
            }
            return (float)(peak + 1) / (float)firstBuckets.Length;
        }

        internal float GetSecondPeak()
        {
            int peak = 0;
            for (int i = 0; i < secondBuckets.Length; i++)
            {
                if (secondBuckets[peak] < secondBuckets[i])
                {
                    peak = i;
                }
            }
            return (float)(peak + 1) / (float)secondBuckets.Length;
        }

        /// <summary>
        /// Maps a 0..1 value to a bucket by scaling by 100 and truncating, so 0.437 goes to bucket
        /// 43; values of 1 or more are clamped into the last bucket, 99.
        /// </summary>
        internal void AddFirst(float value)
        {
            firstBuckets[Math.Min((int)(value * firstBuckets.Length), firstBuckets.Length - 1)]++;
        }

        internal void AddSecond(float value)
        {
            secondBuckets[Math.Min((int)(value * secondBuckets.Length), secondBuckets.Length - 1)]++;
        }

        public override string ToString()
        {
            return o5T.t5X.e52(Count, null);
        }
    }

    public partial class rE3p : IDisposable
    {
        private readonly KYu rE3x;
        public readonly SKCanvas XE3o;
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, decimal> valueCache;
        /// <summary>
        /// The canvas draws into the bitmap returned by the owner's HYh, so every draw call here
        /// changes that bitmap directly.
        /// </summary>
        internal rE3p(KYu a)
        {
            rE3x = a;
            XE3o = new SKCanvas(rE3x.HYh());
        }
        public bool Clear(SKColor colour)
        {
            XE3o.Clear(colour);
            return true;
        }

        /// <summary>
        /// Fills the whole canvas, or only rect, with black at alpha 1 on Windows 11 and alpha 2 on
        /// Windows 10. Any other OS version throws, and the catch below logs it, so nothing is
        /// drawn in that case.
        /// </summary>
        public void ClearBackgroundWithTransparentWithMouseMessageSupport(BFRectangle? rect = null)
        {
            try
            {
                if (rect == null)
                {
                    if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11)
                    {
                        Clear(new SKColor(0, 0, 0, 1));
                    }
                    else if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
                    {
                        Clear(new SKColor(0, 0, 0, 2));
                    }
                    else
                    {
                        throw new System.Exception(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -443513542 ^ BnLs.inLf.pn4Q.YnLz) + oIRR.hIR9.tIRZ());
                    }
                }
                else
                {
                    if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11)
                    {
                        // Corner radius 0 and blending off make the fill replace the pixels
                        // exactly, alpha included, instead of compositing over them.
                        DrawFilledRectangle(new SKColor(0, 0, 0, 1), rect.Value, 0, false);
                    }
                    else if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
                    {
                        DrawFilledRectangle(new SKColor(0, 0, 0, 2), rect.Value, 0, false);
                    }
                    else
                    {
                        throw new System.Exception(InH5.AnHh.KnQX(-1107516937 ^ -1796367860 ^ BnLs.inLf.pn4Q.jn4w) + oIRR.hIR9.tIRZ());
                    }
                }
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }
        /// <summary>
        /// Builds a 4x5 colour matrix filter; Normal returns null, meaning no filter. Invert
        /// negates each colour channel and adds 1 while leaving alpha alone. Greyscale puts the
        /// same weighted sum of R, G and B (the Rec. 709 luma weights) into all three channels, so
        /// they stay equal. Sepia gives each output channel its own R, G, B mix whose weights can
        /// sum above 1, so bright colours clip.
        /// </summary>
        public SKColorFilter CreateColourFilter(ElvoRio.BFPublicEnums.BFImageColourModeEnum mode)
        {
            switch (mode)
            {
                case ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal:
                    return null;
                case ElvoRio.BFPublicEnums.BFImageColourModeEnum.Invert:
                    return SKColorFilter.CreateColorMatrix(new[] { -1f, 0, 0, 0, 1, 0, -1f, 0, 0, 1, 0, 0, -1f, 0, 1, 0, 0, 0, 1, 0 });
                case ElvoRio.BFPublicEnums.BFImageColourModeEnum.Greyscale:
                    return SKColorFilter.CreateColorMatrix(new[] { 0.2126f, 0.7152f, 0.0722f, 0, 0, 0.2126f, 0.7152f, 0.0722f, 0, 0, 0.2126f, 0.7152f, 0.0722f, 0, 0, 0, 0, 0, 1, 0 });
                case ElvoRio.BFPublicEnums.BFImageColourModeEnum.SepiaTone:
                    return SKColorFilter.CreateColorMatrix(new[] { 0.393f, 0.769f, 0.189f, 0, 0, 0.349f, 0.686f, 0.168f, 0, 0, 0.272f, 0.534f, 0.131f, 0, 0, 0, 0, 0, 1, 0 });
                default:
                    throw new System.Exception(InH5.AnHh.KnQX(-653108458 ^ -732873406 ^ BnLs.inLf.pn4Q.Nn4J) + mode);
            }
        }

        /// <summary>
        /// The caller owns the returned paint and must dispose it; every caller here wraps it in
        /// using. A null colour keeps the paint's default colour, as the glow method does when it
        /// sets a shader. Without blending, Src overwrites the destination pixel including its
        /// alpha; SrcOver composites onto it.
        /// </summary>
        private SKPaint CreatePaint(SKColor? colour, SKPaintStyle style, bool antialias, bool allowBlending, SKFilterQuality filterQuality)
        {
            SKPaint paint = new SKPaint();
            if (colour != null)
            {
                paint.Color = colour.Value;
            }
            paint.Style = style;
            paint.FilterQuality = filterQuality;
            paint.IsAntialias = antialias;
            paint.HintingLevel = SKPaintHinting.Full;
            if (allowBlending)
            {
                paint.BlendMode = SKBlendMode.SrcOver;
            }
            else
            {
                paint.BlendMode = SKBlendMode.Src;
            }
            return paint;
        }
        /// <summary>
        /// Disposes only the canvas, not the bitmap it draws into.
        /// </summary>
        public void Dispose()
        {
            XE3o?.Dispose();
        }
        public void Flush()
        {
        }
        /// <summary>
        /// BFRectangle is a value type, since it is used as a nullable with .Value, so the in-place
        /// adjustments below change only this copy. Offset shrinks the rectangle on every side:
        /// offset 2 on (0,0,100,50) gives (2,2,96,46). The border is then drawn as thickness nested
        /// one-pixel rings, each inset by its index i.
        /// </summary>
        public bool DrawBorderInside(SKColor colour, BFRectangle rect, int thickness, SKColor? colourInside = null, int offset = 0, XE3k sides = XE3k.All, bool allowBlending = true)
        {
            try
            {
                rect.X += offset;
                rect.Y += offset;
                rect.Width -= offset * 2;
                rect.Height -= offset * 2;

                if (rect.Width <= 0 || rect.Height <= 0)
                {
                    return false;
                }

                if (thickness < 1)
                {
                    thickness = 1;
                }

                // A single ring, or no inner colour, means the whole border uses the outer colour.
                if (thickness == 1 || colourInside == null)
                {
                    colourInside = colour;
                }

                for (int i = 0; i < thickness; i++)
                {
                    // Ring 0 gets colour and ring thickness - 1 gets colourInside, with tweened
                    // colours between; thickness 3 draws rings i = 0, 1, 2.
                    var tweenValue = Jr1.Hrk.GetTweenValueColour(colour, colourInside.Value, i, thickness - 1, out _);

                    // The sides flags choose which edges each ring draws, so partial borders keep
                    // the same insets as a full one.
                    if (sides.HasFlag(XE3k.Top))
                    {
                        DrawLine(tweenValue, new BFPoint(rect.X + i, rect.Y + i), new BFPoint(rect.Right - i, rect.Y + i), 1, allowBlending);
                    }

                    if (sides.HasFlag(XE3k.Bottom))
                    {
                        // Bottom and right edges subtract an extra pixel so the ring sits inside
                        // Bottom and Right rather than on them.
                        DrawLine(tweenValue, new BFPoint(rect.X + i, rect.Bottom - i - 1), new BFPoint(rect.Right - i, rect.Bottom - i - 1), 1, allowBlending);
                    }

                    if (sides.HasFlag(XE3k.Left))
                    {
                        DrawLine(tweenValue, new BFPoint(rect.X + i, rect.Y + i), new BFPoint(rect.Left + i, rect.Bottom - i), 1, allowBlending);
                    }

                    if (sides.HasFlag(XE3k.Right))
                    {
                        DrawLine(tweenValue, new BFPoint(rect.Right - i - 1, rect.Y + i), new BFPoint(rect.Right - i - 1, rect.Bottom - i), 1, allowBlending);
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                return false;
            }
        }
        public bool DrawCircle(SKColor colour, BFRectangle rect, int thickness, bool allowBlending = true)
        {
            try
            {
                if (rect.Width <= 0)
                {
                    return false;
                }

                if (rect.Height <= 0)
                {
                    return false;
                }

                if (thickness < 1)
                {
                    thickness = 1;
                }

                // A stroke is centred on its path, so the oval is inset by half the thickness and
                // shrunk by the full thickness to keep the stroke inside rect. Example: thickness
                // 4 on a 100-wide rect gives x + 2 and width 96. Odd thickness 3 gives x + 1
                // through integer division and width 97.
                rect.X += thickness / 2;
                rect.Y += thickness / 2;
                rect.Width -= thickness;
                rect.Height -= thickness;
                float halfPixelOffset = 0f;

                // For odd thickness only the left and top edges of the Skia rectangle move in by
                // half a pixel; right and bottom stay where they are.
                if (thickness % 2 != 0)
                {
                    halfPixelOffset = 0.5f;
                }

                using (var skPint = CreatePaint(colour, SKPaintStyle.Stroke, true, allowBlending, SKFilterQuality.High))
                {
                    skPint.StrokeWidth = thickness;
                    var rect2 = rect.ToSkiaRectangle();
                    rect2.Left += halfPixelOffset;
                    rect2.Top += halfPixelOffset;
                    XE3o.DrawOval(rect2, skPint);
                }

            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                return false;
            }

            return true;
        }


        public bool DrawFilledCircle(SKColor colour, BFRectangle rect, bool allowBlending = true)
        {
            try
            {
                if (rect.Width <= 0)
                {
                    return false;
                }

                if (rect.Height <= 0)
                {
                    return false;
                }

                // Fills the ellipse inscribed in rect with antialiasing; no inset is applied
                // because a fill has no stroke overhang.
                using (var skPint = CreatePaint(colour, SKPaintStyle.Fill, true, allowBlending, SKFilterQuality.High))
                {
                    XE3o.DrawOval(rect.ToSkiaRectangle(), skPint);
                    return true;
                }

            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                return false;
            }

        }

        public bool DrawFilledCircleGlow(SKColor colourCentre, SKColor colourOuter, BFRectangle rect)
        {
            try
            {
                using (var skPint = CreatePaint(null, SKPaintStyle.Fill, true, true, SKFilterQuality.High))
                {
                    // The gradient is centred at half the width and height with a radius of 0.48
                    // times the width, so it stays a circle even when rect is not square. Clamp
                    // keeps the outer colour beyond that radius.
                    using (var skShaderTemp = SKShader.CreateRadialGradient(
                        new SKPoint((float)rect.WidthHalf, (float)rect.HeightHalf),
                        (float)(rect.Width * 0.48m),
                        new[] { colourCentre, colourOuter },
                        SKShaderTileMode.Clamp
                        ))
                    {
                        skPint.Shader = skShaderTemp;
                        // Fills from (0,0) over rect's width and height, so corners outside the
                        // radius are painted in the outer colour.
                        XE3o.DrawRect(new SKRect(0, 0, rect.Width, rect.Height), skPint);
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                return false;
            }
        }


        /// <summary>
        /// Treats the window's full width and height as the rectangle, with its origin at canvas
        /// (0,0).
        /// </summary>
        public bool DrawRectangle(SKColor colour, GarneNix.NativeWindows.NativeWindowBase window, int thickness, int roundedCornerRadius = 0, bool allowBlending = true)
        {
            return DrawRectangle(colour, new BFRectangle(0, 0, window.Width, window.Height), thickness, roundedCornerRadius, allowBlending);
        }
        public bool DrawRectangle(SKColor colour, BFRectangle rect, int thickness, int roundedCornerRadius = 0, bool allowBlending = true)
        {
            try
            {
                if (rect.Width <= 0)
                {
                    return false;
                }

                if (rect.Height <= 0)
                {
                    return false;
                }

                if (thickness < 1)
                {
                    thickness = 1;
                }
                // The same stroke inset as DrawCircle keeps the outline inside rect; thickness 2
                // on (0,0,50,20) draws at (1,1,48,18).
                rect.X += thickness / 2;
                rect.Y += thickness / 2;
                rect.Width -= thickness;
                rect.Height -= thickness;

                // Antialiasing is turned on only for rounded corners, so square outlines stay on
                // whole pixels.
                using (var skPint = CreatePaint(colour, SKPaintStyle.Stroke, roundedCornerRadius > 0, allowBlending, SKFilterQuality.High))
                {
                    skPint.StrokeWidth = thickness;
                    if (roundedCornerRadius <= 0)
                    {
                        XE3o.DrawRect(rect.X, rect.Y, rect.Width, rect.Height, skPint);
                    }
                    else
                    {
                        float halfPixelOffset = 0f;
                        if (thickness % 2 != 0)
                        {
                            halfPixelOffset = 0.5f;
                        }
                        // Here the half pixel shifts the whole rounded rectangle, since width and
                        // height are passed separately and stay unchanged.
                        XE3o.DrawRoundRect(rect.X + halfPixelOffset, rect.Y + halfPixelOffset, rect.Width, rect.Height, roundedCornerRadius, roundedCornerRadius, skPint);
                    }
                    return true;
                }

            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                return false;
            }
        }

        public bool DrawFilledRectangle(SKColor colour, GarneNix.NativeWindows.NativeWindowBase window, int roundedCornerRadius = 0, bool allowBlending = true)
        {
            return DrawFilledRectangle(colour, new BFRectangle(0, 0, window.Width, window.Height), roundedCornerRadius, allowBlending);
        }
        public bool DrawFilledRectangle(SKColor colour, BFRectangle rect, int roundedCornerRadius = 0, bool allowBlending = true)
        {
            try
            {
                if (rect.Width <= 0)
                {
                    return false;
                }

                if (rect.Height <= 0)
                {
                    return false;
                }

                // Fills exactly rect with no inset; as with outlines, antialiasing is used only
                // when corners are rounded.
                using (var skPint = CreatePaint(colour, SKPaintStyle.Fill, roundedCornerRadius > 0, allowBlending, SKFilterQuality.High))
                {
                    if (roundedCornerRadius <= 0)
                    {
                        XE3o.DrawRect(rect.X, rect.Y, rect.Width, rect.Height, skPint);
                    }
                    else
                    {
                        XE3o.DrawRoundRect(rect.X, rect.Y, rect.Width, rect.Height, roundedCornerRadius, roundedCornerRadius, skPint);
                    }
                    return true;
                }

            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                return false;
            }
        }
    }
}
