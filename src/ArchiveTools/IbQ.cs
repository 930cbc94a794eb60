/*
 * Packs lists of named byte arrays into in-memory zip archives and unpacks archives from bytes,
 * Base64 text or a file on disk back into such lists. ByteArrayFile carries each name with its
 * optional contents and can write itself into a folder. The list-based CreateZipArchive does the
 * packing, and the single-file and Base64 creators wrap it. The Base64 and file extractors decode
 * or read their input and pass the bytes to ExtractZipArchiveFromBytes. Each archive method and
 * WriteToFile catch their own exceptions, pass them to wITl.VITc, and report failure as false,
 * null, an empty string or an empty list.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using ArchiveFiles;
using BFClientTools.BFPublicEnums;
using bIcc;
using dITI;
using G9H;
using nML;
using qMW;

namespace ArchiveTools
{
    public abstract class ZipArchiveHelper
    {
        /// <summary>
        /// Writes one entry per list item, in list order, using each Filename as the entry name.
        /// currentFilename tracks the entry being written so a failure log can name it. Items with
        /// null or empty contents still get an entry, just with no data written to it.
        /// </summary>
        public static bool CreateZipArchive(List<ByteArrayFile> files, [NotNullWhen(true)] out byte[]? zipArchive)
        {
            var currentFilename = "";
            try
            {
                using (var zipFileMemoryStream = new MemoryStream())
                {
                    // leaveOpen is true because disposing the ZipArchive is what completes the
                    // archive in the stream. The stream has to stay usable after that, so its
                    // bytes are read only once this using block has closed.
                    using (var zipArchiveUsing = new ZipArchive(zipFileMemoryStream, ZipArchiveMode.Create, true))
                    {
                        foreach (var bfByteArrayFileObjUsing in files)
                        {
                            currentFilename = bfByteArrayFileObjUsing.Filename;
                            var zipArchiveEntryUsing = zipArchiveUsing.CreateEntry(bfByteArrayFileObjUsing.Filename, CompressionLevel.Optimal);
                            if ((bfByteArrayFileObjUsing.FileContents != null) && bfByteArrayFileObjUsing.FileContents.Length > 0)
                            {
                                using (var zipArchiveEntryStreamUsing = zipArchiveEntryUsing.Open())
                                    zipArchiveEntryStreamUsing.Write(bfByteArrayFileObjUsing.FileContents, 0, bfByteArrayFileObjUsing.FileContents.Length);
                            }
                        }
                    }

                    // After the entry loop, currentFilename is replaced with a fixed label, so a
                    // failure while reading the stream back is not blamed on the last entry.
                    currentFilename = InH5.AnHh.KnQX(-307839273 ^ -1479867097 ^ BnLs.inLf.pn4Q.An4g);

                    // After writing, the stream position sits at its end, so the read has to start
                    // from the beginning. The flags ask for a seek to the start and for the stream
                    // length to be checked against the bytes read.
                    zipArchive = bMQ.ReadToEndOfStreamTHROWS(zipFileMemoryStream, ReadToEndOfStreamFlagsEnum.SeekToBeginning | ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength, 1048576, 0);
                    // An empty result is treated as a failure rather than returned as a valid
                    // archive.
                    if (zipArchive.Length == 0)
                        throw new Exception(InH5.AnHh.KnQX(1647785640 << 5 ^ 699950399 ^ BnLs.inLf.pn4Q.sn4E));
                    return true;
                }
            }
            catch (Exception exceptionCaught)
            {
                // On any failure the out value is null, which matches the NotNullWhen(true)
                // contract that callers rely on after a true result.
                wITl.VITc(InH5.AnHh.KnQX(-335452966 ^ -888601802 ^ BnLs.inLf.pn4Q.bnLO) + currentFilename, exceptionCaught);
                zipArchive = null;
                return false;
            }
        }

        /// <summary>
        /// Wraps a single name and byte array in a one-item list. A false from the list overload,
        /// which has already logged, is turned into an exception here so the caller gets null.
        /// </summary>
        public static byte[]? CreateZipArchive(string filename, byte[] fileData)
        {
            try
            {
                if (!CreateZipArchive(new List<ByteArrayFile>() { new ByteArrayFile(filename, fileData) }, out var zipArchive))
                    throw new Exception(InH5.AnHh.KnQX(1988732321 << 6 ^ -1477840735 ^ BnLs.inLf.pn4Q.LnL5));

                return zipArchive;
            }
            catch (Exception exceptionCaught)
            {
                wITl.VITc("", exceptionCaught);
                return null;
            }
        }

        /// <summary>
        /// Failure yields an empty string, not null, so callers must test for that.
        /// </summary>
        public static string CreateZipArchiveBase64(string filename, byte[] fileData)
        {
            try
            {
                var zipArchiveBytes = CreateZipArchive(filename, fileData);
                if (zipArchiveBytes == null)
                    throw new Exception(InH5.AnHh.KnQX(-252404653 ^ -945244117 ^ BnLs.inLf.pn4Q.InWD));

                return Convert.ToBase64String(zipArchiveBytes);
            }
            catch (Exception exceptionCaught)
            {
                wITl.VITc("", exceptionCaught);
                return "";
            }
        }

        /// <summary>
        /// ExtractZipArchiveFromBytes handles its own errors, so this catch handles failures from
        /// L9r.ConvertFromBase64StringToByteArrayTHROWS. files is always assigned, and is empty on
        /// failure.
        /// </summary>
        public static bool ExtractZipArchiveFromBase64String(string base64, out List<ByteArrayFile> files)
        {
            try
            {
                var bytes = L9r.ConvertFromBase64StringToByteArrayTHROWS(base64);
                return ExtractZipArchiveFromBytes(bytes, out files);
            }
            catch (Exception exceptionCaught)
            {
                wITl.VITc("", exceptionCaught);
                files = new List<ByteArrayFile>();
                return false;
            }
        }

        /// <summary>
        /// A missing or unreadable file makes File.ReadAllBytes throw, which ends in false with an
        /// empty list.
        /// </summary>
        public static bool ExtractZipArchiveFromFile(string filename, out List<ByteArrayFile> files)
        {
            try
            {
                lIcn.sIcU(filename, true);
                return ExtractZipArchiveFromBytes(File.ReadAllBytes(filename), out files);
            }
            catch (Exception exceptionCaught)
            {
                wITl.VITc("", exceptionCaught);
                files = new List<ByteArrayFile>();
                return false;
            }
        }

        /// <summary>
        /// Reads entries in archive order from a non-writable memory stream over the given bytes.
        /// Entries whose full name ends, ignoring case, with either of two suffixes are skipped. A
        /// zero-length entry is kept with null contents, so HasContents is false for it.
        /// </summary>
        public static bool ExtractZipArchiveFromBytes(byte[] zipArchive, out List<ByteArrayFile> files)
        {
            try
            {
                using (var zipFileMemoryStreamUsing = new MemoryStream(zipArchive, false))
                {
                    using (var zipArchiveUsing = new ZipArchive(zipFileMemoryStreamUsing, ZipArchiveMode.Read, false))
                    {
                        // The list is filled in place. If any entry fails midway, the catch
                        // replaces it with a new empty list, so a partial result never reaches the
                        // caller.
                        files = new List<ByteArrayFile>();

                        if (zipArchiveUsing.Entries != null)
                        {
                            foreach (var zipArchiveEntry in zipArchiveUsing.Entries)
                            {
                                if (!zipArchiveEntry.FullName.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(~-830590478 ^ 824985771 ^ BnLs.inLf.pn4Q.anLi))
                                    && !zipArchiveEntry.FullName.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(1647785640 << 5 ^ 1972851566 ^ BnLs.inLf.pn4Q.VnWg)))
                                {
                                    if (zipArchiveEntry.Length == 0)
                                    {
                                        files.Add(new ByteArrayFile(L9r.ToString(zipArchiveEntry.FullName), null));
                                        continue;
                                    }

                                    using (var zipArchiveEntryStreamUsing = zipArchiveEntry.Open())
                                    {
                                        // Contents are read from the entry's own stream, which
                                        // yields the uncompressed bytes.
                                        var bytes = bMQ.ReadToEndOfStreamTHROWS(zipArchiveEntryStreamUsing, ReadToEndOfStreamFlagsEnum.None, 1048576, 0);
                                        files.Add(new ByteArrayFile(L9r.ToString(zipArchiveEntry.FullName), bytes));
                                    }
                                }
                            }
                        }

                        return true;
                    }
                }
            }
            catch (Exception exceptionCaught)
            {
                wITl.VITc("", exceptionCaught);
                files = new List<ByteArrayFile>();
                return false;
            }
        }
    }
}

namespace ArchiveFiles
{
    /// <summary>
    /// Holds a name and optional contents. The constructor normalizes the name so path building in
    /// WriteToFile works from a non-null string.
    /// </summary>
    public class ByteArrayFile
    {
        public readonly string Filename;

        /// <summary>The file's name (Filename), as the support form lists its attachments.</summary>
        public string nIbG => Filename;
        public readonly byte[]? FileContents;

        /// <summary>
        /// Normalizes the name in this order: null becomes an empty string, OMi replaces one string
        /// with another, leading characters in iv8.uvt.JrT are trimmed, and a name left empty gets
        /// a default. The data array reference is stored as given.
        /// </summary>
        public ByteArrayFile(string filename, byte[]? data)
        {
            Filename = filename;
            if (Filename == null)
                Filename = "";
            Filename = Filename.OMi(InH5.AnHh.KnQX(921100232 ^ 910907758 ^ BnLs.inLf.pn4Q.anLi), InH5.AnHh.KnQX(921100232 ^ 1115547072 ^ BnLs.inLf.pn4Q.tnLM), false);
            Filename = Filename.TrimStart(iv8.uvt.JrT);
            if (Filename.Length == 0)
                Filename = InH5.AnHh.KnQX(855390465 ^ 804354824 ^ BnLs.inLf.pn4Q.HnLV);
            FileContents = data;
        }

        /// <summary>
        /// Resolves Filename under folder and refuses any result that lands outside it, for example
        /// one climbing out through .. segments. It then creates the needed subfolders and writes
        /// the file, overwriting any existing one. Null or empty contents produce a zero-length
        /// file, and File.Create's stream is disposed at once to release the handle.
        /// </summary>
        public bool WriteToFile(string folder)
        {
            try
            {
                if (string.IsNullOrEmpty(folder))
                    throw new Exception(InH5.AnHh.KnQX(-476038363 ^ -1143372247 ^ BnLs.inLf.pn4Q.An4B));

                var path = lIcn.Combine(folder, Filename);
                if (!IsInsideFolder(folder, path))
                    throw new Exception("File name resolves outside the target folder");
                lIcn.CreateFolderIfNeeded(lIcn.GetFileFolder(path));

                if (!HasContents() || FileContents == null)
                    File.Create(path).Dispose();
                else
                    File.WriteAllBytes(path, FileContents);

                return true;
            }
            catch (Exception exceptionCaught)
            {
                // The log message carries the folder and ToString(), so the failing file and its
                // size can be identified.
                wITl.VITc(InH5.AnHh.KnQX(-1031070423 ^ -708741172 ^ BnLs.inLf.pn4Q.fn4x) + folder + InH5.AnHh.KnQX(-767846020 >> 6 ^ -1877585864 ^ BnLs.inLf.pn4Q.sn4E) + ToString() + InH5.AnHh.KnQX(-1093591618 ^ -1016253475 ^ BnLs.inLf.pn4Q.Wn4G), exceptionCaught);
                return false;
            }
        }

        /// <summary>
        /// Both paths are made absolute, and the folder gets a trailing separator so a sibling with
        /// a longer name does not pass. For folder C:\out, C:\output\a.txt fails while C:\out\a.txt
        /// passes. The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            var folderFull = Path.GetFullPath(folder);
            if (!folderFull.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal) && !folderFull.EndsWith(Path.AltDirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                folderFull += Path.DirectorySeparatorChar;
            var pathFull = Path.GetFullPath(path);
            return pathFull.StartsWith(folderFull, StringComparison.OrdinalIgnoreCase);
        }

        public bool HasContents()
        {
            return FileContents != null && FileContents.Length > 0;
        }

        /// <summary>
        /// Null contents and present contents get different suffixes, and only the second includes
        /// the length.
        /// </summary>
        public override string ToString()
        {
            if (FileContents == null)
                return Filename + InH5.AnHh.KnQX(-745913582 ^ -12092459 ^ BnLs.inLf.pn4Q.knWf);

            return Filename + InH5.AnHh.KnQX(520396443 >> 3 ^ 66617927 ^ BnLs.inLf.pn4Q.VnWS) + FileContents.Length.ToString(InH5.AnHh.KnQX(263086578 ^ 251721696 ^ BnLs.inLf.pn4Q.anLi)) + InH5.AnHh.KnQX(888436872 << 4 ^ 818696518 ^ BnLs.inLf.pn4Q.UnLk);
        }
    }
}
