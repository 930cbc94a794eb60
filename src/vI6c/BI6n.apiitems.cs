namespace vI6c
{
    public sealed partial class BI6n
    {
        /// <summary>
        /// A text property sent as Base64 of its UTF-8 bytes, as the service reads names back
        /// (BFJsonNode.ReadValueStringBase64); the same write as enDl.
        /// </summary>
        public void SnDj(string name, string? value)
        {
            enDl(name, value);
        }

        /// <summary>
        /// Opens an object as the next item of an open array; the writes that follow go inside it
        /// until the returned object is disposed, which closes it.
        /// </summary>
        public IDisposable StartObjectNeedDispose()
        {
            this.writer.WriteStartObject();
            return new EndObjectOnDispose(this.writer);
        }

        /// <summary>
        /// A byte array property, written as Base64 (read back by BFJsonNode.ReadValueByteArray);
        /// null is written as an empty array's "".
        /// </summary>
        public void tnDn(string name, byte[]? value)
        {
            this.writer.WritePropertyName(name);
            this.writer.WriteValue(System.Convert.ToBase64String(value ?? new byte[0]));
        }
    }
}
