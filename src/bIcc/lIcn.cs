using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

namespace bIcc
{
    /// <summary>
    /// Path helpers (global.cs imports them statically); the members come in with the files that call them.
    /// The checks and reads catch their own exceptions and log them through dITI.wITl.VITc; the
    /// "throwIf…" flags and the THROWS methods pass the failure on instead.
    /// </summary>
    public static partial class lIcn
    {
        /// <summary>
        /// Joins path parts; empty parts are skipped, a part that is rooted starts over as in Path.Combine.
        /// </summary>
        public static string Combine(params string[] paths)
        {
            string result = "";
            if (paths == null)
            {
                return result;
            }
            foreach (string part in paths)
            {
                if (string.IsNullOrEmpty(part))
                {
                    continue;
                }
                result = result.Length == 0 ? part : Path.Combine(result, part);
            }
            return result;
        }

        /// <summary>
        /// True when the file exists. With throwIfNotFound a missing file throws instead.
        /// </summary>
        public static bool sIcU(string path, bool throwIfNotFound)
        {
            bool exists = !string.IsNullOrEmpty(path) && File.Exists(path);
            if (!exists && throwIfNotFound)
            {
                throw new FileNotFoundException("File not found: " + path, path);
            }
            return exists;
        }

        /// <summary>
        /// True when the folder exists. With throwIfNotFound a missing folder throws instead.
        /// </summary>
        public static bool dIcS(string path, bool throwIfNotFound)
        {
            bool exists = !string.IsNullOrEmpty(path) && Directory.Exists(path);
            if (!exists && throwIfNotFound)
            {
                throw new DirectoryNotFoundException("Folder not found: " + path);
            }
            return exists;
        }

