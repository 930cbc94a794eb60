/*
 * Tests the Rendering.xIIa surface on in-memory 32-bit ARGB bitmaps, together with RIEU's
 * resizing, the program icon built from tImq.FIma, and a byte-size formatter. Each drawing test
 * creates a bitmap and wraps it with xIIa.FromBitmap, which can first clear it to a background
 * colour. It draws inside a using block and reads pixels back only after the surface has been
 * disposed. One test pins down ownership: a surface wrapped around a borrowed Graphics leaves that
 * Graphics usable after Dispose, while a surface made from a bitmap ends its own Graphics.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using QIES;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Graphics
{
    /// <summary>
    /// The drawing surface (GIle.oIlp, made by Rendering.xIIa) and the image draws it hands on, as the
    /// controls use them.
    /// </summary>
    public class DrawingTests
    {
        /// <summary>
        /// Opaque colours without names; every pixel check compares them through ToArgb.
        /// </summary>
        private static readonly Color Red = Color.FromArgb(255, 255, 0, 0);
        private static readonly Color Blue = Color.FromArgb(255, 0, 0, 255);

        /// <summary>
        /// Every bitmap here is 32-bit ARGB so that coverage can be read from alpha; a new bitmap
        /// starts with every pixel at zero, which is transparent, and the DrawString tests depend
        /// on that.
        /// </summary>
        private static Bitmap NewBitmap(int width, int height) => new Bitmap(width, height, PixelFormat.Format32bppArgb);

        [Fact]
        public void BorderInside_DrawsOnlyTheAskedSides_InsideTheOffsetRectangle()
        {
            using (Bitmap bitmap = NewBitmap(20, 20))
            {
                using (Rendering.xIIa g = Rendering.xIIa.FromBitmap(bitmap, Color.White))
                {
                    // Only Top and Left are passed as side flags; the checks below find the top
                    // edge on row 1 and the left edge on column 2, while the outer corner keeps
                    // the white background.
                    g.DrawBorderInside(new Rectangle(0, 0, 20, 20), 2, Red, Blue, 1, System.Drawing.Drawing2D.DashStyle.Solid, true, XIlm.RIly.IEmK.Top | XIlm.RIly.IEmK.Left);
                }
                // The outer corner stays white, so the border lies inside the rectangle and not on
                // its edge.
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
                Assert.Equal(Red.ToArgb(), bitmap.GetPixel(10, 1).ToArgb());
                Assert.Equal(Red.ToArgb(), bitmap.GetPixel(2, 10).ToArgb());
                // No bottom or right side; the inside (within the border's width) is filled.
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(10, 17).ToArgb());
                // Column 17 on the right is still background because no Right side was asked for.
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(17, 10).ToArgb());
                // The centre is blue: the second colour fills the inside.
                Assert.Equal(Blue.ToArgb(), bitmap.GetPixel(10, 10).ToArgb());
            }
        }

        [Fact]
        public void CheckBox_FrameInForeground_InsideInBackground_XOnlyWhenChecked()
        {
            // The same drawing runs unchecked and then checked; the frame and fill checks must
            // pass both times, and only the centre may differ.
            foreach (bool isChecked in new[] { false, true })
            {
                using (Bitmap bitmap = NewBitmap(20, 20))
                {
                    using (Rendering.xIIa g = Rendering.xIIa.FromBitmap(bitmap, Color.White))
                    {
                        // DrawCheckBox needs the object returned by GetFontScaleMonitor on a new
                        // iUl.C2z, and the test requires the call to return true.
                        Assert.True(g.DrawCheckBox(new iUl.C2z("test").GetFontScaleMonitor(null, null, "test"), new Rectangle(0, 0, 20, 20), isChecked, Red, Blue, 2m, true));
                    }
                    // The middle of row 0 belongs to the frame, which is drawn in the first
                    // colour, red.
                    Assert.Equal(Red.ToArgb(), bitmap.GetPixel(10, 0).ToArgb());
                    // Pixel (4,10) lies inside the frame but away from the mark, so it shows the
                    // second colour, blue, even when the box is checked.
                    Assert.Equal(Blue.ToArgb(), bitmap.GetPixel(4, 10).ToArgb());
                    Color centre = bitmap.GetPixel(10, 10);
                    // A reddish centre pixel must appear when checked and must be absent when
                    // unchecked, so the mark passes through the centre.
                    Assert.Equal(isChecked, centre.R > 128 && centre.B < 128);
                }
            }
        }

        [Fact]
        public void BestImageForSize_ExactWidthFirst_ThenClosest_EarlierOnATie()
        {
            // The surface only hosts the call; nothing is drawn on its 1x1 bitmap.
            using (Rendering.xIIa g = Rendering.xIIa.FromBitmap(NewBitmap(1, 1)))
            using (Bitmap b16 = NewBitmap(16, 16))
            using (Bitmap b24 = NewBitmap(24, 24))
            using (Bitmap b32 = NewBitmap(32, 32))
            using (Bitmap b24b = NewBitmap(24, 24))
            {
                // An exact width match is chosen and null entries are skipped; b24b comes before
                // b24, and Assert.Same checks that the very same object is returned.
                Assert.Same(b24b, g.GetBestImageFromListForSize(24, new[] { null, b24b, b24 }));
                // No image is 30 wide; 32 is 2 away and 24 is 6 away, so b32 is chosen even though
                // it sits between the other two.
                Assert.Same(b32, g.GetBestImageFromListForSize(30, new[] { b16, b32, b24 }));
                // 20 is 4 away from both 16 and 24; the tie goes to the earlier entry, b16.
                Assert.Same(b16, g.GetBestImageFromListForSize(20, new[] { b16, b24 }));
                // A list of only nulls and an empty list both give null.
                Assert.Null(g.GetBestImageFromListForSize(20, new Bitmap[] { null, null }));
                Assert.Null(g.GetBestImageFromListForSize(20, new Bitmap[0]));
            }
        }

        [Fact]
        public void MeasureString_InflatesByTwoPercentRoundedUp_BlankIsEmpty_NullFontThrows()
        {
            // A format built from Near, Near and SingleLine, the same one the other text tests
            // use.
            var format = new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Near, TIIC.xIID.wEm7.SingleLine);
            using (var font = new Font(FontFamily.GenericSansSerif, 12f, GraphicsUnit.Pixel))
            using (Rendering.xIIa g = Rendering.xIIa.FromBitmap(NewBitmap(200, 50)))
            {
                // The two calls differ only in the last flag, which turns the 2% inflation off and
                // on.
                Size plain = g.MeasureString("Hash files", font, format, XIlm.RIly.NEmB.Default, false);
                Size inflated = g.MeasureString("Hash files", font, format, XIlm.RIly.NEmB.Default, true);
                Assert.True(plain.Width > 0 && plain.Height > 0);
                // The inflated size is the plain size times 1.02, rounded up: a width of 70 gives
                // 71.4, so the result is 72.
                Assert.Equal((int)Math.Ceiling(plain.Width * 1.02m), inflated.Width);
                Assert.Equal((int)Math.Ceiling(plain.Height * 1.02m), inflated.Height);
                // This uses the shorter overload; text made only of spaces measures as Size.Empty.
                Assert.Equal(Size.Empty, g.MeasureString("  ", font, format));
                // A null font fails; ThrowsAny accepts any exception type because the test does
                // not fix one.
                Assert.ThrowsAny<Exception>(() => g.MeasureString("x", null, format));
            }
        }

        [Fact]
        public void DrawString_OnABitmapWithoutBackground_LeavesTheRestTransparent()
        {
            var format = new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Near, TIIC.xIID.wEm7.SingleLine);
            using (var font = new Font(FontFamily.GenericSansSerif, 16f, GraphicsUnit.Pixel))
            using (Bitmap bitmap = NewBitmap(120, 30))
            {
                using (Rendering.xIIa g = Rendering.xIIa.FromBitmap(bitmap))
                {
                    // No background is drawn, so any pixel with alpha above zero was touched by
                    // the glyphs.
                    g.DrawString("WWW", font, Color.Black, null, new Rectangle(0, 0, 120, 30), format);
                }
                int drawn = 0;
                for (int y = 0; y < bitmap.Height; y++)
                {
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        if (bitmap.GetPixel(x, y).A > 0)
                        {
                            drawn++;
                        }
                    }
                }
                // At least one pixel and at most half of the 3600 must be inked, which rules out a
                // filled rectangle.
                Assert.InRange(drawn, 1, bitmap.Width * bitmap.Height / 2);
                // The far corner lies beyond the text and stays fully transparent.
                Assert.Equal(0, bitmap.GetPixel(119, 29).A);
            }
        }

        [Fact]
        public void ResizedImage_FitBestNoClip_LetterboxesOnTheBackground()
        {
            using (Bitmap source = NewBitmap(100, 50))
            using (Bitmap target = NewBitmap(40, 40))
            {
                using (System.Drawing.Graphics s = System.Drawing.Graphics.FromImage(source))
                {
                    s.Clear(Red);
                }
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(target))
                {
                    // Draws the 100x50 red image into 40x40 with Blue as the background in
                    // FitBestMaintainNoClip mode, and the call must report success.
                    Assert.True(RIEU.DrawResizedImage(false, g, source, Blue, BFImageColourModeEnum.Normal, new Size(40, 40), BFImageResizeModeEnum.FitBestMaintainNoClip, false, false));
                }
                // 100x50 fits 40 wide and 20 high, centred: blue bands above and below.
                Assert.Equal(Blue.ToArgb(), target.GetPixel(20, 3).ToArgb());
                // The scale is 40 / 100 = 0.4, which gives a 40x20 image on rows 10 to 29; row 20
                // is red, while rows 3 and 36 fall in the blue bands.
                Assert.Equal(Red.ToArgb(), target.GetPixel(20, 20).ToArgb());
                Assert.Equal(Blue.ToArgb(), target.GetPixel(20, 36).ToArgb());
            }
        }

        [Fact]
        public void ResizeImage_Greyscale_GivesATargetSizedGreyCopy()
        {
            using (Bitmap source = NewBitmap(10, 10))
            {
                using (System.Drawing.Graphics s = System.Drawing.Graphics.FromImage(source))
                {
                    s.Clear(Red);
                }
                // ResizeImageTHROWS returns a new bitmap that the caller disposes; here a 10x10
                // image is stretched to 20x20 in greyscale.
                using (Bitmap resized = RIEU.ResizeImageTHROWS(false, "", source, Color.Transparent, BFImageColourModeEnum.Greyscale, new Size(20, 20), BFImageResizeModeEnum.Stretch, false, true))
                {
                    Assert.Equal(new Size(20, 20), resized.Size);
                    Color pixel = resized.GetPixel(10, 10);
                    // Grey means R, G and B are equal; the test does not check the exact level.
                    Assert.Equal(pixel.R, pixel.G);
                    Assert.Equal(pixel.G, pixel.B);
                }
            }
        }

        [Fact]
        public void ProgramIcon_HasAFrameForEachSize_BlankForHiddenArt()
        {
            // QEq3 returns the program logo as a tImq.FIma.
            tImq.FIma logo = EIkN.lIkR.vEq5.QEq3();
            // Builds one icon with several frames; new Icon(icon, size, size) then picks the frame
            // closest to each size.
            using (Icon icon = logo.ConvertToIconWithMultipleSizes(BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, BFSvgColourModeEnum.NULL))
            {
                Assert.NotNull(icon);
                foreach (int size in new[] { 16, 32, 48 })
                {
                    using (var frame = new Icon(icon, size, size))
                    using (Bitmap bitmap = frame.ToBitmap())
                    {
                        Assert.Equal(size, frame.Width);
                        // At every size the centre pixel is transparent, because the logo draws as
                        // a blank.
                        Assert.Equal(0, bitmap.GetPixel(size / 2, size / 2).A);
                    }
                }
            }
        }
        [Fact]
        public void Target_DisposeLeavesABorrowedGraphics_AndEndsItsOwn()
        {
            using (Bitmap bitmap = NewBitmap(4, 4))
            using (System.Drawing.Graphics borrowed = System.Drawing.Graphics.FromImage(bitmap))
            {
                // nIIV wraps an existing Graphics, and fnu9 hands back that same object.
                Rendering.xIIa onBorrowed = Rendering.xIIa.nIIV(borrowed);
                Assert.Same(borrowed, onBorrowed.fnu9());
                onBorrowed.Dispose();
                // Clear succeeds after Dispose, which shows the borrowed Graphics was left open.
                borrowed.Clear(Red);

                // FromBitmap creates its own Graphics and clears the bitmap to blue.
                Rendering.xIIa own = Rendering.xIIa.FromBitmap(bitmap, Blue);
                System.Drawing.Graphics ownGraphics = own.fnu9();
                own.Dispose();
                // After Dispose the surface's own Graphics has been ended, so using it throws, and
                // asking the disposed surface for it throws too.
                Assert.ThrowsAny<Exception>(() => ownGraphics.Clear(Red));
                Assert.ThrowsAny<Exception>(() => own.fnu9());
                // The bitmap still holds the blue clear made before Dispose; the later Clear(Red)
                // calls never reached it.
                Assert.Equal(Blue.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
            }
        }

        [Fact]
        public void DrawString_WithCharactersOutsideTheBasicPlane_GoesThroughTheTransparentWorker()
        {
            var format = new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Near, TIIC.xIID.wEm7.SingleLine);
            using (var font = new Font(FontFamily.GenericSansSerif, 16f, GraphicsUnit.Pixel))
            {
                // One inked-pixel count per pass, so the cached second render can be compared with
                // the first.
                int[] drawnCounts = new int[2];
                for (int pass = 0; pass < 2; pass++)
                {
                    using (Bitmap bitmap = NewBitmap(120, 30))
                    {
                        using (Rendering.xIIa g = Rendering.xIIa.FromBitmap(bitmap))
                        {
                            // The second pass is served from the per-thread cache of rendered text.
                            g.DrawString("WW \U0001F600", font, Color.Black, null, new Rectangle(0, 0, 120, 30), format);
                            // The worker copies its bitmap unscaled and leaves that mode behind.
                            Assert.Equal(System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor, g.fnu9().InterpolationMode);
                        }
                        for (int y = 0; y < bitmap.Height; y++)
                        {
                            for (int x = 0; x < bitmap.Width; x++)
                            {
                                Color pixel = bitmap.GetPixel(x, y);
                                // Only inked pixels are checked, so a key colour left opaque would
                                // show up here.
                                if (pixel.A > 0)
                                {
                                    drawnCounts[pass]++;
                                    // The key colour (white, the opposite of black) was made transparent.
                                    Assert.False(pixel.A == 255 && pixel.R == 255 && pixel.G == 255 && pixel.B == 255);
                                }
                            }
                        }
                        // The far corner stays transparent after the copy from the worker's
                        // bitmap.
                        Assert.Equal(0, bitmap.GetPixel(119, 29).A);
                    }
                }
                Assert.True(drawnCounts[0] > 0);
                // Both passes must ink the same number of pixels, so text served from the cache
                // must match the first render.
                Assert.Equal(drawnCounts[0], drawnCounts[1]);
            }
        }

        /// <summary>
        /// 1536.7 is truncated to 1536, which is exactly 1.5 × 1024, so KiB gives "1.5".
        /// </summary>
        [Fact]
        public void SizeText_CountsWholeBytesInBinaryUnits()
        {
            // A fraction of a byte is dropped before the size is put in its unit.
            Assert.Equal("1.5", Wma.tme.ukO(1536.7m, LXn.xXE.hEil.KiB, null));
            // The overload without a unit must match ByteSize's binary text for 1535, not for
            // 1536, because 1535.9 loses its fraction.
            Assert.Equal(GarneNix.ByteSize.FromBytes(1535).ToReadableString(GarneNix.UnitBase.Binary, null), Wma.tme.ukO(1535.9m));
        }
    }
}
