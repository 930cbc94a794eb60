using System.Collections.Generic;
using System.Threading.Tasks;

// The shared delegate types that the framework passes around as callbacks.
namespace UTv.xTF
{
    /// <summary>A callback without arguments or result.</summary>
    public delegate void KEiY();

    /// <summary>A check that answers yes or no (an extra enabled state, an apply step).</summary>
    public delegate bool nEiQ();

    /// <summary>Turns one string into another (each part of a split, each replaced match).</summary>
    public delegate string KEi9(string value);

    /// <summary>A callback that is handed one flag.</summary>
    public delegate void pEiX(bool value);

    /// <summary>Takes away the bindings whose keys failed.</summary>
    public delegate void eEir(List<string> keys);

    /// <summary>An asynchronous callback without a result.</summary>
    public delegate Task fEi6();

    /// <summary>Returns a value of type T.</summary>
    public delegate T gEij<T>();

    /// <summary>Returns a value of type T asynchronously.</summary>
    public delegate Task<T> OEin<T>();
}
