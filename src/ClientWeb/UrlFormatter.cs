namespace ClientWeb
{
    /// <summary>
    /// Makes a URL fit for the log: the query (which carries keys and device ids) is left out, only
    /// its parameter names are kept.
    /// </summary>
    public static partial class UrlFormatter
    {
        public static string ForLog(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return "";
            }
            int queryStart = url.IndexOf('?');
            if (queryStart < 0)
            {
                return url;
            }
            IEnumerable<string> names = url.Substring(queryStart + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(part => part.Split('=')[0]);
            return url.Substring(0, queryStart + 1) + string.Join("&", names.Select(name => name + "=..."));
        }
    }
}
