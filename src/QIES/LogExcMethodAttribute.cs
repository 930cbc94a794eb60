namespace QIES
{
    /// <summary>
    /// Marks a method whose exceptions it logs itself (its own try/catch). Nothing reads it; it
    /// changes nothing at run time.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = false)]
    public sealed class LogExcMethodAttribute : System.Attribute
    {
    }
}
