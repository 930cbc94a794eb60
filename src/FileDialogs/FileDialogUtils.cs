/*
 * Builds the extension lists and the WinForms filter strings used by the open and save dialog
 * helpers, then configures and shows one dialog. Callers create an OpenFileDialog or
 * SaveFileDialog, set options that belong to that dialog type, and pass it to ShowFileDialog with
 * a HIep.tIew array taken from CommonExtensions, AlternateExtensions, GetImageFileExtensions or a
 * list of their own. ShowFileDialog keeps only the entries whose MIe8 is true and sorts them. It
 * builds a filter whose layout depends on the dialog type, shows the dialog modally over the
 * owner, and returns the chosen path or paths through out parameters. Bad input throws, so every
 * caller wraps the call in try/catch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;
using ElvoRio;


namespace FileDialogs
{
    public abstract partial class FileDialogUtils
    {
        /// <summary>
        /// Fills both shared extension arrays once per AppDomain, before any static member of the
        /// class is first used. FnLg.znLS.zY7Q() runs before any HIep.tIew entry is constructed.
        /// </summary>
        static FileDialogUtils()
        {
            FnLg.znLS.zY7Q();

            // Every entry is built with true as its second argument. The order here does not set
            // the order shown in the dialog, because ShowFileDialog sorts the entries.
            CommonExtensions = new HIep.tIew[]
            {
                new HIep.tIew(InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -1875239304 ^ BnLs.inLf.pn4Q.FnLq), true),
                new HIep.tIew(InH5.AnHh.KnQX(-1903482288 ^ -81560405 ^ BnLs.inLf.pn4Q.RnLJ), true),
                new HIep.tIew(InH5.AnHh.KnQX(-230138159 ^ -988725099 ^ BnLs.inLf.pn4Q.InWD), true),
            };
            AlternateExtensions = new HIep.tIew[]
            {
                new HIep.tIew(InH5.AnHh.KnQX(-1373617747 ^ -1625263040 ^ BnLs.inLf.pn4Q.TnW9), true),
                new HIep.tIew(InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 610212748 ^ BnLs.inLf.pn4Q.Rn47), true),
                new HIep.tIew(InH5.AnHh.KnQX(-1949401866 >> 4 ^ -1469320480 ^ BnLs.inLf.pn4Q.UnWX), true),
            };
        }


        /// <summary>
        /// Public, non-readonly arrays assigned in the static constructor. Any code that reassigns
        /// them or edits their elements changes what every later dialog using them shows.
        /// </summary>
        public static HIep.tIew[] CommonExtensions;
        public static HIep.tIew[] AlternateExtensions;
        /// <summary>
        /// Returns a new array on each call, so a caller may change it without affecting other
        /// callers. The 14 base entries are always included, and each flag adds one more entry:
        /// with both IncludeIcons and IncludeExtraExtensionsThatRequireCodecs set the result has 16
        /// entries, and with neither it has 14.
        /// </summary>
        public static HIep.tIew[] GetImageFileExtensions(
            ImageFileExtensionFlagsEnum extensionsToInclude)
        {
            List<HIep.tIew> extensions = new List<HIep.tIew>()
                        {
                            new HIep.tIew(InH5.AnHh.KnQX(-1436410827 ^ -124223312 ^ BnLs.inLf.pn4Q.Wn4R), true),
                            new HIep.tIew(InH5.AnHh.KnQX(-70070245 ^ -863253101 ^ BnLs.inLf.pn4Q.InWD), true),
                            new HIep.tIew(InH5.AnHh.KnQX(-706711971 ^ -426542635 ^ BnLs.inLf.pn4Q.VnWg), true),
                            new HIep.tIew(InH5.AnHh.KnQX(746894496 ^ 495223431 ^ BnLs.inLf.pn4Q.TnW9), true),
                            new HIep.tIew(InH5.AnHh.KnQX(-1093591618 ^ -1882117233 ^ BnLs.inLf.pn4Q.TnW9), true),
                            new HIep.tIew(InH5.AnHh.KnQX(-1436410827 ^ -1291490874 ^ BnLs.inLf.pn4Q.cnWU), true),
                            new HIep.tIew(InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 661765604 ^ BnLs.inLf.pn4Q.Gn4D), true),
                            new HIep.tIew(InH5.AnHh.KnQX(1585541603 ^ 2039226469 ^ BnLs.inLf.pn4Q.bnLO), true),
                            new HIep.tIew(InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 610211974 ^ BnLs.inLf.pn4Q.Rn47), true),
                            new HIep.tIew(InH5.AnHh.KnQX(-230138159 ^ -716894365 ^ BnLs.inLf.pn4Q.bnLO), true),
                            new HIep.tIew(InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -2073323365 ^ BnLs.inLf.pn4Q.FnWl), true),
                            new HIep.tIew(InH5.AnHh.KnQX(1781784353 ^ 843897037 ^ BnLs.inLf.pn4Q.An4B), true),
                            new HIep.tIew(InH5.AnHh.KnQX(-230138159 ^ -382985582 ^ BnLs.inLf.pn4Q.qnWE), true),
                            new HIep.tIew(InH5.AnHh.KnQX(-683474306 ^ -658398641 ^ BnLs.inLf.pn4Q.Fn4V), true),
                        };

            // Enum.HasFlag tests the bits of the argument, so a value that combines both flags
            // passes this check and the next one.
            if (extensionsToInclude.HasFlag(ImageFileExtensionFlagsEnum.IncludeIcons))
            {
                extensions.AddRange(new HIep.tIew[]
                        {
                            new HIep.tIew(InH5.AnHh.KnQX(2134716651 << 6 ^ -215499916 ^ BnLs.inLf.pn4Q.SnW4), true),
                        });
            }

            if (extensionsToInclude.HasFlag(ImageFileExtensionFlagsEnum.IncludeExtraExtensionsThatRequireCodecs))
            {
                extensions.AddRange(new HIep.tIew[]
                        {
                            new HIep.tIew(InH5.AnHh.KnQX(1988732321 << 6 ^ -1377056677 ^ BnLs.inLf.pn4Q.Fn4V), true),
                        });
            }

            return extensions.ToArray();
        }


        /// <summary>
        /// Shared worker for both dialog kinds; owner, extensions and dialog must be non-null.
        /// defaultExtension is read only for a SaveFileDialog. Empty or null optional strings leave
        /// the matching dialog property unchanged. On OK, a multi-select OpenFileDialog fills
        /// filenames and sets filename to null; any other dialog fills filename and sets filenames
        /// to null. The method returns true only when a non-empty result was chosen.
        /// </summary>
        internal static bool ShowFileDialog(System.Windows.Forms.FileDialog dialog,
                ValtaRel.ThemedForm owner, HIep.tIew[] extensions, string extensionsName, HIep.tIew defaultExtension, bool includeAllFiles, SEZf dereferenceLinks,
                string titleOPTIONAL,
                string initialFolderOPTIONAL,
                string initialFilenameOPTIONAL,
                /*Out*/ out string filename, out string[] filenames)
        {
            // Fails before any filter work, so no dialog state is changed for a null owner.
            if (owner == null)
            {
                throw new Exception(InH5.AnHh.KnQX(1781784353 ^ 1510924873 ^ BnLs.inLf.pn4Q.Un4d));
            }

            //  Prepare extension filters
            List<HIep.tIew> usableExtensions = new List<HIep.tIew>();
            // Entries whose MIe8 is false are dropped here and never reach the filter.
            foreach (HIep.tIew extension in extensions)
            {
                if (extension.MIe8)
                {
                    usableExtensions.Add(extension);
                }
            }
            // List.Sort uses the default comparer of HIep.tIew, so sorting fails if that type
            // provides none. For a SaveFileDialog the sorted position is what FilterIndex counts.
            usableExtensions.Sort();
            // An input that is empty, or that has no entry with MIe8 true, ends here with an
            // exception instead of producing an empty filter.
            if (usableExtensions.Count == 0)
            {
                throw new Exception(InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -1155108102 ^ BnLs.inLf.pn4Q.Rn47));
            }

            string filter;
            // The filter must follow the WinForms Filter format of description and pattern pairs;
            // the setter throws ArgumentException otherwise, and that exception is raised inside
            // the using block below.
            switch (dialog)
            {
                case OpenFileDialog openfiledialog:
                    {
                        // The open dialog gets a single combined filter entry: all bIeP names are
                        // joined into one description, and all pIez patterns into one pattern
                        // list.
                        string extensionNames = "";
                        string extensionPatterns = "";
                        foreach (HIep.tIew curExtension in usableExtensions)
                        {
                            // A separator goes in before every entry after the first, so entries A
                            // and B give A.bIeP, separator, B.bIeP, with no leading or trailing
                            // separator.
                            if (extensionNames.Length > 0)
                            {
                                extensionNames += InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 290073517 ^ BnLs.inLf.pn4Q.NnL8);
                                extensionPatterns += InH5.AnHh.KnQX(-1862942099 ^ -841965805 ^ BnLs.inLf.pn4Q.Vn44);
                            }
                            extensionNames += curExtension.bIeP;
                            extensionPatterns += curExtension.pIez;
                        }

                        // When the joined names equal one fixed string, compared ordinally and
                        // ignoring case, a shorter layout is used. In that case includeAllFiles is
                        // ignored, because only the else branch appends the all-files part.
                        if (qMW.QM4.EqualsOrdinalIgnoreCase(extensionNames, new string[] { InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 486711308 ^ BnLs.inLf.pn4Q.fn4x) }))
                        {
                            filter = string.Concat(extensionsName, InH5.AnHh.KnQX(-848854757 ^ -96559149 ^ BnLs.inLf.pn4Q.InWD), extensionPatterns);
                        }
                        else
                        {
                            filter = extensionsName
                                + InH5.AnHh.KnQX(1219370206 >> 2 ^ 1832270126 ^ BnLs.inLf.pn4Q.xn4y)
                                + extensionNames
                                + InH5.AnHh.KnQX(-230138159 ^ -1187547356 ^ BnLs.inLf.pn4Q.Bn4X)
                                + extensionPatterns;
                            if (includeAllFiles)
                            {
                                filter += InH5.AnHh.KnQX(-1373617747 ^ -1993534587 ^ BnLs.inLf.pn4Q.bnLO);
                            }
                        }
                    }
                    break;
                // The save dialog gets one filter entry per extension, each pairing extensionsName
                // and its own pIez, so the user picks a single type to save as.
                case SaveFileDialog savefiledialog:
                    {
                        filter = "";
                        // Counts from 1 to match the 1-based FilterIndex of WinForms. With sorted
                        // entries [a, b, c] and a default equal to b by bIeq, FilterIndex becomes
                        // 2. If several entries match, the last one wins, and if none match
                        // FilterIndex keeps its current value.
                        int filterIndex = 0;
                        foreach (HIep.tIew curExtension in usableExtensions)
                        {
                            filterIndex++;
                            if (defaultExtension.MIe8 && defaultExtension.bIeq(curExtension))
                            {
                                dialog.FilterIndex = filterIndex;
                            }
                            if (filter.Length > 0)
                            {
                                filter += InH5.AnHh.KnQX(-1141904921 ^ -1662988407 ^ BnLs.inLf.pn4Q.bnLO);
                            }
                            filter += extensionsName
                                + InH5.AnHh.KnQX(-680101930 << 1 ^ -529380602 ^ BnLs.inLf.pn4Q.Qn4F)
                                + curExtension.pIez
                                + InH5.AnHh.KnQX(1901625209 >> 3 ^ 56796513 ^ BnLs.inLf.pn4Q.Nn4J)
                                + curExtension.pIez;
                        }
                        // Appended after the loop, so the all-files entry is always last and never
                        // changes the FilterIndex computed above.
                        if (includeAllFiles)
                        {
                            filter += InH5.AnHh.KnQX(-1160861851 << 1 ^ 757526018 ^ BnLs.inLf.pn4Q.XnLw);
                        }
                    }
                    break;
                default:
                    // Only OpenFileDialog and SaveFileDialog are supported; any other FileDialog
                    // subclass throws here, before the dialog is shown.
                    throw new Exception(InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -896608475 ^ BnLs.inLf.pn4Q.TnWW));
            }

            // The WIhg.XIhS object spans configuration, display and reading of the result, and is
            // disposed when the method returns or throws.
            using (IDisposable ZOBJECTWIDE_WINFORMS_ROOT = new WIhg.XIhS(false))
            {
                // Set for both dialog kinds, so it replaces any AddExtension value the caller set
                // before calling this method.
                dialog.AddExtension = false;
                dialog.AutoUpgradeEnabled = true;
                dialog.Filter = filter;
                dialog.ShowHelp = false;

                // Only SEZf.AsymlinkWarning turns link dereferencing off; every other SEZf value,
                // including NotAvailableChooseExplicitlyWithoutUsingThis, leaves it on.
                switch (dereferenceLinks)
                {
                    case SEZf.AsymlinkWarning:
                        dialog.DereferenceLinks = false;
                        break;
                    default:
                        dialog.DereferenceLinks = true;
                        break;
                }

                // Open dialogs require the chosen file to exist, and save dialogs do not. The
                // result handling below uses this flag to decide whether to call bIcc.lIcn.sIcU.
                if (dialog is OpenFileDialog)
                {
                    dialog.CheckFileExists = true;
                }
                else if (dialog is SaveFileDialog)
                {
                    dialog.CheckFileExists = false;
                }

                if (initialFilenameOPTIONAL != null && initialFilenameOPTIONAL.Length > 0)
                {
                    dialog.FileName = initialFilenameOPTIONAL;
                }
                // The folder is applied only when it is non-empty and bIcc.lIcn.dIcS returns false
                // for the dialog's current InitialDirectory.
                if (initialFolderOPTIONAL != null && initialFolderOPTIONAL.Length > 0 && !bIcc.lIcn.dIcS(dialog.InitialDirectory, false))
                {
                    dialog.InitialDirectory = initialFolderOPTIONAL;
                }
                if (titleOPTIONAL != null && titleOPTIONAL.Length > 0)
                {
                    dialog.Title = titleOPTIONAL;
                }

                // Blocks until the user closes the dialog; the owner form is the modal parent.
                DialogResult result =
                    dialog.ShowDialog(owner);

                switch (result)
                {
                    case DialogResult.OK:
                        {
                            OpenFileDialog openfiledialog = dialog as OpenFileDialog;
                            // A multi-select open dialog returns early, so sIcU below is never
                            // called for it. Success means at least one path was chosen.
                            if (openfiledialog != null && openfiledialog.Multiselect)
                            {
                                filename = null;
                                filenames = dialog.FileNames;
                                return filenames != null && filenames.Length > 0;
                            }
                            // Reached only by a single-select OpenFileDialog, because
                            // SaveFileDialog had CheckFileExists set to false above.
                            if (dialog.CheckFileExists)
                            {
                                bIcc.lIcn.sIcU(dialog.FileName, true);
                            }
                            filename = dialog.FileName;
                            filenames = null;
                            return filename != null && filename.Length > 0;
                        }
                    // Cancel and every result other than OK give an empty filename, null filenames
                    // and false.
                    default:
                        filename = "";
                        filenames = null;
                        return false;
                }
            } //using
        }

    }
}
