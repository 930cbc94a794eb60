using System;
using ElvoRio;

namespace xQK
{
    /// <summary>
    /// One cached value: the getter loads it from its source, and Value serves the loaded value
    /// until the time between updates has passed (zero: loaded once, never expires). GQV reloads
    /// at once, for a caller that has just changed the source.
    /// </summary>
    public partial class JQs<T>
    {
        public delegate T FEMs(T valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo);

        private readonly object gate = new object();
        private readonly string name;
        private readonly TimeSpan timeBetweenUpdates;
        private readonly FEMs getterMethod;
        private readonly Action<T> setterMethod;
        private readonly T defaultValue;
        private T value;
        private bool loaded;
        private DateTime lastLoadUtc;

        public JQs(string name, T defaultValue, FS5.cSh timeBetweenUpdates, FEMs getterMethod, Action<T> setterMethod)
        {
            this.name = name;
            this.defaultValue = defaultValue;
            value = defaultValue;
            this.timeBetweenUpdates = timeBetweenUpdates?.JgN() ?? TimeSpan.Zero;
            this.getterMethod = getterMethod;
            this.setterMethod = setterMethod;
        }

        public JQs(string name, T defaultValue, int secondsBetweenUpdates, FEMs getterMethod, Action<T> setterMethod)
            : this(name, defaultValue, FS5.cSh.QSM(secondsBetweenUpdates), getterMethod, setterMethod)
        {
        }

        public T Value
        {
            get
            {
                lock (gate)
                {
                    if (!loaded || (timeBetweenUpdates > TimeSpan.Zero && DateTime.UtcNow - lastLoadUtc >= timeBetweenUpdates))
                    {
                        Load();
                    }
                    return value;
                }
            }
            set
            {
                lock (gate)
                {
                    setterMethod?.Invoke(value);
                    this.value = value;
                    loaded = true;
                    lastLoadUtc = DateTime.UtcNow;
                }
            }
        }

        /// <summary>The default value given to the constructor.</summary>
        public T GetDefaultValue()
        {
            return defaultValue;
        }

        /// <summary>Reloads the value from its source now and returns it.</summary>
        public T GQV()
        {
            lock (gate)
            {
                Load();
                return value;
            }
        }

        private void Load()
        {
            // The load time is set first, so a getter that keeps failing is retried once per
            // interval instead of on every read; the last good value is kept meanwhile.
            lastLoadUtc = DateTime.UtcNow;
            loaded = true;
            if (getterMethod == null)
                return;
            try
            {
                value = getterMethod(value, out _, out _);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("Cached value \"" + name + "\" failed to load: ", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }
    }
}
