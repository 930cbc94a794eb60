/*
 * Holds a standard display timing of width, aspect ratio and refresh rate, and works out the
 * height from the width and ratio on each read; ToString prints width x height @ rate.
 */
using cEh6;
using QIP;

namespace OEhX
{
    /// <summary>A standard timing: a width, an aspect ratio (which gives the height) and a refresh rate.</summary>
    public class LEhd : fEhY
    {
        public LEhd(uint width, xIG aspectRatio, uint refreshRate)
        {
            Width = width;
            AspectRatio = aspectRatio;
            RefreshRate = refreshRate;
        }

        public xIG AspectRatio { get; }

        public uint Width { get; }

        public uint Height
        {
            get
            {
                switch (AspectRatio)
                {
                    case xIG.Ratio16x10: return Width * 10 / 16;
                    case xIG.Ratio4x3: return Width * 3 / 4;
                    case xIG.Ratio5x4: return Width * 4 / 5;
                    // Integer division truncates, so width 1366 gives 1366*9/16 = 768.
                    case xIG.Ratio16x9: return Width * 9 / 16;
                    // Any other ratio gives a height equal to the width.
                    default: return Width;
                }
            }
        }

        public double RefreshRate { get; }

        public override string ToString() => $"{Width}x{Height}@{RefreshRate}";
    }
}
