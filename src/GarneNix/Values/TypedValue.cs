namespace GarneNix.Values
{
    /// <summary>
    /// The base of the value types that hold one value of type T (IntValue, UIntValue, StringValue).
    /// </summary>
    public abstract class TypedValue<T>
    {
    }
}
