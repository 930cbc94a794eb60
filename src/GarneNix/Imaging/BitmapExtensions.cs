/*
 * Reports a bitmap as disposed when its PixelFormat reads as Undefined, or when reading it throws;
 * in the second case the exception is logged first.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using zcq;

using Zkw = ElvoRio.BFPublicEnums;

namespace GarneNix.Imaging
{
    public static class BitmapExtensions
    {
        [Gca]
        public static bool IsDisposedBF(this Bitmap bmp)
        {
            try
            {
                return bmp.PixelFormat == PixelFormat.Undefined;
            }
            catch(Exception ex) { dITI.wITl.VITc("", ex, Zkw.BFLogModeEnum.InfoUnlessExceptionThenFail, Zkw.BFLogLevelEnum.L1_Important, true, true); return true; }
        }
    }
}
