namespace bIcc
{
    public static partial class lIcn
    {
        /// <summary>True when the path names a program file (ends in .exe, any case).</summary>
        public static bool IsExeFile(string path)
        {
            return path != null && path.EndsWith(".exe", StringComparison.OrdinalIgnoreCase);
        }
    }
}
