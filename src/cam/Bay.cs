namespace cam
{
    /// <summary>The hidden window that ThemedForm.ShowDialog gives a dialog as its owner.</summary>
    public partial class Bay : vek.bem
    {
        public Bay(zIfU.GIf2 bfData, string name) : base(bfData, name)
        {
        }
    }
}
