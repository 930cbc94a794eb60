namespace ElvoRio
{
    /// <summary>
    /// The framework's shared objects: Logger writes to the program's log.
    /// </summary>
    public static partial class BFSingleton
    {
        public static readonly BFLogger Logger = new BFLogger();
    }
}
