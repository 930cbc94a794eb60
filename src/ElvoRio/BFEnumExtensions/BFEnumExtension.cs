namespace ElvoRio.BFEnumExtensions
{
    /// <summary>
    /// A file names this class in a using-static line; no member of it is called yet, so it is
    /// empty until one is.
    /// </summary>
    public static partial class BFEnumExtension
    {
    }
}
