namespace ObjectConversion
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// A handle or address held in an object (a boxed IntPtr, UIntPtr or whole number) as an
        /// IntPtr; null gives IntPtr.Zero. Any other value throws.
        /// </summary>
        public static IntPtr ToIntPtr(this object value)
        {
            switch (value)
            {
                case null:
                    return IntPtr.Zero;
                case IntPtr pointer:
                    return pointer;
                case UIntPtr unsignedPointer:
                    return new IntPtr(unchecked((long)unsignedPointer.ToUInt64()));
                case int _:
                case long _:
                case short _:
                case sbyte _:
                    return new IntPtr(Convert.ToInt64(value));
                case uint _:
                case ulong _:
                case ushort _:
                case byte _:
                    return new IntPtr(unchecked((long)Convert.ToUInt64(value)));
                default:
                    throw new InvalidCastException("Can't convert " + value.GetType().FullName + " to IntPtr");
            }
        }
    }
}
