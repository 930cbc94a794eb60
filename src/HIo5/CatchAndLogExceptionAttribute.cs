namespace HIo5
{
    /// <summary>
    /// Marks a method whose body catches and logs every exception itself (it never throws to its
    /// caller). A marker only: it changes nothing at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class CatchAndLogExceptionAttribute : Attribute
    {
    }
}
