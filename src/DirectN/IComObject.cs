using System;

namespace DirectN
{
    /// <summary>A COM object held with its release: disposing it releases the object.</summary>
    public interface IComObject<out T> : IDisposable
    {
        T Object { get; }
    }
}
