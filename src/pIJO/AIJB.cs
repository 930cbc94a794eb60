using System.Runtime.InteropServices;

namespace pIJO
{
    /// <summary>
    /// Holds one COM object for a using block; disposing it releases the object when asked to.
    /// A call can fill the holder through its field as an out argument.
    /// </summary>
    public sealed partial class AIJB<T> : IDisposable where T : class
    {
        private readonly bool releaseOnDispose;
        public readonly string Name;

        /// <summary>
        /// The object held; null until something is put in.
        /// </summary>
        public T? qIJZ;

        /// <summary>
        /// The object held, for calls that hand it out untyped (an out object, as COM's Activate
        /// does); kIJ3 and UIJ5 give it as T.
        /// </summary>
        public object? WIJy;

        public AIJB(bool releaseOnDispose, string name, T? value = null)
        {
            this.releaseOnDispose = releaseOnDispose;
            this.Name = name;
            this.qIJZ = value;
        }

        /// <summary>
        /// The object held, or null.
        /// </summary>
        public T? UIJ5 => this.qIJZ ?? this.WIJy as T;

        /// <summary>
        /// The object held; throws when there is none.
        /// </summary>
        public T kIJ3()
        {
            return this.qIJZ ?? this.WIJy as T ?? throw new NullReferenceException("No COM object held: " + this.Name);
        }

        public void Dispose()
        {
            object? value = (object?)this.qIJZ ?? this.WIJy;
            this.qIJZ = null;
            this.WIJy = null;
            if (this.releaseOnDispose && value != null)
            {
                lIJf.yIJN.fIJs(value);
            }
        }
    }
}
