namespace dIlX
{
    /// <summary>Marks a method that a hook (shell, mouse or keyboard) calls, so it must return quickly. A marker only.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public sealed class HookCallbackAttribute : Attribute
    {
    }
}
