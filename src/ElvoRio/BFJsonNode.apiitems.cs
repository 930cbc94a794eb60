using System;
using Newtonsoft.Json.Linq;

namespace ElvoRio
{
    public partial class BFJsonNode
    {
        /// <summary>
        /// This node's own value as a guid (an item of an id array); Guid.Empty when it is no guid.
        /// </summary>
        public Guid ValueAsGuid
        {
            get
            {
                if (this.token is JContainer || this.token.Type == JTokenType.Null)
                {
                    return Guid.Empty;
                }
                return Guid.TryParse(this.token.ToString(), out Guid value) ? value : Guid.Empty;
            }
        }

        /// <summary>
        /// A UTC time stored as its ticks; DateTime.MinValue when missing or out of range.
        /// </summary>
        public DateTime ReadValueDateTimeFromLong(string name)
        {
            long ticks = this.ReadValueLong(name, 0);
            if (ticks <= 0 || ticks > DateTime.MaxValue.Ticks)
            {
                return DateTime.MinValue;
            }
            return new DateTime(ticks, DateTimeKind.Utc);
        }

        /// <summary>
        /// Bytes stored as Base64; an empty array when missing or not Base64.
        /// </summary>
        public byte[] ReadValueByteArray(string name)
        {
            string text = this.ReadValueString(name, "");
            if (text.Length == 0)
            {
                return new byte[0];
            }
            try
            {
                return Convert.FromBase64String(text);
            }
            catch (FormatException)
            {
                return new byte[0];
            }
        }
    }
}
