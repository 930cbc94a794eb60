namespace hIql
{
    /// <summary>
    /// The page host's members the settings window calls: the title of the page it shows, going to
    /// a page, and letting go of it. The rest of the host (src/hIql/gIaz.cs) is out of the build,
    /// so no page is ever loaded here and the title stays empty.
    /// </summary>
    public partial class gIaz : System.IDisposable
    {
        private string documentTitle = "";
        private string documentUrl = "";

        public string GetDocumentTitle() => documentTitle;

        public System.Threading.Tasks.Task GoToURLAsync(string url)
        {
            documentUrl = url ?? "";
            documentTitle = "";
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void Dispose()
        {
            documentUrl = "";
            documentTitle = "";
        }
    }
}
