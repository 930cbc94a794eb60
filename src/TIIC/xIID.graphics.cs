namespace TIIC
{
    public partial class xIID
    {
        /// <summary>The text is laid out on a single line (not wrapped).</summary>
        public bool aIIy() => AllowReplaceEmptyLineWithSpace();
    }
}
