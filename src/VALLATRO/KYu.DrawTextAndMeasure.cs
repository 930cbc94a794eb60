/*
 * Adds colour adjustments, text drawing, text measuring and font fitting to the nested rE3p class.
 * Contrast and HighContrast wrap a Skia colour filter and hand rE3x to DrawBitmap with it, while
 * DrawString lays text out in a RichTextKit TextBlock and paints it onto the XE3o canvas.
 * DrawString and MeasureStringStatic use the same newline flattening and line-limit rules.
 * CalculateBestFontSizeTHROWS calls ME38 again and again on a shrinking font and caches each
 * result in eE3G. Vnrj gives callers a separate System.Drawing bitmap to paint on, which reaches
 * the owner only when it is disposed.
 */
using ElvoRio;
using System;
using System.Collections.Concurrent;
using SkiaSharp;
using System.Drawing;
using Topten.RichTextKit;
using VBA;
using tImq;
using g6D;
using static g6D.W6u;
using c7V;
using TmU;
using static TmU.Am2;
using DmL;
using U6d;
using qMW;
using PCEngine.CDRom;
using DirectN;
using AIdU;

namespace VALLATRO
{
    public partial class KYu : FIma
    {
        public partial class rE3p : IDisposable
        {
            /// <summary>
            /// Scales each colour channel around the middle of its range. The alpha row of the
            /// matrix is left as identity, so transparency is unchanged, and an amount of 0 gives
            /// an identity matrix.
            /// </summary>
            public bool Contrast(float amount)
            {
                try
                {
                    var contrast = amount + 1;
                    // The offset 0.5 * (1 - contrast) keeps a mid value fixed on a 0–1 channel
                    // scale. For amount 0.5, contrast is 1.5 and the offset is -0.25, so 1.5 * 0.5
                    // - 0.25 = 0.5, while a channel at 0.8 moves to 0.95.
                    var brightness = (0.5f * (1 - contrast));

                    using (var colorFilter = SKColorFilter.CreateColorMatrix(new float[] {
                        contrast, 0, 0, 0, brightness,
                        0, contrast, 0, 0, brightness,
                        0, 0, contrast, 0, brightness,
                        0, 0, 0, 1, 0 }))
                    {
                        // The filter is disposed only after DrawBitmap returns, because the using
                        // block ends after the draw.
                        DrawBitmap(rE3x, default, default, false, 0m, PE3w.Centre, colorFilter);
                        return true;
                    }
                }
                catch (Exception e)
                {
                    // Any failure in building the filter or drawing is logged and reported as
                    // false, not thrown.
                    dITI.wITl.VITc("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    return false;
                }
            }

            public bool HighContrast(float amount, bool convertToGreyscale)
            {
                try
                {
                    // Skia's high-contrast filter takes the amount as its contrast, with an
                    // optional greyscale conversion applied in the same pass.
                    SKHighContrastConfig cfg = new SKHighContrastConfig();
                    cfg.Contrast = amount;
                            cfg.Grayscale = convertToGreyscale;

                    using (var colorFilter = SKColorFilter.CreateHighContrast(cfg))
                    {
                        DrawBitmap(rE3x, default, default, false, 0, PE3w.Centre, colorFilter);
                        return true;
                    }


                }
                catch (Exception e)
                {
                    dITI.wITl.VITc("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    return false;
                }
            }

            /// <summary>
            /// Returns a Vnrj sized to rE3x. When a colour is given, its graphics are cleared to
            /// that colour after h62() converts it. The caller must dispose the result for the
            /// drawing to reach this object.
            /// </summary>
            public Vnrj RE3t(SKColor? clearColour = null)
            {
                var surface = new Vnrj(this);

                if (clearColour != null)
                {
                    surface.tnrE().Clear(clearColour.Value.h62());
                }

                return surface;
            }

            /// <summary>
            /// Fixes the wrap mode to one line with an ellipsis at the end and passes false as the
            /// last W6u flag. The measured size is thrown away.
            /// </summary>
            public bool DrawString(string text, Am2 font, SKColor colour, BFRectangle rect, UE3P horizontalAlignment, UE3P verticalAlignment, float letterSpacing = 0f, float lineHeightMultiplier = 1f, decimal rotationDegrees = 0, PE3w rotationOrigin = PE3w.Centre, SKColor? dropShadowColour = null, int dropShadowOffset = 1, float haloBlur = 0f, float haloWidth = 0f, SKColor? haloColour = null, bool drawDebugDetails = false)
            {
                BFSizeD dummy;
                return DrawString(text, font, colour, rect, new W6u(horizontalAlignment, verticalAlignment, uE3b.SingleLineWithEllipsisEnd, false), out dummy, letterSpacing, lineHeightMultiplier, rotationDegrees, rotationOrigin, dropShadowColour, dropShadowOffset, haloBlur, haloWidth, haloColour, drawDebugDetails);
            }

            /// <summary>
            /// Same as the main overload but discards the measured size.
            /// </summary>
            public bool DrawString(string text, Am2 font, SKColor colour, BFRectangle rect, W6u textFormat, float letterSpacing = 0f, float lineHeightMultiplier = 1f, decimal rotationDegrees = 0, PE3w rotationOrigin = PE3w.Centre, SKColor? dropShadowColour = null, int dropShadowOffset = 1, float haloBlur = 0f, float haloWidth = 0f, SKColor? haloColour = null, bool drawDebugDetails = false)
            {
                BFSizeD dummy;
                return DrawString(text, font, colour, rect, textFormat, out dummy, letterSpacing, lineHeightMultiplier, rotationDegrees, rotationOrigin, dropShadowColour, dropShadowOffset, haloBlur, haloWidth, haloColour, drawDebugDetails);
            }

            /// <summary>
            /// Returns true with the measured text size, or false with an empty size if anything
            /// throws, including a null font. Blank text draws nothing and still counts as success.
            /// </summary>
            public bool DrawString(string text, Am2 font, SKColor colour, BFRectangle rect, W6u textFormat, out BFSizeD textSize, float letterSpacing = 0f, float lineHeightMultiplier = 1f, decimal rotationDegrees = 0, PE3w rotationOrigin = PE3w.Centre, SKColor? dropShadowColour = null, int dropShadowOffset = 1, float haloBlur = 0f, float haloWidth = 0f, SKColor? haloColour = null, bool drawDebugDetails = false)
            {
                try
                {
                    if (font == null)
                    {
                        throw new Exception("Font cannot be null");
                    }

                    if (textFormat.u6i())
                    {
                        // Newlines are first turned into a marker and then into single spaces.
                        // When Environment.NewLine is "\n", a "\r\n" pair becomes two markers and
                        // so two spaces. When it is "\r\n", the pair becomes one space.
                        text = ((text.ReplaceText(Environment.NewLine, "[NEWLINE]", false)).ReplaceText("\n", "[NEWLINE]", false).ReplaceText("\r", "[NEWLINE]", false)).ReplaceText("[NEWLINE]", " ", false);
                    }

                    // This check runs after flattening, so text made only of line breaks also
                    // returns early with a zero size.
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        textSize = new();
                        return true;
                    }

                    // The rectangle bounds the layout. The block's measured size, not the
                    // rectangle, is used later for vertical placement and for the returned size.
                    var textblock = new TextBlock()
                    {
                        MaxWidth = rect.Width,
                        MaxHeight = rect.Height,
                    };

                    // Only Near, Far and Centre are mapped. Any other value leaves the TextBlock's
                    // default alignment.
                    if (textFormat.F6R() == UE3P.Near)
                    {
                        textblock.Alignment = TextAlignment.Left;
                    }
                    else if (textFormat.F6R() == UE3P.Far)
                    {
                        textblock.Alignment = TextAlignment.Right;
                    }
                    else if (textFormat.F6R() == UE3P.Centre)
                    {
                        textblock.Alignment = TextAlignment.Center;
                    }

                    // Both single-line modes cap the block at one line and differ only in
                    // ellipsis. The multiline mode removes the line cap. Other values keep the
                    // TextBlock defaults.
                    if (textFormat.z6O() == uE3b.SingleLine)
                    {
                        textblock.EllipsisEnabled = false;
                        textblock.MaxLines = 1;
                    }
                    else if (textFormat.z6O() == uE3b.SingleLineWithEllipsisEnd)
                    {
                        textblock.EllipsisEnabled = true;
                        textblock.MaxLines = 1;
                    }
                    else if (textFormat.z6O() == uE3b.MultilineWithEllipsisEnd)
                    {
                        textblock.EllipsisEnabled = true;
                        textblock.MaxLines = null;
                    }

                    var textDirection = TextDirection.LTR;
                    if(textFormat.c6h())
                    {
                        textDirection = TextDirection.RTL;
                    }

                    textblock.AddText(text, font.umS(colour, letterSpacing, lineHeightMultiplier, textDirection, haloBlur, haloWidth, haloColour));

                    // Hinting, edging and subpixel settings apply to every paint of this block,
                    // including the shadow pass.
                    var opts = new TextPaintOptions();
                    opts.Hinting = SKFontHinting.Full;
                    opts.IsAntialias = true;
                    opts.SubpixelPositioning = false;
                    opts.Edging = SKFontEdging.SubpixelAntialias;

                    // Vertical placement uses the measured height. Near and the default keep the
                    // top at rect.Y, and Far puts the bottom at rect.Bottom. For Centre with Y 10,
                    // Height 100 and measured height 30.6, the top is 10 + (50 - 15) = 45.
                    SKPoint location = new(rect.X, rect.Y);
                    if (textFormat.i6s() == UE3P.Near)
                    {
                        location = new(rect.X, rect.Y);
                    }
                    else if (textFormat.i6s() == UE3P.Far)
                    {
                        location = new(rect.X, rect.Bottom - (int)textblock.MeasuredHeight);
                    }
                    else if (textFormat.i6s() == UE3P.Centre)
                    {
                        location = new(rect.X, rect.Y + (rect.Height / 2 - (int)(textblock.MeasuredHeight / 2f)));
                    }

                    // The auto-restore undoes the rotation when the block ends, so later drawing
                    // on XE3o is not rotated.
                    using (var restore = new SKAutoCanvasRestore(XE3o))
                    {
                        if (rotationDegrees != 0)
                        {
                            // The pivot comes from rotationOrigin.k6X(rect), so rotation is around
                            // a point of the target rectangle and not the canvas origin.
                            XE3o.RotateDegrees((float)rotationDegrees, rotationOrigin.k6X(rect).X, rotationOrigin.k6X(rect).Y);
                        }

                        // A null shadow colour or a zero offset means a single paint in the main
                        // colour.
                        if(dropShadowColour == null || dropShadowOffset == 0)
                        {
                            textblock.Paint(XE3o, location, opts);
                        }
                        else
                        {
                            // The block is refilled with the shadow colour and painted first,
                            // shifted by the offset on both axes, so a negative offset moves it up
                            // and left. It is then refilled in the main colour and painted at the
                            // original spot so the text covers its shadow.
                            textblock.Clear();
                            textblock.AddText(text, font.umS(dropShadowColour.Value, letterSpacing, lineHeightMultiplier, textDirection, haloBlur, haloWidth, haloColour));
                            location.X += dropShadowOffset;
                            location.Y += dropShadowOffset;

                            textblock.Paint(XE3o, location, opts);

                            textblock.Clear();
                            textblock.AddText(text, font.umS(colour, letterSpacing, lineHeightMultiplier, textDirection, haloBlur, haloWidth, haloColour));
                            location.X -= dropShadowOffset;
                            location.Y -= dropShadowOffset;

                            textblock.Paint(XE3o, location, opts);
                        }
                    }

                    // The measurement comes from the last layout, which has the same text and
                    // style settings as the first, so it matches the drawn text.
                    textSize = new BFSizeD((decimal)textblock.MeasuredWidth, (decimal)textblock.MeasuredHeight);

                    return true;
                }
                catch (Exception ex)
                {
                    // The failing text is added to the log message.
                    dITI.wITl.VITc("Ulr7evHgzyFaI5qyglvCFg This text caused the next exception: " + text, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    textSize = new();
                    return false;
                }
            }

            /// <summary>
            /// Instance wrapper that forwards straight to MeasureStringStatic.
            /// </summary>
            public BFSize ME38(string text, Am2 font, BFSize maxSize, bool isSingleLine, out bool isTruncatedSingleLineOnly)
            {
                return MeasureStringStatic(text, font, maxSize, isSingleLine, out isTruncatedSingleLineOnly);
            }

            /// <summary>
            /// Returns the laid-out size, rounded up, within maxSize. In single-line mode it also
            /// reports whether the line was cut short. Failures are logged and give an empty size
            /// with no truncation.
            /// </summary>
            public static BFSize MeasureStringStatic(string text, Am2 font, BFSize maxSize, bool isSingleLine, out bool isTruncatedSingleLineOnly)
            {
                try
                {
                    if (font == null)
                        throw new Exception("font cannot be null");

                    if (isSingleLine)
                    {
                        text = ((text.ReplaceText(Environment.NewLine, "[NEWLINE]", false)).ReplaceText("\n", "[NEWLINE]", false).ReplaceText("\r", "[NEWLINE]", false)).ReplaceText("[NEWLINE]", " ", false);
                    }

                    if (string.IsNullOrWhiteSpace(text))
                    {
                        isTruncatedSingleLineOnly = false;
                        return new BFSize();
                    }

                    var textBlock = new TextBlock();
                    textBlock.MaxWidth = maxSize.Width;
                    textBlock.MaxHeight = maxSize.Height;
                    // Measurement always uses left alignment, whatever alignment the caller will
                    // draw with.
                    textBlock.Alignment = TextAlignment.Left;

                    if (isSingleLine)
                    {
                        textBlock.EllipsisEnabled = false;
                        textBlock.MaxLines = 1;
                    }
                    else
                    {
                        textBlock.EllipsisEnabled = true;
                        textBlock.MaxLines = null;
                    }

                    // Only the family and size are taken from the font. Letter spacing, line
                    // height and halo do not affect this measurement, though DrawString applies
                    // them.
                    var style = new Style();
                    style.FontFamily = font.UmF;
                    style.FontSize = (float)font.Nmv;
                    textBlock.AddText(text, style);

                    // With no lines laid out, the text counts as truncated. With one line,
                    // truncation means the line holds fewer characters than the whole block.
                    // Multiline mode never reports truncation.
                    if (isSingleLine)
                    {
                        if (textBlock.Lines.Count == 0)
                        {
                            isTruncatedSingleLineOnly = true;
                        }
                        else if (textBlock.Lines.Count == 1)
                        {
                            isTruncatedSingleLineOnly = textBlock.Lines[0].Length < textBlock.Lines[0].TextBlock.Length;
                        }
                        else
                        {
                            isTruncatedSingleLineOnly = false;
                        }
                    }
                    else
                    {
                        isTruncatedSingleLineOnly = false;
                    }

                    // Each dimension is rounded up to whole units, so 120.2 by 18.5 becomes 121 by
                    // 19.
                    return new BFSize((int)Math.Ceiling(textBlock.MeasuredWidth), (int)Math.Ceiling(textBlock.MeasuredHeight));
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("2CVysMTNwUaRBJ8wgf2RRQ This text caused the next exception: " + text, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    isTruncatedSingleLineOnly = false;
                    return BFSize.Empty;
                }
            }

            /// <summary>
            /// Returns the first font, stepping down from the box size, whose text fits inside
            /// maxSize less padding on every side. Failures are logged and rethrown wrapped, so
            /// callers must catch them.
            /// </summary>
            public Am2 CalculateBestFontSizeTHROWS(LEyd fontStyle, BFSize maxSize, int padding, decimal fontSizeMaxPx, string text)
            {
                try
                {
                    // Empty text skips the search and returns a default-size font for the style.
                    // The result is not cached.
                    if (text.Length == 0)
                    {
                        return (DmL.NmQ.BuildDefaultFont(null, false, fontStyle, ElvoRio.BFPublicEnums.BuildDefaultFontSizePercentEnum.Size_100_Percent, 0));
                    }

                    // A zero or negative cap means the cap effectively does not apply, because
                    // 9999 is used instead.
                    if (fontSizeMaxPx <= 0)
                    {
                        fontSizeMaxPx = 9999;
                    }

                    // The key joins every input that affects the result, so the same text in
                    // another box, padding or cap is searched again.
                    string key = $"{fontStyle}.{maxSize}.{padding}.{fontSizeMaxPx}." + text;

                    // Only positive cached sizes are reused. On a hit, the font is rebuilt at that
                    // size without measuring.
                    if (eE3G.TryGetValue(key, out var val) && val > 0)
                    {
                        return DmL.NmQ.BuildDefaultFontSpecificSizeDONOTUSE(null, false, fontStyle, val, out _);
                    }

                    // The search starts at the smaller side of the box, at least 0.1 and at most
                    // the cap.
                    decimal fontSizePx = Math.Min(maxSize.Width, maxSize.Height);

                    if (fontSizePx > maxSize.Height)
                    {
                        fontSizePx = maxSize.Height;
                    }

                    if (fontSizePx < 0.1m)
                    {
                        fontSizePx = 0.1m;
                    }

                    if (fontSizePx > fontSizeMaxPx)
                    {
                        fontSizePx = fontSizeMaxPx;
                    }

                    Am2 font = null;

                    // Only aIIy() of this format is used, as the single-line flag passed to ME38.
                    TIIC.xIID dummy = new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Near, TIIC.xIID.wEm7.SingleLine, TIIC.xIID.cEmJ.None, false);

                    while (true)
                    {
                        font = DmL.NmQ.BuildDefaultFontSpecificSizeDONOTUSE(null, false, fontStyle, fontSizePx, out _);

                        var messageSize = ME38(text, font, maxSize, dummy.aIIy(), out bool truncated);

                        // A size fits when it is not truncated, non-empty, and strictly inside the
                        // padded box. For maxSize 200 by 50 with padding 5, that means width below
                        // 190 and height below 40.
                        if (!truncated
                            && messageSize.Width > 0
                            && messageSize.Height > 0
                            && messageSize.Width < maxSize.Width - padding * 2
                            && messageSize.Height < maxSize.Height - padding * 2)
                        {
                            break;
                        }

                        // The font shrinks 0.4 px per try, so a start of 50 goes to 49.6, then
                        // 49.2, and so on.
                        fontSizePx -= 0.4m;

                        // Below 0.1 the loop stops and returns the last font built, even though it
                        // did not fit.
                        if (fontSizePx < 0.1m)
                            break;

                        // Fonts that did not fit are disposed here. The returned font is left for
                        // the caller to dispose.
                        font.Dispose();
                    }

                    // Stores the final value of fontSizePx under the key, replacing any earlier
                    // entry.
                    eE3G.AddOrUpdate(key, fontSizePx, (key, oldValue) => fontSizePx);

                    return font;
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    throw new Exception("Unable to calculate the best font size", ex);
                }
            }

            /// <summary>
            /// A 32-bit ARGB System.Drawing bitmap the size of the owner's rE3x, with graphics the
            /// caller draws through. Disposing it draws the bitmap onto the owner.
            /// </summary>
            public class Vnrj : IDisposable
            {
                private readonly rE3p owner;
                private readonly System.Drawing.Bitmap bitmap;
                private Rendering.xIIa graphics;

                public Rendering.xIIa tnrE()
                {
                    return graphics;
                }

                private void SetGraphics(Rendering.xIIa value)
                {
                    graphics = value;
                }

                internal Vnrj(rE3p owner)
                {
                    this.owner = owner;
                    // The bitmap takes the owner's rE3x dimensions at construction, so later size
                    // changes to the owner are not followed.
                    this.bitmap = new(this.owner.rE3x.Width, this.owner.rE3x.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    this.SetGraphics(Rendering.xIIa.FromBitmap(this.bitmap, null));
                }

                public void Dispose()
                {
                    {
                        // The graphics are disposed before the bitmap is handed on, so no more
                        // drawing goes into it.
                        this.tnrE().Dispose();
                    }
                    {
                        // The bitmap is converted by FromBitmapAndDisposeGivenSource and drawn
                        // onto the owner. The converted image is disposed once DrawBitmap returns.
                        using (var a = KYu.FromBitmapAndDisposeGivenSource(this.bitmap))
                        {
                            this.owner.DrawBitmap(a, null, null, true, 0, PE3w.Centre, null, null, 1, false);
                        }
                    }
                }
            }
        }
    }
}
