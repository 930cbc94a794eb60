/*
 * Single-selection open-file helpers. Each public method picks an extension set and an
 * extensionsName string read from owner.vpT.bIs1(), then passes them to
 * ShowOpenFileDialogSingleSelectWORKER. The worker owns one OpenFileDialog with Multiselect off
 * and calls FileDialogUtils.ShowFileDialog. Only ShowOpenFileDialogWithoutDereferencingLinks
 * passes SEZf.AsymlinkWarning; every other path passes
 * NotAvailableChooseExplicitlyWithoutUsingThis, which keeps DereferenceLinks on. Exceptions raised
 * inside the worker are logged and become a false result with an empty filename.
 */
using System;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;

namespace FileDialogs
{
    public abstract partial class OpenFileDialogUtils
    {



        /// <summary>
        /// Offers a single fixed extension with no all-files entry. owner must be non-null:
        /// owner.vpT is read here, outside the worker's try block, so a null owner throws to the
        /// caller instead of being logged.
        /// </summary>
        public static bool FN1(ValtaRel.ThemedForm owner, /*Out*/ out string filename)
        { return OpenFileDialogUtils.ShowOpenFileDialogSingleSelect(owner, new HIep.tIew[] { new HIep.tIew(InH5.AnHh.KnQX(-1949401866 >> 4 ^ -1600575344 ^ BnLs.inLf.pn4Q.Xn4b), true) }, owner.vpT.bIs1().QIdm(), includeAllFiles: false, filename: out filename); }
        /// <summary>
        /// Calls the worker directly so it can pass an initial filename. Title and folder stay
        /// empty, so the dialog keeps its own defaults for them.
        /// </summary>
        public static bool ShowOpenFileDialogWithFilename(ValtaRel.ThemedForm owner, string initialFilenameOPTIONAL, /*Out*/ out string filename)
        { return OpenFileDialogUtils.ShowOpenFileDialogSingleSelectWORKER(owner, new HIep.tIew[] { new HIep.tIew(InH5.AnHh.KnQX(994190425 << 6 ^ -296398859 ^ BnLs.inLf.pn4Q.Sn4H), true) }, owner.vpT.bIs1().QIdm(), false, FileDialogUtils.SEZf.NotAvailableChooseExplicitlyWithoutUsingThis, "", "", initialFilenameOPTIONAL, out filename); }
        /// <summary>
        /// Passes SEZf.AsymlinkWarning, which sets DereferenceLinks to false, so choosing a
        /// shortcut returns the shortcut's own path rather than its target.
        /// </summary>
        public static bool ShowOpenFileDialogWithoutDereferencingLinks(ValtaRel.ThemedForm owner, string initialFilenameOPTIONAL, /*Out*/ out string filename)
        { return OpenFileDialogUtils.ShowOpenFileDialogSingleSelectWORKER(owner, new HIep.tIew[] { new HIep.tIew(InH5.AnHh.KnQX(-189008690 ^ -1008659864 ^ BnLs.inLf.pn4Q.InWD), true) }, owner.vpT.bIs1().QIdm(), false, FileDialogUtils.SEZf.AsymlinkWarning, "", "", initialFilenameOPTIONAL, out filename); }

