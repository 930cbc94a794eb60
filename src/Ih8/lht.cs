using System.Drawing;

namespace Ih8
{
    public static class lht
    {
        /// <summary>
        /// True when the font was disposed (or is null): its GDI+ handle is gone, so measuring its
        /// height fails. zms's font cache rebuilds such an entry instead of handing it out.
        /// </summary>
        public static bool IsDisposedBF(this Font font)
        {
            if (font == null)
                return true;
            try
            {
                font.GetHeight();
                return false;
            }
            catch (System.Exception)
            {
                return true;
            }
        }
    }
}
