namespace bIcc
{
    /// <summary>The file helpers under the readable names (FilesystemHelpers, global.cs) ElvoRio.BFFunctions calls.</summary>
    public static partial class lIcn
    {
        /// <summary>True when the folder exists (dIcS). With throwIfNotFound a missing folder throws instead.</summary>
        public static bool FolderExists(string path, bool throwIfNotFound) => dIcS(path, throwIfNotFound);

        /// <summary>The full path of explorer.exe in the Windows folder (CIc2).</summary>
        public static string GetExplorerFilename() => CIc2();
    }
}
