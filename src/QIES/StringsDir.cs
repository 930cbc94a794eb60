namespace QIES
{
    internal static class StringsDir
    {
        internal static class StringsDirectory
        {
            /// <summary>A package's resource index, beside its manifest.</summary>
            public const string RESOURCE_DOT_PRI = "resources.pri";
        }
    }
}
