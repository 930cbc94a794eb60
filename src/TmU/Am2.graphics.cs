namespace TmU
{
    public partial class Am2 : System.IDisposable
    {
        /// <summary>
        /// A font here is only its family name, size and style (RichTextKit builds the typeface
        /// when it lays out text), so there is nothing of its own to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
