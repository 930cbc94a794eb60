using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace tImq
{
    public abstract partial class FIma
    {
        /// <summary>The sizes a program icon holds, as Windows picks from them (title bar, taskbar, Alt+Tab, Explorer).</summary>
        private static readonly int[] IconSizes = { 16, 20, 24, 32, 40, 48, 64, 128, 256 };

        /// <summary>
        /// The image as an icon holding every size in IconSizes, so that
        /// each place an icon is shown gets a sharp rendering; null when no size could be drawn.
        /// </summary>
        public Icon ConvertToIconWithMultipleSizes(ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride, FIma overlayImage, FEer overlayPosition, ElvoRio.BFPublicEnums.BFSvgColourModeEnum overlaySvgColourMode)
        {
            return ConvertToIconOfSizes(IconSizes, svgColourModeOverride, overlayImage, overlayPosition, overlaySvgColourMode);
        }

        /// <summary>
        /// The image as a notification-area icon: one image at the small icon size of the primary
        /// monitor's DPI. A new icon each call; null when it could not be drawn.
        /// </summary>
        public Icon ConvertToIconForSystemTrayIcon(zIfU.GIf2 bfData, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride, FIma overlayImage, FEer overlayPosition, ElvoRio.BFPublicEnums.BFSvgColourModeEnum overlaySvgColourMode)
        {
            int size = SystemInformation.SmallIconSize.Width;
            if (size <= 0)
            {
                size = 16;
            }
            return ConvertToIconOfSizes(new[] { size }, svgColourModeOverride, overlayImage, overlayPosition, overlaySvgColourMode);
        }

        /// <summary>
        /// One icon image in the DIB form every ICO reader takes: a 40-byte header (twice the
        /// height, for the colour rows and the mask rows), 32-bit BGRA rows bottom-up, then the
        /// 1-bit AND mask (all 0: the alpha channel gives the transparency).
        /// </summary>
        private static byte[] ToIconImageDib(Bitmap source, int size)
        {
            using (Bitmap bitmap = new Bitmap(size, size, PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.Transparent);
                    graphics.DrawImage(source, new Rectangle(0, 0, size, size));
                }
                int maskStride = ((size + 31) / 32) * 4;
                using (MemoryStream dib = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(dib))
                {
                    writer.Write(40);
                    writer.Write(size);
                    writer.Write(size * 2);
                    writer.Write((short)1);
                    writer.Write((short)32);
                    writer.Write(0);
                    writer.Write(size * size * 4 + maskStride * size);
                    writer.Write(0);
                    writer.Write(0);
                    writer.Write(0);
                    writer.Write(0);
                    for (int y = size - 1; y >= 0; y--)
                    {
                        for (int x = 0; x < size; x++)
                        {
                            Color pixel = bitmap.GetPixel(x, y);
                            writer.Write(pixel.B);
                            writer.Write(pixel.G);
                            writer.Write(pixel.R);
                            writer.Write(pixel.A);
                        }
                    }
                    writer.Write(new byte[maskStride * size]);
                    writer.Flush();
                    return dib.ToArray();
                }
            }
        }

        private Icon ConvertToIconOfSizes(int[] sizes, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride, FIma overlayImage, FEer overlayPosition, ElvoRio.BFPublicEnums.BFSvgColourModeEnum overlaySvgColourMode)
        {
            try
            {
                List<byte[]> images = new List<byte[]>();
                List<int> imageSizes = new List<int>();
                foreach (int size in sizes)
                {
                    using (mIj5.gIjh rendered = oImV(size, out Size _, false, ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, svgColourModeOverride, overlayImage, overlayPosition, overlaySvgColourMode))
                    {
                        if (rendered == null || rendered.wIjp())
                        {
                            continue;
                        }
                        images.Add(ToIconImageDib(rendered.LIjm, size));
                        imageSizes.Add(size);
                    }
                }
                if (images.Count == 0)
                {
                    return null;
                }

                // ICO layout: a 6-byte header, one 16-byte directory entry per image, then the
                // images; a width or height of 256 is written as 0.
                MemoryStream ico = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(ico);
                writer.Write((short)0);
                writer.Write((short)1);
                writer.Write((short)images.Count);
                int offset = 6 + 16 * images.Count;
                for (int i = 0; i < images.Count; i++)
                {
                    writer.Write((byte)(imageSizes[i] >= 256 ? 0 : imageSizes[i]));
                    writer.Write((byte)(imageSizes[i] >= 256 ? 0 : imageSizes[i]));
                    writer.Write((byte)0);
                    writer.Write((byte)0);
                    writer.Write((short)1);
                    writer.Write((short)32);
                    writer.Write(images[i].Length);
                    writer.Write(offset);
                    offset += images[i].Length;
                }
                foreach (byte[] image in images)
                {
                    writer.Write(image);
                }
                writer.Flush();
                ico.Position = 0;
                return new Icon(ico);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(GnWe(), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return null;
            }
        }
    }
}
