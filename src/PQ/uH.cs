namespace PQ
{
    /// <summary>
    /// File hashing under the name the main window calls it by; the body is GarneNix.FileUtils.
    /// </summary>
    abstract partial class uH : GarneNix.FileUtils
    {
    }
}
