namespace GarneNix
{
    /// <summary>
    /// What a universal-app window class check asks of the window's maximize box: Any skips the style
    /// test (the default, which the callers that pass none or default mean), the others require it
    /// present or absent.
    /// </summary>
    public enum oEi8
    {
        Any = 0,
        WithMaximizeBox = 1,
        WithoutMaximizeBox = 2,
    }
}
