using ElvoRio;
using jI0Q;
using zIfU;

namespace kjno
{
    public partial class Vjn8<T>
    {
        /// <summary>
        /// Creates the selector as a child layered window of its host window, at the given bounds.
        /// </summary>
        public Vjn8(BFData parent, LayeredWindowBase host, BFRectangle bounds)
            : base(parent, nameof(Vjn8<T>), WindowStyleType.ChildControl, bounds, host)
        {
        }
    }
}
