using System.Collections.Specialized;

namespace K3x
{
    public abstract partial class Q38
    {
        /// <summary>
        /// The query part of a URL for the name/value pairs, "?" included ("?a=1&amp;b=2", each
        /// escaped by ClientWeb.QueryBuilder); "" when there are none.
        /// </summary>
        public static string T3G(NameValueCollection query)
        {
            if (query == null || query.Count == 0)
            {
                return "";
            }
            return "?" + ClientWeb.QueryBuilder.Build(query);
        }
    }
}
