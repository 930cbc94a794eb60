using System;

namespace xQK
{
    public partial class JQs<T>
    {
        /// <summary>The same cached value with the time between updates as a TimeSpan.</summary>
        public JQs(string name, T defaultValue, TimeSpan timeBetweenUpdates, FEMs getterMethod, Action<T> setterMethod)
            : this(name, defaultValue, FS5.cSh.OSi((decimal)timeBetweenUpdates.TotalMilliseconds), getterMethod, setterMethod)
        {
        }
    }
}
