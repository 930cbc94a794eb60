/*
 * A Windows Forms base form that takes its colours from a shared theme source, binds itself to one
 * window data object and remembers the thread that built it. The main constructor requires that
 * data object, records the creating thread, subscribes to the data object's two events and, on
 * Windows NT, to DPI changes. Dispose removes those two data-object subscriptions before it
 * releases the tooltips and handle lists the form owns. A static recursive helper switches a
 * control tree between right-to-left and left-to-right layout, and a handle check walks the same
 * tree to collect each control's handle. Small helpers report the thread, blocking state and
 * cursor position.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ValtaRel
{
    public partial class ThemedForm : System.Windows.Forms.Form, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
    {
        #region EVVONEX INNER Properties
        /// <summary>
        /// The true argument makes any call to this constructor a compile error. It sets the
        /// creation flag to false, gets its data from zIfU.BFData.aIfv() and subscribes to no
        /// events, so a form built this way is not bound to theme, language or DPI changes.
        /// </summary>
        [System.Obsolete("This is only here for the crappy VS designer.", true)]
        public ThemedForm()
        {
            hpK = false;
            vpT = zIfU.BFData.aIfv();
            base.AutoScaleDimensions = Jd3.AppConstants.Sdk;
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            base.BackColor = kW4.DWL.mWA(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
            base.ForeColor = kW4.DWL.FWD(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
            // The creating thread and its id are kept so that
            // IsThreadCurrentlyBlockingUITHREADONLY and IsOnWindowThread can compare against them
            // later.
            Yp2 = System.Threading.Thread.CurrentThread;
            kpU = XI11.nI1k.GetCurrentThreadID();
            ypS = XI11.nI1k.GetCurrentThreadName();
        }

        public ThemedForm(zIfU.BFData bfData, string name, bool creationFlag)
        {
            v1j();
            // A null data object throws here, before any event is subscribed, so later code always
            // has a non-null vpT to unsubscribe from.
            vpT = bfData ?? throw new System.Exception("A window data system is required to create a form.");
            gp6 = new pI31.fI3k(true, $"Form: {name}");
            Name = name;
            hpK = creationFlag;
            base.AutoScaleDimensions = Jd3.AppConstants.Sdk;
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            base.BackColor = kW4.DWL.mWA(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
            base.ForeColor = kW4.DWL.FWD(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
            Yp2 = System.Threading.Thread.CurrentThread;
            kpU = XI11.nI1k.GetCurrentThreadID();
            ypS = XI11.nI1k.GetCurrentThreadName();
            // Name must already be set, because the check message includes it.
            XI11.nI1k.CheckThreadApartmentForUI($"Form thread apartment check: {Name}");
            // These two handlers keep the form reachable from vpT until Dispose removes them.
            vpT.fIKC += ThemeOrLanguageOrDpiChangedBASE;
            vpT.WIK9 += Pkm;
            rwG += RwGDefaultHandler;
            // DPI changes are only subscribed when running on the Win32NT platform.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) SubscribeDpiChanged();
        }

        public override string ToString()
        {
            // Yields the form name followed by its caption in double quotes, each passed through
            // Wma.tme.jmx.
            return $"{Wma.tme.jmx(Name)} \"{Wma.tme.jmx(this.Text)}\"";
        }

        public System.Boolean IsWindowTopMost => HIo5.gIoh.IsWindowTopMost(this);

        public IIeC.ToolTipWindow GetDefaultToolTip()
        {
            // The lifted comparison is true when QpB is null or when NIuB() returns true, so in
            // either case a fresh tooltip bound to this form's handle replaces it.
            if (QpB?.NIuB() != false) QpB = new IIeC.ToolTipWindow(vpT, $"Default tooltip for form {Name}", HandleCACHETHREADSAFE, ElvoRio.BFPublicEnums.BFToolTipColourThemeModeEnum.AppWindow);
            return QpB;
        }

        public bool GetCreationFlag()
        {
            // The designer-only constructor always leaves this false.
            return hpK;
        }

        ///This property reports whether the form's thread is currently inside a sleep/blocking state. This is only useful for debugging or assertion. DO NOT USE FOR LOGIC WITHOUT AN EXTREMELY GOOD REASON.
        ///On bad/unrecognized threads, this will return false.
        public bool IsThreadCurrentlyBlockingUITHREADONLY
        {
            get
            {
                // If no thread was recorded, the null-conditional gives null, which never equals
                // WaitSleepJoin, so the result is false.
                try { return Yp2?.ThreadState == System.Threading.ThreadState.WaitSleepJoin; }
                catch (System.Exception exc) { dITI.wITl.VITc($"|EVVONEX| Form \"{Name}\" failed to check Thread blocking state: ", exc); return false; }
            }
        }

        ///Override this with mwtho base call at END of processing
        protected virtual ElvoRio.BFPublicEnums.OverrideReturnValue DisposeWorker()
        {
        //Do nothing
        return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
        }

        /// <summary>
        /// Any exception during teardown is logged and swallowed, so Dispose never throws to its
        /// caller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The theme handler is unsubscribed before anything else is torn down, so a late
                // theme change cannot run against a half-disposed form. rwG is not
                // unsubscribed here.
                vpT.fIKC -= ThemeOrLanguageOrDpiChangedBASE;
                // DisposeWorker runs after the unsubscriptions, so overrides cannot be re-entered
                // by these events; its return value is ignored.
                vpT.WIK9 -= Pkm;
                DisposeWorker();
                bp3.Clear();
                zpg.Clear();
                // Each cached entry is disposed by key while the dictionary itself is left in
                // place.
                foreach (var str in Upi.Keys) { STD.DTu.DisposeNeedSetNull(Upi[str]); }
                STD.DTu.Dispose(ref QpB);
                STD.DTu.Dispose(ref VpJ);
                // Base disposal only runs once; a second call just logs a warning after the
                // partial cleanup above.
                if (base.IsDisposed != true) { base.Dispose(disposing); }
                else { dITI.wITl.VITc($"NOTE: Form \"{Name}\" was already disposed when the .NET internals called Dispose. We have half-clean-up-d to prevent crashes but this is not good and could lead to a crash anyway. Unsubscribe from everything and Dispose yourself in the Closing event of the window, or call Dispose when Closing is called back.", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn); }
            }
            catch (System.Exception exc) { dITI.wITl.VITc($"|EVVONEX| Form \"{Name}\" had an error during Dispose: ", exc); }
        }

        ///Check to see if this BetterForm thinks its running on its own specific thread. Useful for debugging. DANGER: Will lie if there are multiple forms using same thread, since this reports true for parents.
        public bool IsOnWindowThread
        {
            // Compares the calling thread's id with the one stored at construction; a failure
            // while reading it logs and reports false.
            get { try { return XI11.nI1k.GetCurrentThreadID() == kpU; } catch (Exception exc) { dITI.wITl.VITc($"|EVVONEX| Form \"{Name}\" failed to determine if it was on own Window Thread: ", exc); return false; } }
        }
        #endregion


        #region THREADSAFE
        ///Logs a warning if the UI handle is zero. Otherwise, unless the handles were already checked and force is not set, logs the current handle and collects the handles of this form and all its child controls again.
        protected void CheckHandlesUITHREADONLY(bool force, string reason)
        {
            try
            {
                // Each early return below skips collection, so a call can do nothing at all.
                if (zIfU.BFData.MIBO()) { return; }
                if (MUK.DUB.FUG.Value) { return; }
                if (HandleCACHETHREADSAFE == System.IntPtr.Zero) { dITI.wITl.VITc($"WARNING: Form \"{Name}\" is reporting a zero UI Handle for one of its owned EVVONEX Components. This is probably a major bug. Event may not be subscribed yet if maintaining OK state.\nR:{reason}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn); return; }
                // HpF latches after the first full collection; later calls only collect again when
                // force is true.
                if (force != true && HpF == true) { return; }
                HpF = true;
                dITI.wITl.VITc($"|EVVONEX| Form \"{Name}\" ({reason}): {Wma.tme.Skl(HandleCACHETHREADSAFE)}");
                // Clearing first keeps zpg limited to the handles of the current control tree.
                zpg.Clear();
                CheckHandlesWorker(this);
            }
            catch (Exception exc) { dITI.wITl.VITc($"|EVVONEX| Form \"{Name}\" failed to check its UI handle(s): ", exc); }
        }
        private void CheckHandlesWorker(System.Windows.Forms.Control control)
        {
            try
            {
                // Reading Control.Handle creates the native window if it does not exist yet, so
                // this walk can force handle creation.
                zpg.Add(control.Handle);
                foreach (System.Windows.Forms.Control controlChild in control.Controls) { CheckHandlesWorker(controlChild); }
            }
            catch (Exception exc) { dITI.wITl.VITc($"|EVVONEX| Form \"{Name}\" failed to *recursively* check its UI handle(s): ", exc); }
        }
        #endregion

        #region RTL
        /// <summary>
        /// Every failure, including the null-root exception below, is caught and logged rather than
        /// passed to the caller.
        /// </summary>
        public static void FixRTLControlsPRIVATE(zIfU.BFData bfData, System.Windows.Forms.Control? controlRoot)
        {
            try
            {
                if (controlRoot == null) { throw new System.Exception($"You need to add Form.Name as first param."); }
                // Browser and WWX.rWd subtrees are left untouched, including their children.
                if (controlRoot is System.Windows.Forms.WebBrowser) { return; }
                if (controlRoot is WWX.rWd) { return; }
                // Splitter panels keep their own setting; only their children are processed.
                if (controlRoot is System.Windows.Forms.SplitterPanel)
                {
                    foreach (var controlChild in controlRoot.Controls.OfType<System.Windows.Forms.Control>()) { FixRTLControlsPRIVATE(bfData, controlChild); }
                    return;
                }
                if (bfData.bIs1().IsCurrentLanguageRTL == true)
                {
                    controlRoot.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    if (controlRoot is iEEu.iEEW work7)
                    {
                        // This tab type keeps RightToLeftLayout off and moves its tabs to the
                        // right side instead.
                        work7.RightToLeftLayout = false;
                        work7.qEE9 = System.Windows.Forms.TabAlignment.Right;
                    }
                    else if (controlRoot is System.Windows.Forms.TabControl work50) { work50.RightToLeftLayout = true; }
                    else if (controlRoot is System.Windows.Forms.ListView work20) { work20.RightToLeftLayout = true; }
                    else if (controlRoot is System.Windows.Forms.Form work60) { work60.RightToLeftLayout = true; }
                    else if (controlRoot is System.Windows.Forms.TabPage || controlRoot is System.Windows.Forms.GroupBox || controlRoot is System.Windows.Forms.Panel)
                    {
                        foreach (var control in controlRoot.Controls.OfType<System.Windows.Forms.Control>())
                        {
                            // Mirrors the child horizontally inside its container: with container
                            // width 300, Left 20 and Width 100, the new Left is 300 - 120 = 180.
                            control.Left = controlRoot.Width - ((control.Left) + control.Width);
                            bool anchoredLeft = (control.Anchor & System.Windows.Forms.AnchorStyles.Left) == System.Windows.Forms.AnchorStyles.Left;
                            bool anchoredRight = (control.Anchor & System.Windows.Forms.AnchorStyles.Right) == System.Windows.Forms.AnchorStyles.Right;
                            // A child anchored to both sides or to neither keeps its anchors; only
                            // a one-sided anchor is swapped to the other side.
                            if (anchoredLeft == anchoredRight) { continue; }
                            if (anchoredLeft)
                            {
                                control.Anchor &= ~System.Windows.Forms.AnchorStyles.Left;
                                control.Anchor |= System.Windows.Forms.AnchorStyles.Right;
                            }
                            else
                            {
                                control.Anchor &= ~System.Windows.Forms.AnchorStyles.Right;
                                control.Anchor |= System.Windows.Forms.AnchorStyles.Left;
                            }
                        }
                    }
                }
                else
                {
                    // Switching back to left-to-right resets flags but does not move children
                    // back, so positions mirrored earlier stay mirrored.
                    controlRoot.RightToLeft = System.Windows.Forms.RightToLeft.No;
                    if (controlRoot is iEEu.iEEW work8) { work8.qEE9 = System.Windows.Forms.TabAlignment.Left; }
                    else if (controlRoot is System.Windows.Forms.TabControl work51) { work51.RightToLeftLayout = false; }
                    else if (controlRoot is System.Windows.Forms.ListView work21) { work21.RightToLeftLayout = false; }
                    else if (controlRoot is System.Windows.Forms.Form work61) { work61.RightToLeftLayout = false; }
                }
                // Recursion runs after the parent's children were repositioned, so nested panels
                // mirror their own contents in turn.
                foreach (var controlChild in controlRoot.Controls.OfType<System.Windows.Forms.Control>()) { FixRTLControlsPRIVATE(bfData, controlChild); }
            }
            catch (System.Exception exc) { dITI.wITl.VITc("", exc); }
        }
        #endregion

        public bool IsCursorOverForm()
        {
            if (!Visible) { return false; }
            // The form must be visible and its Bounds must contain the point returned by
            // WFT.nFX.vFH(false).
            if (wiC.RiD.Contains(Bounds, WFT.nFX.vFH(false)) == false) { return false; }
            return true;
        }

        protected override void OnHandleDestroyed(System.EventArgs e)
        {
            try
            {
                // The base handler runs first, then the destroyed handle is logged before Gps is
                // reset to zero.
                base.OnHandleDestroyed(e);
                dITI.wITl.VITc($"|EVVONEX| Form \"{Name}\" destroyed its handle: {s5L.D5Q.ToStringBF(HandleCACHETHREADSAFE)}");
                Gps = System.IntPtr.Zero;
            }
            catch (System.Exception exc) { dITI.wITl.VITc($"|EVVONEX| Form \"{Name}\" had an error while its handle was destroyed: ", exc); }
        }
    }
}
