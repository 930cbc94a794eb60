namespace zcq
{
    /// <summary>
    /// Accessor for hidden strings given by a coded text. The text itself is not part of this
    /// source, so each call returns a placeholder that carries the code, like InH5.AnHh.KnQX.
    /// </summary>
    public abstract partial class Bo0
    {
        public static string vpo(string code)
        {
            return "#" + code;
        }
    }
}
