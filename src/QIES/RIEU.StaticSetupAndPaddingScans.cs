/*
 * Sets up RIEU's static tables in the static constructor and measures how many whole edge columns
 * or rows of a bitmap are fully transparent, or all one colour. Each measure call takes one struct
 * that holds the input and another that holds a Padding result, both by ref. The call fills in
 * only its own side of that Padding, so a caller runs the side methods it needs on the same result
 * struct. Two helpers build string arrays from numbers, and each array ends in an empty string.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QIES
{
    public static partial class RIEU
    {
        // Assigned in the static constructor below.
        private static readonly FS5.cSh LInc;
        private static readonly UIiP.GIiG SInd;
        /// <summary>
        /// Starts empty, and uses the default string comparer, so lookups are ordinal and
        /// case-sensitive.
        /// </summary>
        private static readonly Dictionary<string, mIj5.gIjh> VInX;
        // Nothing in the class assigns it yet; IsUnassigned reports that.
        private static object? FnVZ;

        /// <summary>
        /// Auto layout lets the runtime order the fields, and these structs only pair input with
        /// output for the by-ref measure calls.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct AlphaScan
        {
            public Bitmap bmp;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct AlphaPadding
        {
            public Padding padding;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct ColourScan
        {
            public Bitmap image;
            public Color colour;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct ColourPadding
        {
            public Padding padding;
        }

        /// <summary>
        /// Yields 37 entries, one for each of 20, 25, …, 200 passed through e52, then an empty
        /// string, for 38 in all.
        /// </summary>
        [zcq.Gca]
        private static string[] GetRangeItems()
        {
            List<string> list = new List<string>();
            for (int value = 20; value <= 200; value += 5)
            {
                list.Add(o5T.t5X.e52(value, null));
            }
            list.Add("");
            return list.ToArray();
        }

        /// <summary>
        /// The list starts with centre, then fans out in steps of 4, one step above and then one
        /// below, for 31 steps.
        /// </summary>
        [zcq.Gca]
        private static string[] GetItemsAround(int centre)
        {
            List<string> list = new List<string>();
            list.Add(o5T.t5X.e52(centre, null));
            // For centre 24 the order is 24, 28, 20, 32, 16, 36, 40, and so on, because 12 and
            // lower are dropped and later steps add only the upper value, up to 148.
            for (int step = 1; step < 32; step++)
            {
                int value = centre + step * 4;
                // The lower limit of 16 applies only to stepped values, so a centre below 16 still
                // appears first.
                if (value >= 16)
                {
                    list.Add(o5T.t5X.e52(value, null));
                }
                value = centre - step * 4;
                if (value >= 16)
                {
                    list.Add(o5T.t5X.e52(value, null));
                }
            }
            list.Add("");
            return list.ToArray();
        }

        static RIEU()
        {
            // Runs before any field below is assigned.
            FnLg.znLS.zY7Q();
            // Each of the first three columns holds the same weights, so every output channel is
            // 0.299R + 0.587G + 0.114B, and pure red gives 0.299 in all three.
            MONOCHROME = new float[5][]
            {
                new float[5] { 0.299f, 0.299f, 0.299f, 0f, 0f },
                new float[5] { 0.587f, 0.587f, 0.587f, 0f, 0f },
                new float[5] { 0.114f, 0.114f, 0.114f, 0f, 0f },
                new float[5] { 0f, 0f, 0f, 1f, 0f },
                new float[5] { 0f, 0f, 0f, 0f, 1f }
            };
            // The weights differ per column, so white (1, 1, 1) gives R 1.351, G 1.203 and B
            // 0.937, which is a warm tint.
            SEPIA_TONE = new float[5][]
            {
                new float[5] { 0.393f, 0.349f, 0.272f, 0f, 0f },
                new float[5] { 0.769f, 0.686f, 0.534f, 0f, 0f },
                new float[5] { 0.189f, 0.168f, 0.131f, 0f, 0f },
                new float[5] { 0f, 0f, 0f, 1f, 0f },
                new float[5] { 0f, 0f, 0f, 0f, 1f }
            };
            // The negative diagonal, with the last row of ones as an offset, turns each colour
            // channel into 1 minus itself, so 0.2 becomes 0.8, while alpha passes through
            // unchanged.
            INVERT_COLOURS = new float[5][]
            {
                new float[5] { -1f, 0f, 0f, 0f, 0f },
                new float[5] { 0f, -1f, 0f, 0f, 0f },
                new float[5] { 0f, 0f, -1f, 0f, 0f },
                new float[5] { 0f, 0f, 0f, 1f, 0f },
                new float[5] { 1f, 1f, 1f, 0f, 1f }
            };
            iIEz = new byte[2] { (byte)66, (byte)77 };
            DInl = new byte[6] { (byte)71, (byte)73, (byte)70, (byte)56, (byte)55, (byte)97 };
            hInI = new byte[6] { (byte)71, (byte)73, (byte)70, (byte)56, (byte)57, (byte)97 };
            XInj = new byte[2] { (byte)255, (byte)216 };
            oInE = new byte[8] { (byte)137, (byte)80, (byte)78, (byte)71, (byte)13, (byte)10, (byte)26, (byte)10 };
            eInn = new byte[5] { (byte)82, (byte)73, (byte)70, (byte)70, (byte)68 };
            LInc = FS5.cSh.OSi(new decimal(500));
            SInd = new UIiP.GIiG(global::InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -874966345 ^ global::BnLs.inLf.pn4Q.lnWs), null, false, true);
            VInX = new Dictionary<string, mIj5.gIjh>();
        }

        /// <summary>
        /// Counts leading columns in which every pixel has alpha 0. For a 10×10 image whose first
        /// visible pixel is in column 3, Left becomes 3, and for a fully transparent image it
        /// becomes Width.
        /// </summary>
        private static void MeasureTransparentLeft(ref AlphaScan scan, ref AlphaPadding result)
        {
            int left = 0;
            for (int x = 0; x < scan.bmp.Width; x++)
            {
                for (int y = 0; y < scan.bmp.Height; y++)
                {
                    Color pixel = scan.bmp.GetPixel(x, y);
                    // Any alpha above 0 counts as visible, so a faint pixel ends the scan.
                    if (pixel.A > 0)
                    {
                        return;
                    }
                }
                // Left is written only after a whole column passes, so if column 0 already fails,
                // or the width is 0, Left keeps the value it had before the call.
                result.padding.Left = ++left;
            }
        }

        /// <summary>
        /// Mirrors the left scan from the last column inward, so a visible pixel in column Width-1
        /// leaves Right untouched.
        /// </summary>
        private static void MeasureTransparentRight(ref AlphaScan scan, ref AlphaPadding result)
        {
            int right = 0;
            for (int x = scan.bmp.Width - 1; x >= 0; x--)
            {
                for (int y = 0; y < scan.bmp.Height; y++)
                {
                    Color pixel = scan.bmp.GetPixel(x, y);
                    if (pixel.A > 0)
                    {
                        return;
                    }
                }
                result.padding.Right = ++right;
            }
        }

        /// <summary>
        /// Scans whole rows from row 0 downward, and each fully transparent row raises Top by one.
        /// </summary>
        private static void MeasureTransparentTop(ref AlphaScan scan, ref AlphaPadding result)
        {
            int top = 0;
            for (int y = 0; y < scan.bmp.Height; y++)
            {
                for (int x = 0; x < scan.bmp.Width; x++)
                {
                    Color pixel = scan.bmp.GetPixel(x, y);
                    if (pixel.A > 0)
                    {
                        return;
                    }
                }
                result.padding.Top = ++top;
            }
        }

        /// <summary>
        /// Scans rows upward from Height-1, and Bottom stays unchanged if the last row already has
        /// a visible pixel.
        /// </summary>
        private static void MeasureTransparentBottom(ref AlphaScan scan, ref AlphaPadding result)
        {
            int bottom = 0;
            for (int y = scan.bmp.Height - 1; y >= 0; y--)
            {
                for (int x = 0; x < scan.bmp.Width; x++)
                {
                    Color pixel = scan.bmp.GetPixel(x, y);
                    if (pixel.A > 0)
                    {
                        return;
                    }
                }
                result.padding.Bottom = ++bottom;
            }
        }

        /// <summary>
        /// This counts whole columns whose every pixel has the ARGB value of colour, so a named
        /// colour matches a GetPixel result of the same value. A uniform image gives Width.
        /// </summary>
        private static void MeasureColourLeft(ref ColourScan scan, ref ColourPadding result)
        {
            int left = 0;
            for (int x = 0; x < scan.image.Width; x++)
            {
                for (int y = 0; y < scan.image.Height; y++)
                {
                    if (scan.image.GetPixel(x, y).ToArgb() != scan.colour.ToArgb())
                    {
                        return;
                    }
                }
                result.padding.Left = ++left;
            }
        }

        /// <summary>
        /// Walks columns from Width-1 inward, with the same ARGB match and the same rule that Right
        /// is written only after a full match.
        /// </summary>
        private static void MeasureColourRight(ref ColourScan scan, ref ColourPadding result)
        {
            int right = 0;
            for (int x = scan.image.Width - 1; x >= 0; x--)
            {
                for (int y = 0; y < scan.image.Height; y++)
                {
                    if (scan.image.GetPixel(x, y).ToArgb() != scan.colour.ToArgb())
                    {
                        return;
                    }
                }
                result.padding.Right = ++right;
            }
        }

        /// <summary>
        /// Row-wise counterpart of the colour scans, which counts full rows from the top that match
        /// the colour.
        /// </summary>
        private static void MeasureColourTop(ref ColourScan scan, ref ColourPadding result)
        {
            int top = 0;
            for (int y = 0; y < scan.image.Height; y++)
            {
                for (int x = 0; x < scan.image.Width; x++)
                {
                    if (scan.image.GetPixel(x, y).ToArgb() != scan.colour.ToArgb())
                    {
                        return;
                    }
                }
                result.padding.Top = ++top;
            }
        }

        /// <summary>
        /// Counts matching rows from the bottom, and an image that is entirely the colour gives
        /// Height.
        /// </summary>
        private static void MeasureColourBottom(ref ColourScan scan, ref ColourPadding result)
        {
            int bottom = 0;
            for (int y = scan.image.Height - 1; y >= 0; y--)
            {
                for (int x = 0; x < scan.image.Width; x++)
                {
                    if (scan.image.GetPixel(x, y).ToArgb() != scan.colour.ToArgb())
                    {
                        return;
                    }
                }
                result.padding.Bottom = ++bottom;
            }
        }

        /// <summary>
        /// True until some code assigns FnVZ.
        /// </summary>
        internal static bool IsUnassigned()
        {
            return FnVZ == null;
        }
    }
}
