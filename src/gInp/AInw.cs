/*
 * Walks a folder tree depth first and hands each matching file or folder to the callback with its
 * attributes, times and size. FindFiles builds the filter once and FindFilesWorker recurses on it;
 * a false from the callback comes back up through every level and ends the whole walk.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace gInp
{
    public static partial class AInw
    {
        /// <summary>
        /// Walks a folder (and its subfolders when recursive) and hands each file and/or folder
        /// whose name matches the regular expression (any name when it is null or empty, case
        /// ignored) to the callback, until the callback returns false. A folder that can't be
        /// read is logged and skipped.
        /// </summary>
        public static void FindFiles(string path, string namePattern, bool recursive, bool includeFiles, bool includeDirectories, yIhq.YIha.OEp7 callback)
        {
            // IsMatch searches anywhere in the name unless the pattern is anchored, so "log" also
            // matches "Catalog.txt".
            Regex regex = string.IsNullOrEmpty(namePattern) ? null : new Regex(namePattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            FindFilesWorker(path, regex, recursive, includeFiles, includeDirectories, callback);
        }

        /// <summary>
        /// Returns false only when the callback asked to stop.
        /// </summary>
        private static bool FindFilesWorker(string path, Regex regex, bool recursive, bool includeFiles, bool includeDirectories, yIhq.YIha.OEp7 callback)
        {
            FileSystemInfo[] entries;
            try
            {
                entries = new DirectoryInfo(path).GetFileSystemInfos();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(path, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                // True lets the caller go on with this folder's siblings.
                return true;
            }
            foreach (FileSystemInfo entry in entries)
            {
                bool isDirectory = (entry.Attributes & FileAttributes.Directory) != 0;
                // A folder left out by the flags or the pattern is still descended into below.
                if ((isDirectory ? includeDirectories : includeFiles) && (regex == null || regex.IsMatch(entry.Name)))
                {
                    if (!callback(path, entry.Name, entry.FullName,
                        (entry.Attributes & FileAttributes.Hidden) != 0,
                        (entry.Attributes & FileAttributes.System) != 0,
                        isDirectory,
                        (entry.Attributes & FileAttributes.ReparsePoint) != 0,
                        (entry.Attributes & FileAttributes.Offline) != 0,
                        entry.CreationTimeUtc, entry.LastWriteTimeUtc, entry.LastAccessTimeUtc,
                        entry is FileInfo file ? file.Length : 0L))
                    {
                        return false;
                    }
                }
                // A reparse point, such as a junction or symbolic link, is reported but not
                // entered, so a link that points back up the tree is not followed.
                if (recursive && isDirectory && (entry.Attributes & FileAttributes.ReparsePoint) == 0)
                {
                    if (!FindFilesWorker(entry.FullName, regex, recursive, includeFiles, includeDirectories, callback))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
