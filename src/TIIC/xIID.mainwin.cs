namespace TIIC
{
    public partial class xIID
    {
        /// <summary>Sets what an '&amp;' in the text does (the button shows the mnemonic underline with Show).</summary>
        public void pII5(cEmJ hotkeyPrefix)
        {
            this.hotkeyPrefix = hotkeyPrefix;
        }
    }
}
