namespace BFWin.StaticHelpers
{
    /// <summary>The outcome of HelpersExtensions.TryCatch: the value it ended with and whether the pass block ran through.</summary>
    public readonly partial struct BFTryCatch<T>
    {
        public BFTryCatch(T result, bool success)
        {
            SuccessValue = result;
            Success = success;
        }

        public T SuccessValue { get; }

        public bool Success { get; }
    }
}
