/*
 * Defines the common header for typed archive files: Fixed picks a concrete subclass from a
 * 16-character signature, and Parse then reads the header fields, checks a trailer located by
 * TreeSize, and hands a bounded view of the body to the subclass's wnJA. Header setters are
 * private, so only Parse fills Version, MdlVer, DirectorySize and TreeSize.
 */
using rEK1;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NEKz
{
    public abstract partial class iEKb
    {
        private KEsq.TEsa vpkType;
        private string Sig;
        private uint version;
        private uint MdlVer0;
        private uint DirSize;
        private uint treeSize;
        internal static iEKb? Instance;

        protected KEsq.TEsa VpkType() => vpkType;
        private void VpkType(KEsq.TEsa value) => vpkType = value;

        public string Signature() => Sig!;
        private void Signature(string value) => Sig = value;

        public uint Version() => version;
        private void Version(uint value) => version = value;

        public uint MdlVer() => MdlVer0;
        private void MdlVer(uint value) => MdlVer0 = value;

        public uint DirectorySize() => DirSize;
        private void DirectorySize(uint value) => DirSize = value;

        public uint TreeSize() => treeSize;
        private void TreeSize(uint value) => treeSize = value;

        protected iEKb(string sig, KEsq.TEsa vpkType)
        {
            // Signatures must be exactly 16 characters because Parse compares them against 16
            // characters read from the stream.
            if (sig.Length != 16)
                throw new ArgumentException(InH5.AnHh.KnQX(-1425942415 ^ -1424921805 ^ BnLs.inLf.pn4Q.VnWS), InH5.AnHh.KnQX(-1373617747 ^ -667944509 ^ BnLs.inLf.pn4Q.KnWT));
            Signature(sig);
            VpkType(vpkType);
        }

        protected abstract bool wnJA(BinaryReader binaryReader);

        internal bool Parse(BinaryReader binaryReader)
        {
            if (new string(binaryReader.ReadChars(16)) != Signature())
                throw new InvalidDataException(InH5.AnHh.KnQX(-1373617747 ^ -1539258533 ^ BnLs.inLf.pn4Q.RnLG));

            Version(binaryReader.ReadUInt32());
            // MdlVer and DirectorySize are stored as uint but read from 16-bit fields, so the
            // fixed header is 16 + 4 + 2 + 2 + 4 = 28 bytes.
            MdlVer(binaryReader.ReadUInt16());
            DirectorySize(binaryReader.ReadUInt16());
            TreeSize(binaryReader.ReadUInt32());

            BinaryIO.BinaryReaderExtensions.AEfv(binaryReader, 0u);
            // TreeSize minus 40 is the body length; with TreeSize 100 this skips 60 bytes ahead
            // before the two further checks.
            binaryReader.BaseStream.Seek((long)(TreeSize() - 16u - 24u), SeekOrigin.Current);
            BinaryIO.BinaryReaderExtensions.AEfv(binaryReader, 3740662494u);
            BinaryIO.BinaryReaderExtensions.AEfv(binaryReader, TreeSize());
            // Seeking back by 8 plus the skipped length returns to where the forward skip began,
            // provided the two checks between them advance the stream by 8 bytes in total.
            binaryReader.BaseStream.Seek(-8L - (TreeSize() - 16u - 24u), SeekOrigin.Current);

            // Create a binary reader of a virtual stream
            using (MEO0.BlockStream blockStream = new MEO0.BlockStream(binaryReader.BaseStream, binaryReader.BaseStream.Position, (int)(TreeSize() - 16u - 24u)))
            using (BinaryReader binaryReader2 = new BinaryReader(blockStream, Encoding.ASCII))
            {
                // wnJA sees a stream whose Length is the body length and whose reads stop at the
                // body's end, so a subclass cannot read into the trailer.
                return wnJA(binaryReader2);
            }
        }

        public override string ToString() => Signature().TrimEnd(new[] { '\0', ' ' }) + InH5.AnHh.KnQX(-385063868 ^ -1626915755 ^ BnLs.inLf.pn4Q.Rn47) + vyB.xys.hyK(TreeSize(), null);

        /// <summary>
        /// Only constructs the matching subclass without reading anything, so header fields stay
        /// unset until Parse runs. Two signatures each map to TreeFile and PackageCollection3,
        /// differing only in the bool argument, and an unmatched signature yields a RawDataBlock
        /// that keeps it.
        /// </summary>
        internal static iEKb Fixed(string signature, KEsq.TEsa type)
        {
            iEKb file;
            if (signature == InH5.AnHh.KnQX(520396443 >> 3 ^ 2087019271 ^ BnLs.inLf.pn4Q.UnLk))
                file = new aENr.gENv(type);
            else if (signature == InH5.AnHh.KnQX(27544828 ^ 2116133078 ^ BnLs.inLf.pn4Q.UnLk))
                file = new CEBv.HEBF(type);
            else if (signature == InH5.AnHh.KnQX(590266369 ^ 503030478 ^ BnLs.inLf.pn4Q.Sn4H))
                file = new SEsv.REsF(type);
            else if (signature == InH5.AnHh.KnQX(-185926398 ^ -1011277380 ^ BnLs.inLf.pn4Q.InWD))
                file = new GarneNix.Trees.TreeFile(type, true);
            else if (signature == InH5.AnHh.KnQX(-997252079 << 5 ^ -2036265413 ^ BnLs.inLf.pn4Q.fn4x))
                file = new EntryFiles.EntryTableFile(type);
            else if (signature == InH5.AnHh.KnQX(-1949401866 >> 4 ^ -609759969 ^ BnLs.inLf.pn4Q.Pn46))
                file = new HashToolkit.Packages.PackageCollection3(type, true);
            else if (signature == InH5.AnHh.KnQX(-1213342038 ^ -1633723792 ^ BnLs.inLf.pn4Q.Tn48))
                file = new GarneNix.Trees.TreeFile(type, false);
            else if (signature == InH5.AnHh.KnQX(-385063868 ^ -1323265049 ^ BnLs.inLf.pn4Q.Xn4b))
                file = new rEK1.DirectoryEntry(type);
            else if (signature == InH5.AnHh.KnQX(1884340331 ^ 520193452 ^ BnLs.inLf.pn4Q.sn4E))
                file = new HashToolkit.Packages.PackageCollection3(type, false);
            else
                file = new GarneNix.Structures.RawDataBlock(signature, type);
            return file;
        }

        internal static bool IsInstanceNull() => Instance == null;

        internal static iEKb GetInstance() => Instance!;
    }
}
