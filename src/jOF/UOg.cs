using System;

namespace jOF
{
    /// <summary>Date helpers.</summary>
    public abstract partial class UOg
    {
        /// <summary>True for the "no date" value, DateTime.MinValue.</summary>
        public static bool mO0(DateTime value)
        {
            return value == DateTime.MinValue;
        }
    }
}
