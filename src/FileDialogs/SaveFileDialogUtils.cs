/*
 * Save-file helpers. Each wrapper selects an extension set, an extensionsName from
 * owner.vpT.bIs1() and an optional default extension, then calls the nine-argument
 * ShowSaveFileDialog. That method creates a SaveFileDialog and passes it to
 * FileDialogUtils.ShowFileDialog, which builds one filter entry per extension. It also preselects
 * the entry that matches the default extension. Exceptions are logged and give an empty filename
 * and false.
 */
using System;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;

namespace FileDialogs
{
    public abstract class SaveFileDialogUtils
    {
        /// <summary>
        /// Uses the five-argument overload, so the default extension is a parameterless HIep.tIew.
        /// FilterIndex is set only if that value's MIe8 is true.
        /// </summary>
        public static bool ShowSaveSingleTypeFileDialog(ValtaRel.ThemedForm owner, /*Out*/ out string filename)
        { return SaveFileDialogUtils.ShowSaveFileDialog(owner, new HIep.tIew[] { new HIep.tIew(InH5.AnHh.KnQX(-53543183 ^ -1507610243 ^ BnLs.inLf.pn4Q.enWF), true) }, owner.vpT.bIs1().QIdm(), false, out filename); }
        /// <summary>
        /// The default extension passed here preselects its matching filter entry only if it
        /// compares equal by bIeq to an entry of CommonExtensions that has MIe8 set.
        /// </summary>
        public static bool ShowSaveCommonFileDialog(ValtaRel.ThemedForm owner, string initialFilenameOPTIONAL, /*Out*/ out string filename)
        { return SaveFileDialogUtils.ShowSaveFileDialog(owner, FileDialogUtils.CommonExtensions, owner.vpT.bIs1().pIdp(), new HIep.tIew(InH5.AnHh.KnQX(2039977383 ^ 1194194137 ^ BnLs.inLf.pn4Q.Gn4D), true), includeAllFiles: false, titleOPTIONAL: "", initialFolderOPTIONAL: "", initialFilenameOPTIONAL: initialFilenameOPTIONAL, filename: out filename); }
        /// <summary>
        /// Always uses ImageFileExtensionFlagsEnum.Normal, so the extra entries for icons or codecs
        /// appear only if Normal includes those flag bits.
        /// </summary>
        public static bool ShowSaveImageFileDialog(ValtaRel.ThemedForm owner, /*Out*/ out string filename)
        { return SaveFileDialogUtils.ShowSaveFileDialog(owner, FileDialogUtils.GetImageFileExtensions(ImageFileExtensionFlagsEnum.Normal), owner.vpT.bIs1().fIda(), new HIep.tIew(InH5.AnHh.KnQX(-1862942099 ^ -1787512792 ^ BnLs.inLf.pn4Q.LnL5), true), false, titleOPTIONAL: "", initialFolderOPTIONAL: "", initialFilenameOPTIONAL: "", filename: out filename); }
        public static bool ShowSaveImageFileDialog(ValtaRel.ThemedForm owner, HIep.tIew defaultExtension, /*Out*/ out string filename)
        { return SaveFileDialogUtils.ShowSaveFileDialog(owner, FileDialogUtils.GetImageFileExtensions(ImageFileExtensionFlagsEnum.Normal), owner.vpT.bIs1().fIda(), defaultExtension, includeAllFiles: false, titleOPTIONAL: "", initialFolderOPTIONAL: "", initialFilenameOPTIONAL: "", filename: out filename); }
        public static bool ShowSaveAlternateFileDialog(ValtaRel.ThemedForm owner, /*Out*/ out string filename)
        { return SaveFileDialogUtils.ShowSaveFileDialog(owner, FileDialogUtils.AlternateExtensions, owner.vpT.bIs1().RId8(), new HIep.tIew(InH5.AnHh.KnQX(1901625209 >> 3 ^ 250769347 ^ BnLs.inLf.pn4Q.FnWl), true), includeAllFiles: false, titleOPTIONAL: "", initialFolderOPTIONAL: "", initialFilenameOPTIONAL: "", filename: out filename); }
        /// <summary>
        /// Lets the caller choose which AlternateExtensions entry is preselected; a value that
        /// matches none leaves FilterIndex unchanged.
        /// </summary>
        public static bool ShowSaveAlternateFileDialog(ValtaRel.ThemedForm owner, HIep.tIew defaultExtension, /*Out*/ out string filename)
        { return SaveFileDialogUtils.ShowSaveFileDialog(owner, FileDialogUtils.AlternateExtensions, owner.vpT.bIs1().RId8(), defaultExtension, includeAllFiles: false, titleOPTIONAL: "", initialFolderOPTIONAL: "", initialFilenameOPTIONAL: "", filename: out filename); }

        /// <summary>
        /// Fills in a parameterless default extension and empty optional strings.
        /// </summary>
        public static bool ShowSaveFileDialog(ValtaRel.ThemedForm owner, HIep.tIew[] extensions, string extensionsName, bool includeAllFiles, /*Out*/ out string filename)
        { return SaveFileDialogUtils.ShowSaveFileDialog(owner, extensions, extensionsName, new HIep.tIew(), includeAllFiles, titleOPTIONAL: "", initialFolderOPTIONAL: "", initialFilenameOPTIONAL: "", filename: out filename); }
        public static bool ShowSaveFileDialog(ValtaRel.ThemedForm owner, HIep.tIew[] extensions, string extensionsName, HIep.tIew defaultExtension, bool includeAllFiles, string titleOPTIONAL, string initialFolderOPTIONAL, string initialFilenameOPTIONAL, /*Out*/ out string filename)
        {
            try
            {
                using (System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog())
                {
                    // ShowFileDialog sets AddExtension to false for every dialog before showing
                    // it, so this value does not reach the shown dialog.
                    dialog.AddExtension = true;
                    string[] filenames;
                    // Link handling is always NotAvailableChooseExplicitlyWithoutUsingThis here,
                    // so DereferenceLinks is on. The filenames output is discarded because a save
                    // dialog returns one path.
                    return FileDialogUtils.ShowFileDialog(dialog, owner, extensions, extensionsName, defaultExtension, includeAllFiles, FileDialogUtils.SEZf.NotAvailableChooseExplicitlyWithoutUsingThis, titleOPTIONAL, initialFolderOPTIONAL, initialFilenameOPTIONAL, out filename, out filenames);
                }
            }
            catch (Exception exc)
            {
                // Exceptions thrown inside ShowFileDialog, such as a null owner or no usable
                // extensions, end here and are logged; the caller only sees false.
                dITI.wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-2047566632 ^ 1885413965 ^ BnLs.inLf.pn4Q.RnLG), InH5.AnHh.KnQX(1988732321 << 6 ^ -1569514160 ^ BnLs.inLf.pn4Q.VnWS), 61);
                filename = "";
                return false;
            }
        }

    }
}
