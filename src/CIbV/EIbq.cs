using System.IO;
using System.IO.Compression;

namespace CIbV
{
    /// <summary>
    /// ZIP archives held in memory.
    /// </summary>
    public abstract partial class EIbq
    {
        /// <summary>
        /// One entry taken out of an archive: its name and, for a file, its bytes.
        /// </summary>
        public sealed class ExtractedEntry
        {
            public readonly string Name;
            public readonly byte[]? XIbP;

            internal ExtractedEntry(string name, byte[]? data)
            {
                this.Name = name;
                this.XIbP = data;
            }

            /// <summary>
            /// True for a file entry; a folder entry (name ending in '/') holds no bytes.
            /// </summary>
            public bool NIbx()
            {
                return !this.Name.EndsWith("/") && this.XIbP != null;
            }
        }

        /// <summary>
        /// An archive of all the files (ArchiveTools.ZipArchiveHelper); false and null when an entry fails.
        /// </summary>
        public static bool CreateZipArchive(System.Collections.Generic.List<ArchiveFiles.ByteArrayFile> files, out byte[]? zipArchive)
        {
            return ArchiveTools.ZipArchiveHelper.CreateZipArchive(files, out zipArchive);
        }

        /// <summary>
        /// An archive holding one file of that name and content.
        /// </summary>
        public static byte[] CreateZipArchive(string entryName, byte[] data)
        {
            using MemoryStream output = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(output, ZipArchiveMode.Create, true))
            {
                ZipArchiveEntry entry = archive.CreateEntry(entryName, CompressionLevel.Optimal);
                using Stream stream = entry.Open();
                stream.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }

        /// <summary>
        /// The entries of an archive in its order; false (and no entries) when the bytes are no
        /// archive.
        /// </summary>
        public static bool ExtractZipArchiveFromBytes(byte[] data, out List<ExtractedEntry> entries)
        {
            entries = new List<ExtractedEntry>();
            try
            {
                using MemoryStream input = new MemoryStream(data);
                using ZipArchive archive = new ZipArchive(input, ZipArchiveMode.Read);
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (entry.FullName.EndsWith("/"))
                    {
                        entries.Add(new ExtractedEntry(entry.FullName, null));
                        continue;
                    }
                    using Stream stream = entry.Open();
                    using MemoryStream content = new MemoryStream();
                    stream.CopyTo(content);
                    entries.Add(new ExtractedEntry(entry.FullName, content.ToArray()));
                }
                return true;
            }
            catch (InvalidDataException)
            {
                entries = new List<ExtractedEntry>();
                return false;
            }
        }
    }
}
