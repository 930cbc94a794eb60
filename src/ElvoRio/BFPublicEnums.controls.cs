namespace ElvoRio
{
    public partial class BFPublicEnums
    {
        /// <summary>
        /// How a version number is written out (Wma.tme.FormatVersionBF): Full gives all four
        /// parts as stored; Normal drops a zero build part and writes a prerelease revision
        /// (101 to 149) as "(Prerelease n)"; NormalForce3PartVersion always keeps the build part;
        /// DownloadPage and Filename write the prerelease as " Prerelease n" and "-prerelease n";
        /// Raw has no case of its own there and is written as Normal.
        /// </summary>
        public enum BFVersionFormatEnum
        {
            Raw,
            Normal,
            NormalForce3PartVersion,
            Full,
            DownloadPage,
            Filename
        }
    }
}
