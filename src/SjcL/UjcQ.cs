/*
 * Specializes the discrete-value selector for uint items, adding nothing beyond the base
 * constructor.
 */
using ElvoRio;
using jI0Q;
using kjno;
using zIfU;

namespace SjcL
{
    public class UjcQ : Vjn8<uint>
    {
        public UjcQ(BFData parent, LayeredWindowBase host, BFRectangle bounds) : base(parent, host, bounds)
        {
        }
    }
}
