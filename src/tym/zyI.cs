namespace tym
{
    /// <summary>
    /// Path text pieces.
    /// </summary>
    public static class zyI
    {
        /// <summary>The character that separates folders in a path ('\' on Windows).</summary>
        public static readonly char i5K = System.IO.Path.DirectorySeparatorChar;
    }
}
