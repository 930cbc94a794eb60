/*
 * Shows a dialog built by a caller-supplied factory and records the form, its window handle and
 * the user's answer. The caller picks blocking or non-blocking display, and the code picks the
 * thread. If the current thread already has a message loop and is STA, the dialog is shown right
 * there. Otherwise it is run on a thread added through bfData.EIsh().AddThreadSta. The constructor
 * drives everything through ShowDialog, which first moves the call onto an owner's window thread
 * when needed. Focus and top-most settings are hooked to Load before the form is shown. Exceptions
 * inside ShowDialog are logged, not rethrown, so callers may see the Cancel default and a zero
 * handle.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ElvoRio;

namespace GarneNix.MessageBoxes
{
	internal class DialogPresenter
	{
		/// <summary>
		/// Stays zero until a show path reaches its SetDialogHandle call; ShowDialog treats zero
		/// afterwards as failure.
		/// </summary>
		private nint dialogHandle;

		internal nint GetDialogHandle()
		{
			return dialogHandle;
		}

		internal void SetDialogHandle(nint a)
		{
			dialogHandle = a;
		}

		/// <summary>
		/// Starts as Cancel from the constructor; only the two blocking paths overwrite it, so
		/// non-blocking shows leave Cancel here.
		/// </summary>
		private DialogResult dialogResult;

		internal DialogResult GetDialogResult()
		{
			return dialogResult;
		}

		internal void SetDialogResult(DialogResult a)
		{
			dialogResult = a;
		}

		/// <summary>
		/// In every path except ShowDialogNoBlockHasMessageLoop, this is assigned inside a using
		/// block, so the form has been disposed by the time the caller reads it.
		/// </summary>
		internal ValtaRel.ThemedForm Dialog { get; set; }

		/// <summary>The user's answer (GetDialogResult), as VIUX.QIU6 reads it.</summary>
		internal DialogResult TIgS() => GetDialogResult();

		/// <summary>The dialog shown (Dialog), as VIUX.QIU6 reads it.</summary>
		internal ValtaRel.ThemedForm VIgH => Dialog;

		/// <summary>
		/// Resets handle and result before showing, so a failed or still-running show is seen as a
		/// zero handle and Cancel.
		/// </summary>
		internal DialogPresenter(zIfU.BFData bfData, ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, BFPublicEnums.BFMessageFocusModeEnum focusMode, bool needTopMostNoOwner, UTv.xTF.SEi4 methodCreateDialog)
		{
			this.dialogHandle = IntPtr.Zero;
			this.dialogResult = DialogResult.Cancel;

			ShowDialog(bfData, owner, blockMode, focusMode, needTopMostNoOwner, methodCreateDialog, false);
		}

		/// <summary>
		/// isRecursiveCall is false from the constructor and true only when re-entered through
		/// owner.InvokeCustom, which keeps the thread check from marshalling a second time.
		/// </summary>
		private void ShowDialog(zIfU.BFData bfData, ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, BFPublicEnums.BFMessageFocusModeEnum focusMode, bool needTopMostNoOwner, UTv.xTF.SEi4 methodCreateDialog, bool isRecursiveCall)
		{
			try {
				if (bfData == null) {
					throw new Exception("Brx..plachold.be14NEebz7XE669L");
				}
				if (methodCreateDialog == null) {
					throw new Exception("Brx..plachold.be1UOEJMKW3L5DWA393JKSVNB4YQNRXMMY15CCDSMGZEQBTAE53X4MessageBox");
				}

				// Runs before the thread check, so it also runs again on the re-entered call.
				SqG.pqo.CloseAllSplashScreensDONOTUSE();

				if (isRecursiveCall == false) {
					if (owner != null) {
						if (!owner.IsOnWindowThread) {
							dITI.wITl.VITc("Brx..plachold.vn15WrongThread53", null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Brx..plachold.f53", "Brx..plachold.m53", 53);
							// The whole call is repeated through the owner, passing true for
							// isRecursiveCall; the timeout argument comes from FS5.cSh.QSM.
							owner.InvokeCustom("https_invoke_UIWACKgl1ygtyxJY7", "http_invokeQge1ugtyxJY7", FS5.cSh.QSM(60m), true, delegate {
								ShowDialog(bfData, owner, blockMode, focusMode, needTopMostNoOwner, methodCreateDialog, true);
							});
							// Returning here skips the handle and Dialog checks; the re-entered
							// call performs them itself.
							return;
						}
					}
				}

				// Any block mode other than Block or NoBlock throws, and the catch below only logs
				// it.
				switch (blockMode) {
					case BFPublicEnums.BFMessageBlockModeEnum.Block:
						ShowDialogBlocks(bfData, owner, focusMode, needTopMostNoOwner, methodCreateDialog);
						break;
					case BFPublicEnums.BFMessageBlockModeEnum.NoBlock:
						ShowDialogNoBlock(bfData, focusMode, needTopMostNoOwner, methodCreateDialog);
						break;
					default:
						throw new Exception("Brx..plachold.beIR5O7W9YYF1L185XE41J88KAY39" + blockMode.ToString());
				}

				// Checked right after the chosen show path returns; either failure is thrown into
				// the catch, which logs it with the owner's description.
				if (GetDialogHandle() == IntPtr.Zero) {
					throw new Exception("Brx..plachold.be1J3NWNAEVGBFDZ21734PC55C076P40GH75JSN");
				}
				if (Dialog == null) {
					throw new Exception("Brx..plachold.vn153QMM574WAPNLPPWCEZD4PRJ55");
				}
			}
			catch (Exception exc) {
				dITI.wITl.VITc("Brx..plachold.DQXIPG151HW8ZPPBMN" + Wma.tme.smP(owner), exc, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Brx..plachold.f72", "Brx..plachold.m72", 72);
			}
		}

		/// <summary>
		/// Blocks the caller while pumping messages until the given thread finishes or the
		/// FS5.cSh.MSZ wait elapses; the out value is ignored.
		/// </summary>
		private void WaitForThread(LI1q.HI1a.Qnnu a)
		{
			if (a == null) {
				throw new Exception("Brx..plachold.be1OUYN3S7TQK5PXMY9UPNWJL64DQBTC");
			}

			long ret111;
			a.ThreadWaitWithMessagePump(FS5.cSh.MSZ(999m), out ret111);
		}

		/// <summary>
		/// Example: with no message loop on an MTA thread and no owner, the dialog runs on an added
		/// STA thread and this method waits for it. With a message loop on an STA thread, it is
		/// shown modally right here.
		/// </summary>
		private void ShowDialogBlocks(zIfU.BFData bfData, ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageFocusModeEnum focusMode, bool needTopMostNoOwner, UTv.xTF.SEi4 methodCreateDialog)
		{
			// Without a running message loop, an owner is rejected outright; only ownerless
			// dialogs can be shown on a new loop.
			if (Application.MessageLoop != true) {
				if (owner != null) {
					throw new Exception("Brx..plachold.be1IPK3N5ZTNGZ8EE4TY8TCMRBYTLC");
				}
				// WinForms windows need an STA thread, so an STA caller can start its own loop
				// here, while other callers hand off to an added STA thread.
				if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA) {
					ShowDialogBlocksNoMessageLoop(focusMode, needTopMostNoOwner, methodCreateDialog);
					return;
				}
				dITI.wITl.VITc("Brx..plachold.vn15ONKCU4AK0BF8WBN24JEHIC5R04ABIS24Q.119", null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Brx..plachold.f119", "Brx..plachold.m119", 119);
				// WaitForThread makes this path block like the STA case, so the result fields are
				// set before the caller continues.
				WaitForThread(bfData.EIsh().AddThreadSta(delegate {
					ShowDialogBlocksNoMessageLoop(focusMode, needTopMostNoOwner, methodCreateDialog);
				}, "Brx..plachold.be1CFM1E45875KPV59BJV5A7TAIN5VSMG15SIRLS1DUvOK4CH9W.a", BFPublicEnums.BFThreadManagerDuplicateModeEnum.AllowDuplicates, "", null, null, false));
				return;
			}

			if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA) {
				ShowDialogBlocksHasMessageLoop(owner, focusMode, needTopMostNoOwner, methodCreateDialog);
				return;
			}
			dITI.wITl.VITc("Brx..plachold.vn15ONKCU4AK0BF8WBN24JEHIC5R04ABIS24Q.102", null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Brx..plachold.f102", "Brx..plachold.m102", 102);
			// Here the owner is passed to the added thread, so the modal call there can be owned
			// across threads.
			WaitForThread(bfData.EIsh().AddThreadSta(delegate {
				ShowDialogBlocksHasMessageLoop(owner, focusMode, needTopMostNoOwner, methodCreateDialog);
			}, "Brx..plachold.be1CFM1E45875KPV59BJV5A7TAIN5VSMG15SIRLS1DUvOK4CH9W.b", BFPublicEnums.BFThreadManagerDuplicateModeEnum.AllowDuplicates, "", null, null, false));
		}

		/// <summary>
		/// Modal ShowDialog returns only after the dialog closes, so result and handle are read
		/// after the user has answered.
		/// </summary>
		private void ShowDialogBlocksHasMessageLoop(ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageFocusModeEnum focusMode, bool needTopMostNoOwner, UTv.xTF.SEi4 methodCreateDialog)
		{
			using (ValtaRel.ThemedForm dialog = methodCreateDialog()) {
				if (dialog == null) {
					throw new Exception("Brx..plachold.be1A98ORBILKETYJZ0MPN4");
				}

				ApplyFocusMode(dialog, focusMode);

				// When CkZ(owner) is false, the dialog is shown unowned and top-most follows
				// needTopMostNoOwner; otherwise it is owned by owner and copies the owner's
				// top-most state.
				if (!ValtaRel.ThemedForm.CkZ(owner)) {
					dITI.wITl.VITc("Brx..plachold.vn15Dialog150" + Wma.tme.smP(dialog) + "Brx..plachold.vn15Owner150" + Wma.tme.smP(owner), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Brx..plachold.f150", "Brx..plachold.m150", 150);
					ApplyTopMost(dialog, needTopMostNoOwner);
					SetDialogResult(dialog.ShowDialog());
					SetDialogHandle(dialog.HandleCACHETHREADSAFE);
					Dialog = dialog;
				} else {
					dITI.wITl.VITc("Brx..plachold.vn15Dialog139" + Wma.tme.smP(dialog) + "Brx..plachold.vn15Owner139" + Wma.tme.smP(owner), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Brx..plachold.f139", "Brx..plachold.m139", 139);
					dialog.hkh(false);
					ApplyTopMost(dialog, HIo5.gIoh.IsWindowTopMost(owner));
					SetDialogResult(dialog.ShowDialog((IWin32Window)owner));
					SetDialogHandle(dialog.HandleCACHETHREADSAFE);
					Dialog = dialog;
				}
			}
		}

		/// <summary>
		/// Application.Run starts a message loop on this thread with the dialog as its main form
		/// and returns once it closes; the answer is then read from dialog.DialogResult.
		/// </summary>
		private void ShowDialogBlocksNoMessageLoop(BFPublicEnums.BFMessageFocusModeEnum focusMode, bool needTopMostNoOwner, UTv.xTF.SEi4 methodCreateDialog)
		{
			using (ValtaRel.ThemedForm dialog = methodCreateDialog()) {
				if (dialog == null) {
					throw new Exception("Brx..plachold.vn153YNMSAUKI2LXL5LFXU350BRHR7HTN1X4SHI07Z3NBN1E588IY0KIG15CCDSMGZEQBTAE53X4LIE45RNO0X9R0I5R8");
				}

				ApplyFocusMode(dialog, focusMode);
				dITI.wITl.VITc("Brx..plachold.vn15Dialog174" + Wma.tme.smP(dialog), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Brx..plachold.f174", "Brx..plachold.m174", 174);
				ApplyTopMost(dialog, needTopMostNoOwner);

				Application.Run(dialog);

				SetDialogResult(dialog.DialogResult);
				SetDialogHandle(dialog.HandleCACHETHREADSAFE);
				Dialog = dialog;
			}
		}

		private void ShowDialogNoBlock(zIfU.BFData bfData, BFPublicEnums.BFMessageFocusModeEnum focusMode, bool needTopMostNoOwner, UTv.xTF.SEi4 methodCreateDialog)
		{
			if (Application.MessageLoop) {
				if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA) {
					ShowDialogNoBlockHasMessageLoop(focusMode, needTopMostNoOwner, methodCreateDialog);
					return;
				}
				dITI.wITl.VITc("Brx..plachold.vn15ONKCU4AK0BF8WBN24JEHIC5R04ABIS24Q.201", null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Brx..plachold.f201", "Brx..plachold.m201", 201);
				bfData.EIsh().AddThreadSta(delegate {
					ShowDialogNoBlockNoMessageLoop(focusMode, needTopMostNoOwner, methodCreateDialog);
				}, "Brx..plachold.be1CFM1E45875KPV59BJV5A7TAIN5VSMG15SM9G6vUvOK4CH9W.a", BFPublicEnums.BFThreadManagerDuplicateModeEnum.AllowDuplicates, "", null, null, false);
				return;
			}

			dITI.wITl.VITc("Brx..plachold.vn15ONKCU4AK0BF8WBN24JEHIC5R04ABIS24Q.207", null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Brx..plachold.f207", "Brx..plachold.m207", 207);
			bfData.EIsh().AddThreadSta(delegate {
				ShowDialogNoBlockNoMessageLoop(focusMode, needTopMostNoOwner, methodCreateDialog);
			}, "Brx..plachold.be1CFM1E45875KPV59BJV5A7TAIN5VSMG15SM9G6vUvOK4CH9W.b", BFPublicEnums.BFThreadManagerDuplicateModeEnum.AllowDuplicates, "", null, null, false);
		}

		/// <summary>
		/// Shown modelessly and not disposed, so the form outlives this method; no result is
		/// recorded and it stays Cancel.
		/// </summary>
		private void ShowDialogNoBlockHasMessageLoop(BFPublicEnums.BFMessageFocusModeEnum focusMode, bool needTopMostNoOwner, UTv.xTF.SEi4 methodCreateDialog)
		{
			ValtaRel.ThemedForm dialog = methodCreateDialog();
			if (dialog == null) {
				throw new Exception("Brx..plachold.vn15XOME8HNXE8NMAUK0FMKN226HBV08V9Z.a");
			}

			ApplyFocusMode(dialog, focusMode);
			dITI.wITl.VITc("Brx..plachold.vn15Dialog223" + Wma.tme.smP(dialog), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Brx..plachold.f223", "Brx..plachold.m223", 223);
			ApplyTopMost(dialog, needTopMostNoOwner);

			((Control)dialog).Show();

			SetDialogHandle(dialog.HandleCACHETHREADSAFE);
			Dialog = dialog;
		}

		/// <summary>
		/// Runs on the added thread, which Application.Run keeps busy until the dialog closes; the
		/// caller of ShowDialogNoBlock does not wait for it, and the result is never recorded.
		/// </summary>
		private void ShowDialogNoBlockNoMessageLoop(BFPublicEnums.BFMessageFocusModeEnum focusMode, bool needTopMostNoOwner, UTv.xTF.SEi4 methodCreateDialog)
		{
			using (ValtaRel.ThemedForm dialog = methodCreateDialog()) {
				if (dialog == null) {
					throw new Exception("Brx..plachold.vn15XOME8HNXE8NMAUK0FMKN226HBV08V9Z.b");
				}

				ApplyFocusMode(dialog, focusMode);
				dITI.wITl.VITc("Brx..plachold.vn15Dialog243" + Wma.tme.smP(dialog), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Brx..plachold.f243", "Brx..plachold.m243", 243);
				ApplyTopMost(dialog, needTopMostNoOwner);

				Application.Run(dialog);

				SetDialogHandle(dialog.HandleCACHETHREADSAFE);
				Dialog = dialog;
			}
		}

		/// <summary>
		/// Only ForceFocusWindow adds a handler; the window is brought to the foreground on Load,
		/// once its handle exists.
		/// </summary>
		private void ApplyFocusMode(ValtaRel.ThemedForm dialog, BFPublicEnums.BFMessageFocusModeEnum focusMode)
		{
			if (focusMode == BFPublicEnums.BFMessageFocusModeEnum.ForceFocusWindow) {
				dialog.Load += (sender, e) => {
					BFNativeMethods.SetForegroundWindow(dialog.HandleCACHETHREADSAFE);
				};
			}
		}

		/// <summary>
		/// A false value adds nothing and does not clear a TopMost already set on the form.
		/// </summary>
		private void ApplyTopMost(ValtaRel.ThemedForm dialog, bool topMost)
		{
			if (topMost != true) {
				return;
			}
			dialog.Load += (sender, e) => {
				dialog.TopMost = true;
			};
		}
	}
}
