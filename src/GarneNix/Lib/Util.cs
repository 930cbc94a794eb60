namespace GarneNix.Lib;

/// <summary>
/// The library's checks on the results of native calls.
/// </summary>
public static partial class Util
{
    /// <summary>Throws when the native call's result is not success (the exception names the code).</summary>
    public static void Assert(ElvoRio.BFNativeEnums.HResultCodesEnum result)
    {
        Melvorix.ExceptionHelper.RsC(result, "Util.Assert", "");
    }
}
