using System;

namespace ValueCaching
{
    /// <summary>
    /// Marks a method whose layout the code formatter leaves as written (the FORMAT_EXCEPTION_2
    /// blocks of the value cache). It changes nothing at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class FORMAT_EXCEPTION_2 : Attribute
    {
    }
}
