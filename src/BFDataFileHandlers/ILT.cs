namespace BFDataFileHandlers
{
    /// <summary>
    /// The log writer's (BFDataLogging) hidden strings: T(id) is InH5.AnHh.KnQX(id), the placeholder
    /// that carries the id.
    /// </summary>
    public static partial class ILT
    {
        public static string T(int id) => InH5.AnHh.KnQX(id);
    }
}
