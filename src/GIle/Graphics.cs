/*
 * Wraps an abstract System.Drawing.Graphics target, which subclasses supply through GetGraphics,
 * with helpers for shapes, check boxes, radio buttons, images, text, text measurement and native
 * UxTheme parts. Most shape and image calls fetch the Graphics again and forward it to
 * GraphicsTools or ImageDrawing, often after SetupGraphics has applied a rendering mode to it.
 * DrawString chooses between TextRenderer, Graphics.DrawString and a cached per-thread bitmap
 * path, based on the target type stored through SetTargetType and on how opaque the background is.
 * The TextFixSetting registry value decides whether each drawn string is wrapped with a mode name
 * and branch number before it is drawn.
 */
using BFClientTools.BFNativeEnums;
using BFClientTools.BFNativeStructs;
using BFClientTools.BFPublicEnums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;
using ControlAlignment = TIIC.xIID;
using GarneNix.Extensions;
using GarneNix.Imaging;
using mKB;
using GraphicsTools = XIlm.RIly;
using BFSetting = YIyE.jIyj;
using IWindow = GarneNix.NativeWindows.NativeWindowBase;
using ThemeColours = kW4.DWL;
using ImageDrawing = QIES.RIEU;
using CachedImage = mIj5.gIjh;
using BitmapGraphics = Rendering.xIIa;
using DeviceContextHandle = DeviceContexts.DeviceContextHandle;
using RECT = ElvoRio.BFNativeStructs.RECT;
using NativeErrors = Melvorix.NativeErrors;

namespace GIle
{
    // IMPORTANT: call SetupGraphics() when using the Graphics class, because it controls the different text modes and rendering quality.
    public abstract partial class oIlp : IDisposable
    {
        /// <summary>
        /// Holds the value stored by SetTargetType. DrawString compares it with FromBitmap to pick
        /// a text path, and until a subclass sets it, it keeps the enum's default value.
        /// </summary>
        private GraphicsTargetEnum _targetType;

        /// <summary>
        /// Each thread gets its own list of (cache key, rendered text bitmap) pairs, so a bitmap
        /// built on one thread is never found by another. Bitmaps in the list are owned by it and
        /// are disposed only when evicted from the front.
        /// </summary>
        private static readonly ThreadLocal<List<(string, Bitmap)>?> _cachedTextBitmaps = new ThreadLocal<List<(string, Bitmap)>?>(() => new List<(string, Bitmap)>());

        /// <summary>
        /// Read through GetValue in GetFormatedTextDrawString on every text draw. It is a real-time
        /// registry setting, Win10 and later, defaulting to false, with the Cache_10_Seconds mode
        /// and no value loaded in the constructor.
        /// </summary>
        public static readonly BFSetting TextFixSetting = new BFSetting(BFSettingModeEnum.Registry_RealTime, null, "", "EnablePotentialGraphicsPerformanceAndMemoryLeakingTextFix", false, false, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.Cache_10_Seconds, BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);

        /// <summary>
        /// Every helper calls this again rather than keeping the result. For a mode applied by
        /// SetupGraphics to affect the drawing that follows, the same Graphics object has to be
        /// returned on each call.
        /// </summary>
        abstract public System.Drawing.Graphics GetGraphics();

        /// <summary>The Graphics drawn on (GetGraphics under the name most callers use).</summary>
        public System.Drawing.Graphics fnu9() => GetGraphics();

        /// <summary>
        /// Subclasses decide what is released, including the Graphics returned by GetGraphics.
        /// </summary>
        abstract public void Dispose();

        #region BF Improved Graphics

        public void Clear(Color colour)
        {
            GetGraphics().Clear(colour);
        }

        /// <summary>
        /// Clears with the colour forced to full opacity and hands back the requested alpha
        /// separately. For example, (128, 10, 20, 30) clears to (255, 10, 20, 30) and sets
        /// orginalAlphaValue to 128.
        /// </summary>
        public void Clear(Color colour, out byte orginalAlphaValue)
        {
            GetGraphics().Clear(Color.FromArgb(255, colour));
            orginalAlphaValue = colour.A;
        }

