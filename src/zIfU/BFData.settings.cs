namespace zIfU
{
    public partial class BFData
    {
        /// <summary>
        /// True when an administrator locked the licence key setting (MIOs): the settings window
        /// then keeps the key as it stands and disables its licence controls.
        /// </summary>
        public bool TIB8()
        {
            return MIOs.jIZh();
        }
    }
}
