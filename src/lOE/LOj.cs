using System.Collections.Generic;
using System.Net;

namespace lOE
{
    /// <summary>Cookie helpers of the web client.</summary>
    public static partial class LOj
    {
        /// <summary>The cookies of a response as a read-only list, in their order; empty for null.</summary>
        public static IReadOnlyList<Cookie> LOn(CookieCollection cookies)
        {
            var list = new List<Cookie>();
            if (cookies != null)
            {
                foreach (Cookie cookie in cookies)
                {
                    list.Add(cookie);
                }
            }
            return list;
        }
    }
}