        /// <summary>
        /// Paints near-transparent black instead of fully transparent pixels: alpha 1 on Win11 and
        /// alpha 2 on Win10. With no rect the whole surface is cleared; with a rect only that area
        /// is filled.
        /// </summary>
        public void ClearBackgroundWithTransparentWithMouseMessageSupport(Rectangle? rect = null)
        {
            try
            {
                if (rect == null)
                {
                    // tIRZ is called again for each comparison, so a result other than Win11 or
                    // Win10 reaches the throw below.
                    if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                    {
                        Clear(Color.FromArgb(1, 0, 0, 0));
                    }
                    else if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win10)
                    {
                        Clear(Color.FromArgb(2, 0, 0, 0)); // MUST use 2 for Win10 - This is because 1 will bypass mouse events in Win11 but it will also make const.BorderTransparentColour.ToArgb() have to also be 1
                        // 2 does not work properly on Win11 because it causes colour blending instead of bypassing and it does not bypass like it is supposed to - it does not fix the mouse input problem unfortunately
                    }
                    else
                    {
                        throw new Exception("Unknown Windows version: " + oIRR.hIR9.tIRZ());
                    }
                }
                else
                {
                    // The mode is applied once here, and callSetupGraphics is passed as false
                    // below so that DrawFilledRectangle does not replace LinesOverwrite with its
                    // own default setup.
                    SetupGraphics(GraphicsTools.LEms.LinesOverwrite);
                    if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                    {
                        DrawFilledRectangle(Color.FromArgb(1, 0, 0, 0), rect.Value, 0, false);
                    }
                    else if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win10)
                    {
                        DrawFilledRectangle(Color.FromArgb(2, 0, 0, 0), rect.Value, 0, false);
                    }
                    else
                    {
                        throw new Exception("Unknown Windows version: " + oIRR.hIR9.tIRZ());
                    }
                }
            }
            catch (Exception error)
            {
                // Every exception, including the unknown-Windows-version throw, is passed to VITc
                // instead of being rethrown, so callers never see it and nothing is drawn in that
                // case.
                dITI.wITl.VITc("", error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        public GraphicsTargetEnum GetTargetType()
        {
            return _targetType;
        }

        protected void SetTargetType(GraphicsTargetEnum graphicsTargetType)
        {
            _targetType = graphicsTargetType;
        }

        /// <summary>
        /// GraphicsTools applies the mode, and the optional clear colour, to the current Graphics.
        /// Most helpers here call it when callSetupGraphics is true; pass false to keep a mode
        /// already set up for a batch of draws.
        /// </summary>
        public void SetupGraphics(GraphicsTools.LEms mode, Color? colourClear = null)
        {
            GraphicsTools.SetupGraphics(GetGraphics(), mode, colourClear);
        }

        #region Selective Helper Methods

        public void DrawBorderInside(Rectangle rect, int size, Color colourOutside, Color? colourInside = null, int offset = 0, DashStyle penDashStyle = DashStyle.Solid, bool callSetupGraphics = true, GraphicsTools.IEmK sides = GraphicsTools.IEmK.All)
        {
            GraphicsTools.DrawBorderInside(GetGraphics(), rect, size, colourOutside, colourInside, offset, penDashStyle, callSetupGraphics, sides);
        }

        public void DrawBorderInsideRounded(Rectangle rect, int size, Color colour, int roundedCornerRadiusScaled, bool callSetupGraphics = true)
        {
            GraphicsTools.DrawBorderInsideRounded(GetGraphics(), rect, size, colour, roundedCornerRadiusScaled, callSetupGraphics);
        }

        public void DrawCircle(Color colour, Rectangle rect, int thickness, bool callSetupGraphics = true)
        {
            GraphicsTools.DrawCircle(GetGraphics(), colour, rect, thickness, callSetupGraphics);
        }

        /// <summary>
        /// The pen is created from colour and width and disposed after the single line. Setup runs
        /// before the draw so that LinesBlend is in effect for it.
        /// </summary>
        public void DrawLine(Color colour, int width, int x1, int y1, int x2, int y2, bool callSetupGraphics = true)
        {
            using (var pen = new Pen(colour, width))
            {
                if (callSetupGraphics)
                {
                    SetupGraphics(GraphicsTools.LEms.LinesBlend);
                }
                GetGraphics().DrawLine(pen, x1, y1, x2, y2);
            }
        }

        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2, bool callSetupGraphics = true)
        {
            if (callSetupGraphics)
            {
                SetupGraphics(GraphicsTools.LEms.LinesBlend);
            }
            GetGraphics().DrawLine(pen, x1, y1, x2, y2);
        }

        public void DrawFilledCircle(Color colour, Rectangle rect, bool callSetupGraphics = true)
        {
            GraphicsTools.DrawFilledCircle(GetGraphics(), colour, rect, callSetupGraphics);
        }

        /// <summary>
        /// A radius above zero selects the rounded fill. Zero or a negative radius gives the plain
        /// rectangle fill.
        /// </summary>
        public void DrawFilledRectangle(Color colour, Rectangle rect, int roundedCornerRadius = 0, bool callSetupGraphics = true)
        {
            if (roundedCornerRadius > 0)
            {
                GraphicsTools.DrawFilledRectangleRounded(GetGraphics(), colour, rect, roundedCornerRadius, callSetupGraphics);
                return;
            }
            GraphicsTools.DrawFilledRectangle(GetGraphics(), colour, rect, callSetupGraphics);
        }

        /// <summary>
        /// Fills the window's full client size from the origin (0, 0, Width, Height), whatever the
        /// window's own screen position.
        /// </summary>
        public void DrawFilledRectangle(Color colour, IWindow window, int roundedCornerRadius = 0, bool callSetupGraphics = true)
        {
            if (roundedCornerRadius > 0)
            {
                GraphicsTools.DrawFilledRectangleRounded(GetGraphics(), colour, new Rectangle(0, 0, window.Width, window.Height), roundedCornerRadius, callSetupGraphics);
                return;
            }
            GraphicsTools.DrawFilledRectangle(GetGraphics(), colour, new Rectangle(0, 0, window.Width, window.Height), callSetupGraphics);
        }

        public void DrawFilledRectangle(Color colour, int x, int y, int width, int height, int roundedCornerRadius = 0, bool callSetupGraphics = true)
        {
            if (roundedCornerRadius > 0)
            {
                GraphicsTools.DrawFilledRectangleRounded(GetGraphics(), colour, new Rectangle(x, y, width, height), roundedCornerRadius, callSetupGraphics);
                return;
            }
            GraphicsTools.DrawFilledRectangle(GetGraphics(), colour, new Rectangle(x, y, width, height), callSetupGraphics);
        }

        public void DrawFilledRectangle(Brush brush, Rectangle rect, bool callSetupGraphics = true)
        {
            GraphicsTools.DrawFilledRectangle(GetGraphics(), brush, rect, callSetupGraphics);
        }

        public void DrawFilledRectangleGradient(Rectangle rect, Color colorBG1, bool useColourGradient, Color colorBG2, decimal colorBGGradientAngle, bool callSetupGraphics = true)
        {
            GraphicsTools.DrawFilledRectangleGradient(GetGraphics(), rect, colorBG1, useColourGradient, colorBG2, colorBGGradientAngle, callSetupGraphics);
        }

        public void DrawFilledTriangle(Color colour, Rectangle rect, ArrowDirection arrowDirection, bool leavePaddingForButtonDrawing = false, bool callSetupGraphics = true)
        {
            GraphicsTools.DrawFilledTriangle(GetGraphics(), colour, rect, arrowDirection, leavePaddingForButtonDrawing, callSetupGraphics);
        }

        public void DrawFilledPolygon(Color colour, Point[] points, bool callSetupGraphics = true)
        {
            GraphicsTools.DrawFilledPolygon(GetGraphics(), colour, points, callSetupGraphics);
        }

        /// <summary>
        /// Draws two diagonals of rect. The pen width is clamped to at least 1.
        /// </summary>
        public void DrawX(Color colour, Rectangle rect, int size = 1, bool callSetupGraphics = true)
        {
            if (callSetupGraphics)
            {
                SetupGraphics(GraphicsTools.LEms.ImagesBlend);
            }
            if (size < 1)
            {
                size = 1;
            }
            // Shrinking by one makes Right and Bottom land on the last pixel inside rect. A 10x10
            // rect at (0,0) becomes 9x9, so the lines run from (0,0) to (9,9) and from (0,9) to
            // (9,0). A rect 1 pixel wide or tall becomes 0 and draws nothing.
            rect.Width--;
            rect.Height--;
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            using (var pen = new Pen(colour, size))
            {
                DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Bottom, callSetupGraphics);
                DrawLine(pen, rect.Left, rect.Bottom, rect.Right, rect.Top, callSetupGraphics);
            }
        }

        /// <summary>
        /// Takes its colours from the theme for the given state flags. The FWD result becomes the
        /// foreground and the BW0 result the background of the colour overload.
        /// </summary>
        public bool DrawCheckBox(IMonitorScale monitorScale, Rectangle rect, bool isEnabled, bool isChecked, bool isPressed, bool isHovered, decimal thicknessMultiplier = 1.0m, bool callSetupGraphics = true)
        {
            return DrawCheckBox(monitorScale, rect, isChecked, ThemeColours.FWD(isEnabled, isPressed, isHovered, BFColourControlsThemeEnum.AutomaticDetection), ThemeColours.BW0(isEnabled, isPressed, isHovered, BFColourControlsThemeEnum.AutomaticDetection), thicknessMultiplier, callSetupGraphics);
        }

        public bool DrawCheckBox(IMonitorScale monitorScale, Rectangle rect, bool isChecked, Color colourForeground, Color colourBackground, decimal thicknessMultiplier = 1.0m, bool callSetupGraphics = true)
        {
            // Thickness is IUE(monitorScale, 1, true) times thicknessMultiplier, truncated toward
            // zero by the int cast. For example, a value of 3 with a multiplier of 0.5 gives 1,
            // and anything below 1 gives 0, which leaves no visible border.
            var thickness = (int)(zIfU.BFData.YIBH().IUE(monitorScale, 1, true) * thicknessMultiplier);
            // The same radius is used for the outer and inner fills. If it truncates to 0, both
            // fills fall back to square corners.
            var roundedCornerRadius = (int)(monitorScale.BIgo() * thicknessMultiplier);
            // The outer fill in the foreground colour becomes the border once the inset background
            // fill covers its middle.
            DrawFilledRectangle(colourForeground, rect, roundedCornerRadius, callSetupGraphics);
            rect.X += thickness;
            rect.Y += thickness;
            rect.Width -= thickness * 2;
            rect.Height -= thickness * 2;
            DrawFilledRectangle(colourBackground, rect, roundedCornerRadius, callSetupGraphics);
            // An unchecked box is only border and background. Both paths return true, and
            // exceptions from the drawing calls propagate.
            if (isChecked is false)
            {
                return true;
            }
            // The mark is inset a further two thicknesses on each side and drawn with a pen two
            // thicknesses wide. With rect 20x20 at (0,0) and thickness 1, the background is
            // (1,1,18,18) and the X area is (3,3,14,14) with a 2-pixel pen.
            var sizeMultiplier = 2;
            rect.X += thickness * sizeMultiplier;
            rect.Y += thickness * sizeMultiplier;
            rect.Width -= thickness * 2 * sizeMultiplier;
            rect.Height -= thickness * 2 * sizeMultiplier;
            DrawX(colourForeground, rect, thickness * sizeMultiplier, callSetupGraphics);
            return true;
        }

