using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace tImq
{
    public abstract partial class FIma
    {
        /// <summary>The frame sizes of the program icon (window, taskbar, Alt+Tab, Explorer).</summary>
        private static readonly int[] IconSizes = { 16, 20, 24, 32, 40, 48, 64, 256 };

        /// <summary>
        /// The image as an icon with a frame for each common size, so that Windows picks a sharp
        /// one wherever it shows it. Null when no frame could be rendered.
        /// </summary>
        public Icon ConvertToIconWithMultipleSizes(ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride, FIma overlayImage, FEer overlayPosition, ElvoRio.BFPublicEnums.BFSvgColourModeEnum overlaySvgColourMode)
        {
            return ConvertToIcon(IconSizes, svgColourModeOverride, overlayImage, overlayPosition, overlaySvgColourMode);
        }

        /// <summary>
        /// The image as an icon for the program's notification-area (tray) icon: one frame of the
        /// small icon size the system uses there (16 at 100%, more at higher scales).
        /// </summary>
        public Icon ConvertToIconForSystemTrayIcon(zIfU.BFData application, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride, FIma overlayImage, FEer overlayPosition, ElvoRio.BFPublicEnums.BFSvgColourModeEnum overlaySvgColourMode)
        {
            int size = System.Math.Max(16, System.Windows.Forms.SystemInformation.SmallIconSize.Width);
            return ConvertToIcon(new[] { size }, svgColourModeOverride, overlayImage, overlayPosition, overlaySvgColourMode);
        }

        /// <summary>
        /// Renders a frame of each size and packs them into an icon (ICO) of 32-bit frames, each
        /// with its transparency in the alpha channel and an AND mask of the fully transparent
        /// pixels. Null (logged) when no frame could be rendered.
        /// </summary>
        private Icon ConvertToIcon(int[] sizes, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride, FIma overlayImage, FEer overlayPosition, ElvoRio.BFPublicEnums.BFSvgColourModeEnum overlaySvgColourMode)
        {
            try
            {
                var frames = new System.Collections.Generic.List<(int Size, byte[] Data)>();
                foreach (int size in sizes)
                {
                    using (mIj5.gIjh rendered = EImt(new Size(size, size), out _, true, ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, svgColourModeOverride, overlayImage, overlayPosition, overlaySvgColourMode))
                    {
                        if (rendered == null || rendered.wIjp())
                        {
                            continue;
                        }
                        using (var frame = new Bitmap(rendered.aIji(), size, size))
                        {
                            frames.Add((size, ToIconFrame(frame)));
                        }
                    }
                }
                if (frames.Count == 0)
                {
                    throw new System.Exception("No icon frame could be rendered: " + GnWe());
                }
                var stream = new MemoryStream();
                var writer = new BinaryWriter(stream);
                writer.Write((ushort)0);
                writer.Write((ushort)1);
                writer.Write((ushort)frames.Count);
                int offset = 6 + 16 * frames.Count;
                foreach (var (size, data) in frames)
                {
                    writer.Write((byte)(size >= 256 ? 0 : size));
                    writer.Write((byte)(size >= 256 ? 0 : size));
                    writer.Write((byte)0);
                    writer.Write((byte)0);
                    writer.Write((ushort)1);
                    writer.Write((ushort)32);
                    writer.Write(data.Length);
                    writer.Write(offset);
                    offset += data.Length;
                }
                foreach (var (_, data) in frames)
                {
                    writer.Write(data);
                }
                writer.Flush();
                stream.Position = 0;
                return new Icon(stream);
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return null;
            }
        }

        /// <summary>
        /// One ICO frame: a BITMAPINFOHEADER (height doubled for the mask), the BGRA pixels from
        /// the bottom row up, then the 1-bit AND mask (rows padded to 4 bytes), set where a pixel
        /// is fully transparent.
        /// </summary>
        private static byte[] ToIconFrame(Bitmap frame)
        {
            int width = frame.Width;
            int height = frame.Height;
            int maskStride = ((width + 31) / 32) * 4;
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(40);
                writer.Write(width);
                writer.Write(height * 2);
                writer.Write((ushort)1);
                writer.Write((ushort)32);
                writer.Write(0);
                writer.Write(width * height * 4 + maskStride * height);
                writer.Write(0);
                writer.Write(0);
                writer.Write(0);
                writer.Write(0);
                var mask = new byte[maskStride * height];
                for (int y = height - 1; y >= 0; y--)
                {
                    int maskRow = height - 1 - y;
                    for (int x = 0; x < width; x++)
                    {
                        Color pixel = frame.GetPixel(x, y);
                        writer.Write(pixel.B);
                        writer.Write(pixel.G);
                        writer.Write(pixel.R);
                        writer.Write(pixel.A);
                        if (pixel.A == 0)
                        {
                            mask[maskRow * maskStride + x / 8] |= (byte)(0x80 >> (x % 8));
                        }
                    }
                }
                writer.Write(mask);
                writer.Flush();
                return stream.ToArray();
            }
        }
    }
}
