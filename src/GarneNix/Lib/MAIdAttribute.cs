namespace GarneNix.Lib;

/// <summary>
/// Marker that the library puts on its methods. It carries no data and changes nothing at run time.
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
public sealed partial class MAIdAttribute : Attribute
{
}
