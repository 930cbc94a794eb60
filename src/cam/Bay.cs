namespace cam
{
    /// <summary>The hidden window that ThemedForm.ShowDialog gives a dialog as its owner.</summary>
    public partial class Bay : vek.bem
    {
        public Bay(zIfU.BFData bfData, string name) : base(bfData, name)
        {
        }
    }
}
