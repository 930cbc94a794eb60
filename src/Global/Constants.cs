namespace Global
{
    /// <summary>
    /// The key constants that go with To9um.XaMoV, as BnLs.inLf.pn4Q goes with InH5.AnHh.KnQX:
    /// plain int constants (0).
    /// </summary>
    public static partial class Constants
    {
        public const int IA = 0;
        public const int qsyY = 0;
        public const int omsS = 0;
    }
}
