using System;
using System.Runtime.InteropServices;

namespace GarneNix
{
    /// <summary>
    /// Holds a COM object for the length of a using block and releases it at the end (when told
    /// to). Instance is a field so a call can fill it as an out argument.
    /// </summary>
    public sealed partial class ComObject<T> : IDisposable where T : class
    {
        public T Instance;
        private readonly bool releaseOnDispose;

        /// <summary>What the object is, for the error when it is missing.</summary>
        public readonly string Name;

        public ComObject(bool releaseOnDispose, string name, object instance = null)
        {
            this.releaseOnDispose = releaseOnDispose;
            Name = name ?? "";
            Instance = (T)instance;
        }

        /// <summary>The object; throws when there is none.</summary>
        public T Get()
        {
            return Instance ?? throw new Exception("The COM object " + Name + " is missing.");
        }

        public void Dispose()
        {
            if (releaseOnDispose && Instance != null && Marshal.IsComObject(Instance))
            {
                Marshal.ReleaseComObject(Instance);
            }
            Instance = null;
        }
    }
}