        public static bool ShowOpenCommonFileDialog(ValtaRel.ThemedForm owner, /*Out*/ out string filename)
        { return OpenFileDialogUtils.ShowOpenFileDialogSingleSelect(owner, FileDialogUtils.CommonExtensions, owner.vpT.bIs1().pIdp(), includeAllFiles: true, filename: out filename); }
        /// <summary>
        /// extensionsToInclude goes straight to GetImageFileExtensions, which builds a new array
        /// for this one dialog.
        /// </summary>
        public static bool ShowOpenImageFileDialog(ValtaRel.ThemedForm owner, ImageFileExtensionFlagsEnum extensionsToInclude, /*Out*/ out string filename)
        { return OpenFileDialogUtils.ShowOpenFileDialogSingleSelect(owner, FileDialogUtils.GetImageFileExtensions(extensionsToInclude), owner.vpT.bIs1().fIda(), includeAllFiles: true, filename: out filename); }
        public static bool ShowOpenImageFileDialogAt(ValtaRel.ThemedForm owner, string initialFolderOPTIONAL, string initialFilenameOPTIONAL, ImageFileExtensionFlagsEnum extensionsToInclude, /*Out*/ out string filename)
        { return OpenFileDialogUtils.ShowOpenFileDialogSingleSelectWORKER(owner, FileDialogUtils.GetImageFileExtensions(extensionsToInclude), owner.vpT.bIs1().fIda(), includeAllFiles: true, FileDialogUtils.SEZf.NotAvailableChooseExplicitlyWithoutUsingThis, "", initialFolderOPTIONAL, initialFilenameOPTIONAL, out filename); }
        public static bool ShowOpenAlternateFileDialog(ValtaRel.ThemedForm owner, /*Out*/ out string filename)
        { return OpenFileDialogUtils.ShowOpenFileDialogSingleSelect(owner, FileDialogUtils.AlternateExtensions, owner.vpT.bIs1().RId8(), includeAllFiles: true, filename: out filename); }
        /// <summary>
        /// Goes through DNq so it can pass a starting folder and filename; the title is left empty.
        /// </summary>
        public static bool ShowOpenAlternateFileDialogAt(ValtaRel.ThemedForm owner, string initialFolderOPTIONAL, string initialFilenameOPTIONAL, /*Out*/ out string filename)
        { return OpenFileDialogUtils.DNq(owner, FileDialogUtils.AlternateExtensions, owner.vpT.bIs1().RId8(), includeAllFiles: true, titleOPTIONAL: "", initialFolderOPTIONAL: initialFolderOPTIONAL, initialFilenameOPTIONAL: initialFilenameOPTIONAL, filename: out filename); }
        public static bool ShowOpenPresetFileDialog(ValtaRel.ThemedForm owner, /*Out*/ out string filename)
        { return OpenFileDialogUtils.ShowOpenFileDialogSingleSelect(owner, Ifc.Vfn.OfA, owner.vpT.bIs1().LIdo(), includeAllFiles: true, filename: out filename); }
        /// <summary>
        /// Same extension set as ShowOpenPresetFileDialog, with a starting folder and no initial
        /// filename.
        /// </summary>
        public static bool ShowOpenPresetFileDialogInFolder(ValtaRel.ThemedForm owner, string initialFolderOPTIONAL, /*Out*/ out string filename)
        { return OpenFileDialogUtils.DNq(owner, Ifc.Vfn.OfA, owner.vpT.bIs1().LIdo(), includeAllFiles: true, titleOPTIONAL: "", initialFolderOPTIONAL: initialFolderOPTIONAL, initialFilenameOPTIONAL: "", filename: out filename); }

        /// <summary>
        /// All three optional strings are passed as empty, which ShowFileDialog treats as not set.
        /// </summary>
        public static bool ShowOpenFileDialogSingleSelect(ValtaRel.ThemedForm owner, HIep.tIew[] extensions, string extensionsName, bool includeAllFiles, /*Out*/ out string filename)
        { return OpenFileDialogUtils.ShowOpenFileDialogSingleSelectWORKER(owner, extensions, extensionsName, includeAllFiles, FileDialogUtils.SEZf.NotAvailableChooseExplicitlyWithoutUsingThis, titleOPTIONAL: "", initialFolderOPTIONAL: "", initialFilenameOPTIONAL: "", filename: out filename); }
        public static bool DNq(ValtaRel.ThemedForm owner, HIep.tIew[] extensions, string extensionsName, bool includeAllFiles, string titleOPTIONAL, string initialFolderOPTIONAL, string initialFilenameOPTIONAL, /*Out*/ out string filename)
        { return OpenFileDialogUtils.ShowOpenFileDialogSingleSelectWORKER(owner, extensions, extensionsName, includeAllFiles, FileDialogUtils.SEZf.NotAvailableChooseExplicitlyWithoutUsingThis, titleOPTIONAL, initialFolderOPTIONAL, initialFilenameOPTIONAL, out filename); }

        /// <summary>
        /// Every single-select path ends here. The using block disposes the dialog on both a normal
        /// return and an exception.
        /// </summary>
        static bool ShowOpenFileDialogSingleSelectWORKER
        (ValtaRel.ThemedForm owner, HIep.tIew[] extensions, string extensionsName, bool includeAllFiles, FileDialogUtils.SEZf dereferenceLinks,
        string titleOPTIONAL, string initialFolderOPTIONAL, string initialFilenameOPTIONAL, /*Out*/ out string filename)
        {
            try
            {
                using (System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog()
                {
                    Multiselect = false,
                })
                {
                    string[] filenames;
                    // Passes a parameterless HIep.tIew as defaultExtension; ShowFileDialog reads
                    // it only for a SaveFileDialog, so it has no effect here. The filenames output
                    // is discarded.
                    return FileDialogUtils.ShowFileDialog(dialog, owner, extensions, extensionsName, new HIep.tIew(), includeAllFiles, dereferenceLinks, titleOPTIONAL, initialFolderOPTIONAL, initialFilenameOPTIONAL, out filename, out filenames);
                }
            }
            catch (Exception exc)
            {
                // Any exception from ShowFileDialog, including its checks for a null owner, empty
                // extensions or a bad filter, is logged through VITc and not rethrown.
                dITI.wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1208456493 ^ 1300688182 ^ BnLs.inLf.pn4Q.LnL5), InH5.AnHh.KnQX(263086578 ^ 1722414224 ^ BnLs.inLf.pn4Q.lnWs), 86);
                filename = "";
                return false;
            }
        }

    }
}
