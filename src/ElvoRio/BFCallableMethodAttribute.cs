namespace ElvoRio
{
    /// <summary>
    /// Marks a method that other parts of the program call directly (the font builders and the
    /// like). It carries no data; it only labels the method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public sealed class BFCallableMethodAttribute : Attribute
    {
    }
}
