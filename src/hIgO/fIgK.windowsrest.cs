namespace hIgO
{
    public partial class fIgK
    {
        /// <summary>The monitor's scale (BIgo): 1 at 96 DPI, 1.5 at 150%.</summary>
        public decimal GetScaling() => BIgo();
    }
}