        public bool DrawRadioButton(IMonitorScale monitorScale, Rectangle rect, bool isEnabled, bool isChecked, bool isPressed, bool isHovered, decimal thicknessMultiplier = 1.0m, bool callSetupGraphics = true)
        {
            return DrawRadioButton(monitorScale, rect, isChecked, ThemeColours.FWD(isEnabled, isPressed, isHovered, BFColourControlsThemeEnum.AutomaticDetection), ThemeColours.BW0(isEnabled, isPressed, isHovered, BFColourControlsThemeEnum.AutomaticDetection), thicknessMultiplier, callSetupGraphics);
        }

        /// <summary>
        /// Same layering as DrawCheckBox, but with circles and no corner radius. Rect 20x20 with
        /// thickness 1 gives a background circle in (1,1,18,18) and, when checked, a foreground dot
        /// in (3,3,14,14).
        /// </summary>
        public bool DrawRadioButton(IMonitorScale monitorScale, Rectangle rect, bool isChecked, Color colourForeground, Color colourBackground, decimal thicknessMultiplier = 1.0m, bool callSetupGraphics = true)
        {
            var thickness = (int)(zIfU.BFData.YIBH().IUE(monitorScale, 1, true) * thicknessMultiplier);
            DrawFilledCircle(colourForeground, rect, callSetupGraphics);
            rect.X += thickness;
            rect.Y += thickness;
            rect.Width -= thickness * 2;
            rect.Height -= thickness * 2;
            DrawFilledCircle(colourBackground, rect, callSetupGraphics);
            if (isChecked is false)
            {
                return true;
            }
            var sizeMultiplier = 2;
            rect.X += thickness * sizeMultiplier;
            rect.Y += thickness * sizeMultiplier;
            rect.Width -= thickness * 2 * sizeMultiplier;
            rect.Height -= thickness * 2 * sizeMultiplier;
            DrawFilledCircle(colourForeground, rect, callSetupGraphics);
            return true;
        }
        #endregion

        /// <summary>
        /// Only the width and height of screenSize are used; the overlay always starts at (0,0). It
        /// is black at alpha 220 with the default setup call.
        /// </summary>
        public void FillWithTransparentBlackOverlay(Rectangle screenSize)
        {
            DrawFilledRectangle(Color.FromArgb(220, 0, 0, 0), new Rectangle(0, 0, screenSize.Width, screenSize.Height));
        }

        /// <summary>
        /// The first pass returns the first non-null image, in array order, whose width equals
        /// imageFitSize exactly. Height is never compared.
        /// </summary>
        public Bitmap? GetBestImageFromListForSize(int imageFitSize, Bitmap[] images)
        {
            foreach (var image in images)
            {
                if (image is not null && image.Size.Width == imageFitSize)
                {
                    return image;
                }
            }
            // The second pass keeps the closest width, and ties keep the earlier image. For widths
            // 16, 32 and 48 with a fit size of 40, both 32 and 48 are 8 away, so 32 is returned.
            // An empty array returns null.
            Bitmap? bestMatch = null;
            foreach (var image in images)
            {
                if (image is null)
                {
                    continue;
                }
                if (bestMatch is null || Math.Abs(image.Width - imageFitSize) < Math.Abs(bestMatch.Width - imageFitSize))
                {
                    bestMatch = image;
                }
            }
            if (bestMatch is not null)
            {
                return bestMatch;
            }
            if (images.Length > 0)
            {
                return images[0];  // If none are found, default to the first in the list.
            }
            return null;
        }

        /// <summary>
        /// Every image helper passes false as the first argument and the current Graphics to
        /// ImageDrawing, and returns its bool result unchanged.
        /// </summary>
        public bool DrawImage(Bitmap image, Rectangle destinationSize, decimal horizontalScale, bool allowFallbackToGdi = true, decimal rotationDegrees = 0)
        {
            return ImageDrawing.DrawImage(false, GetGraphics(), image, destinationSize, horizontalScale, allowFallbackToGdi, rotationDegrees);
        }

        public bool DrawImageHighQualityFallbackToGdiOnly(CachedImage image, Rectangle? destinationSize = null, Rectangle? imageSource = null, ColorMatrix? colorMatrix = null, ColorMatrixFlag colorMatrixFlags = ColorMatrixFlag.Default, ColorAdjustType colorAdjustType = ColorAdjustType.Default, bool useGraphicsHighQualitySettingsOnBitmapRenderingOnly = false, bool allowFallbackToGdi = true, decimal rotationDegrees = 0)
        {
            return ImageDrawing.DrawImageHighQualityFallbackToGdiOnly(false, GetGraphics(), image, destinationSize, imageSource, colorMatrix, colorMatrixFlags, colorAdjustType, useGraphicsHighQualitySettingsOnBitmapRenderingOnly, allowFallbackToGdi, rotationDegrees);
        }

        public bool DrawImageHighQualityFallbackToGdiOnly(Bitmap image, Rectangle? destinationSize = null, Rectangle? imageSource = null, ColorMatrix? colorMatrix = null, ColorMatrixFlag colorMatrixFlags = ColorMatrixFlag.Default, ColorAdjustType colorAdjustType = ColorAdjustType.Default, bool useGraphicsHighQualitySettingsOnBitmapRenderingOnly = false, bool allowFallbackToGdi = true, decimal rotationDegrees = 0)
        {
            return ImageDrawing.DrawImageHighQualityFallbackToGdiOnly(false, GetGraphics(), image, destinationSize, imageSource, colorMatrix, colorMatrixFlags, colorAdjustType, useGraphicsHighQualitySettingsOnBitmapRenderingOnly, allowFallbackToGdi, rotationDegrees);
        }

        public bool DrawImageHighQualityFallbackToGdiOnly(Bitmap bmpSource, Rectangle destinationSize, Rectangle sourceSize, ColorMap colorMap, bool allowFallbackToGdi = true, decimal rotationDegrees = 0)
        {
            return ImageDrawing.DrawImageHighQualityFallbackToGdiOnly(false, GetGraphics(), bmpSource, destinationSize, sourceSize, colorMap, allowFallbackToGdi, rotationDegrees);
        }

        /// <summary>
        /// Fills the long ImageDrawing signature with fixed values: override off, colourClear
        /// reused as the auto-change background, autoR 0, no extra render pixels, circle-crop and
        /// stretch scales 100, sharpness offsets 50 and 50, no rotation, no circle inversion, not
        /// EXIF.
        /// </summary>
        public bool DrawResizedImage(Bitmap bmp, Color colourClear, BFImageColourModeEnum colourSchemeModeResize, Size size, BFImageResizeModeEnum resizeMode, bool clearBackgroundWithColourClearTransparentIfThisEqualsColourBackgroundAndEmbedAlpha, bool half_DesignedForMultiplesOf2_PixelsMissingBottomRightOnlyWhileScalingDown)
        {
            return ImageDrawing.DrawResizedImage(false, GetGraphics(), bmp, colourClear, false, colourClear, 0, colourSchemeModeResize, size, resizeMode, clearBackgroundWithColourClearTransparentIfThisEqualsColourBackgroundAndEmbedAlpha, 0, 0, 100, 100, 50, 50, 0, false, false, half_DesignedForMultiplesOf2_PixelsMissingBottomRightOnlyWhileScalingDown);
        }

