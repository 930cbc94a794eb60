namespace wIdH
{
    public partial class VIdr
    {
        /// <summary>
        /// The file-type names of the file dialogs' filters, under the names FileDialogs calls:
        /// QIdm names the one-type dialogs (the add-files dialog among them), LIdo the video
        /// types of Ifc.Vfn, pIdp and RId8 the common and alternate type lists.
        /// </summary>
        public string QIdm() => FileTypeAllFiles;

        public string LIdo() => FileTypeVideoFiles;

        public string pIdp() => FileTypeApplicationFiles;

        public string RId8() => FileTypeSoundFiles;
    }
}
