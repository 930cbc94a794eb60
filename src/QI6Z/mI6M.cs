using ElvoRio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QI6Z
{
    /// <summary>
    /// Turns JSON text into BFJsonNode trees.
    /// </summary>
    public abstract partial class mI6M
    {
        /// <summary>
        /// Parses JSON text; throws when the text is not JSON.
        /// </summary>
        public static BFJsonNode JsonToBFNode(string json)
        {
            if (json == null)
            {
                throw new ArgumentNullException(nameof(json));
            }
            using JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
            JToken token = JToken.ReadFrom(reader);
            // Text after the first value is not JSON any more.
            if (reader.Read() && reader.TokenType != JsonToken.Comment)
            {
                throw new JsonReaderException("Additional text after the JSON value.");
            }
            return new BFJsonNode(token);
        }

        public static BFJsonNode eI6k(string json)
        {
            return JsonToBFNode(json);
        }
    }
}
