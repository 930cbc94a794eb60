using ElvoRio;

namespace iI6N
{
    /// <summary>
    /// The finished text of a JSON document that a vI6c.BI6n writer produced; empty until the
    /// writer is disposed. It is the packet that goes out to the service.
    /// </summary>
    public sealed partial class iI6R : IBFPacket
    {
        private string text = "";

        internal void SetText(string json)
        {
            this.text = json;
        }

        /// <summary>
        /// The JSON text.
        /// </summary>
        public string pI6B()
        {
            return this.text;
        }

        public string BFGetJSON()
        {
            return this.text;
        }

        public override string ToString()
        {
            return this.text;
        }
    }
}
