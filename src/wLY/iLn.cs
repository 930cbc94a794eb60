namespace wLY
{
    /// <summary>
    /// A cached list of values: the loader reads them from their sources, and Values serves the
    /// loaded list until the time between updates has passed (xQK.JQs over an array).
    /// </summary>
    public partial class iLn<T> : xQK.JQs<T[]>
    {
        /// <summary>Loads the values; gives the current ones back (with DefaultValue) when no source has them.</summary>
        public delegate T[] BEMK(T[] valuesCurrent, out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo);

        /// <summary>The name the values are reported and logged under.</summary>
        public readonly string Name;

        public iLn(string name, T[] defaultValues, FS5.cSh timeBetweenUpdates, BEMK loader, System.Action<T[]> setterMethod)
            : base(name, defaultValues, timeBetweenUpdates, loader == null ? null : new xQK.JQs<T[]>.FEMs(loader.Invoke), setterMethod)
        {
            Name = name ?? "";
        }

        /// <summary>The values, loaded when missing or expired.</summary>
        public T[] Values => Value ?? new T[0];
    }
}
