namespace ElvoRio
{
    /// <summary>
    /// One value that is costly to read (a registry setting, a system query), kept for a while:
    /// Value gives the kept value while it is younger than the maximum age, and otherwise asks the
    /// loader again (the loader gets the value kept so far). Thread-safe.
    /// </summary>
    public partial class FENVANEXCachedValue<T>
    {
        public delegate T Loader(T valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo);

        private readonly object sync = new object();
        private readonly string name;
        private readonly T defaultValue;
        private readonly TimeSpan maxAge;
        private readonly Loader loader;
        private readonly Action<T> onValueChanged;
        private T value;
        private DateTime loadedUtc = DateTime.MinValue;

        /// <param name="onValueChanged">Told each time a load gives a value other than the kept one; may be null.</param>
        public FENVANEXCachedValue(string name, T defaultValue, TimeSpan maxAge, Loader loader, Action<T> onValueChanged)
        {
            this.name = name;
            this.defaultValue = defaultValue;
            this.maxAge = maxAge;
            this.loader = loader;
            this.onValueChanged = onValueChanged;
            this.value = defaultValue;
        }

        public T GetDefaultValue() => defaultValue;

        public T Value
        {
            get
            {
                T newValue;
                bool changed;
                lock (sync)
                {
                    if (loadedUtc != DateTime.MinValue && DateTime.UtcNow - loadedUtc < maxAge)
                    {
                        return value;
                    }
                    try
                    {
                        newValue = loader(value, out _, out _);
                    }
                    catch (Exception ex)
                    {
                        dITI.wITl.VITc(name, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                        newValue = value;
                    }
                    changed = !Equals(newValue, value);
                    value = newValue;
                    loadedUtc = DateTime.UtcNow;
                }
                if (changed)
                {
                    onValueChanged?.Invoke(newValue);
                }
                return newValue;
            }
        }
    }
}
