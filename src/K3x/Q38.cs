using System.Collections.Specialized;

namespace K3x
{
    /// <summary>
    /// HTTP header collections.
    /// </summary>
    public abstract partial class Q38
    {
        /// <summary>
        /// Sets the header to that value, replacing any value it had. The header's name is the
        /// enum value's name with '-' for '_' (Content_Type is "Content-Type").
        /// </summary>
        public static void yiE(NameValueCollection headers, BFPublicEnums.HttpHeaderEnum header, string value)
        {
            headers[header.ToString().Replace('_', '-')] = value;
        }
        /// <summary>
        /// Sets the header of that name to the value, replacing any value it had.
        /// </summary>
        public static void m3b(NameValueCollection headers, string name, string value)
        {
            headers[name] = value;
        }
    }
}
