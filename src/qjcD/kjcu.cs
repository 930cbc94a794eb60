/*
 * Specializes the discrete-value selector for System.Drawing.Size items, adding nothing beyond the
 * base constructor.
 */
using System.Drawing;
using ElvoRio;
using jI0Q;
using kjno;
using zIfU;

namespace qjcD
{
    public class kjcu : Vjn8<Size>
    {
        public kjcu(BFData parent, LayeredWindowBase host, BFRectangle bounds) : base(parent, host, bounds)
        {
        }
    }
}
