/*
 * Specializes the discrete-value selector for decimal items, adding nothing beyond the base
 * constructor.
 */
using ElvoRio;
using jI0Q;
using kjno;
using zIfU;

namespace FjcW
{
    public class Cjc4 : Vjn8<decimal>
    {
        public Cjc4(BFData parent, LayeredWindowBase host, BFRectangle bounds) : base(parent, host, bounds)
        {
        }
    }
}
