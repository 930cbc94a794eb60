/*
 * Turns a System.Drawing Font into a GDI font handle with ToHfont, and deletes that handle with
 * DeleteObject on Dispose. Both a null font and a zero handle throw, so an instance that was built
 * successfully holds a nonzero handle until it is disposed.
 */
using ElvoRio;
using System;
using System.Drawing;

#pragma warning disable SYSLIB1054, CA1401, CA1069, CA2211, CA2101, CS9193, SYSLIB1092, SYSLIB1090

namespace Fonts
{
    public class FontHandle : IDisposable
    {
        /// <summary>
        /// The handle is separate from the Font, and disposing the Font does not free it. This is
        /// why Dispose calls DeleteObject on it.
        /// </summary>
        public IntPtr Handle;
        internal static FontHandle instance;

        public FontHandle(Font WindowsFont)
        { FnLg.znLS.zY7Q();
            Handle = IntPtr.Zero;
            if (WindowsFont == null) throw new Exception(InH5.AnHh.KnQX(-335452966 ^ -177833529 ^ BnLs.inLf.pn4Q.cnWU));
            Handle = WindowsFont.ToHfont();
            if (Handle == IntPtr.Zero) throw new Exception(InH5.AnHh.KnQX(1129887134 ^ 1582578855 ^ BnLs.inLf.pn4Q.HnLV));
        }

        public void Dispose()
        {
            try
            {
                if (Handle == IntPtr.Zero) return;
                // The result of DeleteObject is ignored. Handle is zeroed afterwards, so a second
                // Dispose returns early.
                _ = BFNativeMethods.DeleteObject(Handle);
                Handle = IntPtr.Zero;
            }
            catch (Exception ex)
            {
                // A failed delete is passed to dITI.wITl.VITc instead of being thrown out of
                // Dispose.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true,
                    InH5.AnHh.KnQX(282449369 ^ 1581962867 ^ BnLs.inLf.pn4Q.Qn4F), InH5.AnHh.KnQX(1447085603 ^ 1527618615 ^ BnLs.inLf.pn4Q.Nn4J), 34);
            }
        }

        internal static bool HasNoInstance()
        {
            return instance is null;
        }

        internal static FontHandle GetInstance()
        {
            return instance;
        }
    }
}
