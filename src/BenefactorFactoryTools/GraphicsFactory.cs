/*
 * Draws a string with Direct2D and DirectWrite onto the surface behind a GraphicsObject.
 * DrawString supplies a render target, creating and disposing a temporary one when the caller
 * passes null. DrawStringWorker then binds that target to a device context, turns the
 * TextFormatting alignment and line-mode settings into DirectWrite text format calls, and draws
 * between BeginDraw and EndDraw. Failures, including unsupported formatting values, are logged and
 * swallowed, so callers get no exception when text fails to draw.
 */
using System;
using System.Drawing;
using DirectN;
using static ElvoRio.BFPublicEnums;

namespace BenefactorFactoryTools
{
    public abstract class GraphicsFactory
    {
        static GraphicsFactory? _instance;

        /// <summary>
        /// Callers that draw often can pass their own render target to reuse it; with null, a new
        /// target is built for this one string and disposed as soon as that branch returns.
        /// </summary>
        public static void DrawString(
            D2DRenderTargetObject? target,
            GraphicsObject g,
            Size sizeGraphicsObject,
            string text,
            Font font,
            Color colourForeground,
            Rectangle rect,
            TextFormatting textFormat)
        {
            try
            {
                if (target == null)
                {

                    using var target2 = new D2DRenderTargetObject();
                    DrawStringWorker(target2, g, sizeGraphicsObject, text, font, colourForeground, rect, textFormat);
                    return;
                }

                DrawStringWorker(target, g, sizeGraphicsObject, text, font, colourForeground, rect, textFormat);
            }
            catch (Exception ex)
            {
                BFLogSink.CurrentLogSink.Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private static void DrawStringWorker(
            D2DRenderTargetObject target,
            GraphicsObject g,
            Size sizeGraphicsObject,
            string text,
            Font font,
            Color colourForeground,
            Rectangle rect,
            TextFormatting textFormat)
        {
            try
            {
                // The bind rectangle always starts at the origin and spans the whole
                // GraphicsObject, e.g. a size of 800x600 gives left 0, top 0, right 800, bottom
                // 600; rect below positions the text inside that area.
                var textTargetLocation = new tagRECT
                {
                    left = 0,
                    top = 0,
                    right = sizeGraphicsObject.Width,
                    bottom = sizeGraphicsObject.Height
                };

                // dc supplies the DeviceContext bound below and is disposed when the method exits.
                using var dc = new GraphicsDeviceContext("", g);


                // Binding has to happen before BeginDraw; every HRESULT here is checked at once,
                // so a failed call jumps to the catch below instead of drawing with half-set
                // state.
                var hr = target.GetTarget().BindDC(dc.DeviceContext, ref textTargetLocation);
                hr.ThrowOnError();

                target.GetTarget().BeginDraw();

                // Create the text format
                using var textFormatInternal = target.GetTextFormat(font);

                // Horizontal alignment
                var horizontalAlignment = textFormat.GetHorizontalAlignment();
                // Near, Centre and Far map to leading, center and trailing DirectWrite alignment;
                // any other value throws into the catch below, so the string is not drawn.
                if (horizontalAlignment == TextFormatting.Alignment.Near)
                {
                    hr = textFormatInternal.Object.SetTextAlignment(
                        DWRITE_TEXT_ALIGNMENT.DWRITE_TEXT_ALIGNMENT_LEADING);
                    hr.ThrowOnError();
                }
                else if (horizontalAlignment == TextFormatting.Alignment.Centre)
                {
                    hr = textFormatInternal.Object.SetTextAlignment(
                        DWRITE_TEXT_ALIGNMENT.DWRITE_TEXT_ALIGNMENT_CENTER);
                    hr.ThrowOnError();
                }
                else if (horizontalAlignment == TextFormatting.Alignment.Far)
                {
                    hr = textFormatInternal.Object.SetTextAlignment(
                        DWRITE_TEXT_ALIGNMENT.DWRITE_TEXT_ALIGNMENT_TRAILING);
                    hr.ThrowOnError();
                }
                else
                {
                    throw new Exception("Unsupported horizontal alignment: " + horizontalAlignment.ToString());
                }

                // Vertical alignment
                var verticalAlignment = textFormat.GetVerticalAlignment();
                // Vertical placement inside the layout rectangle is set through paragraph
                // alignment, using the same Near/Centre/Far mapping.
                if (verticalAlignment == TextFormatting.Alignment.Near)
                {
                    hr = textFormatInternal.Object.SetParagraphAlignment(
                        DWRITE_PARAGRAPH_ALIGNMENT.DWRITE_PARAGRAPH_ALIGNMENT_NEAR);
                    hr.ThrowOnError();
                }
                else if (verticalAlignment == TextFormatting.Alignment.Centre)
                {
                    hr = textFormatInternal.Object.SetParagraphAlignment(
                        DWRITE_PARAGRAPH_ALIGNMENT.DWRITE_PARAGRAPH_ALIGNMENT_CENTER);
                    hr.ThrowOnError();
                }
                else if (verticalAlignment == TextFormatting.Alignment.Far)
                {
                    hr = textFormatInternal.Object.SetParagraphAlignment(
                        DWRITE_PARAGRAPH_ALIGNMENT.DWRITE_PARAGRAPH_ALIGNMENT_FAR);
                    hr.ThrowOnError();
                }
                else
                {
                    throw new Exception("Unsupported vertical alignment: " + verticalAlignment.ToString());
                }

                // Line mode
                var lineMode = textFormat.GetLineMode();
                // Both single-line modes turn off wrapping and set no trimming, and DrawTextW is
                // called without the clip option, so text longer than the rectangle can run past
                // it on one line.
                if (lineMode == TextFormatting.LineMode.SingleLine || lineMode == TextFormatting.LineMode.SingleLineNoClipping)
                {
                    hr = textFormatInternal.Object.SetWordWrapping(DWRITE_WORD_WRAPPING.DWRITE_WORD_WRAPPING_NO_WRAP);
                    hr.ThrowOnError();
                }
                else if (lineMode == TextFormatting.LineMode.SingleLineWithEllipsisEnd || lineMode == TextFormatting.LineMode.SingleLineWithEllipsisMiddle)
                {
                    // The ellipsis modes also disable wrapping, then attach an ellipsis trimming
                    // sign at character granularity; the end and middle variants receive identical
                    // settings here.
                    hr = textFormatInternal.Object.SetWordWrapping(DWRITE_WORD_WRAPPING.DWRITE_WORD_WRAPPING_NO_WRAP);
                    hr.ThrowOnError();

                    // The trimming sign comes from the target's DirectWrite factory, so a target
                    // without one makes these modes fail into the catch below.
                    var dwriteFactory = target.DWriteFactory?.Object ?? throw new Exception("DWrite Factory not initialized.");
                    hr = dwriteFactory.CreateEllipsisTrimmingSign(textFormatInternal.Object, out var trimmingSign);
                    hr.ThrowOnError();
                    _ = trimmingSign ?? throw new Exception("DWrite Object not created.");
                    var trimming = new DWRITE_TRIMMING
                    {
                        granularity = DWRITE_TRIMMING_GRANULARITY.DWRITE_TRIMMING_GRANULARITY_CHARACTER
                    };
                    hr = textFormatInternal.Object.SetTrimming(ref trimming, trimmingSign);
                    hr.ThrowOnError();
                }
                else if (lineMode == TextFormatting.LineMode.MultiLine)
                {
                    hr = textFormatInternal.Object.SetWordWrapping(DWRITE_WORD_WRAPPING.DWRITE_WORD_WRAPPING_WRAP);
                    hr.ThrowOnError();
                }
                else
                {
                    throw new Exception("Unsupported text formatting: " + lineMode.ToString());
                }

                // D2D_RECT_F takes left, top, right and bottom, so width and height are added to
                // the origin: rect (10, 20, 100, 30) becomes 10, 20, 110, 50.
                var textRectangle = new D2D_RECT_F(rect.X,
                                         rect.Y,
                                         rect.Width + rect.X,
                                         rect.Height + rect.Y);

                // The length passed is text.Length, the count of UTF-16 code units in the string
                // being drawn.
                target.GetTarget().DrawTextW(
                    text,
                    (uint)text.Length,
                    textFormatInternal.Object,
                    ref textRectangle,
                    target.GetSolidBrush(colourForeground),
                    D2D1_DRAW_TEXT_OPTIONS.D2D1_DRAW_TEXT_OPTIONS_NONE,
                    DWRITE_MEASURING_MODE.DWRITE_MEASURING_MODE_NATURAL);

                // EndDraw closes the batch opened by BeginDraw above, after the text has been
                // issued.
                target.GetTarget().EndDraw();
            }
            catch (Exception ex)
            {
                BFLogSink.CurrentLogSink.Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        internal static bool CanRun() => _instance == null;
        internal static GraphicsFactory? GetCurrentInstance() => _instance;
    }
}