        public bool DrawResizedImage(Bitmap bmp, Color colourClear, bool overrideAutoMode, Color colourBackgroundForAutoChange, decimal autoR, BFImageColourModeEnum colourSchemeModeResize, Size size, BFImageResizeModeEnum resizeMode, bool clearBackgroundWithColourClearTransparentIfThisEqualsColourBackgroundAndEmbedAlpha, int extraPixelsRender, int extraPixelsRenderOffset, decimal circleCropScale, decimal stretchFinerCentreScale, decimal sharpnessPercentageTopLeftHorizontalOffset, decimal sharpnessPercentageBottomRightVerticalOffset, decimal rotationDegrees, bool invertCircle, bool isEXIFTakenJustNow, bool half_DesignedForMultiplesOf2_PixelsMissingBottomRightOnlyWhileScalingDown)
        {
            return ImageDrawing.DrawResizedImage(false, GetGraphics(), bmp, colourClear, overrideAutoMode, colourBackgroundForAutoChange, autoR, colourSchemeModeResize, size, resizeMode, clearBackgroundWithColourClearTransparentIfThisEqualsColourBackgroundAndEmbedAlpha, extraPixelsRender, extraPixelsRenderOffset, circleCropScale, stretchFinerCentreScale, sharpnessPercentageTopLeftHorizontalOffset, sharpnessPercentageBottomRightVerticalOffset, rotationDegrees, invertCircle, isEXIFTakenJustNow, half_DesignedForMultiplesOf2_PixelsMissingBottomRightOnlyWhileScalingDown);
        }

        /// <summary>
        /// Builds a single-line format with ellipsis at the end and the cEmJ.Show setting. Unicode
        /// text is not forced onto Graphics.DrawString.
        /// </summary>
        public void DrawString(string text, Font font, Color colourForeground, Color? colourBackground, Rectangle rect, ControlAlignment.NEmO horizontalAlignment, ControlAlignment.NEmO verticalAlignment, GraphicsTools.NEmB forceTextMode = GraphicsTools.NEmB.Default, bool callSetupGraphics = true)
        {
            DrawString(text, font, colourForeground, colourBackground, rect, new ControlAlignment(horizontalAlignment, verticalAlignment, ControlAlignment.wEm7.SingleLineWithEllipsisEnd, ControlAlignment.cEmJ.Show, false), forceTextMode, false, callSetupGraphics);
        }

