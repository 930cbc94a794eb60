using Newtonsoft.Json.Linq;

namespace ElvoRio
{
    public partial class BFJsonNode
    {
        /// <summary>An unsigned whole number; the default when missing, negative or not a number.</summary>
        public uint ReadValueUInt(string name, uint defaultValue)
        {
            JToken? child = this.Child(name);
            if (child != null && (child.Type == JTokenType.Integer || child.Type == JTokenType.String) && uint.TryParse(child.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out uint value))
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>A decimal number; the default when missing or not a number.</summary>
        public decimal ReadValueDecimal(string name, decimal defaultValue)
        {
            JToken? child = this.Child(name);
            if (child != null && (child.Type == JTokenType.Float || child.Type == JTokenType.Integer || child.Type == JTokenType.String) && decimal.TryParse(child.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal value))
            {
                return value;
            }
            return defaultValue;
        }
    }
}
