using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using ElvoRio;
using System;

namespace QIES
{
	public static partial class RIEU
	{
		public static bool DrawResizedImage(bool useSleepThrottle, Graphics gTarget, Bitmap bmpSource, Color colourBG1, bool useColourGradient, Color colourBG2, decimal colourBGGradientAngle, BFPublicEnums.BFImageColourModeEnum colourMode, Size targetSize, BFPublicEnums.BFImageResizeModeEnum sizeMode, bool sizeNoStretch, int moveX, int moveY, decimal percentScale, decimal percentAlpha, decimal percentFocalX, decimal percentFocalY, decimal rotateDegrees, bool flipX, bool flipY, bool allowBlendWithBackgroundColour)
		{
			try
			{
				// Scale arrives as a percentage and is clamped to 1..10000, then turned into a
				// factor of 0.01..100, e.g. 250 becomes 2.5.
				if (percentScale < 1) percentScale = 1;
				else if (percentScale > 10000) percentScale = 10000;
				percentScale /= 100;

				// Focal points become fractions of 0..1, where 0.5 means centred; e.g. 75 becomes
				// 0.75, and values outside 0..100 are pinned to the edges.
				percentFocalX /= 100;
				if (percentFocalX < 0) percentFocalX = 0;
				else if (percentFocalX > 1) percentFocalX = 1;

				percentFocalY /= 100;
				if (percentFocalY < 0) percentFocalY = 0;
				else if (percentFocalY > 1) percentFocalY = 1;

				// blend the graphics object with the background colour (transparents are filled with this colour in the picturebox)
				if (allowBlendWithBackgroundColour == true)
				{
					gTarget.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
				}
				else
				{
					// SourceCopy replaces target pixels, alpha included, instead of blending over
					// what is already there.
					gTarget.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
				}
				// draw the background image so the thumbnail panel is never transparent (i.e. shows picturebox background colour)
				XIlm.RIly.DrawFilledRectangleGradient(gTarget, new Rectangle(0, 0, targetSize.Width, targetSize.Height), colourBG1, useColourGradient, colourBG2, colourBGGradientAngle, true);

				// With no source bitmap only the background is drawn, and the call still returns
				// true.
				if (bmpSource != null)
				{
					if (useSleepThrottle == true)
					{
						XI11.nI1k.Sleep(75, false);
					}

					dITI.wITl.VITc($"Draw resized image, mode: {sizeMode.ToString()}, target: {targetSize.ToString()}, source: {bmpSource.Size.ToString()}, focal X: {Convert.ToString(percentFocalX)}, focal Y: {Convert.ToString(percentFocalY)}, scale: {Convert.ToString(percentScale)}", null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);

					if (sizeMode == BFPublicEnums.BFImageResizeModeEnum.Tile)
					{
						// tile the image across the area
						DrawTiledImage(gTarget, bmpSource, colourMode, targetSize, moveX, moveY, percentScale, percentAlpha, rotateDegrees, flipX, flipY);
					}
					else
					{
						// resize the image to fit the dimensions of the thumbpanel
						DrawImageResized(useSleepThrottle, gTarget, bmpSource, colourMode, targetSize, sizeMode, sizeNoStretch, moveX, moveY, percentScale, percentAlpha, percentFocalX, percentFocalY, rotateDegrees, flipX, flipY);
					}

					if (useSleepThrottle == true)
					{
						XI11.nI1k.Sleep(75, false);
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}

			// Any exception, including the tiling loop limit, is logged and reported as false
			// rather than thrown.
			return false;
		}

		/// <summary>
		/// Lays copies of the bitmap in a grid that covers the whole target, offset by moveX/moveY.
		/// Scale is already a factor here.
		/// </summary>
		private static void DrawTiledImage(Graphics CurrentGraphic, Bitmap bmpCurrent, BFPublicEnums.BFImageColourModeEnum colourMode, Size targetSize, int moveX, int moveY, decimal percentScale, decimal percentAlpha, decimal rotateDegrees, bool flipX, bool flipY)
		{
			int loops = 0;

			int tileW = (int)((decimal)bmpCurrent.Width * (decimal)(percentScale));
			int tileH = (int)((decimal)bmpCurrent.Height * (decimal)(percentScale));

			// tiles scaled down to nothing would never advance
			if (tileW <= 0 || tileH <= 0) return;

			// Steps the start back by whole tiles until it is at or above 0, so the first row
			// covers the top edge; e.g. moveY 130 with tileH 50 gives 130, 80, 30, -20.
			int y = moveY;

			// move back up until in range
			while (y > 0)
			{
				y -= tileH;
			}

			for (int y2 = y; y2 <= targetSize.Height; y2 += tileH)
			{
				int x = moveX;

				// move back across until in range
				while (x > 0)
				{
					x -= tileW;
				}

				for (int x2 = x; x2 <= targetSize.Width; x2 += tileW)
				{
					loops++;
					// Guards against a huge tile count from a tiny scale on a large target; the
					// throw is caught by DrawResizedImage.
					if (loops >= 99999)
					{
						throw new Exception("Too many loops: " + Convert.ToString(loops));
					}

					drawImage(false, CurrentGraphic, bmpCurrent, colourMode, rotateDegrees, flipX, flipY, percentAlpha, new Rectangle(x2, y2, tileW, tileH));
				}
			}
		}

		/// <summary>
		/// Works out the drawn size for the chosen mode, then positions it by the focal point.
		/// percentScale and the focal values are already fractions.
		/// </summary>
		private static void DrawImageResized(bool threading, Graphics CurrentGraphic, Bitmap bmpCurrent, BFPublicEnums.BFImageColourModeEnum colourMode, Size targetSize, BFPublicEnums.BFImageResizeModeEnum sizeMode, bool sizeNoStretch, int moveX, int moveY, decimal percentScale, decimal percentAlpha, decimal percentFocalX, decimal percentFocalY, decimal rotateDegrees, bool flipX, bool flipY)
		{
			// NOTE /100 applied during input check

			decimal wExact = (decimal)targetSize.Width;
			decimal hExact = (decimal)targetSize.Height;
			decimal ratioW = 0, ratioH = 0;
			// When this is false the mode switch is skipped and the image keeps its own size. That
			// happens only when both sides are strictly smaller than the target.
			bool resizeAllowed = true;

			// images that already fit are not enlarged when stretching is disabled
			if (sizeNoStretch && bmpCurrent.Width < targetSize.Width && bmpCurrent.Height < targetSize.Height)
			{
				resizeAllowed = false;
				wExact = (decimal)bmpCurrent.Width;
				hExact = (decimal)bmpCurrent.Height;
			}

			if (resizeAllowed)
			{
				ratioW = (decimal)targetSize.Width / (decimal)bmpCurrent.Width;
				ratioH = (decimal)targetSize.Height / (decimal)bmpCurrent.Height;

				switch (sizeMode)
				{
					case BFPublicEnums.BFImageResizeModeEnum.None:
						wExact = (decimal)bmpCurrent.Width;
						hExact = (decimal)bmpCurrent.Height;
						break;

					case BFPublicEnums.BFImageResizeModeEnum.Stretch:
						wExact = (decimal)targetSize.Width;
						hExact = (decimal)targetSize.Height;
						break;

					case BFPublicEnums.BFImageResizeModeEnum.FitHeightMaintain:
					// These modes start from a height fit; the two FitBest modes may switch to a
					// width fit below.
					case BFPublicEnums.BFImageResizeModeEnum.FitBestMaintainNoClip:
					case BFPublicEnums.BFImageResizeModeEnum.FitBestMaintainClip:
						// fit the height first
						wExact = Math.Round((decimal)bmpCurrent.Width * ratioH, 2);
						hExact = Math.Round((decimal)bmpCurrent.Height * ratioH, 2);
						break;

					case BFPublicEnums.BFImageResizeModeEnum.FitWidthMaintain:
						wExact = Math.Round((decimal)bmpCurrent.Width * ratioW, 2);
						hExact = Math.Round((decimal)bmpCurrent.Height * ratioW, 2);
						break;
				}

				if (sizeMode == BFPublicEnums.BFImageResizeModeEnum.FitBestMaintainNoClip)
				{
					// if the height fit exceeds the area, fit the width instead
					if (wExact > (decimal)targetSize.Width || hExact > (decimal)targetSize.Height)
					{
						// NoClip keeps the whole image visible, so the smaller of the two fits
						// wins.
						wExact = Math.Round((decimal)bmpCurrent.Width * ratioW, 2);
						hExact = Math.Round((decimal)bmpCurrent.Height * ratioW, 2);
					}
				}
				else if (sizeMode == BFPublicEnums.BFImageResizeModeEnum.FitBestMaintainClip)
				{
					// if the height fit doesn't cover the width, fit the width instead
					if ((decimal)targetSize.Width > wExact)
					{
						// Clip must cover the whole target, so if the height fit leaves side gaps
						// the width fit is used and the height overflows.
						wExact = Math.Round((decimal)bmpCurrent.Width * ratioW, 2);
						hExact = Math.Round((decimal)bmpCurrent.Height * ratioW, 2);
					}
				}
			}

			// apply the scale
			wExact *= percentScale;
			hExact *= percentScale;

			// Convert.ToInt32 on a decimal rounds halves to even, e.g. 2.5 gives 2 and 3.5 gives
			// 4.
			int wResized = Convert.ToInt32(wExact);
			int hResized = Convert.ToInt32(hExact);

			// snap to the target size to avoid rounding gaps
			if (Math.Abs(wResized - targetSize.Width) <= 1) wResized = targetSize.Width;
			// A size within one pixel of the target is snapped to it, so rounding never leaves a
			// one-pixel strip of background.
			if (Math.Abs(hResized - targetSize.Height) <= 1) hResized = targetSize.Height;

			// horizontal position
			decimal centreX = ((decimal)targetSize.Width - wResized) * 0.5m;
			int x;
			if (targetSize.Width < wResized)
			{
				// wider than the area: crop around the focal point without leaving a gap
				x = Convert.ToInt32(centreX - ((decimal)wResized * percentFocalX - (decimal)wResized * 0.5m));
				if (targetSize.Width - x > wResized)
				{
					x = targetSize.Width - wResized;
				}
				// A positive x would leave a gap on the left, so a cropped image always starts at
				// or before 0.
				if (x > 0)
				{
					x = 0;
				}
			}
			else
			{
				// narrower than the area: move towards the focal point while staying inside
				x = Convert.ToInt32(centreX + ((decimal)targetSize.Width * percentFocalX - (decimal)targetSize.Width * 0.5m));
				if (x + wResized > targetSize.Width)
				{
					x = targetSize.Width - wResized;
				}
				if (x < 0)
				{
					x = 0;
				}
			}

			// vertical position
			decimal centreY = ((decimal)targetSize.Height - hResized) * 0.5m;
			int y;
			if (targetSize.Height < hResized)
			{
				// taller than the area: crop around the focal point without leaving a gap
				y = Convert.ToInt32(centreY - ((decimal)hResized * percentFocalY - (decimal)hResized * 0.5m));
				if (targetSize.Height - y > hResized)
				{
					y = targetSize.Height - hResized;
				}
				if (y > 0)
				{
					y = 0;
				}
			}
			else
			{
				// shorter than the area: move towards the focal point while staying inside
				y = Convert.ToInt32(centreY + ((decimal)targetSize.Height * percentFocalY - (decimal)targetSize.Height * 0.5m));
				if (y + hResized > targetSize.Height)
				{
					y = targetSize.Height - hResized;
				}
				if (y < 0)
				{
					y = 0;
				}
			}

			// moveX/moveY are added after clamping, so an offset can push the image past the
			// edges.
			drawImage(threading, CurrentGraphic, bmpCurrent, colourMode, rotateDegrees, flipX, flipY, percentAlpha, new Rectangle(x + moveX, y + moveY, wResized, hResized));
		}

		private static void drawImage(bool threading, Graphics CurrentGraphic, Bitmap bmpCurrent, BFPublicEnums.BFImageColourModeEnum colourMode, decimal rotateDegrees, bool flipX, bool flipY, decimal percentAlpha, Rectangle targetArea)
		{
			// The plain path avoids building a matrix when no transform is needed.
			if (rotateDegrees == 0 && !flipX && !flipY)
			{
				// draw resized image
				DrawImageWithColorMatrix(threading, CurrentGraphic, bmpCurrent, targetArea, new Rectangle(0, 0, bmpCurrent.Width, bmpCurrent.Height), GetColorMatrix(colourMode, percentAlpha, true), false, true, 0);
				return;
			}

			using (Matrix matrix = new Matrix())
			{
				ApplyImageTransformationsToMatrix(matrix, flipX, flipY, targetArea);

				if (rotateDegrees != 0)
				{
					// Apply the rotation
					matrix.RotateAt((float)rotateDegrees, new PointF(targetArea.X + targetArea.Width / 2f, targetArea.Y + targetArea.Height / 2f), MatrixOrder.Prepend);
				}

				// Set the matrix which was generated above
				CurrentGraphic.Transform = matrix;

				DrawImageWithColorMatrix(threading, CurrentGraphic, bmpCurrent, targetArea, new Rectangle(0, 0, bmpCurrent.Width, bmpCurrent.Height), GetColorMatrix(colourMode, percentAlpha, true), false, true, 0);

				// remove to use global format on following draw operations
				CurrentGraphic.ResetTransform();
			}
		}

		/// <summary>
		/// Mirrors about the target's centre: translating by 2X+W and then scaling by -1 maps x to
		/// 2X+W-x. For example, X 10 and W 100 swap x 10 and x 110.
		/// </summary>
		private static void ApplyImageTransformationsToMatrix(Matrix matrix, bool flipHorz, bool flipVert, Rectangle targetArea)
		{
			if (flipHorz && flipVert)
			{
				matrix.Translate((targetArea.X * 2) + targetArea.Width, (targetArea.Y * 2) + targetArea.Height);
				matrix.Scale(-1, -1);
			}
			else if (flipHorz)
			{
				matrix.Translate((targetArea.X * 2) + targetArea.Width, 0);
				matrix.Scale(-1, 1);
			}
			else if (flipVert)
			{
				matrix.Translate(0, (targetArea.Y * 2) + targetArea.Height);
				matrix.Scale(1, -1);
			}
		}

		/// <summary>
		/// Save as JPEG.
		/// </summary>
		public static bool SaveBitmapAsJpeg(Bitmap bmp, string saveFile, bool stripDataFirst)
		{
			// The quality-free overloads always use quality 100.
			return SaveBitmapAsJpegCustomQualityWorker(bmp, 100, saveFile, null, stripDataFirst);
		}

		/// <summary>
		/// Save as JPEG.
		/// </summary>
		public static bool SaveBitmapAsJpeg(Bitmap bmp, MemoryStream saveMS, bool stripDataFirst)
		{
			return SaveBitmapAsJpegCustomQualityWorker(bmp, 100, "", saveMS, stripDataFirst);
		}

		/// <summary>
		/// Save as JPEG and control its quality level.
		/// </summary>
		public static bool SaveBitmapAsJpegCustomQuality(Bitmap bmp, long quality, string saveFile, bool stripDataFirst)
		{
			return SaveBitmapAsJpegCustomQualityWorker(bmp, quality, saveFile, null, stripDataFirst);
		}

		/// <summary>
		/// Save as JPEG and control its quality level.
		/// </summary>
		public static bool SaveBitmapAsJpegCustomQuality(Bitmap bmp, long quality, MemoryStream saveMS, bool stripDataFirst)
		{
			return SaveBitmapAsJpegCustomQualityWorker(bmp, quality, "", saveMS, stripDataFirst);
		}

		/// <summary>
		/// Builds a single quality parameter for the JPEG encoder. On failure it logs and returns
		/// false.
		/// </summary>
		private static bool SaveBitmapAsJpegCustomQualityWorker(Bitmap bmp, long quality, string saveFile, MemoryStream saveMS, bool stripDataFirst)
		{
			try
			{
				ImageCodecInfo jgpEncoder = GetImageEncoderFromMimeType("image/jpeg");
				if (jgpEncoder == null) throw new Exception("jpg error");

				using (EncoderParameters encParams = new EncoderParameters(1))
				{
					encParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);// some value between 0 and 100
					return SaveBitmapAsJpegCustomQualityWorker(bmp, jgpEncoder, encParams, saveFile, saveMS, stripDataFirst);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}

			return false;
		}

		private static bool SaveBitmapAsJpegCustomQualityWorker(Bitmap bmp, ImageCodecInfo codec, EncoderParameters ep, string saveFile, MemoryStream saveMS, bool stripDataFirst)
		{
			try
			{
				// Encodes to JPEG once and reloads it, so the saved image comes from a
				// JPEG-decoded bitmap instead of the source bitmap.
				if (stripDataFirst)
				{
					// get jpeg encoder
					ImageCodecInfo jgpEncoder = GetImageEncoderFromMimeType("image/jpeg");
					if (jgpEncoder == null) throw new Exception("jpg error");

					// convert full bitmap to jpg-based bitmap (to strip pointlessly saved 32bitargb supporting metadata
					using (MemoryStream convertMS = new MemoryStream())
					{
						bmp.Save(convertMS, jgpEncoder, ep);
						convertMS.Position = 0;

						// This is declared inside the stream's using, so convertMS outlives the
						// bitmap read from it, as GDI+ needs the stream kept open for the bitmap's
						// lifetime.
						using (Bitmap convertedBmp = new Bitmap(convertMS))
						{
							// save the compact version
							// save as file
							if (saveFile.Length > 0)
							{
								convertedBmp.Save(saveFile, codec, ep);
							}
							// and/or save to memory stream
							if (saveMS != null)
							{
								convertedBmp.Save(saveMS, codec, ep);
							}
						}
					}
				}
				else
				{
					// save as file
					if (saveFile.Length > 0)
					{
						bmp.Save(saveFile, codec, ep);
					}
					// and/or save to memory stream
					if (saveMS != null)
					{
						bmp.Save(saveMS, codec, ep);
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}

			return false;
		}
	}
}
