/*
 * Parses a library container from a stream. It validates an 8-byte tag, reads header fields, and
 * checks a trailer at the end of the header. It then reads one info entry per item and parses each
 * item at dataOffset plus that entry's offset, all relative to where the stream started. Each item
 * is created with the library passed in, and a Parse that returns false is retried in later passes
 * while any pass still makes progress. Lookups all go through Resolve, which indexes the item
 * list; GetRoot caches the one HashFontRoot item, and the Resolve* helpers chain through it and
 * through other items.
 */
namespace GameFormatReader.Common.Data.HashFont
{
    using fENu;
    using JEB3;
    using GarneNix.Trees;
    using NEKz;
    using pEBh;
    using PEKZ;
    using BinaryIO;
    using qENS;
    using rEOB;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// The constructor is private, so a library is only obtained through Parse, which runs Read
    /// before returning it.
    /// </summary>
    public class HashLibrary
    {
        private string version;
        private uint headerSize;
        private IReadOnlyList<dEOs> entryInfos;
        private IReadOnlyList<iEKb> items;
        private HashFontRoot root;


        public string Version
        {
            get { return version; }
            private set { version = value; }
        }


        public uint GetHeaderSize() { return headerSize; }

        private void SetHeaderSize(uint value)
        {
            headerSize = value;
        }


        public IReadOnlyList<dEOs> GetEntryInfos() { return entryInfos; }

        private void SetEntryInfos(IReadOnlyList<dEOs> value)
        {
            entryInfos = value;
        }


        public IReadOnlyList<iEKb> GetItems() { return items; }

        private void SetItems(IReadOnlyList<iEKb> value)
        {
            items = value;
        }


        private HashLibrary() { }


        public static HashLibrary Parse(Stream stream)
        {
            var library = new HashLibrary();
            library.Read(stream);
            return library;
        }


        private void Read(Stream stream)
        {
            // leaveOpen is true, so disposing the reader does not close the caller's stream.
            using (var reader = new BinaryReader(stream, Encoding.ASCII, true))
            {
                // Every offset below is added to this starting position, so the library need not
                // begin at stream position 0.
                var start = reader.BaseStream.Position;
                // Eight ASCII characters; the accepted tags include "TagList\0" with its trailing
                // NUL, so the comparison is exact.
                var versionTag = new string(reader.ReadChars(8));
                if (versionTag != "TagList\0"
                    && versionTag != "DataList"
                    && versionTag != "DataInfo"
                    && versionTag != "RstTable"
                    && versionTag != "DataLSZB")
                {
                    throw new InvalidDataException("Unsupported library version.");
                }

                this.Version = versionTag;
                BinaryIO.BinaryReaderExtensions.QEfF(reader, 0);
                BinaryIO.BinaryReaderExtensions.QEfF(reader, 1);
                this.SetHeaderSize(reader.ReadUInt32());
                uint infoOffset = reader.ReadUInt32();
                uint dataOffset = reader.ReadUInt32();
                ushort count = reader.ReadUInt16();
                BinaryIO.BinaryReaderExtensions.QEfF(reader, 65535);
                BinaryIO.BinaryReaderExtensions.AEfv(reader, 0u);
                // The trailer sits 16 bytes before the end of the header; with a headerSize of 64
                // it is read from start + 48.
                reader.BaseStream.Seek(start + this.GetHeaderSize() - 16L, SeekOrigin.Begin);
                BinaryIO.BinaryReaderExtensions.AEfv(reader, 3741317854u);
                BinaryIO.BinaryReaderExtensions.AEfv(reader, this.GetHeaderSize());
                BinaryIO.BinaryReaderExtensions.qEfr(reader, versionTag);
                // infoOffset is relative to start, like the trailer seek that adds start.
                reader.BaseStream.Seek(start + infoOffset, SeekOrigin.Begin);

                var infos = new List<dEOs>(count);
                for (int i = 0; i < count; ++i)
                {
                    infos.Add(dEOs.Parse(reader));
                }

                this.SetEntryInfos(infos);
                // The array is published through SetItems before it is filled, so Resolve called
                // during parsing returns null for slots not yet parsed.
                var parsed = new iEKb[count];
                this.SetItems(parsed);

                bool progressed;
                bool failed;
                // Each pass retries only empty slots. For example, with three items where item 0
                // fails and items 1 and 2 succeed, the pass made progress, so a second pass
                // retries item 0 alone. The loop stops when nothing failed or a pass added
                // nothing.
                do
                {
                    progressed = false;
                    failed = false;
                    for (int i = 0; i < parsed.Length; ++i)
                    {
                        if (parsed[i] != null)
                        {
                            continue;
                        }

                        reader.BaseStream.Seek(start + (long)(dataOffset + infos[i].bEOM()), SeekOrigin.Begin);
                        // A fresh item is built for every attempt; the object from a failed
                        // attempt is dropped.
                        iEKb item = iEKb.lEOl(infos[i].MEOK(), this);
                        if (item.Parse(reader))
                        {
                            parsed[i] = item;
                            progressed = true;
                        }
                        else
                        {
                            failed = true;
                        }
                    }
                }
                while (failed && progressed);

                // Reached with failed set only when a whole pass parsed nothing, so the remaining
                // items can never succeed.
                if (failed)
                {
                    throw new InvalidDataException();
                }
            }
        }


        public HashFontRoot GetRoot()
        {
            // Single throws when there is no HashFontRoot item or more than one; OfType skips null
            // slots. The result is cached after the first call.
            return this.root ?? (this.root = this.GetItems().OfType<HashFontRoot>().Single());
        }


        public T Resolve<T>(HashReference<T> reference) where T : iEKb
        {
            // The index is not range-checked here; an out-of-range reference throws from the array
            // indexer.
            return (T)(object)this.GetItems()[reference.index];
        }


        public ItemEntry ResolvePrimary(tEKM key)
        {
            return this.Resolve(key.HEKy).Items[key.oEKm];
        }


        public pENU ResolveExtra(NENW key)
        {
            return this.Resolve(key.DEND).iENH()[key.XENC];
        }


        public pEBJ ResolveLabel(AEB5 key)
        {
            // Always uses the root's first label-table reference; First throws if the root lists
            // none.
            return this.Resolve(this.GetRoot().GetLabelTableReferences().First()).GetLabels()[key.oEBi];
        }
    }
}
