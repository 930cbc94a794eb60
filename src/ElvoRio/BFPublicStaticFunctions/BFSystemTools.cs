namespace ElvoRio.BFPublicStaticFunctions
{
    /// <summary>Facts about the system the program runs on.</summary>
    public static partial class BFSystemTools
    {
        /// <summary>The Windows version the program runs on (oIRR.hIR9.tIRZ).</summary>
        public static BFPublicEnums.BFOSVersionEnum OSVer() => oIRR.hIR9.tIRZ();
    }
}
