using System.Net;

namespace uIt5
{
    /// <summary>
    /// The HTML and URL text coding that qMW.QM4, jSu.BSW, the server and the mail form call.
    /// </summary>
    public abstract partial class WIth
    {
        /// <summary>The text HTML-encoded ("&lt;" for "<"); "" for null.</summary>
        public static string uItt(string text) => WebUtility.HtmlEncode(text ?? "");

        /// <summary>The HTML entities of the text decoded; "" for null.</summary>
        public static string WIta(string text) => WebUtility.HtmlDecode(text ?? "");

        /// <summary>The text escaped for a URL ("a b" gives "a+b"); "" for null.</summary>
        public static string AItx(string text) => OAuth.OAuthHelper.URLEncode(text);

        /// <summary>A URL-escaped text decoded ("a+b" and "a%20b" give "a b"); "" for null.</summary>
        public static string tItP(string text) => WebUtility.UrlDecode(text ?? "");

        /// <summary>The name/value pairs of a query string (ParseQueryString); empty for null.</summary>
        public static System.Collections.Specialized.NameValueCollection uIte(string queryString) => ParseQueryString(queryString);
    }
}
