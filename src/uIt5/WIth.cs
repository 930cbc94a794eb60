namespace uIt5
{
    /// <summary>
    /// The link and web helpers under the name most files call them by; the body is
    /// BFWinFormsTools.BFWithoutNativeWindowsTools.
    /// </summary>
    public abstract partial class WIth : BFWinFormsTools.BFWithoutNativeWindowsTools
    {
    }
}
