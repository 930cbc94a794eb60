namespace zcq
{
    /// <summary>
    /// Accessor for hidden strings given by a coded text: the callers' name for
    /// InH5.AnHh.KnQX(string), the placeholder that carries the code.
    /// </summary>
    public abstract partial class Bo0
    {
        public static string vpo(string code)
        {
            return InH5.AnHh.KnQX(code);
        }
    }
}
