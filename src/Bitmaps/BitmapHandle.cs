/*
 * Wraps a GDI bitmap handle made from a System.Drawing Bitmap so that it can be released in a
 * using block. The constructors call GetHbitmap, with or without a background colour, and store
 * the result in Handle. Dispose passes Handle to DeleteObject and then zeroes it, so a second
 * Dispose does nothing. A null bitmap always throws, but a zero handle throws only when Required
 * is true.
 */
using ElvoRio;
using System;
using System.Drawing;

#pragma warning disable SYSLIB1054, CA1401, CA1069, CA2211, CA2101, CS9193, SYSLIB1092, SYSLIB1090

namespace Bitmaps
{
    public class BitmapHandle : IDisposable
    {
        /// <summary>
        /// Zero means no GDI object is owned, and Dispose checks for it before deleting.
        /// </summary>
        public IntPtr Handle;
        internal static BitmapHandle instance;

        /// <summary>
        /// Handle stays zero here, so Dispose does nothing unless a caller assigns Handle later.
        /// </summary>
        public BitmapHandle()
        { FnLg.znLS.zY7Q();
            Handle = IntPtr.Zero;
        }

        public BitmapHandle(string FName, bool Required, Bitmap newBitmap)
        {   FnLg.znLS.zY7Q();
            Handle = IntPtr.Zero;
            if (newBitmap == null) throw new Exception(InH5.AnHh.KnQX(-1862942099 ^ -1276670815 ^ BnLs.inLf.pn4Q.Pn46));
            Handle = newBitmap.GetHbitmap();
            if (Handle != IntPtr.Zero) return;
            // A zero handle only throws when Required is true; the message adds the file name and
            // the text from Melvorix.ExceptionHelper.AsA.
            if (Required && Handle == IntPtr.Zero) throw new Exception(InH5.AnHh.KnQX(1163787770 << 6 ^ 677663115 ^ BnLs.inLf.pn4Q.xn4y) + FName + InH5.AnHh.KnQX(-962612217 ^ -274360473 ^ BnLs.inLf.pn4Q.Tn48) + Melvorix.ExceptionHelper.AsA());
        }

        /// <summary>
        /// Background is the colour GetHbitmap places behind transparent pixels, because the GDI
        /// bitmap has no alpha blending.
        /// </summary>
        public BitmapHandle(string FName, bool Required, Bitmap newBitmap, Color Background)
        {    FnLg.znLS.zY7Q();
            Handle = IntPtr.Zero;
            if (newBitmap == null) throw new Exception(InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1801301101 ^ BnLs.inLf.pn4Q.fn4x));
            Handle = newBitmap.GetHbitmap(Background);
            if (Handle != IntPtr.Zero) return;
            if (Required && Handle == IntPtr.Zero) throw new Exception(InH5.AnHh.KnQX(-1857822558 ^ -31680887 ^ BnLs.inLf.pn4Q.sn4E) + FName + InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -2066071098 ^ BnLs.inLf.pn4Q.VnWS) + Melvorix.ExceptionHelper.AsA());
        }

        public void Dispose()
        {
            try
            {
                if (Handle == IntPtr.Zero) return;
                // The result of DeleteObject is discarded, and Handle is zeroed only when the call
                // returns without throwing.
                _ = BFNativeMethods.DeleteObject(Handle);
                Handle = IntPtr.Zero;
            }
            catch (Exception ex)
            {
                // A failed delete is passed with ex to dITI.wITl.VITc rather than rethrown, so
                // Dispose does not throw.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true,
                    InH5.AnHh.KnQX(679816319 << 6 ^ 1309892413 ^ BnLs.inLf.pn4Q.sn4E), InH5.AnHh.KnQX(-1141904921 ^ -756250267 ^ BnLs.inLf.pn4Q.lnWs), 47);
            }
        }

        /// <summary>
        /// Reports whether the static instance field is null.
        /// </summary>
        internal static bool HasNoInstance()
        {
            return instance is null;
        }

        internal static BitmapHandle GetInstance()
        {
            return instance;
        }
    }
}
