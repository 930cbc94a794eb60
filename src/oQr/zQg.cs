namespace oQr
{
    /// <summary>
    /// A thread-safe map that callers keep between calls as a cache (for example the shortcut
    /// files found for each folder).
    /// </summary>
    public partial class zQg<TKey, TValue> : ConcurrentDictionary<TKey, TValue>
    {
    }
}
