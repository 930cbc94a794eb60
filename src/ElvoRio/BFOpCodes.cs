namespace ElvoRio
{
    /// <summary>
    /// Markers that the framework puts on its methods. They carry no data and change nothing at
    /// run time.
    /// </summary>
    public static partial class BFOpCodes
    {
        [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false, Inherited = false)]
        public sealed class BFIgnoreAttribute : System.Attribute
        {
        }
    }
}
