/*
 * Holds a named value of type T; the constructor calls znLS.zY7Q before assigning name and value.
 */
using FnLg;
using pI31;

namespace fIw1;

public class wIwm<T>
{
    /// <summary>
    /// Static in a generic class, so each closed wIwm&lt;T&gt; type has its own slot.
    /// </summary>
    internal static object? SharedState;
    internal fI3k Status = new(false, "");

    public string Name { get; set; } = "";

    public T? Value { get; set; }

    internal int Order { get; set; }

    public wIwm(string name, T value)
    {
        znLS.zY7Q();
        Name = name;
        Value = value;
    }

    internal static bool HasNoSharedState() => SharedState == null;

    internal static object? GetSharedState() => SharedState;
}
