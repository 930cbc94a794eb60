using System.Drawing;
using static DirectNCore.L;

namespace QIES
{
    // IsAllWhite, moved here from RIEU.IconConversionAndThumbnails.cs (out of the build) for RIEU.UniversalAppIcons, which calls it.
    public static partial class RIEU
    {
        /// <summary>
        /// Fully transparent pixels are ignored. Every other pixel must be grey with each channel
        /// at least 252, so (253,253,253) passes and (255,255,250) fails. An empty or fully
        /// transparent bitmap counts as white.
        /// </summary>
        [LogExcMethod]
        static bool IsAllWhite(Bitmap bmp)
        {
            try
            {
                Color getPixel;
                for (int j = 0; j < bmp.Height; j++)
                {
                    for (int i = 0; i < bmp.Width; i++)
                    {
                        getPixel = bmp.GetPixel(i, j);
                        if (getPixel.A == 0)
                        {
                            continue;
                        }
                        else if (getPixel.R != getPixel.G)
                        {
                            return false;
                        }
                        else if (getPixel.R != getPixel.B)
                        {
                            return false;
                        }
                        else if (getPixel.R < 252)
                        {
                            return false;
                        }
                        else if (getPixel.G < 252)
                        {
                            return false;
                        }
                        else if (getPixel.B < 252)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Log("", e);
                return false;
            }
        }
    }
}
