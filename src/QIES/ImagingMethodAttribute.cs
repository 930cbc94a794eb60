namespace QIES
{
    /// <summary>
    /// Marks a method that decodes or inspects image data. It changes nothing at run time.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ImagingMethodAttribute : System.Attribute
    {
    }
}
