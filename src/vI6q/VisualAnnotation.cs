namespace vI6q
{
    /// <summary>
    /// A note drawn over a language's entry in the settings. A language file holds at most one and
    /// disposes it with the file; it owns nothing that needs releasing.
    /// </summary>
    public partial class VisualAnnotation : System.IDisposable
    {
        public void Dispose()
        {
        }
    }
}
