using System;

namespace BenefactorFactoryTools
{
    /// <summary>
    /// Holds a cipher key or IV. GetBytes hands out a copy, so a caller that changes or clears the
    /// array it got leaves the held key as it was.
    /// </summary>
    public sealed partial class KeyHolder
    {
        private readonly byte[] bytes;

        public KeyHolder(byte[] bytes)
        {
            this.bytes = (byte[])(bytes ?? throw new ArgumentNullException(nameof(bytes))).Clone();
        }

        public byte[] GetBytes() => (byte[])bytes.Clone();
    }
}
