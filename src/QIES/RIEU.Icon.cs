using System;
using System.Drawing;
using System.Drawing.Imaging;
using ElvoRio;
using BFClientTools.BFPublicEnums;

namespace QIES
{
    // The icon and HBITMAP conversions of RIEU.WindowIconSearch.cs, apart from its window and file icon lookups
    // so that they can be built on their own.
    public static partial class RIEU
    {
        /// <summary>
        /// Never returns an invalid image. When conversion fails, a blank 32-bit ARGB bitmap is
        /// returned instead: targetSize square, or 1x1 when targetSize is zero or negative.
        /// </summary>
        [zcq.Gca]
        public static mIj5.gIjh GetBitmapFromIcon(Icon? iconSourceRAW, int targetSize, string reason)
        {
            try
            {
                // Any failure comes back as an invalid result here, not as an exception, because
                // the nullable version catches its own errors.
                mIj5.gIjh bitmap = GetBitmapFromIconNullable(iconSourceRAW, targetSize, reason);
                if (bitmap.SIjV())
                {
                    return bitmap;
                }
                return targetSize > 0 ?
                    new mIj5.gIjh(targetSize, targetSize, PixelFormat.Format32bppArgb) :
                    new mIj5.gIjh(1, 1, PixelFormat.Format32bppArgb);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(~1698837438 ^ -157927560 ^ BnLs.inLf.pn4Q.Pn4q) + reason, ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important, true, true,
                    InH5.AnHh.KnQX(-1064210425 ^ -157741471 ^ BnLs.inLf.pn4Q.znWL),
                    InH5.AnHh.KnQX(-1436410827 ^ -124130184 ^ BnLs.inLf.pn4Q.Wn4R), 628);
                return (targetSize > 0) ?
                    new mIj5.gIjh(targetSize, targetSize, PixelFormat.Format32bppArgb) :
                    new mIj5.gIjh(1, 1, PixelFormat.Format32bppArgb);
            }
        }

        /// <summary>
        /// Returns an invalid (empty) result on any failure and never throws to the caller. The
        /// checks below throw only into this method's own catch, which logs them together with the
        /// reason.
        /// </summary>
        [zcq.Gca]
        public static mIj5.gIjh GetBitmapFromIconNullable(Icon? iconSourceRAW, int targetSize, string reason)
        {
            try
            {
                if (iconSourceRAW == null)
                {
                    throw new Exception(InH5.AnHh.KnQX(-230138159 ^ -1598794374 ^ BnLs.inLf.pn4Q.Wn4R));
                }
                // A disposed icon is rejected before its Width or Height is read.
                if (Q5d.h56.IsDisposedBF(iconSourceRAW))
                {
                    throw new Exception(InH5.AnHh.KnQX(746894496 ^ 93475631 ^ BnLs.inLf.pn4Q.jn4w));
                }
                if (iconSourceRAW.Width <= 0 || iconSourceRAW.Height <= 0)
                {
                    throw new Exception(InH5.AnHh.KnQX(-1857822558 ^ -1606074099 ^ BnLs.inLf.pn4Q.TnW9));
                }
                // Size zero or negative is rejected, since the icon and bitmap below must be at
                // least 1x1.
                if (targetSize <= 0)
                {
                    throw new Exception(InH5.AnHh.KnQX(-476038363 ^ -2134624219 ^ BnLs.inLf.pn4Q.LnLm) + o5T.t5X.e52(targetSize, null));
                }

                // This Icon constructor picks the closest image the icon contains. It may not be
                // exactly targetSize, which is why the size check below is needed.
                using (Icon icon = new Icon(iconSourceRAW, targetSize, targetSize))
                {
                    // An exact size match is copied straight to a 32-bit ARGB bitmap with no
                    // scaling.
                    if (icon.Width == targetSize && icon.Height == targetSize)
                    {
                        using (Bitmap iconBitmap = icon.ToBitmap())
                        {
                            return new mIj5.gIjh(GetBitmapFromBitmapARGB32Nullable(false, iconBitmap), true);
                        }
                    }

                    // Otherwise the icon is drawn into a transparent square canvas of targetSize.
                    mIj5.gIjh bitmap = new mIj5.gIjh(targetSize, targetSize, PixelFormat.Format32bppArgb);
                    using (Rendering.xIIa graphics = Rendering.xIIa.FromBitmap(bitmap.LIjm, default(Color?)))
                    {
                        // The fitted size is centred. For example, 40x40 fitted into 48x48 is
                        // drawn at offset (4, 4), and odd leftovers round down toward the
                        // top-left.
                        Size fitIntoTargetSize = MUK.DUB.GUi(icon.Size, bitmap.Size, bitmap.Size, 0, false);
                        dIED(false, graphics.fnu9(), icon,
                            new Rectangle((bitmap.Width - fitIntoTargetSize.Width) / 2, (bitmap.Height - fitIntoTargetSize.Height) / 2,
                                fitIntoTargetSize.Width, fitIntoTargetSize.Height));
                    }
                    return bitmap;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(590266369 ^ 2093350156 ^ BnLs.inLf.pn4Q.FnLq) + reason, ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important, true, true,
                    InH5.AnHh.KnQX(-476038363 ^ -1757477131 ^ BnLs.inLf.pn4Q.tnLM),
                    InH5.AnHh.KnQX(-1141904921 ^ -1568018424 ^ BnLs.inLf.pn4Q.cnWU), 673);
                return new mIj5.gIjh();
            }
        }

        /// <summary>
        /// A zero handle throws here instead of being passed to GDI+.
        /// </summary>
        [zcq.Gca]
        public static Bitmap BitmapFromHbitmap(nint hBitmapOrHIconWithSysConversion)
        {
            if (hBitmapOrHIconWithSysConversion == IntPtr.Zero)
            {
                throw new Exception(InH5.AnHh.KnQX(1747777553 ^ 1458949184 ^ BnLs.inLf.pn4Q.Sn4H));
            }
            // Image.FromHbitmap makes its own bitmap, so the caller still owns the handle it
            // passed in and must release it.
            return Image.FromHbitmap(hBitmapOrHIconWithSysConversion);
        }

        [zcq.Gca]
        public static Bitmap BitmapFromHbitmapARGB32(nint hBitmapOrHIconWithSysConversion)
        {
            // The bitmap from the handle is passed straight on for ARGB32 conversion, and that
            // call may throw.
            return GetBitmapFromBitmapARGB32THROWS(false, BitmapFromHbitmap(hBitmapOrHIconWithSysConversion),
                BFImageColourModeEnum.Normal);
        }
    }
}
