using System;
using System.IO;

namespace bIcc
{
    /// <summary>The file helpers under the readable names (BFFiles, global.cs) the settings files call.</summary>
    public static partial class lIcn
    {
        /// <summary>True when the file exists (sIcU). With throwIfNotFound a missing file throws instead.</summary>
        public static bool FileExists(string path, bool throwIfNotFound) => sIcU(path, throwIfNotFound);

        /// <summary>
        /// The folder the settings restore puts its working file in (bIcT): LbS.CbU's restore
        /// builds the same path from bIcT where the settings window's (FormSettings, FormSettings.cs) builds
        /// it from this name.
        /// </summary>
        public static string BIN_BFSendLogProcessDir() => bIcT();

        /// <summary>
        /// Clears the file's read-only attribute so it can be written or deleted. True when the
        /// file exists and is writable afterwards; a missing file gives false. A failure is
        /// logged, or thrown with throwOnError.
        /// </summary>
        public static bool RemoveReadOnlyAttribute(string path, bool throwOnError)
        {
            try
            {
                if (!sIcU(path, false))
                {
                    return false;
                }
                FileAttributes attributes = File.GetAttributes(path);
                if ((attributes & FileAttributes.ReadOnly) != 0)
                {
                    File.SetAttributes(path, attributes & ~FileAttributes.ReadOnly);
                }
                return (File.GetAttributes(path) & FileAttributes.ReadOnly) == 0;
            }
            catch (Exception ex)
            {
                if (throwOnError)
                {
                    throw;
                }
                dITI.wITl.VITc("RemoveReadOnlyAttribute: " + path, ex);
                return false;
            }
        }
    }
}
