using System.Drawing;

namespace Sjnp
{
    /// <summary>
    /// Something that carries an image drawn at the size asked for.
    /// </summary>
    public partial interface zjnw
    {
        bool HasImage { get; }

        mIj5.gIjh ImagesGetImageForScaling(int targetSize, out Size size);
    }
}
