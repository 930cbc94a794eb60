using System;

namespace qI6D
{
    /// <summary>
    /// An array property opened by vI6c.BI6n.StartPropertyArrayNeedDispose: the items written
    /// until it is disposed go into the array; disposing closes it (once).
    /// </summary>
    public sealed partial class hI6u : IDisposable
    {
        private readonly Newtonsoft.Json.JsonWriter writer;
        private bool disposed;

        internal hI6u(Newtonsoft.Json.JsonWriter writer)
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
            this.writer.WriteEndArray();
        }
    }
}