        /// <summary>
        /// Runs in try/finally with no catch. A null font throws to the caller, but the finally
        /// block, including its debug outline, still runs first, as it does after every early
        /// return.
        /// </summary>
        public void DrawString(string text, Font font, Color colourForeground, Color? colourBackground, Rectangle rect, ControlAlignment textFormat, GraphicsTools.NEmB forceTextMode = GraphicsTools.NEmB.Default, bool allowOldGraphicsDrawStringEvenWithUnicodeCharacters = false, bool callSetupGraphics = true)
        {
            try
            {
                if (font is null)
                {
                    throw new Exception("Font is null");
                }
                if (textFormat.AllowReplaceEmptyLineWithSpace())
                {
                    // When the format allows it, newlines become spaces. NewLine is replaced
                    // before lone CR and LF, so "a\r\nb" becomes "a b" with one space, not two.
                    text = StringTools.ReplaceText(StringTools.ReplaceText(StringTools.ReplaceText(text, Environment.NewLine, " ", false), "\r", " ", false), "\n", " ", false); // NewLine to space
                }
                // Null, empty or whitespace-only text, including text that was only newlines
                // before the replacement, draws nothing.
                if (string.IsNullOrWhiteSpace(text))
                {
                    return;
                }
                // ClearType is the default. Only the three named forceTextMode values change it,
                // so Default and any other value keep ClearType.
                GraphicsTools.LEms textMode = GraphicsTools.LEms.TextBlendClearType;
                if (forceTextMode == GraphicsTools.NEmB.TextBlendAntiAliasNoGridNODOTUSE)
                {
                    textMode = GraphicsTools.LEms.TextBlendAntiAliasNoGridNODOTUSE;
                }
                else if (forceTextMode == GraphicsTools.NEmB.TextBlendAntiAliasGridFitNODOTUSE)
                {
                    textMode = GraphicsTools.LEms.TextBlendAntiAliasGridFitNODOTUSE;
                }
                else if (forceTextMode == GraphicsTools.NEmB.TextBlendClearType)
                {
                    textMode = GraphicsTools.LEms.TextBlendClearType;
                }
                // On a bitmap target with no background or a partly transparent one, the mode
                // switches to AntiAliasGridFit even when another mode was forced.
                if (GetTargetType() == GraphicsTargetEnum.FromBitmap)
                {
                    if (colourBackground == null || colourBackground.Value.A < 255)
                    {
                        textMode = GraphicsTools.LEms.TextBlendAntiAliasGridFitNODOTUSE;
                    }
                }
                if (callSetupGraphics is true)
                {
                    SetupGraphics(textMode);
                }
                // rectTransformed is rect shifted by the translation part of the current transform
                // (elements 4 and 5), truncated to int. For example, a translation of (10.7, 5)
                // gives offsets 10 and 5. Only the TextRenderer calls use rectTransformed;
                // Graphics.DrawString and the bitmap path get the plain rect.
                var offsetX = 0;
                var offsetY = 0;
                if (GetGraphics().Transform.Elements.Length >= 6)
                {
                    offsetX = (int)GetGraphics().Transform.Elements[4];
                    offsetY = (int)GetGraphics().Transform.Elements[5];
                }
                var rectTransformed = new Rectangle(rect.X + offsetX, rect.Y + offsetY, rect.Width, rect.Height);
                if (colourBackground != null)
                {
                    // An opaque background goes straight to TextRenderer with that background
                    // colour. This is branch 1 in the marker text, on any target type.
                    if (colourBackground.Value.A == 255)
                    {
                        TextRenderer.DrawText(GetGraphics(), GetFormatedTextDrawString(textMode, text, 1), font, rectTransformed, colourForeground, colourBackground.Value, textFormat.GetTextFormatFlags());
                        return;
                    }
                }
                // A non-bitmap target without an opaque background uses TextRenderer with no
                // background colour (branch 2).
                if (GetTargetType() != GraphicsTargetEnum.FromBitmap)
                {
                    TextRenderer.DrawText(GetGraphics(), GetFormatedTextDrawString(textMode, text, 2), font, rectTransformed, colourForeground, textFormat.GetTextFormatFlags());
                    return;
                }
                // On a bitmap target, Graphics.DrawString is used when the caller allows it or the
                // text has no character above 55291; otherwise the transparent bitmap path below
                // is used.
                if (allowOldGraphicsDrawStringEvenWithUnicodeCharacters || StringTools.ContainsUnicodeAbove(text, 55291) is false)
                {
                    // The mode is rebuilt here from forceTextMode alone, so this branch draws with
                    // ClearType or the forced mode rather than the AntiAliasGridFit chosen for
                    // bitmap targets above.
                    if (callSetupGraphics is true)
                    {
                        textMode = GraphicsTools.LEms.TextBlendClearType;
                        if (forceTextMode == GraphicsTools.NEmB.TextBlendAntiAliasNoGridNODOTUSE)
                        {
                            textMode = GraphicsTools.LEms.TextBlendAntiAliasNoGridNODOTUSE;
                        }
                        else if (forceTextMode == GraphicsTools.NEmB.TextBlendAntiAliasGridFitNODOTUSE)
                        {
                            textMode = GraphicsTools.LEms.TextBlendAntiAliasGridFitNODOTUSE;
                        }
                        else if (forceTextMode == GraphicsTools.NEmB.TextBlendClearType)
                        {
                            textMode = GraphicsTools.LEms.TextBlendClearType;
                        }
                        SetupGraphics(textMode);
                    }
                    using (var solidBrush = new SolidBrush(colourForeground))
                    {
                        GetGraphics().DrawString(GetFormatedTextDrawString(textMode, text, 3), font, solidBrush, rect, textFormat.GetStringFormat());
                        return;
                    }
                }
                // Branch 4 draws through the cached transparent bitmap. If that worker returns
                // false after an exception, TextRenderer draws the text without a background as
                // branch 5.
                if (DrawStringTransparentWorker(GetFormatedTextDrawString(textMode, text, 4), font, rect, colourForeground, textFormat.GetTextFormatFlags()))
                {
                    return;
                }
                TextRenderer.DrawText(GetGraphics(), GetFormatedTextDrawString(textMode, text, 5), font, rectTransformed, colourForeground, textFormat.GetTextFormatFlags());
            }
            finally
            {
                // In the Debug theme, rect is outlined after every call, including the early
                // returns for empty text and any exception.
                if (ThemeColours.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) == BFColourControlsThemeEnum.Debug)
                {
                    DebugDrawing.DrawDebugRectangle(this, rect);
                }
            }
        }

        /// <summary>
        /// When TextFixSetting is false, the text is returned unchanged. When it is true, the
        /// returned string, which is what gets drawn, wraps the text with the branch id and a mode
        /// name. For id 2, ClearType and "Hi", the result is "2[Text_CLEARTYPE]Hi/2"; modes without
        /// a case use their enum name.
        /// </summary>
        private static string GetFormatedTextDrawString(GraphicsTools.LEms textMode, string text, int id)
        {
            if (TextFixSetting.GetValue() is false)
            {
                return text;
            }
            string modeName;
            switch (textMode)
            {
                case GraphicsTools.LEms.TextBlendClearType:
                    modeName = "Text_CLEARTYPE";
                    break;
                case GraphicsTools.LEms.TextBlendAntiAliasNoGridNODOTUSE:
                    modeName = "Text_AANoGrid";
                    break;
                case GraphicsTools.LEms.TextBlendAntiAliasGridFitNODOTUSE:
                    modeName = "Text_AAGridFit";
                    break;
                default:
                    modeName = textMode.ToString();
                    break;
            }
            return $"{id}[{modeName}]{text}/{id}";
        }

        /// <summary>
        /// Renders text onto an opaque bitmap over a contrasting key colour, maps the anti-aliased
        /// edge colours to partly transparent foreground, and turns the key colour fully
        /// transparent. The result is cached per thread, keyed on the text, font, size, colour and
        /// flags.
        /// </summary>
        private bool DrawStringTransparentWorker(string text, Font font, Rectangle rect, Color colourForeground, TextFormatFlags flags)
        {
            try
            {
                // The colour returned by gK7(255) is used from here on, both in the cache key and
                // for drawing.
                colourForeground = colourForeground.gK7(255);
                Bitmap? bitmap = null;
                // The key joins text, the zkg(font) result, rect size, ARGB value and flags with
                // '|'. Lookups compare keys with EqualsOrdinalIgnoreCase.
                var formattedText = $"{text}|{Wma.tme.zkg(font)}|{rect.Size.ToStringBF()}|{colourForeground.ToArgb()}|{flags}";
                var cache = _cachedTextBitmaps.Value;
                if (cache is not null)
                {
                    // Before the lookup, the oldest entries at index 0 are disposed and removed
                    // until no more than 50 remain. A new bitmap is added after this, so the list
                    // can reach 51 until the next call trims it.
                    while (cache.Count > 50)
                    {
                        cache[0].Item2?.Dispose();
                        cache.RemoveAt(0);
                    }
                    foreach (var cached in cache)
                    {
                        if (StringTools.EqualsOrdinalIgnoreCase(cached.Item1, formattedText) is false)
                        {
                            continue;
                        }
                        // A matching bitmap that is already disposed is removed and the loop stops
                        // at once, because removing from the list invalidates the foreach
                        // enumerator. bitmap stays null, so a new one is rendered and cached.
                        if (cached.Item2.IsDisposedBF())
                        {
                            cache.Remove(cached);
                            break;
                        }
                        bitmap = cached.Item2;
                        break;
                    }
                }
                if (bitmap is null)
                {
                    // The opposite colour acts as a key: every pixel of it, and every blend
                    // between it and the foreground, can be recognised afterwards and replaced.
                    var colourBackgroundOppositeForReplace = colourForeground.GetOppositeForeColorForColor();
                    // Create string to be drawn with same size as final so we can roll through pixels later
                    bitmap = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb);
                    using (var graphicsBitmap = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        graphicsBitmap.CompositingMode = CompositingMode.SourceOver;
                        graphicsBitmap.CompositingQuality = CompositingQuality.HighQuality;
                        graphicsBitmap.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        graphicsBitmap.PixelOffsetMode = PixelOffsetMode.None;
                        graphicsBitmap.SmoothingMode = SmoothingMode.HighQuality;
                        graphicsBitmap.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                        graphicsBitmap.Clear(colourBackgroundOppositeForReplace);
                        // TextRenderer needs an opaque background to anti-alias, so edge pixels
                        // come out as mixes of the key colour and the foreground. The loops below
                        // map those mixes back to alpha.
                        TextRenderer.DrawText(graphicsBitmap, text, font, new Rectangle(0, 0, rect.Width, rect.Height), colourForeground, colourBackgroundOppositeForReplace, flags); // Draw text anti aliased in the new colour
                    }
                    var blendedColours = new List<Color>();
                    var replacementColours = new List<Color>();
                    var colourLast = Color.Transparent;
                    // Steps the blend amount from 0 to 0.999 by 0.001, at most 1000 samples. A
                    // sample equal to the foreground or to the previous kept colour is skipped, so
                    // each list holds only distinct neighbouring shades, and index i of one list
                    // pairs with index i of the other.
                    for (var amount = 0m; amount < 1m; amount += 0.001m)
                    {
                        var colourBlended = EW2.WWT.oWv(colourBackgroundOppositeForReplace, colourForeground, amount, false);
                        if (colourBlended.IsSameColour(colourForeground, false) || colourBlended.IsSameColour(colourLast, false))
                        {
                            continue;
                        }
                        blendedColours.Add(colourBlended);
                        colourLast = colourBlended;
                        // The 1.7 multiplier makes edge pixels more opaque than their raw blend
                        // amount. Amounts at or above about 0.59 go past 1.0, and how those are
                        // handled is left to ColourTools.Blend.
                        // The amount is a fraction (as in the blend above), not a percentage.
                        replacementColours.Add(EW2.WWT.oWv(Color.Transparent, colourForeground, amount * 1.7m, false));
                    }
                    // Per-pixel GetPixel and SetPixel, testing each pixel against up to the whole
                    // blend list, so cost grows with width × height × list length. Equality is
                    // exact on the colour value, so a shade not produced by the sampled amounts is
                    // left as it is.
                    for (var row = 0; row < bitmap.Height; row++)
                    {
                        for (var column = 0; column < bitmap.Width; column++)
                        {
                            var pixel = bitmap.GetPixel(column, row);
                            for (var index = 0; index < blendedColours.Count; index++)
                            {
                                if (pixel == blendedColours[index])
                                {
                                    bitmap.SetPixel(column, row, replacementColours[index]);
                                    break;
                                }
                            }
                            // This tests the pixel read before any replacement, so key-coloured
                            // pixels end fully transparent even if the blend lookup above already
                            // rewrote them.
                            if (pixel == colourBackgroundOppositeForReplace)
                            {
                                bitmap.SetPixel(column, row, Color.Transparent);
                            }
                        }
                    }
                    // Do Not Dispose - It will be cached and managed internally
                    _cachedTextBitmaps.Value?.Add((formattedText, bitmap));
                }
                // These settings stay on the shared Graphics after the call returns, so the next
                // draw inherits nearest-neighbour, no smoothing and AssumeLinear unless
                // SetupGraphics runs first. The bitmap is drawn unscaled at rect's location.
                GetGraphics().CompositingMode = CompositingMode.SourceOver;
                GetGraphics().CompositingQuality = CompositingQuality.AssumeLinear;
                GetGraphics().InterpolationMode = InterpolationMode.NearestNeighbor;
                GetGraphics().PixelOffsetMode = PixelOffsetMode.None;
                GetGraphics().SmoothingMode = SmoothingMode.None;
                GetGraphics().DrawImageUnscaled(bitmap, rect.Location);
                return true;
            }
            catch (Exception error)
            {
                // Failures are passed to VITc with the text, and false lets DrawString fall back
                // to TextRenderer.
                dITI.wITl.VITc("Unable to draw transparent text: " + text, error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        /// <summary>
        /// Renders into a bitmap with width and height swapped, draws the text horizontally with a
        /// full setup call, then rotates it by 90 degrees clockwise, or 270 when textFaceRight is
        /// true. For rect 20x100, the bitmap is 100x20 and becomes 20x100 after rotation, so it is
        /// drawn at rect's position at rect's size.
        /// </summary>
        public void DrawStringUsingBitmapVertical(string text, Font font, Color colourForeground, Color colourBackground, Rectangle rect, ControlAlignment flags, GraphicsTools.NEmB forceTextMode = GraphicsTools.NEmB.Default, bool textFaceRight = false)
        {
            Bitmap? _fgBitmap;
            // A zero or negative width or height is passed to VITc in Fail mode, and the method
            // returns with nothing drawn.
            if (rect.Height <= 0 || rect.Width <= 0)
            {
                dITI.wITl.VITc("Invalid rectangle for vertical text: " + rect.ToStringBF(), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
                return;
            }
            _fgBitmap = new Bitmap(rect.Height, rect.Width, PixelFormat.Format32bppArgb); // Vertical Text is Rotated
            try
            {
                using (var graphics = BitmapGraphics.FromBitmap(_fgBitmap, colourBackground))
                {
                    graphics.DrawString(text, font, colourForeground, colourBackground, new Rectangle(0, 0, _fgBitmap.Width, _fgBitmap.Height), flags, forceTextMode, false, true);
                }
                switch (textFaceRight)
                {
                    case false:
                        _fgBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        break;
                    default:
                        _fgBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        break;
                }
                DrawImageHighQualityFallbackToGdiOnly(_fgBitmap, new Rectangle(rect.X, rect.Y, _fgBitmap.Width, _fgBitmap.Height));
            }
            finally
            {
                // The temporary bitmap is disposed even if drawing throws; the exception itself
                // still propagates.
                _fgBitmap?.Dispose();
            }
        }

        /// <summary>
        /// The first pass draws the text in colourBackground, 1 pixel right and down with a rect 1
        /// smaller; the second draws colourForeground at rect. colourShadow is passed as the
        /// background colour of both passes, so an opaque shadow colour fills each pass's rect.
        /// </summary>
        public void DrawStringShadow(string text, Font font, Color colourForeground, Color colourBackground, Color? colourShadow, Rectangle rect, ControlAlignment flags, GraphicsTools.NEmB forceTextMode = GraphicsTools.NEmB.Default)
        {
            DrawString(text, font, colourBackground, colourShadow, new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 1, rect.Height - 1), flags, forceTextMode);
            DrawString(text, font, colourForeground, colourShadow, rect, flags, forceTextMode);
        }

        /// <summary>
        /// Builds a path from the text at the font's pixel size, strokes it, then fills it over the
        /// stroke, so the fill covers the inner half of the stroke line. pathBounds comes from the
        /// path without the pen, so it does not include the stroke width.
        /// </summary>
        public bool DrawStringFancyNO_UNICODE(string text, RectangleF rect, Font font, StringFormat sf, Color colourForegroundTop, Color colourForegroundBottom, Color colourStroke, int strokeWidth, out RectangleF pathBounds)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(text))
                {
                    SetupGraphics(GraphicsTools.LEms.TextBlendClearType);
                    using (var path = new GraphicsPath())
                    {
                        path.AddString(text, font.FontFamily, (int)font.Style, (float)WmB.zms.GetFontSizePixelsAsDecimal(font), rect, sf);
                        if (strokeWidth > 0)
                        {
                            using (var pen = new Pen(colourStroke, strokeWidth))
                            {
                                pen.LineJoin = LineJoin.Round; // Do NOT change this to miter - you will create an invalid bounds (which may not cause any real problems though, just annoying)
                                GetGraphics().DrawPath(pen, path);
                            }
                        }
                        if (colourForegroundTop == colourForegroundBottom)
                        {
                            using (var solidBrush = new SolidBrush(colourForegroundTop))
                            {
                                GetGraphics().FillPath(solidBrush, path);
                            }
                        }
                        else
                        {
                            // The vertical gradient (90 degrees) spans only the bottom font.Height
                            // pixels of rect. Equal top and bottom colours use a solid brush
                            // instead.
                            using (var linearGradientBrush = new LinearGradientBrush(new RectangleF(rect.X, rect.Y + (rect.Height - font.Height), rect.Width, font.Height), colourForegroundTop, colourForegroundBottom, 90f))
                            {
                                GetGraphics().FillPath(linearGradientBrush, path);
                            }
                        }
                        pathBounds = path.GetBounds();
                        return true;
                    }
                }
                // Whitespace-only text draws nothing, reports a 1x1 bound at the origin and still
                // returns true; exceptions return false with the same bound.
                pathBounds = new RectangleF(0, 0, 1, 1);
                return true;
            }
            catch (Exception error)
            {
                dITI.wITl.VITc("", error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                pathBounds = new RectangleF(0, 0, 1, 1);
                return false;
            }
        }

        /// <summary>
        /// Gets a bitmap of the theme part at bounds' size from UxThemeBitmaps, draws it at bounds
        /// and disposes it. Returns true unless an exception is raised, which goes to VITc.
        /// </summary>
        public bool DrawUxThemeWithBitmap_DrawBackground(string themeClassName, int partId, NativeUxThemeStateEnum state, Rectangle bounds, string reason)
        {
            try
            {
                using (var bitmap = UxThemeBitmaps.GetBitmap(themeClassName, partId, state, bounds.Size, reason))
                {
                    DrawImageHighQualityFallbackToGdiOnly(bitmap, bounds);
                }
                return true;
            }
            catch (Exception error)
            {
                dITI.wITl.VITc("Theme Unable To Draw Background Bitmap: " + themeClassName + ": " + reason, error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        /// <summary>
        /// Same as the plain bitmap variant, but the window handle and the flag are passed so the
        /// bitmap can include the parent's background.
        /// </summary>
        public bool DrawUxThemeWithBitmap_DrawBackgroundWithParentBackground(string themeClassName, int partId, NativeUxThemeStateEnum state, Rectangle bounds, IntPtr windowHandle, bool drawBackgroundAfterDrawingParentBackground, string reason)
        {
            try
            {
                using (var bitmap = UxThemeBitmaps.GetBitmapWithParentBackground(themeClassName, partId, state, bounds.Size, reason, windowHandle, drawBackgroundAfterDrawingParentBackground))
                {
                    DrawImageHighQualityFallbackToGdiOnly(bitmap, bounds);
                }
                return true;
            }
            catch (Exception error)
            {
                dITI.wITl.VITc("Theme Unable To Draw Background With Parent Bitmap: " + themeClassName + ": " + reason, error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        public bool DrawUxThemeWithBitmap_DrawText(string themeClassName, int partId, NativeUxThemeStateEnum state, Rectangle bounds, string text, TextFormatFlags textFormatFlags, string reason)
        {
            try
            {
                using (var bitmap = UxThemeBitmaps.GetBitmapText(themeClassName, partId, state, bounds.Size, reason, text, textFormatFlags))
                {
                    DrawImageHighQualityFallbackToGdiOnly(bitmap, bounds);
                }
                return true;
            }
            catch (Exception error)
            {
                dITI.wITl.VITc("Theme Unable To Draw Text Bitmap: " + themeClassName + ": " + reason, error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        // Direct Methods

        public bool DrawUxThemeDirect_DrawBackground(string themeClassName, IntPtr windowHandle, int partId, NativeUxThemeStateEnum state, Rectangle bounds, string reason)
        {
            // Opens the theme for the window and class, then wraps the current Graphics in a
            // DeviceContextHandle. The nested usings dispose the device context handle before the
            // theme. LogOnError's result is not used, so true is returned unless an exception
            // escapes.
            try
            {
                using (var uxTheme = new UxThemes.UxTheme($"Theme New: {themeClassName}: {reason}", windowHandle, themeClassName, true))
                {
                    using (var dcHandle = new DeviceContextHandle($"Theme Render Hdc: {themeClassName}: {reason}", GetGraphics()))
                    {
                        var rect = new RECT(bounds);
                        NativeErrors.LogOnError(UxThemeNative.UxThemeDrawBackground(uxTheme._Handle, dcHandle.Hdc, partId, state, ref rect), $"Theme Unable To Draw Background: {themeClassName}: {reason}", "");
                    }
                }
                return true;
            }
            catch (Exception error)
            {
                dITI.wITl.VITc("Theme Unable To Draw Background Direct: " + themeClassName + ": " + reason, error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        public bool DrawUxThemeDirect_DrawBackgroundWithParentBackground(string themeClassName, IntPtr windowHandle, int partId, NativeUxThemeStateEnum state, Rectangle bounds, string reason)
        {
            try
            {
                using (var uxTheme = new UxThemes.UxTheme($"Theme New: {themeClassName}: {reason}", windowHandle, themeClassName, true))
                {
                    using (var dcHandle = new DeviceContextHandle($"Theme Render Hdc: {themeClassName}: {reason}", GetGraphics()))
                    {
                        var rect = new RECT(bounds);
                        // The parent's background is painted first, and only when the part is
                        // partly transparent, so the part is then drawn over it.
                        if (UxThemeNative.UxThemeIsThemeBackgroundPartiallyTransparent(uxTheme._Handle, partId, state))
                        {
                            NativeErrors.LogOnError(UxThemeNative.UxThemeDrawParentBackground(windowHandle, dcHandle.Hdc, ref rect), $"Theme Unable To Draw Parent Background: {themeClassName}: {reason}", "");
                        }
                        NativeErrors.LogOnError(UxThemeNative.UxThemeDrawBackground(uxTheme._Handle, dcHandle.Hdc, partId, state, ref rect), $"Theme Unable To Draw Background: {themeClassName}: {reason}", "");
                    }
                }
                return true;
            }
            catch (Exception error)
            {
                dITI.wITl.VITc("Theme Unable To Draw Background With Parent Direct: " + themeClassName + ": " + reason, error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        public bool DrawUxThemeDirect_DrawParentBackground(string themeClassName, IntPtr windowHandle, int partId, NativeUxThemeStateEnum state, Rectangle bounds, string reason)
        {
            try
            {
                using (var uxTheme = new UxThemes.UxTheme($"Theme New: {themeClassName}: {reason}", windowHandle, themeClassName, true))
                {
                    using (var dcHandle = new DeviceContextHandle($"Theme Render Hdc: {themeClassName}: {reason}", GetGraphics()))
                    {
                        var rect = new RECT(bounds);
                        // Only the true case acts. An opaque part leaves the area untouched, and
                        // the part itself is never drawn by this method.
                        switch (UxThemeNative.UxThemeIsThemeBackgroundPartiallyTransparent(uxTheme._Handle, partId, state))
                        {
                            case true:
                                NativeErrors.LogOnError(UxThemeNative.UxThemeDrawParentBackground(windowHandle, dcHandle.Hdc, ref rect), $"Theme Unable To Draw Parent Background: {themeClassName}: {reason}", "");
                                break;
                        }
                    }
                }
                return true;
            }
            catch (Exception error)
            {
                dITI.wITl.VITc("Theme Unable To Draw Parent Background Direct: " + themeClassName + ": " + reason, error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        public bool DrawUxThemeDirect_DrawText(string themeClassName, IntPtr windowHandle, int partId, NativeUxThemeStateEnum state, Rectangle bounds, string text, TextFormatFlags textFormatFlags, string reason)
        {
            try
            {
                using (var uxTheme = new UxThemes.UxTheme($"Theme New: {themeClassName}: {reason}", windowHandle, themeClassName, true))
                {
                    using (var dcHandle = new DeviceContextHandle($"Theme Render Hdc: {themeClassName}: {reason}", GetGraphics()))
                    {
                        var rect = new RECT(bounds);
                        // text.Length is passed as the character count. A null text throws inside
                        // the try, so the method returns false.
                        NativeErrors.LogOnError(UxThemeNative.UxThemeDrawText(uxTheme._Handle, dcHandle.Hdc, partId, state, text, text.Length, textFormatFlags, ref rect), $"Theme Unable To Draw Text: {themeClassName}: {reason}", "");
                    }
                }
                return true;
            }
            catch (Exception error)
            {
                dITI.wITl.VITc("Theme Unable To Draw Text Direct: " + themeClassName + ": " + reason, error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        /// <summary>
        /// 99999 in each direction serves as the measuring limit when no size is given. The int
        /// overload uses the same value for width and height.
        /// </summary>
        public Size MeasureString(string text, Font font, ControlAlignment textFormat, GraphicsTools.NEmB forceTextMode = GraphicsTools.NEmB.Default, bool inflateMeasuredSizeSmallAmount = true, bool callSetupGraphics = true)
        {
            return MeasureString(text, font, new Size(99999, 99999), textFormat, forceTextMode, inflateMeasuredSizeSmallAmount, callSetupGraphics);
        }

        public Size MeasureString(string text, Font font, int size, ControlAlignment textFormat, GraphicsTools.NEmB forceTextMode = GraphicsTools.NEmB.Default, bool inflateMeasuredSizeSmallAmount = true, bool callSetupGraphics = true)
        {
            return MeasureString(text, font, new Size(size, size), textFormat, forceTextMode, inflateMeasuredSizeSmallAmount, callSetupGraphics);
        }

        /// <summary>
        /// A null font throws to the caller; null or whitespace text returns Size.Empty without
        /// touching the Graphics.
        /// </summary>
        public Size MeasureString(string text, Font font, Size size, ControlAlignment textFormat, GraphicsTools.NEmB forceTextMode = GraphicsTools.NEmB.Default, bool inflateMeasuredSizeSmallAmount = true, bool callSetupGraphics = true)
        {
            if (font == null)
            {
                throw new Exception("Font is null");
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                return Size.Empty;
            }

            // Measure with top-left alignment
            var f = textFormat.GetTextFormatFlags();
            // All alignment flags are cleared and Left|Top is forced, so the measured size does
            // not depend on how the text will later be aligned.
            f &= ~TextFormatFlags.Top;
            f &= ~TextFormatFlags.Bottom;
            f &= ~TextFormatFlags.Left;
            f &= ~TextFormatFlags.Right;
            f &= ~TextFormatFlags.HorizontalCenter;
            f &= ~TextFormatFlags.VerticalCenter;
            f |= TextFormatFlags.Left | TextFormatFlags.Top;

            // The text mode is chosen from forceTextMode alone; unlike DrawString, a bitmap target
            // does not switch it to AntiAliasGridFit.
            if (callSetupGraphics)
            {
                var textMode = GraphicsTools.LEms.TextBlendClearType;
                if (forceTextMode == GraphicsTools.NEmB.TextBlendAntiAliasNoGridNODOTUSE)
                {
                    textMode = GraphicsTools.LEms.TextBlendAntiAliasNoGridNODOTUSE;
                }
                else if (forceTextMode == GraphicsTools.NEmB.TextBlendAntiAliasGridFitNODOTUSE)
                {
                    textMode = GraphicsTools.LEms.TextBlendAntiAliasGridFitNODOTUSE;
                }
                else if (forceTextMode == GraphicsTools.NEmB.TextBlendClearType)
                {
                    textMode = GraphicsTools.LEms.TextBlendClearType;
                }
                SetupGraphics(textMode);
            }
            var measured = TextRenderer.MeasureText(GetGraphics(), text, font, size, f);
            if (inflateMeasuredSizeSmallAmount is false)
            {
                return measured;
            }
            // Each side is multiplied by 1.02 and rounded up by RoundUpToNearestInteger. For a
            // measured height of 17, the value before rounding is 17.34.
            measured.Width = NiceMath.NiceMath.RoundUpToNearestInteger(measured.Width * 1.02m);
            measured.Height = NiceMath.NiceMath.RoundUpToNearestInteger(measured.Height * 1.02m);

            return measured;
        }

        /// <summary>
        /// The static overloads measure with TextRenderer.MeasureText and no Graphics, so there is
        /// no SetupGraphics step and no forceTextMode parameter. They otherwise apply the same flag
        /// stripping and 2% inflation.
        /// </summary>
        public static Size MeasureStringStatic(string text, Font font, ControlAlignment textFormat, bool inflateMeasuredSizeSmallAmount = true)
        {
            return MeasureStringStatic(text, font, new Size(99999, 99999), textFormat, inflateMeasuredSizeSmallAmount);
        }

        public static Size MeasureStringStatic(string text, Font font, int size, ControlAlignment textFormat, bool inflateMeasuredSizeSmallAmount = true)
        {
            return MeasureStringStatic(text, font, new Size(size, size), textFormat, inflateMeasuredSizeSmallAmount);
        }

        public static Size MeasureStringStatic(string text, Font font, Size size, ControlAlignment textFormat, bool inflateMeasuredSizeSmallAmount = true)
        {
            if (font == null)
            {
                throw new Exception("Font is null");
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                return Size.Empty;
            }

            // Measure with top-left alignment
            var f = textFormat.GetTextFormatFlags();
            f &= ~TextFormatFlags.Top;
            f &= ~TextFormatFlags.Bottom;
            f &= ~TextFormatFlags.Left;
            f &= ~TextFormatFlags.Right;
            f &= ~TextFormatFlags.HorizontalCenter;
            f &= ~TextFormatFlags.VerticalCenter;
            f |= TextFormatFlags.Left | TextFormatFlags.Top;

            var measured = TextRenderer.MeasureText(text, font, size, f);
            if (inflateMeasuredSizeSmallAmount is false)
            {
                return measured;
            }
            measured.Width = NiceMath.NiceMath.RoundUpToNearestInteger(measured.Width * 1.02m);
            measured.Height = NiceMath.NiceMath.RoundUpToNearestInteger(measured.Height * 1.02m);
            return measured;
        }

        /// <summary>
        /// Delegates to the static version; the instance's Graphics is not used.
        /// </summary>
        public Size MeasureStringFancyNO_UNICODE(string text, Font font, StringFormat sf, int strokeWidth, out RectangleF pathBounds)
        {
            return MeasureStringFancyStatic(text, font, sf, strokeWidth, out pathBounds);
        }

        /// <summary>
        /// Measures the exact path the fancy draw would fill, laid out in a 99999 box. With a
        /// stroke, bounds are widened by a round-join pen of that width; the Size is the ceiling of
        /// the bounds width and height, so 40.2 becomes 41. pathBounds can have a non-zero X or Y,
        /// which the Size ignores.
        /// </summary>
        public static Size MeasureStringFancyStatic(string text, Font font, StringFormat sf, int strokeWidth, out RectangleF pathBounds)
        {
            try
            {
                // Only empty text returns early. Whitespace is still measured here, and a null
                // text throws inside the try, giving Size.Empty and empty bounds.
                if (text.Length == 0)
                {
                    pathBounds = RectangleF.Empty;
                    return Size.Empty;
                }
                using (var graphicsPath = new GraphicsPath())
                {
                    graphicsPath.AddString(text, font.FontFamily, (int)font.Style, (float)WmB.zms.GetFontSizePixelsAsDecimal(font), new RectangleF(0, 0, 99999.0f, 99999.0f), sf); // DO NOT USE Graphics.MeasureString - This is Unreliable and Gives Inconsistent Size Widths, For Reliability You MUST Use AddString() as this gives you the exact width of the path that you may draw with
                    if (strokeWidth > 0)
                    {
                        using (var pen = new Pen(Color.Black, strokeWidth))
                        {
                            pen.LineJoin = LineJoin.Round; // Do NOT attempt to use LineJoin.Miter as this will mess up the bounds
                            pathBounds = graphicsPath.GetBounds(null, pen); // Includes the stroke so it is not clipped at the end of the string
                        }
                    }
                    else
                    {
                        pathBounds = graphicsPath.GetBounds();
                    }
                    return new Size((int)Math.Ceiling(pathBounds.Width), (int)Math.Ceiling(pathBounds.Height));
                }
            }
            catch (Exception error)
            {
                dITI.wITl.VITc("", error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                pathBounds = RectangleF.Empty;
                return Size.Empty;
            }
        }
        #endregion
    }
}
