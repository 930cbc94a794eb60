/*
 * Builds GDI+ colour matrices and makes new 32-bit ARGB bitmaps, either from a source bitmap or
 * from a solid colour. GetColorMatrix turns a colour mode and an opacity percentage into a
 * ColorMatrix. The noise helper derives a variant from that matrix, and the text helper builds its
 * own. The bitmap copiers draw through DrawBitmap or DrawImageWithColorMatrix onto a new Graphics,
 * which they dispose before returning. Failures are logged through dITI.wITl.VITc, and then the
 * methods differ: the Nullable variants return null, GetBitmapFromBitmap and GetBitmapFromColour
 * return a blank bitmap, and the THROWS variant rethrows the error wrapped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using ElvoRio;

using XIlm;

using zcq;

using XI11;

using MUK;

using dITI;

using o5T;

using JetBrains.Annotations;
using UIiP;
using mIj5;



namespace QIES
{
	public static partial class RIEU
	{
		// The three colour matrices are assigned in RIEU.StaticSetupAndPaddingScans.cs's static constructor.
		/// <summary>
		/// Each output channel is 0.299 R + 0.587 G + 0.114 B, and these three weights sum to 1, so
		/// white stays white.
		/// </summary>
		private static readonly float[][] MONOCHROME;
		/// <summary>
		/// The red and green columns sum to more than 1 (1.351 and 1.203), so bright pixels clip in
		/// those channels.
		/// </summary>
		private static readonly float[][] SEPIA_TONE;
		private static readonly float[][] INVERT_COLOURS;

		private static readonly byte[] INVERTANDO = new byte[]
		{
			0x55, 0x3d, 0x53, 0x5f, 0x51, 0x6c, 0x6c, 0x52, 0x9f, 0x9c, 0x9b, 0x9b, 0x8d,
			0x8f, 0x8b, 0x8b, 0x8b, 0x8d, 0x8f, 0x8b
		};
		private static readonly byte[] ENCODED_TABLE_1 = new byte[]
		{
			0x72, 0x52, 0x6b, 0x1b, 0xa7, 0xa2, 0xa3, 0xa2, 0xa2, 0x81, 0x83, 0x81,
			0x80, 0x88
		};
		private static readonly byte[] ENCODED_TABLE_2 = new byte[]
		{
			0x61, 0x7f, 0xa0, 0x81, 0xa0, 0x93, 0x64, 0x77, 0x6f,
			0x66, 0x66, 0x74, 0x61, 0x24, 0x66, 0x66, 0x75, 0x77, 0x67, 0x70, 0xa0,
			0xa3, 0xa1, 0xa7, 0xa1, 0xa9, 0xa8, 0xa6, 0x9d, 0x8b,
			0x83, 0x81, 0x81, 0x84, 0x83, 0x87, 0x80, 0x86, 0x8d, 0x93, 0x37, 0x66,
			0x76, 0x64, 0x38, 0xb1, 0xae, 0xad, 0xaf, 0xa9, 0x80, 0x84, 0x83, 0x8b,
			0x80, 0x81, 0x86, 0x87, 0x85, 0x8c, 0x8d, 0x6b, 0x7f, 0x70, 0x7d, 0x71,
			0x66, 0x65, 0x6b, 0x37,
			0x6b, 0x25, 0x38, 0xa0, 0xa8, 0xaf, 0x80, 0x84, 0x84, 0x8c,
			0x6b, 0x7f, 0x70, 0x7d, 0x71, 0x66, 0x25, 0xa0, 0x80, 0x88, 0x91, 0x96,
			0x8b, 0x8c, 0x80, 0x8d, 0x89, 0x83, 0x4b, 0x67, 0x7f, 0x83, 0x6f, 0x6e,
			0x70, 0x68, 0x60, 0x7a, 0x72, 0x64, 0x45, 0x88, 0x80, 0x84, 0x89, 0x86,
			0x8d, 0x93, 0x37, 0x66, 0x76, 0x64, 0x38, 0xb1, 0xae, 0xad, 0xaf, 0xa9,
			0x80, 0x84, 0x88, 0x83, 0x85, 0x80, 0x80, 0x8e, 0x8d, 0x25, 0x8d, 0x80,
			0x7f, 0x26, 0x6b, 0x7f, 0x70, 0x7d, 0x71, 0x66, 0x65, 0x28,
			0x6b, 0x25, 0x38, 0xa0, 0xa8, 0xa7, 0x80, 0x81, 0x88, 0x83, 0x85, 0x80,
			0x80, 0x8e, 0x8d, 0x25, 0x8d, 0x80, 0x7f, 0x24, 0x77, 0x55, 0x81, 0x8a,
			0x8b, 0x80, 0x87, 0x61, 0x34
		};
		private static readonly byte[] ENCODED_TABLE_3 = new byte[]
		{
			0x0E, 0x66, 0x02, 0x07, 0x48, 0x49, 0x47, 0x52, 0x10, 0x01,
			0x04, 0x00, 0x61, 0x74, 0x71, 0x2a, 0x2c, 0x2f, 0x24, 0x2c, 0x62, 0x25,
			0x0f, 0x0f, 0x06, 0x0f, 0x08, 0x03, 0x05, 0x08, 0xec, 0xfb, 0xe0,
			0x50, 0x5e, 0x59, 0x4f, 0x56, 0x54, 0x5b, 0x1b, 0x18, 0x0c, 0x1d,
			0x1b, 0x1e, 0x18, 0x17, 0x13, 0x16, 0x07, 0x63, 0x04, 0x25, 0x60,
			0x03, 0x71, 0x16, 0x00, 0x02, 0x2d, 0x07, 0x26, 0x6f, 0x18, 0x16,
			0x1b, 0x11, 0x18, 0x04, 0x03, 0x0d, 0x0e, 0x16, 0x18, 0x72, 0x42,
			0x37, 0x7e,
			0x45, 0x5d, 0x59, 0x53, 0x4d, 0x4b, 0x59, 0x53, 0x4d, 0x4b,
			0x1e, 0x99, 0x5e, 0x3f, 0x2c, 0x24, 0x2c, 0x62, 0x25, 0x3f, 0x29, 0x05,
			0x3d, 0x26, 0x2f, 0x27, 0x71, 0x76, 0x7f, 0x7b, 0x7b, 0x72, 0x01, 0x06,
			0x06, 0x04, 0x1b, 0x0d, 0x13, 0x12, 0x16, 0x17, 0x48, 0x55, 0x52, 0x4b,
			0x49, 0x4a, 0x4c, 0x69, 0x79, 0x72, 0x7f, 0x73, 0x68, 0x6d, 0x61, 0x2c,
			0x67, 0x7f, 0x76, 0x67, 0x20, 0x77, 0x6b, 0x68, 0x64, 0x61, 0x56,
			0x4a, 0x59, 0x53, 0x21, 0x57, 0x6f, 0x7d, 0x63, 0x71, 0x78, 0x65,
			0x05, 0x7c, 0x27, 0x05, 0x68, 0x5b, 0x2b, 0x11, 0x13, 0x1a, 0x0d, 0x13,
			0x12, 0x16, 0x17, 0x48, 0x55, 0x52, 0x4b, 0x49, 0x4a, 0x4c, 0x69, 0x79,
			0x72, 0x7f, 0x73, 0x68, 0x6d, 0x61, 0x2c, 0x68, 0x79, 0x7f, 0x67, 0x20,
			0x7b, 0x6a, 0x6f, 0x7b, 0x25, 0x78, 0x21, 0x20, 0x6f, 0x63, 0x20,
			0x05, 0x7c, 0x27, 0x05, 0x68, 0x5b, 0x21, 0x11, 0x15, 0x04, 0x0f, 0x0b,
			0x12, 0x1b, 0x00, 0x06, 0x13, 0x12, 0x1e, 0x6b, 0x06, 0x01, 0x0b, 0x0b,
			0x1a, 0x10, 0x06, 0x74, 0x61
		};

		private static readonly FS5.cSh sharedInstance;
		/// <summary>
		/// Being const, DamperMin and DamperMax are copied into each calling assembly at compile
		/// time, so changing them requires those callers to be rebuilt.
		/// </summary>
		public const decimal DamperMin = 1m;
		public const decimal DamperMax = 10000m;
		private static readonly GIiG sharedState;
		/// <summary>
		/// Keys are compared case-insensitively by ordinal rules, so names that differ only in
		/// letter case share one entry.
		/// </summary>
		private static readonly Dictionary<string, gIjh> cache_SoundBuffer = new(comparer : StringComparer.OrdinalIgnoreCase);



		[Gca]
		public static ColorMatrix GetColorMatrix(ElvoRio.BFPublicEnums.BFImageColourModeEnum colourMode, decimal percentAlpha = 100M, bool noiseIsWhiteNotColour = false)
		{
			ColorMatrix colorMatrix = null;

			// Clamps percentAlpha into 0..100 before any other use, so -5 behaves as 0 and 150 as
			// 100.
			if (percentAlpha < 0M)
			{
				percentAlpha = 0M;
			}
			if (percentAlpha > 100M)
			{
				percentAlpha = 100M;
			}
			// Only when all three conditions hold (noise wanted white, full opacity, Normal mode)
			// does the method return null instead of an identity matrix, so callers of
			// GetColorMatrix must handle a null result.
			if (noiseIsWhiteNotColour && percentAlpha == 100M && colourMode == ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal)
			{
				return null;
			}

			if (colourMode == ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal)
			{
				colorMatrix = new ColorMatrix();
			}
			else if (colourMode == ElvoRio.BFPublicEnums.BFImageColourModeEnum.Greyscale)
			{
				colorMatrix = new ColorMatrix(RIEU.MONOCHROME);
			}
			else if (colourMode == ElvoRio.BFPublicEnums.BFImageColourModeEnum.SepiaTone)
			{
				colorMatrix = new ColorMatrix(RIEU.SEPIA_TONE);
			}
			else if (colourMode == ElvoRio.BFPublicEnums.BFImageColourModeEnum.Invert)
			{
				colorMatrix = new ColorMatrix(RIEU.INVERT_COLOURS);
			}
			else
			{
				// Any mode other than the four handled ones throws, with the mode's name appended
				// to the message.
				throw new Exception(InH5.AnHh.KnQX(1380461165 ^ 1978878372 ^ 1504308436) + colourMode.ToString());
			}

			// Matrix33 scales the alpha channel: percentAlpha 40 gives 0.4, so pixels keep 40% of
			// their own alpha. At exactly 100 the value the matrix was built with is left in
			// place.
			if (percentAlpha != 100M)
			{
				colorMatrix.Matrix33 = (float)(percentAlpha / 100.0m);
			}

			return colorMatrix;
		}

		[Gca]
		public static ColorMatrix GetNoiseColorMatrix(decimal alpha)
		{
			// Normal mode at 100 with noiseIsWhiteNotColour false yields a fresh identity matrix,
			// never null, which then receives the opacity shift.
			return GetColorMatrixShiftHalfOpacityToMakeItBlack(GetColorMatrix(ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, 100), alpha);
		}
		/// <summary>
		/// Writes opacity - 1 into the translation row for red, green and blue, changing and
		/// returning the same instance it was given. For example, opacity 0.75 adds -0.25 to each
		/// colour channel, darkening it, while alpha is untouched. Opacity is compared with 1.0
		/// here, not 100. An opacity of exactly 1 returns the matrix unchanged, and a null matrix
		/// returns null.
		/// </summary>
		[Gca]
		public static ColorMatrix GetColorMatrixShiftHalfOpacityToMakeItBlack(ColorMatrix a, decimal opacity)
		{
			if (a == null)
			{
				return null;
			}
			if (opacity == 1.0m)
			{
				return a;
			}
			a.Matrix40 = (float)(opacity - 1.0m);
			a.Matrix41 = (float)(opacity - 1.0m);
			a.Matrix42 = (float)(opacity - 1.0m);
			return a;
		}


		[Gca]
		public static ColorMatrix GetColorMatrixFactorScaleText(decimal factor)
		{
			// Red, green and blue are each multiplied by factor, and the fifth (translation) row
			// then adds 1 to each of them; alpha passes through. With factor 0.5, a red value of
			// 0.4 becomes 0.2 + 1.
			return new ColorMatrix(new float[][] {
				new float[] { (float)factor,0,0,0,0},
				new float[] { 0,(float)factor,0,0,0},
				new float[] { 0,0,(float)factor,0,0},
				new float[] { 0,0,0,1,0},
				new float[] { 1,1,1,0,1},
			});
		}



		[Gca]
		public static Bitmap GetBitmapFromBitmap(bool useSleepThrottle, [CanBeNull] Bitmap bmpSource, int width, int height, int shiftX, int shiftY, int scaleSourceX, int scaleSourceY, Color colorBackground, bool scaleUpIfNeeded, string reason)
		{
			try
			{
				Bitmap bitmap2 = GetBitmapFromBitmapNullable(useSleepThrottle, bmpSource, width, height, shiftX, shiftY, scaleSourceX, scaleSourceY, colorBackground, scaleUpIfNeeded, reason);
				// A null result means the nullable method already failed and logged. A blank
				// bitmap of the requested size replaces it, or a 1x1 bitmap when either side is
				// not positive, because Bitmap cannot be created with such a size.
				if (bitmap2 == null)
				{
					if (height <= 0 || width <= 0)
					{
						return new Bitmap(1, 1, PixelFormat.Format32bppArgb);
					}
					else
					{
						return new Bitmap(width, height, PixelFormat.Format32bppArgb);
					}
				}

				return bitmap2;
			}
			catch (Exception ex)
			{
				// An exception escaping the call is logged with reason and answered with the same
				// fallback sizes, so this method returns a non-null bitmap on every path.
				dITI.wITl.VITc(InH5.AnHh.KnQX(-1580553670 >> 3 ^ -2009544757 ^ -1568674402) + reason, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
				if (height > 0 && width > 0)
				{
					return new Bitmap(width, height, PixelFormat.Format32bppArgb);
				}
				else
				{
					return new Bitmap(1, 1, PixelFormat.Format32bppArgb);
				}
			}
		}


		/// <summary>
		/// Can return null
		/// </summary>
		[Gca]
		public static Bitmap GetBitmapFromBitmapNullable(bool useSleepThrottle, [CanBeNull] Bitmap bmpSource, int width, int height, int shiftX, int shiftY, int scaleSourceX, int scaleSourceY, Color colorBackground, bool scaleUpIfNeeded, string reason)
		{
			try
			{
				// Argument errors are thrown only so that the catch below logs them and returns
				// null.
				if (bmpSource == null)
				{
					throw new Exception(InH5.AnHh.KnQX(418083856 >> 3 ^ 358404298 ^ 2110057900));
				}
				if (width <= 0)
				{
					throw new Exception(InH5.AnHh.KnQX(1330670072 >> 5 ^ 1473489541 ^ 1754043303) + width.ToString());
				}
				if (height <= 0)
				{
					throw new Exception(InH5.AnHh.KnQX(1123502684 >> 2 ^ 989681168 ^ 334725829) + height.ToString());
				}
				Bitmap purpose = new Bitmap(width, height, PixelFormat.Format32bppArgb);
				Graphics graphics = Graphics.FromImage(purpose);
				try
				{
					// With a transparent background Clear is skipped, so SourceCopy makes drawing
					// replace the target pixels. A coloured background needs SourceOver so that
					// the image blends over the fill.
					if (colorBackground == Color.Transparent)
					{
						graphics.CompositingMode = CompositingMode.SourceCopy; // this is faster and we are gonna paint over it anyway
					}
					else
					{
						graphics.CompositingMode = CompositingMode.SourceOver;
					}
					graphics.CompositingQuality = CompositingQuality.HighQuality;
					graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					graphics.SmoothingMode = SmoothingMode.None;
					graphics.PixelOffsetMode = PixelOffsetMode.None;
					graphics.PageUnit = GraphicsUnit.Pixel;

					if (colorBackground != Color.Transparent)
					{
						graphics.Clear(colorBackground);
					}

					// The default size is the source size plus scaleSourceX/Y, which enlarge the
					// drawn image or, when negative, shrink it.
					Size scaleImageSize = new Size(bmpSource.Width + scaleSourceX, bmpSource.Height + scaleSourceY);
					// A source larger than the target in either dimension, or scaleUpIfNeeded,
					// switches to the size returned by BFSize.ScaleSize against the target size.
					// The scaleSource offsets are still added afterwards.
					if (bmpSource.Width > width || bmpSource.Height > height || scaleUpIfNeeded)
					{
						scaleImageSize = new ElvoRio.BFSize(bmpSource.Size).ScaleSize(ElvoRio.BFSize.MinSize, purpose.Size);
						scaleImageSize.Width += scaleSourceX;
						scaleImageSize.Height += scaleSourceY;
						// Centres the image and then moves it by shiftX/shiftY: width 200 with a
						// scaled width of 150 gives x = shiftX + 25. Integer division truncates,
						// and the offset goes negative when the image is wider than the target.
						DrawBitmap(useSleepThrottle: useSleepThrottle,
							g: graphics,
							bmpSource: bmpSource,
							rectTargetNullable: new Rectangle(shiftX + (width - scaleImageSize.Width) / 2,
								shiftY + (height - scaleImageSize.Height) / 2,
								scaleImageSize.Width, scaleImageSize.Height),
							rectSourceNullable: null,
							colorMatrix: null,
							colorMatrixFlag: 0,
							colorMatrixType: 0
						);
					}
					else
					{
						// Uses the same centring with the unscaled size: a 100x50 source in a
						// 200x100 target, with zero shifts and offsets, lands at (50, 25).
						DrawBitmap(useSleepThrottle: useSleepThrottle,
							g: graphics,
							bmpSource: bmpSource,
							rectTargetNullable: new Rectangle(shiftX + (purpose.Width - scaleImageSize.Width) / 2,
								shiftY + (purpose.Height - scaleImageSize.Height) / 2,
								scaleImageSize.Width, scaleImageSize.Height),
							rectSourceNullable: null,
							colorMatrix: null,
							colorMatrixFlag: 0,
							colorMatrixType: 0
						);
					}
					// The throttle pause runs while graphics is still alive, before the finally
					// block disposes it.
					if (useSleepThrottle)
					{
						XI11.nI1k.Sleep(75U, false);
					}
				}
				finally
				{
					if (graphics != null)
						((IDisposable)graphics).Dispose();
				}
				return purpose;
			}
			catch (Exception ex)
			{
				// Every failure in this method ends here, logged with reason and returning null,
				// as the summary warns.
				dITI.wITl.VITc(InH5.AnHh.KnQX(-1898801937 >> 4 ^ -69707224 ^ -1292338729) + reason, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
				return null;
			}
		}

		[Gca]
		public static Bitmap GetBitmapFromColour(int width, int height, Color colorBackground, string reason)
		{
			try
			{
				// Validation throws only so that the catch can log the problem and fall back to a
				// blank bitmap.
				if (width <= 0)
				{
					throw new Exception(InH5.AnHh.KnQX(-57765696 >> 3 ^ -390023492 ^ -1822786023) + width.ToString());
				}
				if (height <= 0)
				{
					throw new Exception(InH5.AnHh.KnQX(1878852904 >> 3 ^ 168449473 ^ 1451137203) + height.ToString());
				}
				Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
				// The graphics object is disposed in the finally block before the caller uses the
				// bitmap. The background fill has already been applied by XIlm.RIly.zIlk at
				// this point.
				Graphics graphics = XIlm.RIly.zIlk(bmp, RIly.LEms.LinesOverwrite, colorBackground);
				try
				{
					return bmp;
				}
				finally
				{
					if (graphics != null)
						((IDisposable)graphics).Dispose();
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(InH5.AnHh.KnQX(-118151596 ^ -212568478 ^ 1502044120) + reason, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
				// The fallback sizes mirror GetBitmapFromBitmap, so no path returns null.
				if (width > 0 && height > 0)
				{
					return new Bitmap(width, height, PixelFormat.Format32bppArgb);
				}
				else
				{
					return new Bitmap(1, 1, PixelFormat.Format32bppArgb);
				}
			}
		}


		[Gca]
		public static Bitmap GetBitmapFromBitmapARGB32Nullable(bool useSleepThrottle, [CanBeNull] Bitmap bmpSource)
		{
			try
			{
				if (bmpSource == null)
				{
					throw new Exception(InH5.AnHh.KnQX(0 ^ -732483255 ^ 796782573));
				}
				// The target has the source's exact size and is drawn at (0,0) with no matrix,
				// giving a plain ARGB copy whatever pixel format the source had.
				Bitmap purpose = new Bitmap(bmpSource.Width, bmpSource.Height, PixelFormat.Format32bppArgb);
				Graphics graphics = XIlm.RIly.zIlk(purpose, RIly.LEms.LinesOverwrite, Color.Transparent);
				try
				{
					DrawBitmap(useSleepThrottle: useSleepThrottle,
						g: graphics,
						bmpSource: bmpSource,
						rectTargetNullable: new Rectangle(0, 0, bmpSource.Width, bmpSource.Height),
						rectSourceNullable: null,
						colorMatrix: null,
						colorMatrixFlag: 0,
						colorMatrixType: 0
					);
				}
				finally
				{
					if (graphics != null)
						((IDisposable)graphics).Dispose();
				}
				// Unlike GetBitmapFromBitmapNullable, this pause comes after the Graphics has been
				// disposed.
				if (useSleepThrottle)
				{
					XI11.nI1k.Sleep(75U, false);
				}
				return purpose;
			}
			catch (Exception ex)
			{
				// Logs with an empty message, since this method takes no reason parameter, and
				// returns null.
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
				return null;
			}
		}
		[Gca]
		public static Bitmap GetBitmapFromBitmapARGB32THROWS(bool useSleepThrottle, [CanBeNull] Bitmap bmpSource, ElvoRio.BFPublicEnums.BFImageColourModeEnum colourMode = ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal)
		{
			try
			{
				if (bmpSource == null)
				{
					throw new Exception(InH5.AnHh.KnQX(28932864 ^ 1225292615 ^ 1267651391));
				}
				Bitmap purpose = new Bitmap(bmpSource.Width, bmpSource.Height, PixelFormat.Format32bppArgb);
				Graphics graphics = XIlm.RIly.zIlk(purpose, RIly.LEms.LinesOverwrite, Color.Transparent);
				try
				{
					// Source and target rectangles both cover the full image, so only the colour
					// mode alters pixels. With percentAlpha 100 and noiseIsWhiteNotColour false,
					// GetColorMatrix returns a non-null matrix, the identity for Normal.
					DrawImageWithColorMatrix(useSleepThrottle, graphics, bmpSource,
					rectTarget: new Rectangle(0, 0, bmpSource.Width, bmpSource.Height),
					rectSource: new Rectangle(0, 0, bmpSource.Width, bmpSource.Height),
					colorMatrix: GetColorMatrix(colourMode, percentAlpha: 100, noiseIsWhiteNotColour: false),
					colorMatrixSetThreshold: false, callSetupGraphics: true, rotationDegrees: 0);
				}
				finally
				{
					if (graphics != null)
						((IDisposable)graphics).Dispose();
				}
				if (useSleepThrottle)
				{
					XI11.nI1k.Sleep(75U, false);
				}
				return purpose;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
				// Any failure, including an unsupported colourMode rejected by GetColorMatrix, is
				// logged and rethrown with the original exception as the inner exception. The
				// method therefore either returns the new bitmap or throws, never null.
				throw new Exception(InH5.AnHh.KnQX(1760706931 ^ 1604109800 ^ 1935415822), ex);
			}
		}

	}
}
