using System.Drawing;
using ElvoRio;
using jI0Q;
using kjno;
using zIfU;

namespace qjcD
{
    /// <summary>
    /// Selector for System.Drawing.Size options.
    /// </summary>
    public class kjcu : Vjn8<Size>
    {
        public kjcu(GIf2 parent, LayeredWindowBase host, BFRectangle bounds) : base(parent, host, bounds)
        {
        }
    }
}
