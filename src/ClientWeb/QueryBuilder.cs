using System.Collections.Specialized;

namespace ClientWeb
{
    /// <summary>Builds the query part of a URL ("a=1&amp;b=2") from name/value pairs, each escaped.</summary>
    public static partial class QueryBuilder
    {
        public static string Build(NameValueCollection parameters)
        {
            StringBuilder query = new StringBuilder();
            foreach (string name in parameters.AllKeys)
            {
                foreach (string value in parameters.GetValues(name) ?? new string[0])
                {
                    if (query.Length > 0)
                    {
                        query.Append('&');
                    }
                    query.Append(Uri.EscapeDataString(name ?? "")).Append('=').Append(Uri.EscapeDataString(value ?? ""));
                }
            }
            return query.ToString();
        }
    }
}
