namespace TIIC
{
    public partial class xIID
    {
        /// <summary>The text is laid out on a single line (not wrapped).</summary>
        public bool aIIy() => AllowReplaceEmptyLineWithSpace();

        /// <summary>Sets what an '&amp;' in the text does.</summary>
        public void pII5(cEmJ prefix)
        {
            hotkeyPrefix = prefix;
        }
    }
}
