using System;

namespace STD
{
    /// <summary>
    /// Disposes framework objects (fonts, bitmaps, pens, timers) without throwing on a null value.
    /// </summary>
    public static partial class DTu
    {
        /// <summary>
        /// Disposes the object the variable holds, if any, and sets the variable to null, so the
        /// next use builds a new one.
        /// </summary>
        public static void Dispose<T>(ref T value) where T : class, IDisposable
        {
            T old = value;
            value = null;
            old?.Dispose();
        }

        /// <summary>
        /// Disposes the object, if any. The caller holds the reference and must set it to null
        /// itself.
        /// </summary>
        public static void DisposeNeedSetNull(IDisposable value)
        {
            value?.Dispose();
        }
    }
}