        /// <summary>
        /// Creates the folder (and its parents) when it is missing. False when it can't be made.
        /// </summary>
        public static bool CreateFolderIfNeeded(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    return false;
                }
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return Directory.Exists(path);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("CreateFolderIfNeeded: " + path, ex);
                return false;
            }
        }

        /// <summary>The folder part of a file path; empty when there is none.</summary>
        public static string GetFileFolder(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            return Path.GetDirectoryName(path.TrimEnd()) ?? "";
        }

        /// <summary>The Windows system folder (System32); Mono gives its own stand-in folder.</summary>
        public static string GetSystemDirectory() => Environment.SystemDirectory;

        /// <summary>The file name of a path with its extension; defaultValue when the path has none.</summary>
        public static string GetFileName(string path, string defaultValue = "")
        {
            if (string.IsNullOrEmpty(path))
            {
                return defaultValue;
            }
            string name = Path.GetFileName(path.Trim());
            return string.IsNullOrEmpty(name) ? defaultValue : name;
        }

        /// <summary>The file name of a path without its extension.</summary>
        public static string GetFileNameNoExtension(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            return Path.GetFileNameWithoutExtension(path.Trim()) ?? "";
        }

        /// <summary>The extension of a path (".sfv"); not set when the path has none.</summary>
        public static HIep.tIew GetFileExtension(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return new HIep.tIew();
            }
            return new HIep.tIew(Path.GetExtension(path.Trim()), true);
        }

        /// <summary>
        /// The files of a folder that match the pattern, sorted by name within each folder; with
        /// recursive the sub folders are walked too. maxCount above 0 stops the walk at that many
        /// files. A folder that can't be read is logged and skipped.
        /// </summary>
        public static List<string> GetFiles(string path, string searchPattern, bool recursive, int maxCount = 0)
        {
            var result = new List<string>();
            if (!dIcS(path, false))
            {
                return result;
            }
            var folders = new Stack<string>();
            folders.Push(path);
            while (folders.Count > 0)
            {
                string folder = folders.Pop();
                try
                {
                    string[] files = Directory.GetFiles(folder, string.IsNullOrEmpty(searchPattern) ? "*" : searchPattern);
                    Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                    foreach (string file in files)
                    {
                        result.Add(file);
                        if (maxCount > 0 && result.Count >= maxCount)
                        {
                            return result;
                        }
                    }
                    if (recursive)
                    {
                        string[] subFolders = Directory.GetDirectories(folder);
                        Array.Sort(subFolders, StringComparer.OrdinalIgnoreCase);
                        for (int i = subFolders.Length - 1; i >= 0; i--)
                        {
                            folders.Push(subFolders[i]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("GetFiles: " + folder, ex);
                }
            }
            return result;
        }

        /// <summary>The size of a file in bytes; -1 when it can't be read.</summary>
        public static long YIcQ(string path)
        {
            try
            {
                return new FileInfo(path).Length;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("YIcQ: " + path, ex);
                return -1;
            }
        }

        /// <summary>The last write time of a file in UTC; DateTime.MinValue when there is none.</summary>
        public static DateTime mIcr(string path)
        {
            try
            {
                if (sIcU(path, false))
                {
                    return File.GetLastWriteTimeUtc(path);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("mIcr: " + path, ex);
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Deletes the file and waits, up to waitMilliseconds, until it is gone. True when it is gone.
        /// </summary>
        public static bool DeleteFileWithWait(string path, decimal waitMilliseconds)
        {
            try
            {
                if (!sIcU(path, false))
                {
                    return true;
                }
                File.Delete(path);
                var watch = Stopwatch.StartNew();
                while (File.Exists(path) && watch.ElapsedMilliseconds < waitMilliseconds)
                {
                    Thread.Sleep(10);
                }
                return !File.Exists(path);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("DeleteFileWithWait: " + path, ex);
                return false;
            }
        }

        /// <summary>Writes the text; a failure is logged, or thrown with throwOnError.</summary>
        public static bool WriteAllText(string path, string text, Encoding encoding, bool throwOnError)
        {
            try
            {
                File.WriteAllText(path, text ?? "", encoding ?? Encoding.UTF8);
                return true;
            }
            catch (Exception ex)
            {
                if (throwOnError)
                {
                    throw;
                }
                dITI.wITl.VITc("WriteAllText: " + path, ex);
                return false;
            }
        }

        /// <summary>Reads the text; false (and empty text) when the file can't be read.</summary>
        public static bool ReadAllText(string path, Encoding encoding, out string text)
        {
            text = "";
            try
            {
                if (!sIcU(path, false))
                {
                    return false;
                }
                text = File.ReadAllText(path, encoding ?? Encoding.UTF8);
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("ReadAllText: " + path, ex);
                return false;
            }
        }

        /// <summary>Writes the bytes; false with the exception when it fails.</summary>
        public static bool WriteAllBytes(string path, byte[] bytes, out Exception exception)
        {
            exception = null;
            try
            {
                File.WriteAllBytes(path, bytes ?? new byte[0]);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>Reads the bytes; false (and null data) when the file can't be read.</summary>
        public static bool ReadAllBytes(string path, out byte[] data)
        {
            data = null;
            try
            {
                if (!sIcU(path, false))
                {
                    return false;
                }
                data = File.ReadAllBytes(path);
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("ReadAllBytes: " + path, ex);
                return false;
            }
        }

        /// <summary>Reads the bytes; a failure throws.</summary>
        public static byte[] ReadAllBytesTHROWS(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>The full path of the running program's file.</summary>
        public static string FIcY()
        {
            string location = Assembly.GetEntryAssembly()?.Location;
            if (string.IsNullOrEmpty(location))
            {
                location = Application.ExecutablePath;
            }
            return location;
        }

        /// <summary>The running program's file name without its extension.</summary>
        public static string uIcX()
        {
            return GetFileNameNoExtension(FIcY());
        }

        /// <summary>The folder the program runs from (the application base folder).</summary>
        public static string GetBaseDir()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>The program's own folder, where its data files (Branding.txt, languages) lie.</summary>
        public static string gIcd()
        {
            return GetBaseDir();
        }

        /// <summary>The Program Files folder.</summary>
        public static string bIcT()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        }

        /// <summary>
        /// The WindowsApps folder under Program Files, where packaged apps live; it is only
        /// compared against, never enumerated.
        /// </summary>
        public static string GetFolderFor_ProgramFiles_WindowsAppsDONOTENUMERATE(object bfData)
        {
            return Combine(bIcT(), "WindowsApps");
        }

        /// <summary>A path with its environment variables expanded ("%windir%\…").</summary>
        public static string MIcL(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            return Environment.ExpandEnvironmentVariables(path);
        }

        /// <summary>
        /// Cleans a path taken from a command line or the registry: trims it and the quotes around
        /// it; with expandVariables the environment variables are expanded, with fullPath it is
        /// made absolute. A failure is logged with debugInfo and the trimmed path is returned.
        /// </summary>
        public static string CleanPath(string path, bool expandVariables, bool fullPath, string debugInfo)
        {
            string result = (path ?? "").Trim().Trim('"').Trim();
            try
            {
                if (expandVariables)
                {
                    result = MIcL(result);
                }
                if (fullPath && result.Length > 0)
                {
                    result = Path.GetFullPath(result);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("CleanPath: " + debugInfo + ": " + path, ex);
            }
            return result;
        }

        /// <summary>The file version of a program file or library; false when it has none.</summary>
        public static bool GetFileVersion(string path, out Version version)
        {
            version = null;
            try
            {
                if (!sIcU(path, false))
                {
                    return false;
                }
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(path);
                version = new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("GetFileVersion: " + path, ex);
                return false;
            }
        }
    }
}
