/*
 * Typed wrappers over SerializationInfo: each Add method calls the AddValue overload for its
 * parameter type, and GetValue<T> reads an entry back as T.
 */
using System.Runtime.Serialization;
using InH5;
using JetBrains.Annotations;
using o5T;

namespace GarneNix.Extensions
{
    public static class SerializationInfoExtensions
    {
        public static void AddInt(this SerializationInfo info, string name, int value)
        {
            info.AddValue(name, value);
        }

        public static void AddUInt(this SerializationInfo info, string name, uint value)
        {
            info.AddValue(name, value);
        }

        public static void AddUShort(this SerializationInfo info, string name, ushort value)
        {
            info.AddValue(name, value);
        }

        [UsedImplicitly]
        public static T GetValue<T>(this SerializationInfo info, string name)
        {
            // The non-generic GetValue converts the stored entry to T and throws
            // SerializationException when the name is absent; the cast then unboxes the result.
            return (T)info.GetValue(name, typeof(T));
        }
    }
}
