namespace iEEu
{
    /// <summary>A tab control whose tabs ThemedForm's right-to-left pass moves to the other side through qEE9.</summary>
    public partial class iEEW : aEIz.LEIb
    {
        /// <summary>Where the tabs sit.</summary>
        public TabAlignment qEE9
        {
            get => Alignment;
            set => Alignment = value;
        }
    }
}
