using System;

namespace zStandardML.Core.MLAnnotations
{
    /// <summary>What a method marked with DebugMethod is for.</summary>
    public enum DebugMethodType
    {
        Debug = 0,
        Trace = 1
    }

    /// <summary>Marks a method that exists for debugging; it changes nothing at run time.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed partial class DebugMethodAttribute : Attribute
    {
        public DebugMethodAttribute(DebugMethodType type)
        {
            Type = type;
        }

        public DebugMethodType Type { get; }
    }
}
