namespace oEhC
{
    /// <summary>The display type of an analog display (bits 3-4 of byte 24).</summary>
    public enum mEhD
    {
        Monochrome = 0,
        RGBColor = 1,
        NonRGBColor = 2,
        Undefined = 3
    }
}
