namespace vI6c
{
    public sealed partial class BI6n
    {
        /// <summary>
        /// A long property.
        /// </summary>
        public void onDT(string name, long value)
        {
            this.writer.WritePropertyName(name);
            this.writer.WriteValue(value);
        }

        /// <summary>
        /// Opens an object property; the writes that follow go inside it until the returned
        /// object is disposed, which closes it.
        /// </summary>
        public IDisposable StartPropertyNeedDispose(string name)
        {
            this.writer.WritePropertyName(name);
            this.writer.WriteStartObject();
            return new EndObjectOnDispose(this.writer);
        }

        private sealed class EndObjectOnDispose : IDisposable
        {
            private readonly Newtonsoft.Json.JsonWriter writer;
            private bool disposed;

            public EndObjectOnDispose(Newtonsoft.Json.JsonWriter writer)
            {
                this.writer = writer;
            }

            public void Dispose()
            {
                if (this.disposed)
                {
                    return;
                }
                this.disposed = true;
                this.writer.WriteEndObject();
            }
        }
    }
}
