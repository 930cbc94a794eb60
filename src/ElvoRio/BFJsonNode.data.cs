using Newtonsoft.Json.Linq;

namespace ElvoRio
{
    public partial class BFJsonNode
    {
        /// <summary>The token the node wraps, for code that works on the JSON tree itself (merging).</summary>
        public JToken JTokenDONOTUSE => this.token;

        /// <summary>A node for the token; null for null.</summary>
        public static BFJsonNode NodeFromToken(JToken token) => token == null ? null : new BFJsonNode(token);
    }
}
