using System;
using System.Collections.Generic;
using System.Text;

namespace xye
{
    /// <summary>
    /// URL helpers.
    /// </summary>
    public static partial class Fyp
    {
        /// <summary>
        /// The URL with the query parameter set to the value: an existing parameter of that name
        /// (compared ignoring case) is replaced in place, otherwise it is added at the end. Name and
        /// value are escaped; the other parameters and the fragment stay as they are.
        /// </summary>
        public static Uri tyP(Uri url, string parameter, string value)
        {
            var builder = new UriBuilder(url);
            string query = builder.Query.TrimStart('?');
            string pair = Uri.EscapeDataString(parameter ?? "") + "=" + Uri.EscapeDataString(value ?? "");
            var parts = new List<string>();
            bool replaced = false;
            foreach (string part in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = part.IndexOf('=');
                string name = Uri.UnescapeDataString(eq >= 0 ? part.Substring(0, eq) : part);
                if (string.Equals(name, parameter, StringComparison.OrdinalIgnoreCase))
                {
                    if (!replaced)
                    {
                        parts.Add(pair);
                        replaced = true;
                    }
                    continue;
                }
                parts.Add(part);
            }
            if (!replaced)
            {
                parts.Add(pair);
            }
            builder.Query = string.Join("&", parts);
            return builder.Uri;
        }
    }
}
