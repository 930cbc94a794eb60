/*
 * Makes new 32-bit ARGB bitmaps from a source image: it tints the image with a colour painted over
 * it, draws it over a colour background, box-blurs it, applies a colour matrix, or swaps pixel
 * colours. The methods whose names end in Nullable catch every exception, pass it to
 * dITI.wITl.VITc and return null. FillImageBackgroundWithColour and BlurImage wrap these and fall
 * back to a plain copy from GetBitmapFromBitmapARGB32THROWS, or to a 1x1 bitmap if that also
 * throws. Blurring copies the source pixels out once, then runs BlurPass repeatedly between two
 * int arrays so that each pass feeds the next.
 */
using ElvoRio;
using static ElvoRio.BFPublicEnums;
using static BnLs.inLf;
using o5T;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using XI11;

#nullable disable
namespace QIES;

public static partial class RIEU
{
  /// <summary>
  /// Draws the source first and then fills the whole canvas with colour, so the fill lands on top
  /// of the image. When useSleepThrottle is set, it calls nI1k.Sleep(75U, false) before returning.
  /// </summary>
  [zcq.Gca]
  public static Bitmap BlendImageWithColourNullable(
    bool useSleepThrottle,
    Bitmap bmpSource,
    Color colour)
  {
    try
    {
      if (bmpSource == null)
        throw new Exception(InH5.AnHh.KnQX(-93504250 ^ -1727083742 ^ pn4Q.LnLm));
      // The canvas is always Format32bppArgb and the same size as the source, whatever the
      // source's own pixel format.
      Bitmap image = new Bitmap(((Image) bmpSource).Width, ((Image) bmpSource).Height, PixelFormat.Format32bppArgb);
      using (Graphics g = XIlm.RIly.zIlk(image, XIlm.RIly.LEms.LinesOverwrite, Color.Transparent))
      {
        DrawBitmap(useSleepThrottle, g, bmpSource, new Rectangle(0, 0, ((Image) bmpSource).Width, ((Image) bmpSource).Height), new Rectangle?(), null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, Decimal.Zero);
        // The graphics setup changes between the draw and the fill: the draw uses the
        // LinesOverwrite mode given to zIlk, and the fill uses LinesBlend.
        XIlm.RIly.SetupGraphics(g, XIlm.RIly.LEms.LinesBlend);
        using (SolidBrush solidBrush = new SolidBrush(colour))
          g.FillRectangle((Brush) solidBrush, new Rectangle(0, 0, ((Image) bmpSource).Width, ((Image) bmpSource).Height));
      }
      if (useSleepThrottle)
        nI1k.Sleep(75U, false);
      return image;
    }
    catch (Exception ex)
    {
      // Any failure, including the null-source exception above, ends here, and the caller gets
      // null.
      dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 157961270 ^ pn4Q.cn4i), InH5.AnHh.KnQX(unchecked (-931778163) ^ -753723922 ^ pn4Q.qnWE), 578);
      return (Bitmap) null;
    }
  }

  /// <summary>
  /// Under normal failures it does not return null. If the worker fails, it returns a plain ARGB
  /// copy of the source. If that copy throws too, for example on a null source, the catch returns a
  /// new 1x1 bitmap.
  /// </summary>
  [zcq.Gca]
  public static Bitmap FillImageBackgroundWithColour(
    bool useSleepThrottle,
    Bitmap bmpSource,
    Color colour)
  {
    try
    {
      Bitmap backgroundWithColourNullable = RIEU.FillImageBackgroundWithColourNullable(useSleepThrottle, bmpSource, colour);
      return backgroundWithColourNullable != null ? backgroundWithColourNullable : RIEU.GetBitmapFromBitmapARGB32THROWS(useSleepThrottle, bmpSource, BFImageColourModeEnum.Normal);
    }
    catch (Exception ex)
    {
      dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-307839273 ^ -1049634080 ^ pn4Q.knWf), InH5.AnHh.KnQX(1163787770 << 6 ^ 1774514294 ^ pn4Q.Gn4D), 600);
      return new Bitmap(1, 1, PixelFormat.Format32bppArgb);
    }
  }

  /// <summary>
  /// Unlike the blend method, colour goes to zIlk as the canvas colour and nothing is painted after
  /// DrawBitmap, so the source image is drawn last, over that background.
  /// </summary>
  [zcq.Gca]
  public static Bitmap FillImageBackgroundWithColourNullable(
    bool useSleepThrottle,
    Bitmap bmpSource,
    Color colour)
  {
    try
    {
      if (bmpSource == null)
        throw new Exception(InH5.AnHh.KnQX(1249952090 ^ 33458319 ^ pn4Q.Bn4X));
      Bitmap image = new Bitmap(((Image) bmpSource).Width, ((Image) bmpSource).Height, PixelFormat.Format32bppArgb);
      using (Graphics graphics = XIlm.RIly.zIlk(image, XIlm.RIly.LEms.LinesBlend, colour))
        DrawBitmap(useSleepThrottle, graphics, bmpSource, new Rectangle(0, 0, ((Image) bmpSource).Width, ((Image) bmpSource).Height), new Rectangle?(), null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, Decimal.Zero);
      if (useSleepThrottle)
        nI1k.Sleep(75U, false);
      return image;
    }
    catch (Exception ex)
    {
      dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-298144049 << 2 ^ -419201405 ^ pn4Q.FnLq), InH5.AnHh.KnQX(unchecked (-1969844227) ^ -1233633279 ^ 1130397764 ^ pn4Q.UnLk), 631);
      return (Bitmap) null;
    }
  }

  /// <summary>
  /// Uses the same fallback chain as FillImageBackgroundWithColour: first the blurred image, then
  /// an unblurred ARGB copy, then a 1x1 bitmap.
  /// </summary>
  [zcq.Gca]
  public static Bitmap BlurImage(bool useSleepThrottle, Bitmap bmpSource, int blurRadius, int passes = 3)
  {
    try
    {
      Bitmap blurImageNullable = RIEU.BlurImageNullable(useSleepThrottle, bmpSource, blurRadius, passes);
      return blurImageNullable != null ? blurImageNullable : RIEU.GetBitmapFromBitmapARGB32THROWS(useSleepThrottle, bmpSource, BFImageColourModeEnum.Normal);
    }
    catch (Exception ex)
    {
      dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-1843635351 ^ 1574724936 ^ pn4Q.Un4d), InH5.AnHh.KnQX(-298144049 << 2 ^ -30132143 ^ pn4Q.Yn4U), 653);
      return new Bitmap(1, 1, PixelFormat.Format32bppArgb);
    }
  }

  [zcq.Gca]
  public static Bitmap BlurImageNullable(
    bool useSleepThrottle,
    Bitmap bmpSource,
    int blurRadius,
    int passes = 3)
  {
    try
    {
      if (bmpSource == null)
        throw new Exception(InH5.AnHh.KnQX(-1064210425 ^ -1732892896 ^ pn4Q.Xn4b));
      // The radius must be at least 2. A value of 0, 1 or below throws, and the radius is appended
      // to the message.
      if (blurRadius <= 1)
        throw new Exception(InH5.AnHh.KnQX(unchecked (-1954357114) ^ -30682159 ^ pn4Q.RnLJ) + t5X.e52(blurRadius));
      int width = ((Image) bmpSource).Width;
      int height = ((Image) bmpSource).Height;
      // These two arrays take turns as input and output, one packed ARGB int per pixel in
      // row-major order.
      int[] buffer = new int[width * height];
      int[] pixels = new int[width * height];
      // The source is locked only long enough to copy its pixels out and is then unlocked, so it
      // is never modified.
      BitmapData bitmapData = bmpSource.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
      Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
      bmpSource.UnlockBits(bitmapData);
      // A pass count of zero or below is raised to 1, so at least one blur always runs.
      if (passes <= 0)
        passes = 1;
      for (int index = 0; index < passes; ++index)
      {
        // Even passes read pixels and write buffer, and odd passes do the reverse. With passes = 3
        // the order is pixels→buffer, buffer→pixels, pixels→buffer.
        if (index % 2 != 0)
          BlurPass(buffer, pixels, width, height, blurRadius);
        else
          BlurPass(pixels, buffer, width, height, blurRadius);
      }
      Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
      bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
      // An odd pass count leaves the result in buffer and an even one leaves it in pixels. For
      // example, 3 passes end in buffer and 2 end in pixels.
      Marshal.Copy(passes % 2 == 0 ? pixels : buffer, 0, bitmapData.Scan0, buffer.Length);
      bitmap.UnlockBits(bitmapData);
      if (useSleepThrottle)
        nI1k.Sleep(75U, false);
      return bitmap;
    }
    catch (Exception ex)
    {
      dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~1619615880 ^ -211837684 ^ pn4Q.Pn4q), InH5.AnHh.KnQX(-680101930 << 1 ^ -443374085 ^ pn4Q.Bn4X), 706);
      return (Bitmap) null;
    }
  }

  /// <summary>
  /// Runs a separable box blur. A horizontal running sum fills the red, green and blue arrays, then
  /// a vertical running sum over those arrays writes destination. Samples past an edge are clamped
  /// to the edge pixel. Source alpha is dropped.
  /// </summary>
  private static void BlurPass(int[] source, int[] destination, int width, int height, int radius)
  {
    // The number of samples averaged per pixel. For example, radius 2 gives 5.
    int windowSize = radius + radius + 1;
    int[] red = new int[width * height];
    int[] green = new int[width * height];
    int[] blue = new int[width * height];
    // Both passes reuse these arrays, so they are sized for the longer side. The horizontal pass
    // fills them with column indices and the vertical pass overwrites them with row offsets.
    int[] upper = new int[Math.Max(width, height)];
    int[] lower = new int[Math.Max(width, height)];
    // A channel sum is at most 255 × windowSize, so 256 × windowSize entries cover every sum. Each
    // entry holds the integer quotient, for example sum 1000 with windowSize 5 gives 200.
    int[] divide = new int[256 * windowSize];
    for (int i = 0; i < 256 * windowSize; ++i)
      divide[i] = i / windowSize;
    int rowOffset = 0;
    int index = 0;
    for (int y = 0; y < height; ++y)
    {
      int sumRed = 0;
      int sumGreen = 0;
      int sumBlue = 0;
      // Primes the window for x = 0. Offsets below zero clamp to column 0, so with radius 2 column
      // 0 is counted three times, then columns 1 and 2 follow. At row start, index equals
      // rowOffset.
      for (int i = -radius; i <= radius; ++i)
      {
        int pixel = source[index + Math.Min(width - 1, Math.Max(i, 0))];
        sumRed += (pixel & 16711680) >> 16;
        sumGreen += (pixel & 65280) >> 8;
        sumBlue += pixel & (int) byte.MaxValue;
      }
      for (int x = 0; x < width; ++x)
      {
        // The average is stored before the window slides, so each column gets the sum centred on
        // itself.
        red[index] = divide[sumRed];
        green[index] = divide[sumGreen];
        blue[index] = divide[sumBlue];
        if (y == 0)
        {
          // These entries depend only on x, so they are filled once on the first row. The column
          // entering the window is x+radius+1, capped at the last column, and the one leaving is
          // x−radius, floored at 0.
          upper[x] = Math.Min(x + radius + 1, width - 1);
          lower[x] = Math.Max(x - radius, 0);
        }
        int pixelIn = source[rowOffset + upper[x]];
        int pixelOut = source[rowOffset + lower[x]];
        // Subtraction binds tighter than the shift. Both masked values are multiples of 65536, so
        // the difference shifts down exactly even when it is negative.
        sumRed += (pixelIn & 16711680) - (pixelOut & 16711680) >> 16;
        sumGreen += (pixelIn & 65280) - (pixelOut & 65280) >> 8;
        sumBlue += (pixelIn & (int) byte.MaxValue) - (pixelOut & (int) byte.MaxValue);
        ++index;
      }
      rowOffset += width;
    }
    for (int x = 0; x < width; ++x)
    {
      int sumRed = 0;
      int sumGreen = 0;
      int sumBlue = 0;
      // The vertical window starts radius rows above the current row. Offsets outside the image
      // clamp to the first or last row start.
      int offset = -radius * width;
      for (int i = -radius; i <= radius; ++i)
      {
        int sourceIndex = Math.Min((height - 1) * width, Math.Max(0, offset)) + x;
        sumRed += red[sourceIndex];
        sumGreen += green[sourceIndex];
        sumBlue += blue[sourceIndex];
        offset += width;
      }
      int destinationIndex = x;
      for (int y = 0; y < height; ++y)
      {
        // -16777216 sets all alpha bits, so every output pixel is written fully opaque.
        destination[destinationIndex] = -16777216 | divide[sumRed] << 16 | divide[sumGreen] << 8 | divide[sumBlue];
        if (x == 0)
        {
          // These hold row offsets already multiplied by width, so adding x gives an array index
          // directly.
          upper[y] = Math.Min(y + radius + 1, height - 1) * width;
          lower[y] = Math.Max(y - radius, 0) * width;
        }
        int indexIn = x + upper[y];
        int indexOut = x + lower[y];
        sumRed += red[indexIn] - red[indexOut];
        sumGreen += green[indexIn] - green[indexOut];
        sumBlue += blue[indexIn] - blue[indexOut];
        destinationIndex += width;
      }
    }
  }

  /// <summary>
  /// Depending on the colour mode provided, processes the image colours and returns the resultant image.
  /// </summary>
  [zcq.Gca]
  public static Bitmap ProcessImageColours(
    bool useSleepThrottle,
    Bitmap image,
    BFImageColourModeEnum colourMode,
    bool forceReturnNewImage,
    bool colorMatrixSetThreshold)
  {
    try
    {
      unchecked
      {
        // Reports the requested mode through dITI.wITl.VITc before any processing.
        dITI.wITl.VITc(InH5.AnHh.KnQX(-1702607780 - 365030530 ^ -1172532375 ^ pn4Q.Sn4H) + colourMode.ToString(), (Exception) null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1902551000 + 1715495205 ^ -574040082 ^ pn4Q.jn4w), InH5.AnHh.KnQX(-185926398 ^ -671452104 ^ pn4Q.Pn46), 803);
      }
      // Any mode other than Normal becomes a matrix from GetColorMatrix and goes to the matrix
      // overload.
      if (colourMode != BFImageColourModeEnum.Normal)
        return RIEU.ProcessImageColours(useSleepThrottle, image, GetColorMatrix(colourMode, new Decimal(100), true), forceReturnNewImage, colorMatrixSetThreshold);
      // In Normal mode the caller gets the same bitmap object back unless forceReturnNewImage asks
      // for a copy.
      return forceReturnNewImage ? RIEU.GetBitmapFromBitmapARGB32THROWS(useSleepThrottle, image, BFImageColourModeEnum.Normal) : image;
    }
    catch (Exception ex)
    {
      dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(873860987 ^ 592985048 ^ pn4Q.fn4x), InH5.AnHh.KnQX(unchecked (-1038437996) ^ -1728748062 ^ pn4Q.enWF), 817);
      return forceReturnNewImage ? RIEU.GetBitmapFromBitmapARGB32THROWS(useSleepThrottle, image, BFImageColourModeEnum.Normal) : image;
    }
  }

  /// <summary>
  /// Accepts an ARGB32 bitmap and a colour matrix.
  /// Processes the image and executes the colour matrix transformation,
  /// returning the result as a new ARGB32 image.
  /// </summary>
  [zcq.Gca]
  public static Bitmap ProcessImageColours(
    bool useSleepThrottle,
    Bitmap image,
    ColorMatrix matrix,
    bool forceReturnNewImage,
    bool colorMatrixSetThreshold)
  {
    try
    {
      // On success this overload always returns a new bitmap. forceReturnNewImage only matters in
      // the catch below.
      Bitmap image1 = new Bitmap(((Image) image).Width, ((Image) image).Height, PixelFormat.Format32bppArgb);
      using (Graphics graphics = XIlm.RIly.zIlk(image1, XIlm.RIly.LEms.LinesBlend, Color.Transparent))
        DrawImageWithColorMatrix(useSleepThrottle, graphics, image, new Rectangle(0, 0, ((Image) image).Width, ((Image) image).Height), new Rectangle(0, 0, ((Image) image).Width, ((Image) image).Height), matrix, colorMatrixSetThreshold, true, Decimal.Zero);
      return image1;
    }
    catch (Exception ex)
    {
      dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2047571219 ^ 635613586 ^ pn4Q.FnLq), InH5.AnHh.KnQX(unchecked (-93504250) ^ -1821651462 ^ pn4Q.lnWs), 842);
      return forceReturnNewImage ? RIEU.GetBitmapFromBitmapARGB32THROWS(useSleepThrottle, image, BFImageColourModeEnum.Normal) : image;
    }
  }

  /// <summary>
  /// Replaces the colour of every pixel in a bitmap with the specified colour.
  /// Doesn't replace the alpha value.
  /// </summary>
  [zcq.Gca]
  public static Bitmap ReplaceBitmapColour(Bitmap image, Color colour, string reason)
  {
    // Reads each pixel from the original image and writes it into an ARGB copy, so the input is
    // never modified. reason is appended to the message if an exception is reported.
    try
    {
      if (image == null)
        throw new Exception(InH5.AnHh.KnQX(-645596526 ^ -276188744 ^ pn4Q.znWL));
      Bitmap source = RIEU.GetBitmapFromBitmapARGB32THROWS(false, image, BFImageColourModeEnum.Normal);
      for (int y = 0; y < ((Image) source).Height; ++y)
      {
        for (int x = 0; x < ((Image) source).Width; ++x)
        {
          Color color = image.GetPixel(x, y);
          // Alpha comes from the original pixel and RGB from colour, so colour's own alpha is
          // ignored.
          source.SetPixel(x, y, Color.FromArgb((int) color.A, (int) colour.R, (int) colour.G, (int) colour.B));
        }
      }
      return source;
    }
    catch (Exception ex)
    {
      dITI.wITl.VITc(InH5.AnHh.KnQX(-385063868 ^ -1670018806 ^ pn4Q.cn4i) + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-335452966 ^ -429355980 ^ pn4Q.RnLG), InH5.AnHh.KnQX(-539085880 ^ -2097633344 ^ pn4Q.Vn44), 873);
      return (Bitmap) null;
    }
  }

  /// <summary>
  /// Replaces the specified set of colours in a bitmap with another set of colours.
  /// For example, replacing black and white, etc.
  /// </summary>
  [zcq.Gca]
  public static Bitmap ReplaceBitmapColour(
    Bitmap image,
    Color[] coloursMatch,
    Color[] coloursReplace,
    string reason)
  {
    try
    {
      if (image == null)
        throw new Exception(InH5.AnHh.KnQX(-1409282273 ^ -1833352333 ^ pn4Q.Gn4D));
      if (coloursMatch == null)
        throw new Exception(InH5.AnHh.KnQX(1717301895 >> 3 ^ 1707968654 ^ pn4Q.lnWs));
      if (coloursReplace == null)
        throw new Exception(InH5.AnHh.KnQX(unchecked (-997252079) << 5 ^ -1971216361 ^ pn4Q.qnWE));
      // The two arrays pair up by index, so coloursReplace[i] is used for pixels equal to
      // coloursMatch[i].
      if (coloursMatch.Length != coloursReplace.Length)
        throw new Exception(InH5.AnHh.KnQX(1747777553 ^ 1496277540 ^ pn4Q.TnW9));
      Bitmap source = RIEU.GetBitmapFromBitmapARGB32THROWS(false, image, BFImageColourModeEnum.Normal);
      for (int y = 0; y < ((Image) source).Height; ++y)
      {
        for (int x = 0; x < ((Image) source).Width; ++x)
        {
          Color pixel = image.GetPixel(x, y);
          for (int index = 0; index < coloursMatch.Length; ++index)
          {
            // ToArgb compares all four channels, so a colour that differs only in alpha does not
            // match.
            if (pixel.ToArgb() == coloursMatch[index].ToArgb())
            {
              // The first match wins, so a duplicate later in coloursMatch never applies. The
              // replacement is written with its own alpha, and pixels with no match keep their
              // copied value.
              source.SetPixel(x, y, coloursReplace[index]);
              break;
            }
          }
        }
      }
      return source;
    }
    catch (Exception ex)
    {
      dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked (-931778163) ^ -1099680744 ^ pn4Q.Rn47) + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1982361036 ^ 722220312 ^ pn4Q.Vn44), InH5.AnHh.KnQX(~-830590478 ^ 827968779 ^ pn4Q.FnWl), 919);
      return (Bitmap) null;
    }
  }
}
