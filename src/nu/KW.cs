/*
 * Runs a Windows Forms window that hashes a list of files with one chosen algorithm at a time,
 * compares each result with an expected hash, and paints each row by the outcome. Files enter
 * through AddFile from the add buttons, drag and drop, a second instance's command line, or .md5
 * and .sfv lists. AddFile keeps them in allItems, the master list from which RepopulateList
 * rebuilds the visible, filtered list view. CalculateHashes walks allItems on the UI thread and
 * pumps messages so a Cancel click can be handled mid-run, feeding UpdateProgress through the
 * shared progress fields. Expected hashes come from hash lists, sidecar files next to each item,
 * the clipboard or a dialog, and a row's CompareState records a user-set one so a later run keeps
 * it. Results can be copied, written as a .sfv file or opened as VirusTotal pages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using static ElvoRio.BFPublicEnums;

namespace nu
{
    public partial class KW : ka1.Nak
    {
        /// <summary>
        /// Count of items finished in the current CalculateHashes run. UpdateProgress reads it
        /// together with progressBytesTotal to place the overall bar, so both must be set before
        /// the first progress call of a run.
        /// </summary>
        long progressBytesDone;
        /// <summary>
        /// Number of items in the current run, set from allItems.Count. UpdateProgress multiplies
        /// it by 100 and divides by the result.
        /// </summary>
        long progressBytesTotal;
        /// <summary>
        /// Time of the last drawn progress update. UpdateProgress skips unforced updates that
        /// arrive within 0.3 seconds of it.
        /// </summary>
        DateTime progressLastUpdate;
        /// <summary>
        /// Set by the don't-ask button of the .sfv prompt in AddFile. Once true, later .sfv paths
        /// skip both the prompt and the automatic load, and are added as plain rows. Nothing in
        /// this file sets it back to false.
        /// </summary>
        bool dontAskAboutPreviousSFVFiles;
        /// <summary>
        /// Plays the same role for .md5 paths that dontAskAboutPreviousSFVFiles plays for .sfv
        /// paths.
        /// </summary>
        bool dontAskAboutPreviousMD5Files;
        /// <summary>
        /// Master list of every added row. The list view shows only the subset that RepopulateList
        /// lets through the query and failed-only filters, so every add or remove must update both.
        /// </summary>
        private readonly List<Gj7P.ej7o<CompareState>.AnT0> allItems = new();

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows the current file's percentage; progressTotal shows the whole run.
        /// </summary>
        private bjpW.Njp4 progressFile;
        private ujYt.djYV btnSHA1;
        private ujYt.djYV btnMD5;
        private ujYt.djYV btnSHA256;
        private ujYt.djYV btnSHA384;
        private ujYt.djYV btnSHA512;
        private ujYt.djYV btnCRC32;
        /// <summary>
        /// Each row holds the path as its text, the computed hash read through DnTB(1) and the
        /// expected hash through DnTB(2). Once the user sets the expected hash, the row also holds
        /// a CompareState in SnTk.
        /// </summary>
        private Gj7P.ej7o<CompareState> listFiles;
        private IjFq.GjFa columnFile;
        private IjFq.GjFa columnHash;
        private ujYt.djYV btnAddFiles;
        private IjFq.GjFa columnCompareHash;
        private ujYt.djYV btnRemove;
        private ujYt.djYV btnAddFolder;
        private ujYt.djYV btnCancel;
        /// <summary>
        /// Row menu holding the copy, set and clear expected hash, and VirusTotal items.
        /// </summary>
        private mjvt.yjvV contextMenuFiles;
        private MEvS.kEvU mniCopyHash;
        private ujYt.djYV btnCreateSFV;
        private MEvS.kEvU mniSetCompareHash;
        private MEvS.kEvU mniClearCompareHash;
        private bjpW.Njp4 progressTotal;
        private UErJ.uEr7 separatorCopy;
        private MEvS.kEvU mniSetCompareHashFromClipboard;
        private UErJ.uEr7 separatorCompare;
        private ujYt.djYV btnSettings;
        private MEvS.kEvU mniCopyFileName;
        private MEvS.kEvU mniCopyFileWithPath;
        private UErJ.uEr7 separatorSubmit;
        private MEvS.kEvU mniSubmitHashToVirusTotal;
        private XjHZ.TjHM btnOptions;
        private mjvt.yjvV contextMenuOptions;
        /// <summary>
        /// Checkable option. While it is checked, CalculateHashes writes each computed hash to a
        /// file next to the hashed file.
        /// </summary>
        private MEvS.kEvU mniCreateHashFiles;
        /// <summary>
        /// Checkable option. While it is checked, RepopulateList shows only rows painted with the
        /// failure color.
        /// </summary>
        private MEvS.kEvU mniOnlyViewFailedComparedHashes;
        /// <summary>
        /// Query box. RepopulateList asks its filter object about each row's joined text.
        /// </summary>
        private WEYJ.UEY7 txtQuery;

        #region Event Handlers

        /// <summary>
        /// Rebuilds the visible rows for the current query text.
        /// </summary>
        private void txtQuery_Filter()
        {
            try
            {
                RepopulateList();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "txtQuery_Filter()", "KW.cs", 67);
            }
        }

        /// <summary>
        /// Handles a launch of a second instance. The raw command line is logged, parsed and handed
        /// to ProcessCommandLine, then this window is activated. The returned task is already
        /// complete and carries true, even when an exception was logged.
        /// </summary>
        internal System.Threading.Tasks.Task<bool> SingleInstanceHandlerCallbackAsync(string commandLineRaw)
        {
            try
            {
                dITI.wITl.VITc($"Second instance started with COMMANDLINE={commandLineRaw}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "SingleInstanceHandlerCallback(string commandLineRaw)", "KW.cs", 75);
                // oDR parses the raw text into the command line object that ProcessCommandLine
                // reads by name.
                ProcessCommandLine(GarneNix.CommandLine.AppCommandLine.oDR(InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -1114723154 ^ BnLs.inLf.pn4Q.znWL), commandLineRaw));
                // Activates this window through its cached handle.
                ElvoRio.BFNativeMethods.SetForegroundWindow(HandleCACHETHREADSAFE);
                return System.Threading.Tasks.Task.FromResult(true);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "SingleInstanceHandlerCallback(EventArgs args)", "KW.cs", 83);
                return System.Threading.Tasks.Task.FromResult(true);
            }
        }

        /// <summary>
        /// Makes the same nI0(true) call as the Cancel button before the form closes.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                hIW.iI4.nI0(true); //Safe exit
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "FormMain_FormClosing()", "KW.cs", 96);
            }
        }

        /// <summary>
        /// Adds the one path given on a second instance's command line. A value that passes neither
        /// the file test nor the folder test is ignored without a message.
        /// </summary>
        private void ProcessCommandLine(GarneNix.CommandLine.AppCommandLine commandLine)
        {
            try
            {
                // Read under the name SingleInstanceHandlerCallbackAsync gives the lone file.
                string filePath = commandLine.DDB(InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -1114723154 ^ BnLs.inLf.pn4Q.znWL), false);
                // sIcU and dIcS are the same file and folder tests that AddFile uses; passing
                // either one lets AddFile decide which case applies.
                if (bIcc.lIcn.sIcU(filePath, false) || bIcc.lIcn.dIcS(filePath, false))
                {
                    // FirstTimeOnly is passed here and in CalculateHashes, while the add buttons
                    // use xjJ2's defaults. The stop flag is discarded because only one path is
                    // added.
                    using (Gj7P.ej7o<CompareState>.Hn2k listViewManageItems = listFiles.xjJ2(BFListViewClearModeEnum.DoNothing, BFListViewResizeColumnsModeEnum.FirstTimeOnly))
                        AddFile(listViewManageItems, filePath, "", false, out _);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "ProcessCommandLine(GarneNix.CommandLine.AppCommandLine commandLine)", "KW.cs", 115);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Disables every work button and the create-hash-files option during a run and enables
        /// only Cancel, then reverses this afterwards. CalculateHashes calls it with false at the
        /// start and with true in its finally block, so the buttons come back even after an error
        /// or a cancel. Controls not set here, such as the query box, stay usable throughout.
        /// </summary>
        private void SetControlsEnabled(bool enabled)
        {
            btnCancel.Enabled = !enabled;
            btnAddFiles.Enabled = enabled;
            btnAddFolder.Enabled = enabled;
            btnRemove.Enabled = enabled;
            btnSHA1.Enabled = enabled;
            btnMD5.Enabled = enabled;
            btnSHA256.Enabled = enabled;
            btnSHA384.Enabled = enabled;
            btnSHA512.Enabled = enabled;
            btnCRC32.Enabled = enabled;
            btnCreateSFV.Enabled = enabled;
            mniCreateHashFiles.Enabled = enabled;
        }
        #endregion

        #region Event Handlers 2

        /// <summary>
        /// Shared click handler of the six algorithm buttons. The sender is matched by reference to
        /// pick the hash type, expected hashes are cleared unless user-set, and the visible list is
        /// rebuilt afterwards so the failed-only view reflects the new colors.
        /// </summary>
        private void btnHash_Click(object sender, EventArgs e)
        {
            switch (sender as Button)
            {
                // A sender that is not a Button ends here without a rebuild. A Button that matches
                // none of the cases still falls through to RepopulateList.
                case null:
                    return;
                case Button button when (object)button == btnSHA384:
                    CalculateHashes(PQ.uH.HashType.SHA384, true);
                    break;
                case Button button when (object)button == btnSHA256:
                    CalculateHashes(PQ.uH.HashType.SHA256, true);
                    break;
                case Button button when (object)button == btnMD5:
                    CalculateHashes(PQ.uH.HashType.MD5, true);
                    break;
                case Button button when (object)button == btnSHA1:
                    CalculateHashes(PQ.uH.HashType.SHA1, true);
                    break;
                case Button button when (object)button == btnCRC32:
                    CalculateHashes(PQ.uH.HashType.CRC32, true);
                    break;
                case Button button when (object)button == btnSHA512:
                    CalculateHashes(PQ.uH.HashType.SHA512, true);
                    break;
            }
            // CalculateHashes's result is not needed here. Whether the run finished, was cancelled
            // or failed, the rows it already painted are re-filtered.
            RepopulateList();
        }

        /// <summary>
        /// Returns true when all files were hashed, false when cancelled or on error.
        /// </summary>
        /// <param name="hashType"></param>
        /// <returns></returns>
        private bool CalculateHashes(PQ.uH.HashType hashType, bool resetCompare)
        {
            // Runs in three phases: reset every row, hash each row in allItems order with progress
            // and comparison, then restore the controls in finally. Everything runs on the UI
            // thread with DoEvents after each file and in UpdateProgress, which is how a Cancel
            // click gets handled while the loop runs. A resetCompare of false keeps the expected
            // hashes just loaded from a .md5 or .sfv list.
            try
            {
                // Makes with false the same nI0 call that the Cancel button makes with true,
                // before any work starts.
                hIW.iI4.nI0(false);
                SetControlsEnabled(false);
                // While the create-hash-files option is checked, the user is asked whether to turn
                // it off first. Answering yes unchecks it, so no hash files are written in this
                // run.
                if (mniCreateHashFiles.Checked == true)
                {
                    if (xISJ.MIS7.Show(vpT, this, LinkTagID.NULL, "Because you are running SafeHash in compare mode, reading files will be noticeably slower than" + Environment.NewLine + "regular hashing mode. Do you want to turn off compare mode (recommended)? [Ctrl+W]", BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question) == true)
                        mniCreateHashFiles.Checked = false;
                }
                // With an empty list the run ends here with false, and the finally block still
                // re-enables the controls.
                if (listFiles.Qjhc < 1)
                {
                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "You are running SafeHash in compare mode but there are no hashes to compare against.", "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                    return false;
                }

                // Walks allItems, so rows hidden by the query or failed-only filters are reset and
                // hashed too. Clearing tooltip, hash and color first means a row that fails or is
                // not reached this run shows no stale result.
                foreach (Gj7P.ej7o<CompareState>.AnT0 item in allItems)
                {
                    item.ToolTipText = "";
                    item.DnTB(1).Text = "";
                    item.BackColor = kW4.DWL.BW0(true, false, false);
                    item.TnT5();
                    // Expected hashes are cleared only when resetCompare asks for it, and only for
                    // rows without a user-set CompareState. SetCompareHash stores
                    // CompareState(true) and the clear menu stores null, so typed or pasted hashes
                    // survive a rehash while loaded ones do not.
                    if (resetCompare)
                    {
                        bool clearCompareHash = true;
                        CompareState compareState = item.SnTk;
                        if (compareState != null && compareState.IsUserSet)
                            clearCompareHash = false;
                        if (clearCompareHash)
                            item.DnTB(2).Text = "";
                        item.BackColor = kW4.DWL.BW0(true, false, false);
                        item.TnT5();
                    }
                }

                // Both progress fields count files here: with 4 rows, the total is 4 and the done
                // count rises by 1 per successful file.
                progressBytesDone = 0;
                progressBytesTotal = allItems.Count;

                foreach (Gj7P.ej7o<CompareState>.AnT0 item in allItems)
                {
                    // A sidecar file next to the item, named after the item plus the lowercase
                    // hash type (the name the create-hash-files option writes), replaces any
                    // compare hash already in the row.
                    string compareHashFile = item.Text + InH5.AnHh.KnQX(~-830590478 ^ 412293876 ^ BnLs.inLf.pn4Q.jn4w) + hashType.ToString().ToLowerInvariant();
                    // The sidecar is read only if it exists. Its text, with two sequences removed,
                    // trimmed and uppercased, becomes the expected hash.
                    if (bIcc.lIcn.sIcU(compareHashFile, false))
                    {
                        try
                        {
                            if (hashType == PQ.uH.HashType.MD5)
                            {
                                string compareHash = File.ReadAllText(compareHashFile).Replace(InH5.AnHh.KnQX(~1698837438 ^ -597652612 ^ BnLs.inLf.pn4Q.Yn4U), "").Replace(InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -1167283 ^ BnLs.inLf.pn4Q.Un4d), "").Trim().ToUpperInvariant();
                                // An MD5 sidecar keeps only its first 32 characters, the length of
                                // an MD5 hex digest, so anything after that is dropped. Other hash
                                // types keep the whole cleaned text.
                                if (compareHash.Length > 32)
                                    compareHash = compareHash.Substring(0, 32);
                                item.DnTB(2).Text = compareHash;
                            }
                            else
                                item.DnTB(2).Text = File.ReadAllText(compareHashFile).Replace(InH5.AnHh.KnQX(994190425 << 6 ^ -574481604 ^ BnLs.inLf.pn4Q.Nn4J), "").Replace(InH5.AnHh.KnQX(-476038363 ^ -1186190535 ^ BnLs.inLf.pn4Q.enWF), "").Trim().ToUpperInvariant();
                        }
                        catch (Exception ex)
                        {
                            // A sidecar that cannot be read puts a prefix and the exception text
                            // into the expected column. That text then takes part in the
                            // comparison like any expected hash.
                            item.DnTB(2).Text = InH5.AnHh.KnQX(-1107516937 ^ -1032770151 ^ BnLs.inLf.pn4Q.UnLk) + Melvorix.ExceptionHelper.Es9(ex);
                        }
                    }
                    // Cancel is polled before each file and again after hashing. Returning false
                    // here leaves the remaining rows unhashed, and finally resets the bars.
                    if (hIW.iI4.pIC())
                        return false;
                    // A forced update with 0 of 1 draws the current file at 0 percent and the
                    // overall bar at done divided by total.
                    UpdateProgress(true, 0, 1);
                    pI31.fI3k stopwatch = new pI31.fI3k(true, "");
                    // OL hashes the file at item.Text. A true result with an empty hash is still
                    // treated as failure and goes to the else branch.
                    if (PQ.uH.OL(item.Text, hashType, false, out string h, out string hashDetails) && h.Length > 0)
                    {
                        if (hIW.iI4.pIC())
                            return false;
                        // The finished file is drawn as the current file at 100 percent before
                        // it joins the done count, so it is counted once: 1 of 4 gives 25.
                        UpdateProgress(true, 1, 1);
                        progressBytesDone++;
                        // The tooltip holds the path, a label with the stopwatch's elapsed text,
                        // then OL's details, all trimmed.
                        item.ToolTipText = (item.Text + Environment.NewLine + InH5.AnHh.KnQX(-539085880 ^ -1847543604 ^ BnLs.inLf.pn4Q.TnWW) + stopwatch.cIiY() + Environment.NewLine + hashDetails).Trim();
                        item.DnTB(1).Text = h.ToUpperInvariant();
                        item.BackColor = kW4.DWL.BW0(true, false, false);
                        item.lnT3(EIkN.lIkR.PEVq.UEVV());
                        if (mniCreateHashFiles.Checked)
                        {
                            // An existing hash file triggers a three-button prompt. Cancel ends
                            // the whole run with false, No keeps the old file for this item only,
                            // and Yes overwrites it.
                            string hashFile = item.Text + InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 1686497711 ^ BnLs.inLf.pn4Q.xn4y) + hashType.ToString().ToLowerInvariant();
                            bool writeHashFile = true;
                            if (bIcc.lIcn.sIcU(hashFile, false))
                            {
                                List<uIS3.kIS5> buttons = new List<uIS3.kIS5>();
                                buttons.Add(new uIS3.kIS5(InH5.AnHh.KnQX(-1909027890 >> 1 ^ -632045358 ^ BnLs.inLf.pn4Q.Ln4p), DialogResult.Yes, null, 88));
                                buttons.Add(new uIS3.kIS5(InH5.AnHh.KnQX(-189008690 ^ -365213903 ^ BnLs.inLf.pn4Q.xnW0), DialogResult.No, null, 88));
                                buttons.Add(new uIS3.kIS5(InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -1786262930 ^ BnLs.inLf.pn4Q.Pn46), DialogResult.Cancel, null, 88));
                                DialogResult answer = BIS1.VISk.Show(vpT, this, LinkTagID.NULL, InH5.AnHh.KnQX(679816319 << 6 ^ 563141476 ^ BnLs.inLf.pn4Q.FnWl) + Environment.NewLine + hashFile, buttons, BFMessageFocusModeEnum.DoNothing);
                                if (answer == DialogResult.Cancel)
                                    return false;
                                if (answer == DialogResult.No)
                                    writeHashFile = false;
                            }
                            if (writeHashFile)
                            {
                                try
                                {
                                    // Writes h exactly as OL returned it, as ASCII and not
                                    // uppercased like the hash column. A write failure shows an
                                    // error and the loop goes on.
                                    File.WriteAllText(hashFile, h, System.Text.Encoding.ASCII);
                                }
                                catch (Exception ex)
                                {
                                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, InH5.AnHh.KnQX(-1286345664 >> 1 ^ -991857779 ^ BnLs.inLf.pn4Q.Ln4p) + Melvorix.ExceptionHelper.Es9(ex) + Environment.NewLine + hashFile, "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                                }
                            }
                        }
                        // The comparison runs only when an expected hash exists. The helper's
                        // ordinal ignore-case test checks the computed hash against a one-element
                        // array holding the expected one.
                        if (item.DnTB(2).Text.Length > 0)
                        {
                            if (qMW.QM4.EqualsOrdinalIgnoreCase(item.DnTB(1).Text, new[] { item.DnTB(2).Text }))
                            {
                                // Success uses the rWs color and one icon. Failure uses mW7, the
                                // color that RepopulateList's failed-only filter looks for, so
                                // rows that fail here appear in that view.
                                item.BackColor = kW4.DWL.rWs(true, false, false);
                                item.lnT3(EIkN.lIkR.PEVq.UEVV());
                                item.ToolTipText = item.ToolTipText + Environment.NewLine + "Hash comparison succeeded [Alt+Enter]";
                            }
                            else
                            {
                                item.BackColor = kW4.DWL.mW7(true, false, false);
                                item.lnT3(EIkN.lIkR.VEth.GEt5());
                                item.ToolTipText = item.ToolTipText + Environment.NewLine + "Hash comparison failed [Alt+Enter]";
                            }
                        }
                        // An xjJ2 scope is opened and closed with no changes after each file.
                        // DoEvents then lets the window repaint and handle a Cancel click before
                        // the next file.
                        using (listFiles.xjJ2(BFListViewClearModeEnum.DoNothing, BFListViewResizeColumnsModeEnum.FirstTimeOnly))
                        {
                        }
                        System.Windows.Forms.Application.DoEvents();
                    }
                    else
                    {
                        // A failed hash still fills the file bar unless the run was cancelled.
                        // OL's h output goes into the hash column as it is, and the row gets the
                        // failure color and icon, so the failed-only view lists it.
                        if (!hIW.iI4.pIC())
                            progressFile.Value = 100;
                        item.DnTB(1).Text = h;
                        item.BackColor = kW4.DWL.mW7(true, false, false);
                        item.lnT3(EIkN.lIkR.VEth.GEt5());
                    }
                }
                // After the loop the done count is set to the total; the bars themselves are
                // zeroed in finally.
                progressBytesDone = progressBytesTotal;
                using (listFiles.xjJ2(BFListViewClearModeEnum.DoNothing, BFListViewResizeColumnsModeEnum.FirstTimeOnly))
                    return true;
            }
            catch (Exception ex)
            {
                // Any unexpected exception is logged and shown, and the run reports false.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "CalculateHashes()", "KW.cs", 335);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while calculating the hash:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                return false;
            }
            finally
            {
                // The finally block runs on every exit, including the early returns for an empty
                // list, a cancel and the hash-file prompt's Cancel. So controls are re-enabled and
                // both bars and the taskbar progress are reset each time.
                SetControlsEnabled(true);
                AIkK.CIkB.SetTaskbarNoProgress(HandleCACHETHREADSAFE);
                progressFile.Value = 0;
                progressTotal.Value = 0;
            }
        }

        /// <summary>
        /// Adds the picked files inside one xjJ2 scope. A null array after a true result ends
        /// quietly, and the first AddFile that sets stopAdding ends the loop, for example after a
        /// .md5 list was loaded into an empty list.
        /// </summary>
        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            try
            {
                if (uN7.ENO.RNJ(this, out string[] filePaths))
                {
                    if (filePaths == null)
                        return;
                    else
                    {
                        using (Gj7P.ej7o<CompareState>.Hn2k listViewManageItems = listFiles.xjJ2())
                            foreach (string filePath in filePaths)
                            {
                                AddFile(listViewManageItems, filePath, "", false, out bool stopAdding);
                                if (stopAdding)
                                    break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "btnAddFiles_Click(object sender, EventArgs e)", "KW.cs", 368);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while Add Files:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// Adds the files or folders dropped on the form, reading only FileDrop data. A null event
        /// argument becomes a logged and shown error.
        /// </summary>
        private void FormMain_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e == null)
                    throw new Exception("DragEventArgs is null");
                else if (e.Data?.GetDataPresent(DataFormats.FileDrop) == true)
                {
                    if (e.Data?.GetData(DataFormats.FileDrop) is string[] files)
                        using (Gj7P.ej7o<CompareState>.Hn2k listViewManageItems = listFiles.xjJ2())
                            foreach (string file in files)
                            {
                                AddFile(listViewManageItems, file, "", false, out bool stopAdding);
                                if (stopAdding)
                                    break;
                            }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "FormMain_DragDrop(object sender, DragEventArgs e)", "KW.cs", 400);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while Drag & Drop Files:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// Shows the copy effect for text or file drops and refuses anything else. AllowDrop is set
        /// in InitializeComponent, so these events fire.
        /// </summary>
        private void FormMain_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                if (e == null)
                    throw new Exception("DragEventArgs is null");
                else if (e.Data?.GetDataPresent(DataFormats.Text) == true || e.Data?.GetDataPresent(DataFormats.FileDrop) == true)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                    e.Effect = DragDropEffects.None;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "FormMain_DragEnter(object sender, DragEventArgs e)", "KW.cs", 419);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while Drag & Drop Files:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// Replaces the whole list with the entries of a .md5 list and checks them with MD5.
        /// allItems and the list view are both cleared first, and each valid line adds one row with
        /// its expected hash, resolved against the folder holding the .md5 file. Hashing then runs
        /// with resetCompare false, so those hashes stay.
        /// </summary>
        private void ProcessMD5File(string path)
        {
            try
            {
                allItems.Clear();
                using (Gj7P.ej7o<CompareState>.Hn2k listViewManageItems = listFiles.xjJ2(BFListViewClearModeEnum.ClearItemsAndGroups))
                {
                    string[] allLines = File.ReadAllLines(path);

                    for (int i = 0; i <= allLines.Length - 1; ++i)
                    {
                        string line = allLines[i].Trim();

                        int nextLineSeparator;
                        // Lines starting with a semicolon are skipped. A line also needs a
                        // separator from srX after its first character and before its last one,
                        // otherwise it is skipped.
                        if (line.StartsWith(";"))
                            continue;
                        if ((nextLineSeparator = line.IndexOfAny(iv8.uvt.srX)) <= 0)
                            continue;
                        if (nextLineSeparator >= line.Length - 1)
                            continue;
                        string hash = line.Substring(0, nextLineSeparator).Trim();
                        // Only 32-character hashes are accepted. The file name slice begins at the
                        // separator itself, and Trim removes that separator only if it is
                        // whitespace.
                        if (hash.Length != 32)
                            continue;
                        string fileName = line.Substring(nextLineSeparator, line.Length - nextLineSeparator).Trim();
                        AddFile(listViewManageItems, bIcc.lIcn.Combine(bIcc.lIcn.GetFileFolder(path), fileName), hash.ToUpperInvariant(), false, out bool stopAdding);
                        // If AddFile asks to stop, the method returns before hashing, so the rows
                        // added so far stay unhashed.
                        if (stopAdding)
                            return;
                    }
                }
                // Hashing starts only when the list view holds rows; a file with no valid lines
                // leaves an empty list.
                if (listFiles.Qjhc > 0)
                {
                    CalculateHashes(PQ.uH.HashType.MD5, false);
                    RepopulateList();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "ProcessMD5File(string path)", "KW.cs", 462);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while processing .md5 file:" + Environment.NewLine + path + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// SFV counterpart of ProcessMD5File, checked with CRC32. Lines are split at the last tab
        /// or space, so file names may contain spaces: "dir\my file.bin 1A2B3C4D" gives the name
        /// "dir\my file.bin" and the hash "1A2B3C4D".
        /// </summary>
        private void ProcessSFVFile(string path)
        {
            try
            {
                allItems.Clear();
                using (Gj7P.ej7o<CompareState>.Hn2k listViewManageItems = listFiles.xjJ2(BFListViewClearModeEnum.ClearItemsAndGroups))
                {
                    string[] allLines = File.ReadAllLines(path);

                    for (int i = 0; i <= allLines.Length - 1; ++i)
                    {
                        string line = allLines[i].Trim();

                        if (line.StartsWith(";")) //Ignore comments
                            continue;
                        int nextLineSeparator = line.LastIndexOfAny(new char[] { '\t', ' ' });
                        // A separator at index 0 or as the final character leaves no name or no
                        // hash, so the line is skipped. The hash part must then be exactly 8
                        // characters.
                        if (nextLineSeparator <= 0)
                            continue;
                        if (nextLineSeparator >= line.Length - 1)
                            continue;

                        string fileName = line.Substring(0, nextLineSeparator).Trim();
                        string hash = line.Substring(nextLineSeparator, line.Length - nextLineSeparator).Trim();
                        if (hash.Length != 8)
                            continue;
                        AddFile(listViewManageItems, bIcc.lIcn.Combine(bIcc.lIcn.GetFileFolder(path), fileName), hash.ToUpperInvariant(), false, out bool stopAdding);
                        if (stopAdding)
                            return;
                    }
                }
                if (listFiles.Qjhc > 0)
                {
                    CalculateHashes(PQ.uH.HashType.CRC32, false);
                    RepopulateList();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "ProcessSFVFile(string path)", "KW.cs", 504);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while processing .sfv file:" + Environment.NewLine + path + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// Adds one path as a row, expands a folder into its files, or diverts a .md5 or .sfv file
        /// into its loader. stopAdding tells the caller's loop to end. It is true after a hash list
        /// replaced an empty list, after a nested add asked to stop, or after an error, and false
        /// otherwise. Duplicate paths, compared case-insensitively against allItems, are skipped
        /// quietly.
        /// </summary>
        private void AddFile(Gj7P.ej7o<CompareState>.Hn2k manageItems, string path, string compareHash, bool skipFolderCheck, out bool stopAdding)
        {
            try
            {
                if (bIcc.lIcn.sIcU(path, false))
                {
                    //Each MD5 file found will respond to dontAskAboutPreviousMD5Files
                    if (dontAskAboutPreviousMD5Files == false && path.EndsWith(".md5", StringComparison.OrdinalIgnoreCase))
                    {
                        // With rows already present, the user chooses. Yes replaces the list with
                        // the .md5 contents and lets the caller continue. No, and likewise the
                        // don't-ask button after setting its flag, falls through and adds the .md5
                        // file as an ordinary row.
                        if (listFiles.Qjhc > 0)
                        {
                            uIS3.kIS5 checkButton = new(InH5.AnHh.KnQX(-335452966 ^ -1502920438 ^ BnLs.inLf.pn4Q.An4g), DialogResult.Yes, null, 88);
                            uIS3.kIS5 skipButton = new(InH5.AnHh.KnQX(-230138159 ^ -1659801454 ^ BnLs.inLf.pn4Q.sn4E), DialogResult.No, null, 88);
                            uIS3.kIS5 dontAskButton = new(InH5.AnHh.KnQX(~-1914128872 ^ 1913622983 ^ BnLs.inLf.pn4Q.VnWS), DialogResult.Ignore, null, 88);
                            DialogResult result = BIS1.VISk.Show(vpT, this, LinkTagID.NULL, $"Would you like to check the files in this hash file?{System.Environment.NewLine}[Note: You can set a setting to prevent asking about MD5 files discovered when adding folders.]", new List<uIS3.kIS5> { checkButton, skipButton, dontAskButton }, BFMessageFocusModeEnum.ForceFocusWindow);
                            if (result == DialogResult.Yes)
                            {
                                stopAdding = false;
                                ProcessMD5File(path);
                                return;
                            }
                            else if (result == DialogResult.Ignore) //Do not ask in current process call
                                dontAskAboutPreviousMD5Files = true;
                        }
                        // An empty list loads the .md5 file without asking and stops the caller's
                        // loop, so other picked or dropped files are not added after it.
                        if (listFiles.Qjhc == 0)
                        {
                            ProcessMD5File(path);
                            stopAdding = true;
                            return;
                        }
                    }

                    //Each SFV file found will respond to dontAskAboutPreviousSFVFiles
                    if (dontAskAboutPreviousSFVFiles == false && path.EndsWith(".sfv", StringComparison.OrdinalIgnoreCase))
                    {
                        // Offers the same three-way choice as for .md5 files, using the SFV
                        // loader.
                        if (listFiles.Qjhc > 0)
                        {
                            uIS3.kIS5 checkButton = new(InH5.AnHh.KnQX(213156674 ^ 1582085935 ^ BnLs.inLf.pn4Q.Wn4R), DialogResult.Yes, null, 88);
                            uIS3.kIS5 skipButton = new(InH5.AnHh.KnQX(-1436410827 ^ -713069678 ^ BnLs.inLf.pn4Q.xn4y), DialogResult.No, null, 88);
                            uIS3.kIS5 dontAskButton = new(InH5.AnHh.KnQX(2031472895 ^ 1679753856 ^ BnLs.inLf.pn4Q.HnLV), DialogResult.Ignore, null, 88);
                            DialogResult result = BIS1.VISk.Show(vpT, this, LinkTagID.NULL, $"Would you like to check the files in this hash file?{System.Environment.NewLine}[Note: You can set a setting to prevent asking about SFV files discovered when adding folders.]", new List<uIS3.kIS5> { checkButton, skipButton, dontAskButton }, BFMessageFocusModeEnum.ForceFocusWindow);
                            if (result == DialogResult.Yes)
                            {
                                stopAdding = false;
                                ProcessSFVFile(path);
                                return;
                            }
                            else if (result == DialogResult.Ignore) //Do not ask in current process call
                                dontAskAboutPreviousSFVFiles = true;
                        }
                        if (listFiles.Qjhc == 0)
                        {
                            ProcessSFVFile(path);
                            stopAdding = true;
                            return;
                        }
                    }
                }

                // A folder's files are added one by one with skipFolderCheck true. .md5 and .sfv
                // files found by this scan are left out, so they are neither loaded nor listed.
                // The first nested stop ends the whole folder.
                if (skipFolderCheck == false && bIcc.lIcn.dIcS(path, false))
                {
                    foreach (string file in bIcc.lIcn.GetFiles(path, "*.*", true))
                    {
                        HIep.tIew fileExtension = bIcc.lIcn.GetFileExtension(file);
                        if (!qMW.QM4.EqualsOrdinalIgnoreCase(fileExtension.CIeo, new[] { ".md5" }) && !qMW.QM4.EqualsOrdinalIgnoreCase(fileExtension.CIeo, new[] { ".sfv" }))
                        {
                            AddFile(manageItems, file, "", true, out bool stopAddingFile);
                            if (stopAddingFile == true)
                            {
                                stopAdding = true;
                                return;
                            }
                        }
                    }
                    stopAdding = false;
                    return;
                }
                if (bIcc.lIcn.sIcU(path, false) == true)
                {
                    foreach (Gj7P.ej7o<CompareState>.AnT0 existing in allItems)
                    {
                        if (existing.Text.Equals(path, StringComparison.OrdinalIgnoreCase))
                        {
                            stopAdding = false;
                            return;
                        }
                    }
                    // The new row has the path as its text, then an empty computed-hash subitem,
                    // then the expected-hash subitem. It goes into both the current xjJ2 scope and
                    // allItems, so RepopulateList can show it again later.
                    Gj7P.ej7o<CompareState>.AnT0 added = new(path, (tImq.FIma)null, (CompareState)null);
                    added.TnT5();
                    added.AddSubItem("", (tImq.FIma)null, "", "", (CompareState)null); //Hash filled in later
                    added.AddSubItem(compareHash, (tImq.FIma)null, "", "", (CompareState)null);
                    manageItems.Add(added);
                    allItems.Add(added);
                    stopAdding = false;
                    return;
                }
                // Reached for a path that is neither a file nor a folder. The catch below logs it,
                // shows the path and sets stopAdding, so the caller stops.
                throw new Exception("Not even going to attempt delivery, path is neither file or folder.");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "AddFile(Gj7P.ej7o<yIN>.Hn2k manageItems, string path, string compareHash, bool skipFolderCheck, out bool stopAdding)", "KW.cs", 660);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while entering folder or file:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex) + Environment.NewLine + path, "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                stopAdding = true;
            }
        }

        /// <summary>
        /// Rebuilds the visible rows from allItems in their stored order. Each row's text and all
        /// subitem texts are joined into one string for the query filter. When txtQuery has no
        /// filter object, the null-conditional yields null, which is not equal to false, so the row
        /// is kept.
        /// </summary>
        private void RepopulateList()
        {
            try
            {
                listFiles.ljJ6();
                using (Gj7P.ej7o<CompareState>.Hn2k manageItems = listFiles.xjJ2())
                {
                    foreach (Gj7P.ej7o<CompareState>.AnT0 item in allItems)
                    {
                        string filterText = item.Text;
                        foreach (Gj7P.ej7o<CompareState>.un2W itemSub in item.Yn2I)
                            filterText += itemSub.Text;

                        if (txtQuery.jE6N?.tI1I(filterText) == false)
                            continue;
                        // With failed-only on, a row is kept only if its color equals mW7.
                        // CalculateHashes and SetCompareHash assign that color on failed hashing
                        // or a failed comparison, so unhashed and matching rows are left out.
                        if (mniOnlyViewFailedComparedHashes.Checked == false)
                            manageItems.Add(item);
                        else if (item.BackColor.Equals(kW4.DWL.mW7(true, false, false)))
                            manageItems.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "RepopulateList()", "KW.cs", 701);
            }
        }

        /// <summary>
        /// Rebuilds the list when the failed-only option is toggled.
        /// </summary>
        private void mniOnlyViewFailedComparedHashes_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RepopulateList();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "mniOnlyViewFailedComparedHashes_CheckedChanged(object sender, EventArgs e)", "KW.cs", 713);
            }
        }

        /// <summary>
        /// Adds a picked folder through AddFile, which walks its files; the stop flag is ignored
        /// because this is a single path.
        /// </summary>
        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if (Edc.ydn.BrowseForFolder(this, InH5.AnHh.KnQX(-230338834 ^ -1916220164 ^ BnLs.inLf.pn4Q.UnLk), "", out string path))
                {
                    using (Gj7P.ej7o<CompareState>.Hn2k listViewManageItems = listFiles.xjJ2())
                        AddFile(listViewManageItems, path, "", false, out _);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "btnAddFolder_Click(object sender, EventArgs e)", "KW.cs", 731);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while Add Folder:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// Removes the selected rows from both the visible list and allItems; an empty selection
        /// shows a message instead.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (listFiles.PjhI == 0)
                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "Select at least one file from the list, then press Remove to remove them from the list.", "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                else
                {
                    using (Gj7P.ej7o<CompareState>.Hn2k manageItems = listFiles.xjJ2())
                        foreach (Gj7P.ej7o<CompareState>.AnT0 item in new List<Gj7P.ej7o<CompareState>.AnT0>(listFiles.djJz))
                        {
                            // Removed from both lists so the row does not come back on the next
                            // RepopulateList. djJz reads the selection as it goes, so the loop
                            // walks a copy taken before the first removal.
                            allItems.Remove(item);
                            manageItems.Remove(item);
                        }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "btnRemove_Click(object sender, EventArgs e)", "KW.cs", 757);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while Remove:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// Cancel only makes the nI0(true) call. A running CalculateHashes receives the click
        /// during DoEvents and polls pIC between files.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) => hIW.iI4.nI0(true);

        /// <summary>
        /// Copies the computed hashes of the selected rows, one per line. The first row without a
        /// hash aborts the command and shows its path, so nothing reaches the clipboard.
        /// </summary>
        private void mniCopyHash_Click(object sender, EventArgs e)
        {
            try
            {
                if (listFiles.PjhI == 0)
                {
                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "Select at least one file from the list, then select this menu option to copy its hash strings and file paths for all files in the selection to the clipboard.", "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                    return;
                }
                string hashes = "";
                foreach (var item in listFiles.djJz)
                {
                    string hash = item.DnTB(1).Text.Trim();
                    if (hash.Length == 0)
                    {
                        PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "File:" + Environment.NewLine + item.Text, "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                        return;
                    }
                    hashes += hash + Environment.NewLine;
                }
                SLi.IL3.SetClipboardText(HandleCACHETHREADSAFE, true, hashes.Trim());
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "mniCopyHash_Click(object sender, EventArgs e)", "KW.cs", 794);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while copying hash:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// Returns the leading folders that both paths share.
        /// </summary>
        private string GetCommonPath(string path, string otherPath)
        {
            // Both paths are split on the platform separator with empty parts dropped, then
            // compared part by part, case-insensitively, until the first difference. On Windows,
            // "C:\a\b" and "C:\a\c" give the parts C:, a, b and C:, a, c; the loop stops at the
            // third pair and returns "C:\a". Paths with no shared first part return "".
            string[] splitPathToArray = path.Split(new char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            string[] splitOtherPathToArray = otherPath.Split(new char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            string s = "";
            for (int arrayCounter = 0; arrayCounter < splitPathToArray.Length && arrayCounter < splitOtherPathToArray.Length; ++arrayCounter)
            {
                if (!splitPathToArray[arrayCounter].Equals(splitOtherPathToArray[arrayCounter], StringComparison.OrdinalIgnoreCase))
                    break;
                if (s.Length > 0)
                    s += Path.DirectorySeparatorChar;
                s += splitPathToArray[arrayCounter];
            }
            // The split drops the separators a rooted path starts with ("/data" or
            // "\\server\share"); they are put back so the result is still a prefix of both paths.
            return s.Length > 0 ? path.Substring(0, path.Length - path.TrimStart(Path.DirectorySeparatorChar).Length) + s : s;
        }

        /// <summary>
        /// Writes a .sfv file for every row in allItems, including rows hidden by the filters, with
        /// names relative to the deepest folder all rows share. The folders are reduced to that
        /// common folder first, then the list is rehashed with CRC32, and only after a completed
        /// run does the save dialog open in that folder. For example, C:\x\a\1.bin and C:\x\b\2.bin
        /// share C:\x and are written as a\1.bin and b\2.bin.
        /// </summary>
        private void btnCreateSFV_Click(object sender, EventArgs e)
        {
            string path;
            string strCombined;
            string strPathed;
            try
            {
                if (listFiles.Qjhc == 0)
                {
                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -958934604 ^ BnLs.inLf.pn4Q.NnL8), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                    return;
                }
                path = "";
                foreach (Gj7P.ej7o<CompareState>.AnT0 item in allItems)
                {
                    // A row with empty WnTt text stops the command with a message before anything
                    // is hashed.
                    if (item.WnTt.Text.Length == 0)
                    {
                        PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -2084994111 ^ BnLs.inLf.pn4Q.Qn4F), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                        return;
                    }
                    string folder = bIcc.lIcn.GetFileFolder(item.WnTt.Text);
                    if (string.IsNullOrEmpty(path))
                        path = folder;
                    else
                    {
                        string commonPath = GetCommonPath(folder, path);
                        // An empty common part means two rows share no leading folder, for example
                        // on different drives, and the command stops. Otherwise the running prefix
                        // can only get shorter.
                        if (commonPath.Length == 0)
                        {
                            PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, InH5.AnHh.KnQX(-696440947 >> 6 ^ -698130412 ^ BnLs.inLf.pn4Q.Tn48), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                            return;
                        }
                        if (commonPath.Length < path.Length)
                            path = commonPath;
                    }
                }
                // Runs CRC32 with resetCompare true. A cancelled or failed run, or a cancel
                // noticed afterwards, ends without a save dialog.
                if (!CalculateHashes(PQ.uH.HashType.CRC32, true))
                    return;
                if (hIW.iI4.pIC())
                    return;
                if (FNt.PNV.ShowSaveFileDialog(this, new HIep.tIew[] { new HIep.tIew("*.sfv", true) }, InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -6890438 ^ BnLs.inLf.pn4Q.WnLy), new HIep.tIew(), true, "", path, "", out string strPath1))
                {
                    if (strPath1 == null)
                        return;
                    else
                    {
                        // Header lines come first, the first one including vpT.SIBf(). The text is
                        // trimmed before writing, so the file does not end with a newline.
                        strCombined = InH5.AnHh.KnQX(unchecked(-(961298302)) ^ -2010262384 ^ BnLs.inLf.pn4Q.Qn4F) + vpT.SIBf() + Environment.NewLine;
                        strCombined += InH5.AnHh.KnQX(27544828 ^ 1335538422 ^ BnLs.inLf.pn4Q.TnWW) + Environment.NewLine;
                        strCombined += InH5.AnHh.KnQX(263086578 ^ 1913819959 ^ BnLs.inLf.pn4Q.Wn4G) + Environment.NewLine;
                        foreach (Gj7P.ej7o<CompareState>.AnT0 item in allItems)
                        {
                            strPathed = item.WnTt.Text;
                            if (path != null)
                            {
                                // Each path must begin with the common folder, compared
                                // case-insensitively. The prefix is removed and separators are
                                // trimmed from both ends of the remainder.
                                if (!strPathed.StartsWith(path, StringComparison.OrdinalIgnoreCase))
                                {
                                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, InH5.AnHh.KnQX(-696440947 >> 6 ^ -401312127 ^ BnLs.inLf.pn4Q.fn4x), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                                    return;
                                }
                                strPathed = strPathed.Remove(0, path.Length).Trim(Path.DirectorySeparatorChar);
                            }
                            string checksum = item.DnTB(1).Text;
                            // A computed hash that is not 8 characters long, such as failure text,
                            // is written as an empty checksum, so the line still lists the file.
                            if (checksum.Length != 8)
                                checksum = "";
                            strCombined += strPathed + InH5.AnHh.KnQX(1641767670 ^ 476572017 ^ BnLs.inLf.pn4Q.Wn4G) + checksum + Environment.NewLine;
                        }
                        bIcc.lIcn.WriteAllText(strPath1, strCombined.Trim(), System.Text.Encoding.UTF8, true);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 759269509 ^ BnLs.inLf.pn4Q.bnLO), InH5.AnHh.KnQX(-1857822558 ^ -1047112687 ^ BnLs.inLf.pn4Q.UnWX), 901);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while saving SFV file:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// Lets the user edit the expected hash of the single selected row in a dialog prefilled
        /// with its current expected hash. Confirming passes the text to SetCompareHash, and a
        /// selection of more or fewer than one row gives a message.
        /// </summary>
        private void mniSetCompareHash_Click(object sender, EventArgs e)
        {
            try
            {
                if (listFiles.PjhI != 1)
                {
                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "Select one item from list to paste a hash into. This will override the hash it already has.", "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                    return;
                }
                else
                {
                    //Show textbox to set the compare hash of one item in the list.
                    if (IISz.YISb.Show(vpT, this, LinkTagID.NULL, "Set Hash and Paste from Clipboard", "Sets the hash to be compared as the same as selected object's, allows easily typing a new hash to check against a selected file's hash.", listFiles.FjJP.DnTB(2).Text, default(IISz.YISb.tEkY), null, out string ret, BFMessageFocusModeEnum.DoNothing) == true)
                        SetCompareHash(ret);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "mniSetCompareHash_Click(object sender, EventArgs e)", "KW.cs", 923);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while Set Compare Hash:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// Sets the single selected row's expected hash from the clipboard text through
        /// SetCompareHash.
        /// </summary>
        private void mniSetCompareHashFromClipboard_Click(object sender, EventArgs e)
        {
            try
            {
                if (listFiles.PjhI != 1)
                {
                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "Select one item from list to paste a hash into. This will override the hash it already has.", "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                    return;
                }
                SetCompareHash(SLi.IL3.GetClipboardDataText());
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "mniCopyFileName_Click(object sender, EventArgs e)", "KW.cs", 942);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while Set Compare Hash from Clipboard:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// Applies a user-given expected hash to the row read through listFiles.FjJP; both callers
        /// first check that PjhI is 1. The text goes through t9D, uppercasing and
        /// ConvertToAlphaNumeric, and if nothing remains the row is left unchanged. Otherwise the
        /// row gets CompareState(true), so a rehash with resetCompare keeps this hash, and is
        /// compared at once with its computed hash.
        /// </summary>
        private void SetCompareHash(string hash)
        {
            hash = qMW.QM4.ConvertToAlphaNumeric(G9H.L9r.t9D(hash).ToUpperInvariant());
            if (hash.Length == 0)
                return;
            listFiles.FjJP.SnTk = new CompareState(true);
            listFiles.FjJP.DnTB(2).Text = hash;
            if (listFiles.FjJP.DnTB(2).Text.Length <= 0)
                return;
            else if (!qMW.QM4.EqualsOrdinalIgnoreCase(listFiles.FjJP.DnTB(1).Text, new[] { listFiles.FjJP.DnTB(2).Text }))
            {
                // This is the failure color the failed-only view filters on. The tooltip gains a
                // line on each set, so repeated sets stack messages until the next run clears the
                // tooltip.
                listFiles.FjJP.BackColor = kW4.DWL.mW7(true, false, false);
                listFiles.FjJP.lnT3(EIkN.lIkR.VEth.GEt5());
                listFiles.FjJP.ToolTipText = listFiles.FjJP.ToolTipText + Environment.NewLine + "Hash comparison failed. Setting Add Compare Hash.";
                return;
            }
            else
            {
                listFiles.FjJP.BackColor = kW4.DWL.rWs(true, false, false);
                listFiles.FjJP.lnT3(EIkN.lIkR.PEVq.UEVV());
                listFiles.FjJP.ToolTipText = listFiles.FjJP.ToolTipText + Environment.NewLine + "Hash comparison succeeded. Setting Add Compare Hash.";
            }
        }

        /// <summary>
        /// Clears the expected hash of the single selected row and drops its CompareState, so the
        /// next run with resetCompare treats the row like any other. The color reset and TnT5 match
        /// CalculateHashes's first loop.
        /// </summary>
        private void mniClearCompareHash_Click(object sender, EventArgs e)
        {
            try
            {
                if (listFiles.PjhI != 1)
                {
                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "Select one item from list to clear the hash that is in the Add Compare Hash box.", "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                    return;
                }
                else
                {
                    listFiles.FjJP.SnTk = null;
                    listFiles.FjJP.DnTB(2).Text = "";
                    listFiles.FjJP.BackColor = kW4.DWL.BW0(true, false, false);
                    listFiles.FjJP.TnT5();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "mniClearCompareHash_Click(object sender, EventArgs e)", "KW.cs", 991);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while Clear Compare Hash:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// Draws both progress bars and the taskbar progress. bytesDone over bytesTotal gives the
        /// current item's percentage, clamped to 0..100, with a total of zero counting as 100. The
        /// overall value is (progressBytesDone × 100 + current) / (progressBytesTotal × 100) × 100,
        /// also clamped. For example, 1 of 4 items done with the current one at 50 gives (100 + 50)
        /// / 400 × 100 = 37.5, shown as 37.
        /// </summary>
        internal void UpdateProgress(bool forceUpdate, long bytesDone, long bytesTotal)
        {
            try
            {
                // Unforced calls within 0.3 seconds of the last drawn update return without
                // drawing. Forced calls always draw and restart that interval.
                if (forceUpdate)
                    progressLastUpdate = DateTime.UtcNow;
                else
                {
                    DateTime now = DateTime.UtcNow;
                    TimeSpan delta = now.Subtract(progressLastUpdate);
                    if (delta.TotalSeconds < 0.3)
                        return;
                    else
                        progressLastUpdate = DateTime.UtcNow;
                }
                decimal progressCurrentPercent;
                if (bytesTotal > 0)
                    progressCurrentPercent = (decimal)bytesDone / (decimal)bytesTotal * 100;
                else
                    progressCurrentPercent = 100;
                if (progressCurrentPercent > 100)
                    progressCurrentPercent = 100;
                else if (progressCurrentPercent < 0)
                    progressCurrentPercent = 0;
                decimal maxBarPercentDone = ((decimal)progressBytesDone * 100 + progressCurrentPercent) / ((decimal)progressBytesTotal * 100) * 100;
                if (maxBarPercentDone > 100)
                    maxBarPercentDone = 100;
                else if (maxBarPercentDone < 0)
                    maxBarPercentDone = 0;
                // The overall value goes to the taskbar as a fraction of 100, and the casts drop
                // the fractional part.
                AIkK.CIkB.bIki(HandleCACHETHREADSAFE, (ulong)maxBarPercentDone, 100, ElvoRio.BFNativeEnums.TaskbarProgressStateEnum.TBPF_NORMAL);
                progressTotal.Value = (int)maxBarPercentDone;
                progressFile.Value = (int)progressCurrentPercent;
                // DoEvents lets the bars repaint and lets pending clicks, including Cancel, run
                // before control returns to the caller.
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "UpdateProgress(bool forceUpdate, long bytesDone, long bytesTotal)", "KW.cs", 1034);
            }
        }

        /// <summary>
        /// Opens the settings dialog modally with this form as owner, and disposes it afterwards.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            try
            {
                using (hI2.oIT settings = new(vpT, this, IsWindowTopMost))
                    settings.ShowDialog(this);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "btnSettings_Click(object sender, EventArgs e)", "KW.cs", 1049);
            }
        }

        /// <summary>
        /// Copies only the file names of the selected rows, without folders, one per line.
        /// </summary>
        private void mniCopyFileName_Click(object sender, EventArgs e)
        {
            try
            {
                if (listFiles.PjhI == 0)
                {
                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "Select at least one file from list to copy its filename to the clipboard.", "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                    return;
                }
                string fileNames = "";
                foreach (Gj7P.ej7o<CompareState>.AnT0 item in listFiles.djJz)
                    fileNames += bIcc.lIcn.GetFileName(item.Text) + Environment.NewLine;
                SLi.IL3.SetClipboardText(HandleCACHETHREADSAFE, true, fileNames.Trim());
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "mniCopyFileName_Click(object sender, EventArgs e)", "KW.cs", 1071);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while Copy Filename:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }

        /// <summary>
        /// Copies the full paths of the selected rows, one per line.
        /// </summary>
        private void mniCopyFileWithPath_Click(object sender, EventArgs e)
        {
            try
            {
                if (listFiles.PjhI == 0)
                {
                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "Select at least one item from list to copy file with path(s) to the clipboard.", "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                    return;
                }
                string filesPath = "";
                foreach (Gj7P.ej7o<CompareState>.AnT0 item in listFiles.djJz)
                    filesPath += item.Text + Environment.NewLine;
                SLi.IL3.SetClipboardText(HandleCACHETHREADSAFE, true, filesPath.Trim());
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "mniCopyFileWithPath_Click(object sender, EventArgs e)", "KW.cs", 1094);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while Copy File with Path:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }


        /// <summary>
        /// https://support.google.com/virustotal/answer/10892523?hl=en
        /// </summary>
        private void MniSubmitHashToVirusTotal_Click(object sender, EventArgs e)
        {
            // Opens a VirusTotal page built from each selected row's computed hash. Every hash
            // must be non-empty and pass one of the three checks, otherwise the command stops at
            // that row with a message and opens nothing. A single page opens directly, and several
            // need a confirmation first.
            try
            {
                if (listFiles.PjhI == 0)
                {
                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "Select at least one item from list to copy file with path(s) to the clipboard.", "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                    return;
                }
                List<string> hashesToSubmit = new();
                string hash;
                foreach (var item in listFiles.djJz)
                {
                    hash = item.DnTB(1).Text.Trim();
                    if (hash.Length == 0)
                    {
                        PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "The following file has an empty hash string:" + Environment.NewLine + item.Text, "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                        return;
                    }
                    // The three checks are tried in turn. Passing any one adds the trimmed hash to
                    // the page address as it is.
                    if (rIjc.XIjn.UIjd(hash) || ElvoRio.BFHashSha1.IsValidHash(hash) || rIjc.XIjn.sIjX(hash))
                        hashesToSubmit.Add("https://www.virustotal.com/gui/file/" + hash);
                    else
                    {
                        PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "The following Hash is invalid (VirusTotal accepts: MD5, SHA1, and SHA-256 file hashes):" + Environment.NewLine + item.Text, "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
                        return;
                    }
                }
                if (hashesToSubmit.Count == 0)
                    return;
                if (hashesToSubmit.Count == 1)
                {
                    uIt5.WIth.SafeOpenUrlString(vpT, hashesToSubmit[0], BFWebOpenUrlSleepModeEnum.NeverSleepAfterOpeningUrlNOTRECOMMENDED);
                    return;
                }
                if (xISJ.MIS7.Show(vpT, this, LinkTagID.NULL, $"{o5T.t5X.e52(hashesToSubmit.Count, null)} browser tabs will open, are you sure you want to continue? [Ctrl+W]", BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question) == true)
                {
                    foreach (string urlToSubmitHashToVirusTotal in hashesToSubmit)
                        uIt5.WIth.SafeOpenUrlString(vpT, urlToSubmitHashToVirusTotal, BFWebOpenUrlSleepModeEnum.NeverSleepAfterOpeningUrlNOTRECOMMENDED);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "MniSubmitHashToVirusTotal_Click(object sender, EventArgs e)", "KW.cs", 1149);
                PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "An unhandled error occured while Submit to VirusTotal:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false);
            }
        }
        #endregion

        /// <summary>
        /// Makes the same nI0(true) call as Cancel, then calls InvokeCustom with
        /// SafeExitApplicationCompleted as its callback. That callback closes the form, and
        /// FormClosing makes the nI0(true) call once more.
        /// </summary>
        public void SafeExitApplication()
        {
            try
            {
                hIW.iI4.nI0(true); //Safe exit
                InvokeCustom(InH5.AnHh.KnQX(-476038363 ^ -1757723061 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(1901625209 >> 3 ^ 1075181285 ^ BnLs.inLf.pn4Q.TnWW), FS5.cSh.rSa(), true, new UTv.xTF.KEiY(SafeExitApplicationCompleted));
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "SafeExitApplication()", "KW.cs", 1167);
            }
        }

        /// <summary>
        /// Passes the new monitor scale to the file list before the base form handles the change,
        /// and returns the base's result.
        /// </summary>
        public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
        {
            listFiles.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }

        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: the three columns, the row menu, and the six algorithm
        /// buttons sharing btnHash_Click. It also adds the add, remove, cancel, settings and
        /// options buttons, two progress bars and the query box. btnOptions is linked through DjHe
        /// to contextMenuOptions, which holds the create-hash-files and failed-only items. Cancel
        /// starts disabled, AllowDrop with the two drag handlers enables dropping, and the form
        /// opens maximized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KW));
            this.listFiles = new Gj7P.ej7o<CompareState>();
            this.columnFile = new IjFq.GjFa();
            this.columnHash = new IjFq.GjFa();
            this.columnCompareHash = new IjFq.GjFa();
            this.contextMenuFiles = new mjvt.yjvV(this.components);
            this.mniCopyHash = new MEvS.kEvU();
            this.mniCopyFileName = new MEvS.kEvU();
            this.mniCopyFileWithPath = new MEvS.kEvU();
            this.separatorCopy = new UErJ.uEr7();
            this.mniSetCompareHash = new MEvS.kEvU();
            this.mniSetCompareHashFromClipboard = new MEvS.kEvU();
            this.separatorCompare = new UErJ.uEr7();
            this.mniClearCompareHash = new MEvS.kEvU();
            this.separatorSubmit = new UErJ.uEr7();
            this.mniSubmitHashToVirusTotal = new MEvS.kEvU();
            this.btnCRC32 = new ujYt.djYV();
            this.btnSHA256 = new ujYt.djYV();
            this.btnSHA384 = new ujYt.djYV();
            this.btnSHA512 = new ujYt.djYV();
            this.btnMD5 = new ujYt.djYV();
            this.progressFile = new bjpW.Njp4();
            this.btnSHA1 = new ujYt.djYV();
            this.btnAddFiles = new ujYt.djYV();
            this.btnRemove = new ujYt.djYV();
            this.btnAddFolder = new ujYt.djYV();
            this.btnCancel = new ujYt.djYV();
            this.btnCreateSFV = new ujYt.djYV();
            this.progressTotal = new bjpW.Njp4();
            this.btnSettings = new ujYt.djYV();
            this.btnOptions = new XjHZ.TjHM();
            this.contextMenuOptions = new mjvt.yjvV(this.components);
            this.mniCreateHashFiles = new MEvS.kEvU();
            this.mniOnlyViewFailedComparedHashes = new MEvS.kEvU();
            this.txtQuery = new WEYJ.UEY7();
            this.contextMenuFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // listFiles
            // 
            this.listFiles.AllowItemDragDropReorder = false;
            this.listFiles.yjJV = true;
            this.listFiles.QjJe = false;
            this.listFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnFile, this.columnHash, this.columnCompareHash });
            this.listFiles.ContextMenuStrip = this.contextMenuFiles;
            this.listFiles.Location = new System.Drawing.Point(8, 40);
            this.listFiles.Name = InH5.AnHh.KnQX(-1409282273 ^ -685643566 ^ BnLs.inLf.pn4Q.rnWv);
            this.listFiles.Size = new System.Drawing.Size(728, 320);
            this.listFiles.TabIndex = 20;
            this.listFiles.UseCompatibleStateImageBehavior = false;
            // 
            // columnFile
            // 
            this.columnFile.Text = InH5.AnHh.KnQX(-276942087 ^ -1115261172 ^ BnLs.inLf.pn4Q.Wn4R);
            this.columnFile.Width = 34;
            // 
            // columnHash
            // 
            this.columnHash.Text = InH5.AnHh.KnQX(556414773 ^ 376566731 ^ BnLs.inLf.pn4Q.InWD);
            this.columnHash.Width = 44;
            // 
            // columnCompareHash
            // 
            this.columnCompareHash.Text = InH5.AnHh.KnQX(-1373617747 ^ -668792664 ^ BnLs.inLf.pn4Q.Rn47);
            this.columnCompareHash.Width = 646;
            // 
            // contextMenuFiles
            // 
            this.contextMenuFiles.EnableMouseWheelScrolling = true;
            this.contextMenuFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mniCopyHash, this.mniCopyFileName, this.mniCopyFileWithPath, this.separatorCopy, this.mniSetCompareHash, this.mniSetCompareHashFromClipboard, this.separatorCompare, this.mniClearCompareHash, this.separatorSubmit, this.mniSubmitHashToVirusTotal });
            this.contextMenuFiles.Name = InH5.AnHh.KnQX(-539085880 ^ -1727854317 ^ BnLs.inLf.pn4Q.Yn4U);
            this.contextMenuFiles.Size = new System.Drawing.Size(298, 204);
            // 
            // mniCopyHash
            // 
            this.mniCopyHash.qEvM = false;
            this.mniCopyHash.REv5 = false;
            this.mniCopyHash.Name = InH5.AnHh.KnQX(2134716651 << 6 ^ -1406372190 ^ BnLs.inLf.pn4Q.LnLm);
            this.mniCopyHash.gEv7 = "";
            this.mniCopyHash.Text = InH5.AnHh.KnQX(-1857822558 ^ -618023762 ^ BnLs.inLf.pn4Q.An4g);
            this.mniCopyHash.Click += new System.EventHandler(this.mniCopyHash_Click);
            // 
            // mniCopyFileName
            // 
            this.mniCopyFileName.qEvM = false;
            this.mniCopyFileName.REv5 = false;
            this.mniCopyFileName.Name = InH5.AnHh.KnQX(-1141904921 ^ -814441479 ^ BnLs.inLf.pn4Q.tnLM);
            this.mniCopyFileName.gEv7 = "";
            this.mniCopyFileName.Text = InH5.AnHh.KnQX(-1176472409 ^ -209051527 ^ BnLs.inLf.pn4Q.An4g);
            this.mniCopyFileName.Click += new System.EventHandler(this.mniCopyFileName_Click);
            // 
            // mniCopyFileWithPath
            // 
            this.mniCopyFileWithPath.qEvM = false;
            this.mniCopyFileWithPath.REv5 = false;
            this.mniCopyFileWithPath.Name = InH5.AnHh.KnQX(-706711971 ^ -544673003 ^ BnLs.inLf.pn4Q.RnLG);
            this.mniCopyFileWithPath.gEv7 = "";
            this.mniCopyFileWithPath.Text = InH5.AnHh.KnQX(1747777553 ^ 1327722771 ^ BnLs.inLf.pn4Q.bnLO);
            this.mniCopyFileWithPath.Click += new System.EventHandler(this.mniCopyFileWithPath_Click);
            // 
            // separatorCopy
            // 
            this.separatorCopy.Name = InH5.AnHh.KnQX(-185926398 ^ -900543730 ^ BnLs.inLf.pn4Q.Gn4D);
            // 
            // mniSetCompareHash
            // 
            this.mniSetCompareHash.qEvM = false;
            this.mniSetCompareHash.REv5 = false;
            this.mniSetCompareHash.Name = InH5.AnHh.KnQX(~-966571984 ^ 824009538 ^ BnLs.inLf.pn4Q.NnL8);
            this.mniSetCompareHash.gEv7 = "";
            this.mniSetCompareHash.Text = InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 250451107 ^ BnLs.inLf.pn4Q.sn4E);
            this.mniSetCompareHash.Click += new System.EventHandler(this.mniSetCompareHash_Click);
            // 
            // mniSetCompareHashFromClipboard
            // 
            this.mniSetCompareHashFromClipboard.qEvM = false;
            this.mniSetCompareHashFromClipboard.REv5 = false;
            this.mniSetCompareHashFromClipboard.Name = InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 1849154367 ^ BnLs.inLf.pn4Q.SnW4);
            this.mniSetCompareHashFromClipboard.gEv7 = "";
            this.mniSetCompareHashFromClipboard.Text = InH5.AnHh.KnQX(~2087252623 ^ -1434081671 ^ BnLs.inLf.pn4Q.jn4w);
            this.mniSetCompareHashFromClipboard.Click += new System.EventHandler(this.mniSetCompareHashFromClipboard_Click);
            // 
            // separatorCompare
            // 
            this.separatorCompare.Name = InH5.AnHh.KnQX(725043382 << 2 ^ -235401932 ^ BnLs.inLf.pn4Q.Vn44);
            // 
            // mniClearCompareHash
            // 
            this.mniClearCompareHash.qEvM = false;
            this.mniClearCompareHash.REv5 = false;
            this.mniClearCompareHash.Name = InH5.AnHh.KnQX(1249952090 ^ 1690608342 ^ BnLs.inLf.pn4Q.bn42);
            this.mniClearCompareHash.gEv7 = "";
            this.mniClearCompareHash.Text = InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 1289637356 ^ BnLs.inLf.pn4Q.xnW0);
            this.mniClearCompareHash.Click += new System.EventHandler(this.mniClearCompareHash_Click);
            // 
            // separatorSubmit
            // 
            this.separatorSubmit.Name = InH5.AnHh.KnQX(-1093591618 ^ -189052112 ^ BnLs.inLf.pn4Q.An4g);
            // 
            // mniSubmitHashToVirusTotal
            // 
            this.mniSubmitHashToVirusTotal.qEvM = false;
            this.mniSubmitHashToVirusTotal.REv5 = false;
            this.mniSubmitHashToVirusTotal.Name = InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 768833439 ^ BnLs.inLf.pn4Q.UnLk);
            this.mniSubmitHashToVirusTotal.gEv7 = "";
            this.mniSubmitHashToVirusTotal.Text = InH5.AnHh.KnQX(2047571219 ^ 1566763962 ^ BnLs.inLf.pn4Q.wn4j);
            this.mniSubmitHashToVirusTotal.Click += new System.EventHandler(this.MniSubmitHashToVirusTotal_Click);
            // 
            // btnCRC32
            // 
            this.btnCRC32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCRC32.Location = new System.Drawing.Point(8, 368);
            this.btnCRC32.Name = InH5.AnHh.KnQX(-1857822558 ^ -1202632181 ^ BnLs.inLf.pn4Q.jn4w);
            this.btnCRC32.Size = new System.Drawing.Size(80, 24);
            this.btnCRC32.TabIndex = 50;
            this.btnCRC32.Text = InH5.AnHh.KnQX(2047571219 ^ 1921688476 ^ BnLs.inLf.pn4Q.NnL8);
            this.btnCRC32.Click += new System.EventHandler(this.btnHash_Click);
            // 
            // btnSHA256
            // 
            this.btnSHA256.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSHA256.Location = new System.Drawing.Point(272, 368);
            this.btnSHA256.Name = InH5.AnHh.KnQX(994190425 << 6 ^ -1414991319 ^ BnLs.inLf.pn4Q.rnWv);
            this.btnSHA256.Size = new System.Drawing.Size(80, 24);
            this.btnSHA256.TabIndex = 53;
            this.btnSHA256.Text = InH5.AnHh.KnQX(888436872 << 4 ^ 1749549916 ^ BnLs.inLf.pn4Q.bnLO);
            this.btnSHA256.Click += new System.EventHandler(this.btnHash_Click);
            // 
            // btnSHA384
            // 
            this.btnSHA384.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSHA384.Location = new System.Drawing.Point(360, 368);
            this.btnSHA384.Name = InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -501720785 ^ BnLs.inLf.pn4Q.FnWl);
            this.btnSHA384.Size = new System.Drawing.Size(80, 24);
            this.btnSHA384.TabIndex = 54;
            this.btnSHA384.Text = InH5.AnHh.KnQX(-335452966 ^ -1734732362 ^ BnLs.inLf.pn4Q.tnLM);
            this.btnSHA384.Click += new System.EventHandler(this.btnHash_Click);
            // 
            // btnSHA512
            // 
            this.btnSHA512.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSHA512.Location = new System.Drawing.Point(448, 368);
            this.btnSHA512.Name = InH5.AnHh.KnQX(-499308115 ^ -1329238130 ^ BnLs.inLf.pn4Q.Wn4R);
            this.btnSHA512.Size = new System.Drawing.Size(80, 24);
            this.btnSHA512.TabIndex = 55;
            this.btnSHA512.Text = InH5.AnHh.KnQX(1163787770 << 6 ^ 1241495399 ^ BnLs.inLf.pn4Q.xnW0);
            this.btnSHA512.Click += new System.EventHandler(this.btnHash_Click);
            // 
            // btnMD5
            // 
            this.btnMD5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMD5.Location = new System.Drawing.Point(96, 368);
            this.btnMD5.Name = InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -1371037509 ^ BnLs.inLf.pn4Q.LnLm);
            this.btnMD5.Size = new System.Drawing.Size(80, 24);
            this.btnMD5.TabIndex = 51;
            this.btnMD5.Text = InH5.AnHh.KnQX(~-2047566632 ^ 19875894 ^ BnLs.inLf.pn4Q.WnLy);
            this.btnMD5.Click += new System.EventHandler(this.btnHash_Click);
            // 
            // progressFile
            // 
            this.progressFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressFile.Location = new System.Drawing.Point(8, 400);
            this.progressFile.Name = InH5.AnHh.KnQX(-499308115 ^ -714675895 ^ BnLs.inLf.pn4Q.InWD);
            this.progressFile.Size = new System.Drawing.Size(728, 24);
            this.progressFile.TabIndex = 100;
            // 
            // btnSHA1
            // 
            this.btnSHA1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSHA1.Location = new System.Drawing.Point(184, 368);
            this.btnSHA1.Name = InH5.AnHh.KnQX(-252404653 ^ -1948942388 ^ BnLs.inLf.pn4Q.rnWv);
            this.btnSHA1.Size = new System.Drawing.Size(80, 24);
            this.btnSHA1.TabIndex = 52;
            this.btnSHA1.Text = InH5.AnHh.KnQX(-1107516937 ^ -1916740787 ^ BnLs.inLf.pn4Q.Un4d);
            this.btnSHA1.Click += new System.EventHandler(this.btnHash_Click);
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.Location = new System.Drawing.Point(8, 8);
            this.btnAddFiles.Name = InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 115946893 ^ BnLs.inLf.pn4Q.tnLM);
            this.btnAddFiles.Size = new System.Drawing.Size(80, 24);
            this.btnAddFiles.TabIndex = 0;
            this.btnAddFiles.Text = InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1903159822 ^ BnLs.inLf.pn4Q.rnWv);
            this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(184, 8);
            this.btnRemove.Name = InH5.AnHh.KnQX(~2087252623 ^ -750598569 ^ BnLs.inLf.pn4Q.UnWX);
            this.btnRemove.Size = new System.Drawing.Size(80, 24);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = InH5.AnHh.KnQX(-1425942415 ^ -1754757927 ^ BnLs.inLf.pn4Q.SnW4);
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Location = new System.Drawing.Point(96, 8);
            this.btnAddFolder.Name = InH5.AnHh.KnQX(-848854757 ^ -1300593760 ^ BnLs.inLf.pn4Q.xn4y);
            this.btnAddFolder.Size = new System.Drawing.Size(80, 24);
            this.btnAddFolder.TabIndex = 1;
            this.btnAddFolder.Text = InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 1357210937 ^ BnLs.inLf.pn4Q.Bn4X);
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(656, 8);
            this.btnCancel.Name = InH5.AnHh.KnQX(2031472895 ^ 1651722268 ^ BnLs.inLf.pn4Q.qnWE);
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = InH5.AnHh.KnQX(1481407671 ^ 776723165 ^ BnLs.inLf.pn4Q.KnWT);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCreateSFV
            // 
            this.btnCreateSFV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateSFV.Location = new System.Drawing.Point(656, 368);
            this.btnCreateSFV.Name = InH5.AnHh.KnQX(1717301895 >> 3 ^ 1123388818 ^ BnLs.inLf.pn4Q.TnWW);
            this.btnCreateSFV.Size = new System.Drawing.Size(80, 24);
            this.btnCreateSFV.TabIndex = 70;
            this.btnCreateSFV.Text = InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1023955761 ^ BnLs.inLf.pn4Q.anLK);
            this.btnCreateSFV.Click += new System.EventHandler(this.btnCreateSFV_Click);
            // 
            // progressTotal
            // 
            this.progressTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressTotal.Location = new System.Drawing.Point(8, 424);
            this.progressTotal.Name = InH5.AnHh.KnQX(1901625209 >> 3 ^ 692229984 ^ BnLs.inLf.pn4Q.wn4j);
            this.progressTotal.Size = new System.Drawing.Size(728, 24);
            this.progressTotal.TabIndex = 101;
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettings.Location = new System.Drawing.Point(608, 8);
            this.btnSettings.Name = InH5.AnHh.KnQX(888436872 << 4 ^ 308453508 ^ BnLs.inLf.pn4Q.Vn44);
            this.btnSettings.Size = new System.Drawing.Size(40, 24);
            this.btnSettings.TabIndex = 6;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtQuery.Location = new System.Drawing.Point(450, 8);
            this.txtQuery.Size = new System.Drawing.Size(150, 24);
            this.txtQuery.TabIndex = 5;
            this.txtQuery.Name = InH5.AnHh.KnQX(2031472895 ^ 227452905 ^ BnLs.inLf.pn4Q.tnLM);
            // 
            // mniCreateHashFiles
            // 
            this.mniCreateHashFiles.Name = InH5.AnHh.KnQX(590266369 ^ 71784542 ^ BnLs.inLf.pn4Q.wn4j);
            this.mniCreateHashFiles.Text = InH5.AnHh.KnQX(~2087252623 ^ -1526819513 ^ BnLs.inLf.pn4Q.wn4j);
            this.mniCreateHashFiles.CheckOnClick = true;
            this.mniCreateHashFiles.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.mniCreateHashFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            // 
            // mniOnlyViewFailedComparedHashes
            // 
            this.mniOnlyViewFailedComparedHashes.Name = InH5.AnHh.KnQX(-1857822558 ^ -129585260 ^ BnLs.inLf.pn4Q.lnWs);
            this.mniOnlyViewFailedComparedHashes.Text = InH5.AnHh.KnQX(1982361036 ^ 1833891495 ^ BnLs.inLf.pn4Q.qnWE);
            this.mniOnlyViewFailedComparedHashes.CheckOnClick = true;
            this.mniOnlyViewFailedComparedHashes.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.mniOnlyViewFailedComparedHashes.CheckedChanged += new System.EventHandler(this.mniOnlyViewFailedComparedHashes_CheckedChanged);
            this.mniOnlyViewFailedComparedHashes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            // 
            // contextMenuOptions
            // 
            this.contextMenuOptions.EnableMouseWheelScrolling = true;
            this.contextMenuOptions.ShowCheckMargin = true;
            this.contextMenuOptions.ShowImageMargin = false;
            this.contextMenuOptions.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuOptions.Name = InH5.AnHh.KnQX(-1903482288 ^ -1072353214 ^ BnLs.inLf.pn4Q.Qn4F);
            this.contextMenuOptions.Text = InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1968376288 ^ BnLs.inLf.pn4Q.xn4y);
            this.contextMenuOptions.Size = new System.Drawing.Size(215, 60);
            this.contextMenuOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mniCreateHashFiles, this.mniOnlyViewFailedComparedHashes });
            // 
            // btnOptions
            // 
            this.btnOptions.Location = new System.Drawing.Point(272, 8);
            this.btnOptions.Name = InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 2070092870 ^ BnLs.inLf.pn4Q.jn4w);
            this.btnOptions.Size = new System.Drawing.Size(80, 24);
            this.btnOptions.TabIndex = 4;
            this.btnOptions.Text = InH5.AnHh.KnQX(-230138159 ^ -716713961 ^ BnLs.inLf.pn4Q.bnLO);
            this.btnOptions.DjHe = this.contextMenuOptions;
            // 
            // KW
            // 
            this.AllowDrop = true;
            this.ClientSize = new System.Drawing.Size(745, 457);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.progressTotal);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCreateSFV);
            this.Controls.Add(this.btnAddFolder);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAddFiles);
            this.Controls.Add(this.listFiles);
            this.Controls.Add(this.btnCRC32);
            this.Controls.Add(this.btnSHA256);
            this.Controls.Add(this.btnSHA384);
            this.Controls.Add(this.progressFile);
            this.Controls.Add(this.btnSHA512);
            this.Controls.Add(this.btnSHA1);
            this.Controls.Add(this.btnMD5);
            this.Controls.Add(this.btnOptions);
            this.Controls.Add(this.txtQuery);
            this.DoubleBuffered = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimumSize = new System.Drawing.Size(761, 496);
            this.Name = InH5.AnHh.KnQX(1178697754 ^ 969673922 ^ BnLs.inLf.pn4Q.UnLk);
            this.Text = InH5.AnHh.KnQX(-655652143 << 5 ^ 1716566759 ^ BnLs.inLf.pn4Q.rnWv);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMain_DragEnter);
            this.contextMenuFiles.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Callback that SafeExitApplication passes to InvokeCustom; closing the form raises
        /// FormClosing.
        /// </summary>
        private void SafeExitApplicationCompleted()
        {
            Close();
        }

        /// <summary>
        /// Per-row tag kept in SnTk. In this file only SetCompareHash creates one, always with
        /// IsUserSet true, and the clear menu sets it back to null.
        /// </summary>
        private class CompareState
        {
            /// <summary>
            /// CalculateHashes reads it: true keeps the row's expected hash when resetCompare
            /// clears the others.
            /// </summary>
            internal readonly bool IsUserSet;

            internal CompareState(bool isUserSet)
            {
                IsUserSet = isUserSet;
            }
        }
    }
}
