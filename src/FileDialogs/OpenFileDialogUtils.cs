/*
 * Multi-selection open-file helpers. Each wrapper chooses an extension set and an extensionsName
 * from owner.vpT.bIs1() and calls the seven-argument ShowOpenFileDialogMultiSelect. That overload
 * opens an OpenFileDialog with Multiselect on, so ShowFileDialog returns the chosen paths in
 * filenames. Exceptions are logged and give null filenames and false. None of these paths sets up
 * an all-files entry.
 */
using System;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;

namespace FileDialogs
{
    public abstract partial class OpenFileDialogUtils
    {
        /// <summary>
        /// owner is read here before any try block, so a null owner throws to the caller.
        /// </summary>
        public static bool RNJ(ValtaRel.ThemedForm owner, out string[] filenames)
        { return OpenFileDialogUtils.ShowOpenFileDialogMultiSelect(owner, new HIep.tIew[] { new HIep.tIew(InH5.AnHh.KnQX(-1160861851 << 1 ^ 1240806608 ^ BnLs.inLf.pn4Q.SnW4), true) }, owner.vpT.bIs1().QIdm(), includeAllFiles: false, out filenames); }
        public static bool ShowOpenImageFilesDialog(ValtaRel.ThemedForm owner, ImageFileExtensionFlagsEnum extensionsToInclude, out string[] filenames)
        { return OpenFileDialogUtils.ShowOpenFileDialogMultiSelect(owner, FileDialogUtils.GetImageFileExtensions(extensionsToInclude), owner.vpT.bIs1().fIda(), includeAllFiles: false, out filenames); }
        /// <summary>
        /// Only the starting folder is set; title and initial filename stay empty.
        /// </summary>
        public static bool ShowOpenImageFilesDialogInFolder(ValtaRel.ThemedForm owner, string initialFolderOPTIONAL, ImageFileExtensionFlagsEnum extensionsToInclude, out string[] filenames)
        { return OpenFileDialogUtils.ShowOpenFileDialogMultiSelect(owner, FileDialogUtils.GetImageFileExtensions(extensionsToInclude), owner.vpT.bIs1().fIda(), includeAllFiles: false, titleOPTIONAL: "", initialFolderOPTIONAL: initialFolderOPTIONAL, initialFilenameOPTIONAL: "", filenames: out filenames); }
        public static bool ShowOpenPresetFilesDialog(ValtaRel.ThemedForm owner, out string[] filenames)
        { return OpenFileDialogUtils.ShowOpenFileDialogMultiSelect(owner, Ifc.Vfn.OfA, owner.vpT.bIs1().LIdo(), includeAllFiles: false, out filenames); }

        /// <summary>
        /// Forwards with empty optional strings, so the dialog keeps its default title, folder and
        /// filename.
        /// </summary>
        public static bool ShowOpenFileDialogMultiSelect
        (ValtaRel.ThemedForm owner, HIep.tIew[] extensions, string extensionsName, bool includeAllFiles,
        /*Out*/ out string[] filenames)
        { return OpenFileDialogUtils.ShowOpenFileDialogMultiSelect(owner, extensions, extensionsName, includeAllFiles, titleOPTIONAL: "", initialFolderOPTIONAL: "", initialFilenameOPTIONAL: "", filenames: out filenames); }
        public static bool ShowOpenFileDialogMultiSelect
        (ValtaRel.ThemedForm owner, HIep.tIew[] extensions, string extensionsName, bool includeAllFiles,
        string titleOPTIONAL, string initialFolderOPTIONAL, string initialFilenameOPTIONAL, /*Out*/ out string[] filenames)
        {
            try
            {
                // Multiselect must be set before ShowFileDialog runs, because after OK that method
                // reads FileNames only when Multiselect is true.
                using (System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog()
                {
                    Multiselect = true,
                })
                {
                    string filename;
                    // The single filename output is discarded; on the multi-select path it is set
                    // to null.
                    return FileDialogUtils.ShowFileDialog(dialog, owner, extensions, extensionsName, new HIep.tIew(), includeAllFiles, FileDialogUtils.SEZf.NotAvailableChooseExplicitlyWithoutUsingThis, titleOPTIONAL, initialFolderOPTIONAL, initialFilenameOPTIONAL, out filename, out filenames);
                }
            }
            catch (Exception exc)
            {
                // filenames is assigned before logging so the out parameter is definitely set on
                // the failure path.
                filenames = default(string[]);
                dITI.wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1436410827 ^ -1324983526 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(-1387356864 ^ -2072585518 ^ BnLs.inLf.pn4Q.Tn48), 51);
                return false;
            }
        }

    }
}
