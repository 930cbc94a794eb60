namespace ElvoRio
{
    /// <summary>
    /// One cached value under the names the ElvoRio tools give its parts; the caching is xQK.JQs:
    /// the getter loads the value, Value serves it until the time between updates has passed
    /// (zero: loaded once, never expires).
    /// </summary>
    public class CachedSingleValue<T> : xQK.JQs<T>
    {
        public CachedSingleValue(string CachedSingleValueName, T PreviouslyLoadedValue, FS5.cSh TimeToWaitBetweenUpdatesNeverExpireIsZero, FEMs GetterMethod, Action<T> SetterMethod)
            : base(CachedSingleValueName, PreviouslyLoadedValue, TimeToWaitBetweenUpdatesNeverExpireIsZero, GetterMethod, SetterMethod)
        {
        }
    }
}
