/*
 * Specializes the discrete-value selector for int items, adding nothing beyond the base
 * constructor.
 */
using ElvoRio;
using jI0Q;
using kjno;
using zIfU;

namespace FjcH
{
    public class jjcr : Vjn8<int>
    {
        public jjcr(BFData parent, LayeredWindowBase host, BFRectangle bounds) : base(parent, host, bounds)
        {
        }
    }
}
