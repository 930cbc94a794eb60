using iI6N;
using Newtonsoft.Json;

namespace vI6c
{
    /// <summary>
    /// Writes one JSON document property by property; when disposed it closes the document and
    /// hands its text to the iI6R it was created with.
    /// </summary>
    public sealed partial class BI6n : IDisposable
    {
        private readonly StringWriter text = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
        private readonly JsonTextWriter writer;
        private readonly iI6R result;
        private bool disposed;

        /// <summary>
        /// With startObject the document is an object and each write adds a property to it;
        /// Minified and None both write no whitespace between the tokens.
        /// </summary>
        public BI6n(out iI6R result, BFJSONWriterFormattingEnum formatting, bool startObject)
        {
            result = new iI6R();
            this.result = result;
            this.writer = new JsonTextWriter(this.text) { Formatting = Newtonsoft.Json.Formatting.None };
            if (startObject)
            {
                this.writer.WriteStartObject();
            }
        }

        /// <summary>
        /// An int property.
        /// </summary>
        public void YnDd(string name, int value)
        {
            this.writer.WritePropertyName(name);
            this.writer.WriteValue(value);
        }

        /// <summary>
        /// A bool property.
        /// </summary>
        public void EnDY(string name, bool value)
        {
            this.writer.WritePropertyName(name);
            this.writer.WriteValue(value);
        }

        /// <summary>
        /// A string property; null is written as "".
        /// </summary>
        public void Enuz(string name, string? value)
        {
            this.writer.WritePropertyName(name);
            this.writer.WriteValue(value ?? "");
        }

        /// <summary>
        /// A string property sent as Base64 of its UTF-8 bytes (read back by
        /// BFJsonNode.ReadValueStringBase64); null is written as "".
        /// </summary>
        public void enDl(string name, string? value)
        {
            this.writer.WritePropertyName(name);
            this.writer.WriteValue(Convert.ToBase64String(Encoding.UTF8.GetBytes(value ?? "")));
        }

        /// <summary>
        /// A Guid property, in its hyphenated form.
        /// </summary>
        public void nnDc(string name, Guid value)
        {
            this.writer.WritePropertyName(name);
            this.writer.WriteValue(value.ToString("D"));
        }

        /// <summary>
        /// Closes the document's object and hands the text to the result. A second call
        /// does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }
            this.disposed = true;
            if (this.writer.WriteState != WriteState.Start)
            {
                this.writer.WriteEndObject();
            }
            this.writer.Flush();
            this.result.SetText(this.text.ToString());
            this.writer.Close();
        }
    }
}
