namespace zcq
{
    /// <summary>
    /// Marker that the framework puts on its methods. It carries no data and changes nothing at
    /// run time.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed partial class GcaAttribute : System.Attribute
    {
    }
}
