using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ElvoRio
{
    /// <summary>
    /// One node of a parsed JSON document (an object, an array or a value), read by name with a
    /// fallback for what is missing.
    /// </summary>
    public partial class BFJsonNode
    {
        private readonly JToken token;

        public BFJsonNode(JToken token)
        {
            this.token = token ?? throw new ArgumentNullException(nameof(token));
        }

        /// <summary>
        /// The number of children: properties of an object, items of an array, 0 for a value.
        /// </summary>
        public int Count => this.token is JContainer container ? container.Count : 0;

        /// <summary>
        /// The child nodes in document order; for an object, the value of each property.
        /// </summary>
        public BFJsonNode[] Children
        {
            get
            {
                if (this.token is JObject obj)
                {
                    List<BFJsonNode> list = new List<BFJsonNode>();
                    foreach (JProperty property in obj.Properties())
                    {
                        list.Add(new BFJsonNode(property.Value));
                    }
                    return list.ToArray();
                }
                if (this.token is JArray array)
                {
                    return array.Select(item => new BFJsonNode(item)).ToArray();
                }
                return new BFJsonNode[0];
            }
        }

        /// <summary>
        /// The child of that name, or null when this is no object or has no such child.
        /// </summary>
        public BFJsonNode? GetChildNodeNullable(string name)
        {
            JToken? child = this.Child(name);
            return child == null ? null : new BFJsonNode(child);
        }

        /// <summary>
        /// The child of that name; a missing child reads as an empty object, so its values read
        /// as their defaults and it has no children.
        /// </summary>
        public BFJsonNode GetChildNode(string name)
        {
            return this.GetChildNodeNullable(name) ?? new BFJsonNode(new JObject());
        }

        public BFJsonNode? Vnz(string name)
        {
            return this.GetChildNodeNullable(name);
        }

        public string ReadValueString(string name, string defaultValue = "")
        {
            JToken? child = this.Child(name);
            if (child == null || child.Type == JTokenType.Null)
            {
                return defaultValue;
            }
            return child.Type == JTokenType.String ? (string)child! : child.ToString(Formatting.None);
        }

        /// <summary>
        /// With plainText the value as it stands (as the two-argument form); without it the value
        /// is Base64 of UTF-8 bytes, and defaultValue comes back when it is missing or not Base64.
        /// </summary>
        public string ReadValueString(string name, string defaultValue, bool plainText)
        {
            if (plainText)
            {
                return this.ReadValueString(name, defaultValue);
            }
            string text = this.ReadValueStringBase64(name);
            return text.Length > 0 ? text : defaultValue;
        }

        /// <summary>
        /// A string value stored as Base64 of its UTF-8 bytes; "" when missing or not Base64.
        /// </summary>
        public string ReadValueStringBase64(string name)
        {
            string text = this.ReadValueString(name, "");
            if (text.Length == 0)
            {
                return "";
            }
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(text));
            }
            catch (FormatException)
            {
                return "";
            }
        }

        public int ReadValueInt(string name, int defaultValue)
        {
            JToken? child = this.Child(name);
            if (child != null && (child.Type == JTokenType.Integer || child.Type == JTokenType.String) && int.TryParse(child.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int value))
            {
                return value;
            }
            return defaultValue;
        }

        public long ReadValueLong(string name, long defaultValue)
        {
            JToken? child = this.Child(name);
            if (child != null && (child.Type == JTokenType.Integer || child.Type == JTokenType.String) && long.TryParse(child.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out long value))
            {
                return value;
            }
            return defaultValue;
        }

        public bool ReadValueBool(string name, bool defaultValue)
        {
            JToken? child = this.Child(name);
            if (child == null)
            {
                return defaultValue;
            }
            if (child.Type == JTokenType.Boolean)
            {
                return (bool)child;
            }
            if (child.Type == JTokenType.Integer)
            {
                return (long)child != 0;
            }
            return bool.TryParse(child.ToString(), out bool value) ? value : defaultValue;
        }

        /// <summary>
        /// Guid.Empty when missing or not a guid.
        /// </summary>
        public Guid ReadValueGuid(string name)
        {
            return Guid.TryParse(this.ReadValueString(name, ""), out Guid value) ? value : Guid.Empty;
        }

        /// <summary>
        /// An enum stored as its number; the default when missing or not one of the enum's values.
        /// </summary>
        public T ReadValueEnumInt<T>(string name, T defaultValue) where T : struct, Enum
        {
            int value = this.ReadValueInt(name, int.MinValue);
            if (value == int.MinValue)
            {
                return defaultValue;
            }
            return PT1.ETm<T>.PTo(value, defaultValue, false);
        }

        /// <summary>
        /// An enum stored as a byte-sized number; the default when missing, out of byte range or
        /// not one of the enum's values.
        /// </summary>
        public T ReadValueEnumByte<T>(string name, T defaultValue) where T : struct, Enum
        {
            int value = this.ReadValueInt(name, -1);
            if (value < 0 || value > byte.MaxValue)
            {
                return defaultValue;
            }
            return PT1.ETm<T>.PTo(value, defaultValue, false);
        }

        public string ToString(Formatting formatting)
        {
            return this.token.ToString(formatting);
        }

        public override string ToString()
        {
            return this.token.ToString(Formatting.None);
        }

        private JToken? Child(string name)
        {
            return this.token is JObject obj ? obj[name] : null;
        }
    }
}
