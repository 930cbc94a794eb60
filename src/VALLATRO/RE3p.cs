/*
 * Draws shapes, form controls, bitmaps and whole-image filters on the Skia canvas XE3o, and each
 * method reports success as a bool. Most methods do their work inside try/catch, log any exception
 * and return false instead of throwing. Higher-level shapes build on lower ones: triangles become
 * closed point arrays for DrawPolygon, DrawX makes two DrawLine calls, and check boxes and radio
 * buttons stack nested filled rectangles or circles. Blur, Erode and Sharpen redraw rE3x through
 * DrawBitmap with an SKImageFilter. Paints made here by CreatePaint are disposed by using once the
 * draw call returns.
 */
namespace VALLATRO;

using ElvoRio;

using hIgO;

using System;

#pragma warning disable IDE1006

public partial class KYu
{
	public partial class rE3p : IDisposable
	{
		/// <summary>
		/// Returns false without drawing when rect has no area, and raises a thickness below 1 to
		/// 1. The point arrays below repeat their first point at the end, so a triangle passes four
		/// entries, which is the minimum DrawPolygon accepts.
		/// </summary>
		public bool DrawTriangle(SkiaSharp.SKColor colour, BFRectangle rect, tE31 arrowDirection, int thickness, bool leavePaddingForButtonDrawing = false, bool allowBlending = true)
		{
			bool c;

			try
			{
				if (rect.Width <= 0 || rect.Height <= 0)
				{
					return false;
				}

				if (thickness < 1)
				{
					thickness = 1;
				}

				var rectPadded = rect;

				// Insets the triangle to sit inside a button face: 30% of the side along the arrow
				// and 24% (0.3 × 0.8) across it, on each side. For an Up arrow in a 100×50 rect,
				// paddingHoriz = 24 and paddingVert = 15, leaving a 52×20 box at (X+24, Y+15).
				if (leavePaddingForButtonDrawing)
				{
					var paddingRatioHoriz = 0.3m * 0.8m;
					var paddingRatioVert = 0.3m;

					if (arrowDirection == tE31.Left || arrowDirection == tE31.Right)
					{
						paddingRatioHoriz = 0.3m;
						paddingRatioVert = 0.3m * 0.8m;
					}

					// The int cast truncates, so a width of 7 gives 7 × 0.24 = 1.68, which becomes
					// 1 pixel of padding.
					var paddingHoriz = (int)((decimal)rect.Width * paddingRatioHoriz);
					var paddingVert = (int)((decimal)rect.Height * paddingRatioVert);

					rectPadded.X = rect.X + paddingHoriz;
					rectPadded.Y = rect.Y + paddingVert;
					rectPadded.Width = rect.Width - paddingHoriz * 2;
					rectPadded.Height = rect.Height - paddingVert * 2;
				}

				// Each case lists the two base corners, then the apex at the midpoint of the
				// opposite edge. Height / 2 and Width / 2 are integer divisions, so an odd size
				// puts the apex half a pixel toward the top or left.
				switch (arrowDirection)
				{
					case tE31.Left:
						c = DrawPolygon(colour, [
							new(rectPadded.Right, rectPadded.Top),
							new(rectPadded.Right, rectPadded.Bottom),
							new(rectPadded.Left, rectPadded.Top + rectPadded.Height / 2),
							new(rectPadded.Right, rectPadded.Top)
						], thickness, allowBlending);
						break;

					case tE31.Up:
						c = DrawPolygon(colour, [
							new(rectPadded.Left, rectPadded.Bottom),
							new(rectPadded.Right, rectPadded.Bottom),
							new(rectPadded.Left + rectPadded.Width / 2, rectPadded.Top),
							new(rectPadded.Left, rectPadded.Bottom)
						], thickness, allowBlending);
						break;

					case tE31.Right:
						c = DrawPolygon(colour, [
							new(rectPadded.Left, rectPadded.Top),
							new(rectPadded.Left, rectPadded.Bottom),
							new(rectPadded.Right, rectPadded.Top + rectPadded.Height / 2),
							new(rectPadded.Left, rectPadded.Top)
						], thickness, allowBlending);
						break;

					case tE31.Down:
						c = DrawPolygon(colour, [
							new(rectPadded.Left, rectPadded.Top),
							new(rectPadded.Right, rectPadded.Top),
							new(rectPadded.Left + rectPadded.Width / 2, rectPadded.Bottom),
							new(rectPadded.Left, rectPadded.Top)
						], thickness, allowBlending);
						break;

					// An unrecognised tE31 value throws here, and the catch below turns it into a
					// logged false result.
					default:
						throw new Exception("Invalid arrow direction: " + arrowDirection.ToString());
				}
			}
			catch (Exception e)
			{
				// The exception goes to dITI.wITl.VITc and the method reports false; the same
				// pattern ends every catch block below.
				dITI.wITl.VITc("<EXCEPTION>", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				c = false;
			}

			return c;
		}

		/// <summary>
		/// Strokes the outline through the points with a line thickness pixels wide. points must
		/// hold at least four entries, which fits callers that repeat the first point to close the
		/// shape, as DrawTriangle does.
		/// </summary>
		public bool DrawPolygon(SkiaSharp.SKColor colour, BFPoint[] points, int thickness, bool allowBlending = true)
		{
			bool c;

			try
			{
				if (points.Length < 4)
				{
					throw new Exception("Must have at least 3 points to make a polygon: " + points.Length.ToString());
				}

				if (thickness < 1) // don't allow "anti-drawing" with a negative thickness value
				{
					thickness = 1;
				}

				using SkiaSharp.SKPaint pencil = CreatePaint(colour, SkiaSharp.SKPaintStyle.Stroke, true, allowBlending, SkiaSharp.SKFilterQuality.High);

				pencil.StrokeWidth = thickness;

				using var path = new SkiaSharp.SKPath();

				path.MoveTo(points[0].X, points[0].Y);

				// The loop starts from points[0] again, so the first LineTo is a zero-length
				// segment. After the loop the path returns to points[0] and is closed, so the last
				// corner is joined rather than left with open ends.
				foreach (var point in points)
				{
					path.LineTo(point.X, point.Y);
				}

				path.LineTo(points[0].X, points[0].Y);
				path.Close();

				XE3o.DrawPath(path, pencil);
				c = true;
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("<EXCEPTION>", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				c = false;
			}

			return c;
		}

		/// <summary>
		/// Builds the path the same way as DrawPolygon but with a Fill paint and no thickness, so
		/// the enclosed area is painted rather than its outline.
		/// </summary>
		public bool DrawFilledPolygon(SkiaSharp.SKColor colour, BFPoint[] points, bool allowBlending = true)
		{
			bool c;

			try
			{
				if (points.Length < 4)
				{
					throw new Exception("Must have at least 3 points to make a polygon: " + points.Length.ToString());
				}

				using SkiaSharp.SKPaint pencil = CreatePaint(colour, SkiaSharp.SKPaintStyle.Fill, true, allowBlending, SkiaSharp.SKFilterQuality.High);

				using var path = new SkiaSharp.SKPath();

				path.MoveTo(points[0].X, points[0].Y);

				foreach (var point in points)
				{
					path.LineTo(point.X, point.Y);
				}

				path.LineTo(points[0].X, points[0].Y);
				path.Close();

				XE3o.DrawPath(path, pencil);
				c = true;
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("<EXCEPTION>", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				c = false;
			}

			return c;
		}

		/// <summary>
		/// Draws both diagonals of rect. The results of the two DrawLine calls are not checked, so
		/// this returns true whenever rect has area.
		/// </summary>
		public bool DrawX(SkiaSharp.SKColor colour, BFRectangle rect, int thickness, bool allowBlending = true)
		{
			bool c;

			try
			{
				if (thickness < 1)
				{
					thickness = 1;
				}

				if (rect.Width <= 0 || rect.Height <= 0)
				{
					return false;
				}

				DrawLine(colour, new BFPoint(rect.Left, rect.Top), new BFPoint(rect.Right, rect.Bottom), thickness, allowBlending);
				DrawLine(colour, new BFPoint(rect.Left, rect.Bottom), new BFPoint(rect.Right, rect.Top), thickness, allowBlending);

				c = true;
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("<EXCEPTION>", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				c = false;
			}

			return c;
		}

		/// <summary>
		/// The third CreatePaint argument is true only for a diagonal line, where both X and Y
		/// differ; horizontal and vertical lines pass false.
		/// </summary>
		public bool DrawLine(SkiaSharp.SKColor colour, BFPoint p1, BFPoint p2, int thickness, bool allowBlending = true)
		{
			bool c;

			try
			{
				if (thickness < 1) // don't allow "anti-drawing" with a negative thickness value
				{
					thickness = 1;
				}

				using SkiaSharp.SKPaint pencil = CreatePaint(colour, SkiaSharp.SKPaintStyle.Stroke, p1.X != p2.X && p1.Y != p2.Y, allowBlending, SkiaSharp.SKFilterQuality.High);

				pencil.StrokeWidth = thickness;
				XE3o.DrawLine(p1.X, p1.Y, p2.X, p2.Y, pencil);
				c = true;
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("<EXCEPTION>", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				c = false;
			}

			return c;
		}

		/// <summary>
		/// Picks the foreground and background colours from the enabled, pressed and hovered state
		/// with automatic theme detection, then hands off to the colour overload.
		/// </summary>
		public bool DrawCheckBox(fIgK monitorScale, BFRectangle rect, bool isEnabled, bool isChecked, bool isPressed, bool isHovered, decimal thicknessMultiplier = 1, bool allowBlending = true)
		{
			var foreground = U6d.d66.b6T(kW4.DWL.FWD(isEnabled, isPressed, isHovered, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection));
			var background = U6d.d66.b6T(kW4.DWL.BW0(isEnabled, isPressed, isHovered, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection));
			return DrawCheckBox(monitorScale, rect, isChecked, foreground, background, thicknessMultiplier, allowBlending);
		}

		public bool DrawCheckBox(fIgK monitorScale, BFRectangle rect, bool isChecked, SkiaSharp.SKColor colourForeground, SkiaSharp.SKColor colourBackground, decimal thicknessMultiplier = 1, bool allowBlending = true)
		{
			bool c;

			try
			{
				// Both sizes are scaled by thicknessMultiplier and truncated by the int cast, so 3
				// × 1.5 = 4.5 becomes 4. With unitSize 2 and a 20×20 rect at (0,0), the foreground
				// fills (0,0,20,20), the background fills (2,2,16,16), and a check draws an X over
				// (6,6,8,8) with thickness 4.
				var unitSize = (int)((decimal)(zIfU.BFData.YIBH().IUE(monitorScale, 1, true)) * thicknessMultiplier);
				var borderSize = (int)((decimal)(bul.BFColourControlsTools.vuI(monitorScale)) * thicknessMultiplier);

				DrawFilledRectangle(colourForeground, rect, borderSize, allowBlending);

				// BFRectangle is a struct, since DrawBitmap takes it as a nullable value, so
				// shrinking rect changes only this local copy.
				rect.X += unitSize;
				rect.Y += unitSize;
				rect.Width -= unitSize * 2;
				rect.Height -= unitSize * 2;
				DrawFilledRectangle(colourBackground, rect, borderSize, allowBlending);

				// DrawX returns false without drawing if the insets leave no area, and that result
				// is not checked here.
				if (isChecked)
				{
					rect.X += unitSize * 2;
					rect.Y += unitSize * 2;
					rect.Width -= unitSize * 2 * 2;
					rect.Height -= unitSize * 2 * 2;
					DrawX(colourForeground, rect, unitSize * 2, allowBlending);
				}

				c = true;
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("<EXCEPTION>", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				c = false;
			}

			return c;
		}

		public bool DrawRadioButton(fIgK monitorScale, BFRectangle rect, bool isEnabled, bool isChecked, bool isPressed, bool isHovered, decimal thicknessMultiplier = 1, bool allowBlending = true)
		{
			var foreground = U6d.d66.b6T(kW4.DWL.FWD(isEnabled, isPressed, isHovered, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection));
			var background = U6d.d66.b6T(kW4.DWL.BW0(isEnabled, isPressed, isHovered, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection));
			return DrawRadioButton(monitorScale, rect, isChecked, foreground, background, thicknessMultiplier, allowBlending);
		}

		/// <summary>
		/// Uses the same layering as DrawCheckBox, but with filled circles: an outer ring unitSize
		/// wide and, when checked, a dot inset a further 2 × unitSize on each side.
		/// </summary>
		public bool DrawRadioButton(fIgK monitorScale, BFRectangle rect, bool isChecked, SkiaSharp.SKColor colourForeground, SkiaSharp.SKColor colourBackground, decimal thicknessMultiplier = 1, bool allowBlending = true)
		{
			bool c;

			try
			{
				var unitSize = (int)((decimal)(zIfU.BFData.YIBH().IUE(monitorScale, 1, true)) * thicknessMultiplier);

				DrawFilledCircle(colourForeground, rect, allowBlending);

				rect.X += unitSize;
				rect.Y += unitSize;
				rect.Width -= unitSize * 2;
				rect.Height -= unitSize * 2;
				DrawFilledCircle(colourBackground, rect, allowBlending);

				if (isChecked)
				{
					rect.X += unitSize * 2;
					rect.Y += unitSize * 2;
					rect.Width -= unitSize * 2 * 2;
					rect.Height -= unitSize * 2 * 2;
					DrawFilledCircle(colourForeground, rect, allowBlending);
				}

				c = true;
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("<EXCEPTION>", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				c = false;
			}

			return c;
		}

		/// <summary>
		/// Paints black at alpha 220 of 255 over a rectangle at (0,0) with area's size; area's X
		/// and Y are not used.
		/// </summary>
		public bool DrawDarkOverlay(BFRectangle area)
			=> DrawFilledRectangle(new(0, 0, 0, 220), new BFRectangle(0, 0, area.Width, area.Height), 0, true);

		/// <summary>
		/// Draws the rectSource part of bmp into rectTarget, and both default to the whole bitmap.
		/// Returns false with nothing drawn when bmp.uYa() is true.
		/// </summary>
		public bool DrawBitmap(KYu bmp, BFRectangle? rectTarget = null, BFRectangle? rectSource = null, bool allowBlending = true, decimal rotationDegrees = 0, PE3w rotationOrigin = PE3w.Centre, SkiaSharp.SKColorFilter colourFilter = null, SkiaSharp.SKImageFilter imageFilter = null, decimal opacity = 1, bool drawDebugDetails = false)
		{
			bool c;

			try
			{
				if (bmp.uYa())
				{
					return false;
				}

				rectTarget ??= new(0, 0, bmp.Width, bmp.Height);
				rectSource ??= new(0, 0, bmp.Width, bmp.Height);

				// The third CreatePaint argument is false only when the source and target sizes
				// match and there is no rotation. A 100×100 source drawn into a 50×50 target still
				// passes true.
				var resampleNeeded = true;

				if (rectTarget.Value.Size == rectSource.Value.Size && rotationDegrees == 0)
				{
					resampleNeeded = false;
				}

				using SkiaSharp.SKPaint pencil = CreatePaint(null, SkiaSharp.SKPaintStyle.Fill, resampleNeeded, allowBlending, SkiaSharp.SKFilterQuality.High);

				if (imageFilter != null)
				{
					pencil.ImageFilter = imageFilter;
				}

				// Opacity is clamped to the range 0 to 1 and becomes the paint's alpha, so 0.5
				// gives (byte)127.5 = 127. At exactly 1, the colour from CreatePaint is left as it
				// is.
				if (opacity < 0)
				{
					opacity = 0;
				}

				if (opacity > 1)
				{
					opacity = 1;
				}

				if (opacity != 1)
				{
					pencil.Color = pencil.Color.WithAlpha((byte)(255 * opacity));
				}

				if (colourFilter != null)
				{
					pencil.ColorFilter = colourFilter;
				}

				// SKAutoCanvasRestore saves the canvas state here and restores it when disposed,
				// so the rotation applies only to this bitmap and not to later draws on XE3o.
				var sc = new SkiaSharp.SKAutoCanvasRestore(XE3o);

				using (sc)
				{
					if (rotationDegrees != 0)
					{
						// The rotation pivots on the point that U6d.d66.k6X returns for
						// rotationOrigin within the target rect.
						XE3o.RotateDegrees((float)rotationDegrees, U6d.d66.k6X(rotationOrigin, rectTarget.Value).X, (float)U6d.d66.k6X(rotationOrigin, rectTarget.Value).Y);
					}

					XE3o.DrawBitmap(bmp.HYh(), rectSource.Value.ToSkiaRectangle(), rectTarget.Value.ToSkiaRectangle(), pencil);
				}
				c = true;
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("<EXCEPTION>", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				c = false;
			}

			return c;
		}

		/// <summary>
		/// Redraws rE3x through a Gaussian blur with the given sigmas and with allowBlending false.
		/// DrawBitmap catches its own errors and its result is ignored, so this returns false only
		/// if creating the filter throws.
		/// </summary>
		public bool Blur(float sigmaX, float sigmaY)
		{
			bool c;

			try
			{
				using var effect = SkiaSharp.SKImageFilter.CreateBlur(sigmaX, sigmaY);

				DrawBitmap(rE3x, null, null, false, 0, PE3w.Centre, null, effect, 1, false);
				c = true;
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("<EXCEPTION>", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				c = false;
			}

			return c;
		}

		/// <summary>
		/// Redraws rE3x the same way as Blur, but with a morphology erode, where each pixel takes
		/// the minimum over its radiusX by radiusY neighbourhood, which shrinks bright areas.
		/// </summary>
		public bool Erode(float radiusX, float radiusY)
		{
			bool c;

			try
			{
				using var effect = SkiaSharp.SKImageFilter.CreateErode(radiusX, radiusY);

				DrawBitmap(rE3x, null, null, false, 0, PE3w.Centre, null, effect, 1, false);
				c = true;
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("<EXCEPTION>", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				c = false;
			}

			return c;
		}

		public bool Sharpen(float gain, float bias)
		{
			bool c;

			try
			{
				var kernelSize = new SkiaSharp.SKSizeI(5, 5);
				// The off-centre weights are the 5×5 binomial blur, which sums to 256 with 36 at
				// its centre. Here the centre is 36 − 512 = −476, so the kernel sums to −256.
				// Scaled by −gain/256, each output becomes gain × (2 × pixel − blurred pixel) plus
				// bias, which is an unsharp mask; with gain 1 and bias 0, flat areas keep their
				// value.
				var kernel = new float[]
				{
					1,  4,  6,  4, 1,
					4,  16, 24, 16, 4,
					6, 24, -476, 24, 6,
					4,  16, 24, 16, 4,
					1,  4,  6,  4, 1
				};
				var anchor = new SkiaSharp.SKPointI(2, 2);

				// The anchor (2,2) centres the kernel, Clamp repeats edge pixels beyond the
				// border, and the final true makes the alpha channel convolve too.
				using var effect = SkiaSharp.SKImageFilter.CreateMatrixConvolution(kernelSize, kernel, -gain / 256, bias, anchor, SkiaSharp.SKShaderTileMode.Clamp, true);

				DrawBitmap(rE3x, null, null, false, 0, PE3w.Centre, null, effect, 1, false);
				c = true;
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("<EXCEPTION>", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				c = false;
			}

			return c;
		}
	}
}
