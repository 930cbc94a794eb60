using System.Drawing;

namespace Sjnp
{
    /// <summary>
    /// Something that carries an image drawn at the size asked for, or at the size that fits a
    /// control.
    /// </summary>
    public partial interface zjnw
    {
        bool HasImage { get; }

        mIj5.gIjh ImagesGetImageForScaling(int targetSize, out Size size);

        mIj5.gIjh ImagesGetImageForScaling(System.Windows.Forms.Control control, out Size size);
    }
}
