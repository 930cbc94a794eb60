using System;

namespace CXK
{
    /// <summary>Marks a method whose whole run may take noticeable time; a plain marker, nothing reads it.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class WarnCallingWholeMethod_TimeAttribute : Attribute
    {
    }
}
