namespace vI6c
{
    public sealed partial class BI6n
    {
        /// <summary>
        /// An unsigned int property.
        /// </summary>
        public void inDX(string name, uint value)
        {
            this.writer.WritePropertyName(name);
            this.writer.WriteValue(value);
        }

        /// <summary>
        /// A decimal property.
        /// </summary>
        public void gnDU(string name, decimal value)
        {
            this.writer.WritePropertyName(name);
            this.writer.WriteValue(value);
        }
    }
}
