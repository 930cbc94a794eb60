namespace PathChecks
{
    public static class PathExtensions
    {
        /// <summary>
        /// Throws when the path is empty, holds characters a path can't hold, or (checkExists)
        /// names neither a file nor a folder that exists.
        /// </summary>
        public static void ValidatePathTHROWS(this string path, bool checkExists)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException("The path is empty", nameof(path));
            }
            if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                throw new ArgumentException("The path holds invalid characters: " + path, nameof(path));
            }
            if (checkExists && !File.Exists(path) && !Directory.Exists(path))
            {
                throw new FileNotFoundException("The path does not exist: " + path, path);
            }
        }
    }
}
