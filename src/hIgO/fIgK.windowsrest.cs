namespace hIgO
{
    public partial class fIgK
    {
        /// <summary>The monitor's scale (BIgo): 1 at 96 DPI, 1.5 at 150%.</summary>
        public decimal GetScaling() => BIgo();
    }
}

namespace hIgO
{
    public partial class fIgK
    {
        /// <summary>The monitor's bounds on the desktop (zIvn).</summary>
        public Rectangle Bounds => zIvn;
    }
}
