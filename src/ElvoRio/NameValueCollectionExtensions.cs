using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace ElvoRio
{
    public static partial class NameValueCollectionExtensions
    {
        /// <summary>
        /// The values as a URL query ("a=1&amp;b=two%20words"), names and values URL-encoded, in
        /// the order they were added; a name with several values appears once per value.
        /// </summary>
        public static string ToQueryString(this NameValueCollection values)
        {
            StringBuilder query = new StringBuilder();
            if (values == null)
                return "";
            foreach (string name in values.AllKeys)
            {
                string[] nameValues = values.GetValues(name) ?? new string[] { "" };
                foreach (string value in nameValues)
                {
                    if (query.Length > 0)
                        query.Append('&');
                    query.Append(WebUtility.UrlEncode(name ?? "")).Append('=').Append(WebUtility.UrlEncode(value ?? ""));
                }
            }
            return query.ToString();
        }
    }
}
