namespace OInB
{
    /// <summary>
    /// A control whose last text measure, for its font size, found the text cut off.
    /// </summary>
    public partial interface DIns
    {
        bool LastMeasuredForFontSizing_IsTextTruncated { get; set; }
    }
}
