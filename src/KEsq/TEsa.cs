namespace KEsq
{
    /// <summary>
    /// The binary layout a packed section or file is stored in (NEKz.iEKb, NEKz.File); the
    /// readers that tell the layouts apart come in with the files that name them.
    /// </summary>
    public enum TEsa
    {
    }
}
