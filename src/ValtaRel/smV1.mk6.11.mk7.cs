/*
 * Extends a Windows Forms form with theme refresh, layout snapshots and wrappers that run
 * delegates. Three properties pass the base background image and its layout straight through while
 * keeping them out of the designer and out of data binding. YEyy records a child control's bounds,
 * size limits, anchor and its distance to each edge of the parent's client area, so a layout can
 * be rebuilt from the snapshot. dk and dl<T> run delegates and log any failure with the form's
 * name rather than letting it escape. dj, dm<T> and dp await task-returning delegates; dp awaits
 * directly on the window thread and queues through BeginInvoke from any other thread. dn stores
 * arguments for a later call to ScaleAllControlsIfNeededUITHREADONLY.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using dITI;
using ElvoRio;
using InH5;

namespace ValtaRel
{
    public partial class ThemedForm : Form, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
    {
        /// <summary>
        /// Read-only view of the base BackgroundImageLayout. The attributes hide it from the
        /// property grid, editor browsing, data binding and designer serialization.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageLayout mw7
        {
            get
            {
                return base.BackgroundImageLayout;
            }
        }

        /// <summary>
        /// Read/write pass-through to the base BackgroundImage, hidden the same way. ReadOnly(true)
        /// only blocks editing in the property grid; code can still assign through the setter.
        /// </summary>
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Image yw5
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }

        /// <summary>
        /// Same value as mw7, but with a setter that writes the base BackgroundImageLayout
        /// directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [ReadOnly(true)]
        [Browsable(false)]
        public ImageLayout xwM
        {
            get
            {
                return base.BackgroundImageLayout;
            }
            set
            {
                base.BackgroundImageLayout = value;
            }
        }

        /// <summary>
        /// Explicit interface member, so callers that hold the form as Jjni.mjn3 get the standard
        /// Control.PreferredSize without it being added to the form's public surface.
        /// </summary>
        Size Jjni.mjn3.PreferredSize
        {
            get
            {
                return base.PreferredSize;
            }
        }

        /// <summary>
        /// Forwards to AddToWindowsTaskbarIfNeededUITHREADONLY and adds nothing of its own.
        /// </summary>
        private void o1E()
        {
            AddToWindowsTaskbarIfNeededUITHREADONLY();
        }

        /// <summary>
        /// Reapplies the theme: it sets the colours, then the window theme, then rescales, then
        /// runs Vky, and last repaints. It throws at once on a disposed form, so no step runs
        /// against a handle that is gone.
        /// </summary>
        private void t1n()
        {
            if (base.IsDisposed)
            {
                throw new Exception(AnHh.KnQX(263086578 ^ 1468656231 ^ BnLs.inLf.pn4Q.Xn4b));
            }

            // Back and fore colours come from two kW4.DWL calls with identical flag arguments and
            // automatic theme detection, so the pair is resolved under the same settings.
            base.BackColor = kW4.DWL.mWA(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
            base.ForeColor = kW4.DWL.FWD(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
            bul.BFColourControlsTools.SetWindowThemeIfNeeded(this);
            // Passes the form's current BFMonitorScale, so the theme, language and DPI handler
            // re-lays out at the scale already in use rather than a new one.
            this.ThemeOrLanguageOrDpiChangedUITHREADONLY(this.BFMonitorScale);
            Vky(this);
            // Invalidate(true) also invalidates every child control, so the new colours show
            // throughout the form and not only on its own surface.
            base.Invalidate(true);
        }

        /// <summary>
        /// True while the static rna0 is null; Sna9 returns the same field, so callers can test
        /// before reading.
        /// </summary>
        internal static bool ynaA()
        {
            return ThemedForm.rna0 == null;
        }

        internal static ThemedForm Sna9()
        {
            return ThemedForm.rna0;
        }

        /// <summary>
        /// Snapshot of one control's layout inputs, taken once at construction. Only OEyt can
        /// change afterwards; the other instance fields are readonly.
        /// </summary>
        protected class YEyy
        {
            /// <summary>
            /// Holds the control's Parent, not the control passed to the constructor.
            /// </summary>
            internal readonly Control iEyV;

            /// <summary>
            /// Bounds at capture time. It is the only mutable instance field, so a caller can
            /// update the remembered rectangle later.
            /// </summary>
            internal Rectangle OEyt;

            /// <summary>
            /// MinimumSize and MaximumSize at capture; Size.Empty means no limit in Windows Forms.
            /// </summary>
            internal readonly Size JEy8;

            internal readonly Size dEyx;

            /// <summary>
            /// Anchor flags, private and read only through the four bit tests below.
            /// </summary>
            private readonly AnchorStyles CEyo;

            /// <summary>
            /// Distances to the parent's client edges. Left and Top are measured from the client
            /// origin; Right and Bottom are measured back from the far client edges. Example:
            /// parent client 400x300 with bounds x=10, y=20, w=100, h=50 gives Left 10, Top 20,
            /// Right 400-110=290, Bottom 300-70=230.
            /// </summary>
            internal readonly Padding BEyG;

            /// <summary>
            /// ComboBox ItemHeight, and 0 for any other control.
            /// </summary>
            internal readonly int nEyP;

            /// <summary>
            /// ImageSize of a TabControl's ImageList, and Size.Empty when the control is not a
            /// TabControl or has no list.
            /// </summary>
            internal readonly Size zEyb;

            /// <summary>
            /// Static field read by TcOp and OcOe.
            /// </summary>
            internal static ThemedForm.YEyy CcOw;

            /// <summary>
            /// Bitwise test, so a combined anchor such as Top | Left still reports Left as set.
            /// iEy1, WEyp and DEya test Right, Top and Bottom the same way.
            /// </summary>
            internal bool XEym()
            {
                return (this.CEyo & AnchorStyles.Left) == AnchorStyles.Left;
            }

            internal bool iEy1()
            {
                return (this.CEyo & AnchorStyles.Right) == AnchorStyles.Right;
            }

            internal bool WEyp()
            {
                return (this.CEyo & AnchorStyles.Top) == AnchorStyles.Top;
            }

            internal bool DEya()
            {
                return (this.CEyo & AnchorStyles.Bottom) == AnchorStyles.Bottom;
            }

            /// <summary>
            /// Captures the control's state in a fixed order. A Form stops after the common fields,
            /// which leaves zero margins, item height 0 and an empty image size. Any other control
            /// must have a parent, or the constructor throws.
            /// </summary>
            internal YEyy(Control control)
            {
                this.OEyt = Rectangle.Empty;
                this.JEy8 = Size.Empty;
                this.dEyx = Size.Empty;
                this.BEyG = Padding.Empty;
                this.zEyb = Size.Empty;

                this.iEyV = control.Parent;
                this.OEyt = control.Bounds;
                this.JEy8 = control.MinimumSize;
                this.dEyx = control.MaximumSize;
                this.CEyo = control.Anchor;
                // Padding is reset before the Form check, so a form's snapshot always has all four
                // margins at zero.
                this.BEyG = Padding.Empty;

                // The Form exit comes before the parent check, so a top-level form without a
                // Parent does not throw.
                if (control is Form)
                {
                    return;
                }

                // Type-specific extras are read before the parent check, but an exception below
                // still discards the whole object.
                ComboBox comboBox = control as ComboBox;
                if (comboBox != null)
                {
                    this.nEyP = comboBox.ItemHeight;
                }

                TabControl tabControl = control as TabControl;
                if (tabControl != null && tabControl.ImageList != null)
                {
                    this.zEyb = tabControl.ImageList.ImageSize;
                }

                if (control.Parent == null)
                {
                    // The message adds a description of the control from Wma.tme.Ckr at
                    // L1_Important level, so the failing control can be identified.
                    throw new Exception(AnHh.KnQX(1447085603 ^ 700840017 ^ BnLs.inLf.pn4Q.UnLk) + Wma.tme.Ckr(control, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important));
                }

                // BEyG is a field, not a property, so setting its members changes the stored
                // Padding itself rather than a copy.
                this.BEyG.Left = control.Bounds.Left;
                this.BEyG.Top = control.Bounds.Top;
                // The result goes negative when the control extends past the parent's client area;
                // for example, Right is 400-420=-20 for a control whose right edge is at 420.
                this.BEyG.Right = control.Parent.ClientSize.Width - control.Bounds.Right;
                this.BEyG.Bottom = control.Parent.ClientSize.Height - control.Bounds.Bottom;
            }

            internal static bool TcOp()
            {
                return YEyy.CcOw == null;
            }

            internal static YEyy OcOe()
            {
                return YEyy.CcOw;
            }
        }

        /// <summary>
        /// Holds one shared instance, created by the static constructor. Its xq method starts a
        /// task-returning delegate without waiting for it.
        /// </summary>
        [Serializable]
        private sealed class dj
        {
            public static readonly ThemedForm.dj xo;

            /// <summary>
            /// Static field of type eEyZ; nothing in this file reads or writes it.
            /// </summary>
            public static ThemedForm.eEyZ xp;

            private static ThemedForm.dj UcOt;

            static dj()
            {
                xo = new ThemedForm.dj();
            }

            public dj()
            {
            }

            /// <summary>
            /// Async void entry point: it returns to the caller at the first incomplete await.
            /// Faults go to AsyncVoidMethodBuilder, which raises them on the captured
            /// synchronization context rather than to the caller.
            /// </summary>
            [AsyncStateMachine(typeof(ThemedForm.dj.bnrC))]
            internal void xq(zIfU.BFData.AEpH methodAsync, object data)
            {
                ThemedForm.dj.bnrC stateMachine = default(ThemedForm.dj.bnrC);
                stateMachine.DnrA = AsyncVoidMethodBuilder.Create();
                stateMachine.tnr9 = methodAsync;
                stateMachine.nnrR = data;
                // -1 marks a machine that has not started. MoveNext treats any state other than 0
                // as a fresh start.
                stateMachine.pnr0 = -1;
                stateMachine.DnrA.Start<ThemedForm.dj.bnrC>(ref stateMachine);
            }

            internal static bool OcO8()
            {
                return dj.UcOt == null;
            }

            internal static ThemedForm.dj mcOx()
            {
                return dj.UcOt;
            }

            [StructLayout(LayoutKind.Auto)]
            private struct bnrC : IAsyncStateMachine
            {
                public int pnr0;

                public AsyncVoidMethodBuilder DnrA;

                public zIfU.BFData.AEpH tnr9;

                public object nnrR;

                private TaskAwaiter UnrN;

                internal static object cYsh;

                /// <summary>
                /// State 0 means resuming after a suspended await; any other state calls the
                /// delegate.
                /// </summary>
                void IAsyncStateMachine.MoveNext()
                {
                    int num = this.pnr0;
                    try
                    {
                        TaskAwaiter awaiter;
                        if (num != 0)
                        {
                            // The delegate gets the stored data. A null delegate or a null
                            // returned task throws inside the try, so the fault goes to the
                            // builder.
                            awaiter = this.tnr9(this.nnrR).GetAwaiter();
                            if (!awaiter.IsCompleted)
                            {
                                // The awaiter and state 0 are saved before scheduling, so the
                                // continuation resumes on the else branch.
                                this.pnr0 = 0;
                                this.UnrN = awaiter;
                                this.DnrA.AwaitUnsafeOnCompleted<TaskAwaiter, ThemedForm.dj.bnrC>(ref awaiter, ref this);
                                return;
                            }
                        }
                        else
                        {
                            awaiter = this.UnrN;
                            // Clears the saved awaiter so the finished task is not held by the
                            // machine.
                            this.UnrN = default(TaskAwaiter);
                            this.pnr0 = -1;
                        }

                        // GetResult rethrows the task's exception, if any, into the catch below.
                        awaiter.GetResult();
                    }
                    catch (Exception e)
                    {
                        // -2 marks a finished machine, on both the fault path and the success
                        // path.
                        this.pnr0 = -2;
                        this.DnrA.SetException(e);
                        return;
                    }

                    this.pnr0 = -2;
                    this.DnrA.SetResult();
                }

                [System.Diagnostics.DebuggerHidden]
                void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
                {
                    this.DnrA.SetStateMachine(stateMachine);
                }

                internal static bool gYs5()
                {
                    return bnrC.cYsh == null;
                }

                internal static object eYs3()
                {
                    return bnrC.cYsh;
                }
            }
        }

        /// <summary>
        /// Pairs a parameterless delegate with a form, whose Name goes into the failure log.
        /// </summary>
        private sealed class dk
        {
            public UTv.xTF.KEiY method;

            public ThemedForm xr;

            internal static ThemedForm.dk rcOo;

            public dk()
            {
            }

            /// <summary>
            /// Runs the delegate and returns normally whether it succeeds or fails. Any exception
            /// is logged at L1_Important in InfoUnlessExceptionThenFail mode, together with the
            /// form's Name, and is not rethrown.
            /// </summary>
            internal void xs()
            {
                try
                {
                    this.method();
                }
                catch (Exception e)
                {
                    // If xr is null, reading Name throws from inside the catch block, and that
                    // exception leaves xs.
                    dITI.wITl.VITc(AnHh.KnQX(147500349 ^ 32060803 ^ 739572583 ^ BnLs.inLf.pn4Q.YnLz) + this.xr.Name + AnHh.KnQX(-1949401866 >> 4 ^ -472197810 ^ BnLs.inLf.pn4Q.qnWE), e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1909027890 >> 1 ^ -900502609 ^ BnLs.inLf.pn4Q.Nn4J), AnHh.KnQX(-1231605120 ^ -290416119 ^ BnLs.inLf.pn4Q.Xn4b), 997);
                }
            }

            internal static bool RcOG()
            {
                return dk.rcOo == null;
            }

            internal static ThemedForm.dk kcOP()
            {
                return dk.rcOo;
            }
        }

        /// <summary>
        /// Value-returning form of dk. The form field xt supplies the name for the log.
        /// </summary>
        private sealed class dl<T>
        {
            public UTv.xTF.gEij<T> method;

            public ThemedForm xt;

            internal static object McOb;

            public dl()
            {
            }

            /// <summary>
            /// On an exception it logs and returns default(T). Callers cannot tell a failure from a
            /// real default result, such as 0 for int or null for a reference type.
            /// </summary>
            internal T xu()
            {
                try
                {
                    return this.method();
                }
                catch (Exception e)
                {
                    dITI.wITl.VITc(AnHh.KnQX(855390465 ^ 1199943819 ^ BnLs.inLf.pn4Q.cn4i) + this.xt.Name + AnHh.KnQX(590266369 ^ 2114667243 ^ BnLs.inLf.pn4Q.Vn44), e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(2128409294 ^ 1377138817 ^ BnLs.inLf.pn4Q.knWf), AnHh.KnQX(-1107516937 ^ -1250021050 ^ BnLs.inLf.pn4Q.NnL8), 1051);
                    return default(T);
                }
            }

            internal static bool wcOz()
            {
                return ThemedForm.dl<T>.McOb == null;
            }

            internal static object pc7l()
            {
                return ThemedForm.dl<T>.McOb;
            }
        }

        /// <summary>
        /// Holds a task-returning delegate. xv awaits it and hands back the result as a
        /// Task&lt;T&gt;; xw awaits it without waiting the caller and drops the result.
        /// </summary>
        private sealed class dm<T>
        {
            public UTv.xTF.OEin<T> methodAsync;

            internal static object Jc7I;

            public dm()
            {
            }

            /// <summary>
            /// The returned Task takes the delegate's outcome: its result, its exception or its
            /// cancellation through the builder.
            /// </summary>
            [AsyncStateMachine(typeof(ThemedForm.dm<>.onrJ))]
            internal Task<T> xv()
            {
                ThemedForm.dm<T>.onrJ stateMachine = default(ThemedForm.dm<T>.onrJ);
                stateMachine.Unr3 = AsyncTaskMethodBuilder<T>.Create();
                stateMachine.snri = this;
                stateMachine.enr5 = -1;
                stateMachine.Unr3.Start<ThemedForm.dm<T>.onrJ>(ref stateMachine);
                return stateMachine.Unr3.Task;
            }

            /// <summary>
            /// Async void: the caller cannot observe the outcome, and faults are raised through
            /// AsyncVoidMethodBuilder instead.
            /// </summary>
            [AsyncStateMachine(typeof(ThemedForm.dm<>.fnrf))]
            internal void xw()
            {
                ThemedForm.dm<T>.fnrf stateMachine = default(ThemedForm.dm<T>.fnrf);
                stateMachine.snrK = AsyncVoidMethodBuilder.Create();
                stateMachine.bnrO = this;
                stateMachine.lnrB = -1;
                stateMachine.snrK.Start<ThemedForm.dm<T>.fnrf>(ref stateMachine);
            }

            internal static bool Dc7j()
            {
                return ThemedForm.dm<T>.Jc7I == null;
            }

            internal static object rc7E()
            {
                return ThemedForm.dm<T>.Jc7I;
            }

            [StructLayout(LayoutKind.Auto)]
            private struct fnrf : IAsyncStateMachine
            {
                public int lnrB;

                public AsyncVoidMethodBuilder snrK;

                public ThemedForm.dm<T> bnrO;

                private TaskAwaiter<T> qnr7;

                void IAsyncStateMachine.MoveNext()
                {
                    int num = this.lnrB;
                    ThemedForm.dm<T> dm = this.bnrO;
                    try
                    {
                        TaskAwaiter<T> awaiter;
                        if (num != 0)
                        {
                            // Each start calls methodAsync again, so a single xw call runs the
                            // delegate once.
                            awaiter = dm.methodAsync().GetAwaiter();
                            if (!awaiter.IsCompleted)
                            {
                                this.lnrB = 0;
                                this.qnr7 = awaiter;
                                this.snrK.AwaitUnsafeOnCompleted<TaskAwaiter<T>, ThemedForm.dm<T>.fnrf>(ref awaiter, ref this);
                                return;
                            }
                        }
                        else
                        {
                            awaiter = this.qnr7;
                            this.qnr7 = default(TaskAwaiter<T>);
                            this.lnrB = -1;
                        }

                        // The result is read only so that a faulted task throws here; the value is
                        // then dropped.
                        awaiter.GetResult();
                    }
                    catch (Exception e)
                    {
                        this.lnrB = -2;
                        this.snrK.SetException(e);
                        return;
                    }

                    this.lnrB = -2;
                    this.snrK.SetResult();
                }

                [System.Diagnostics.DebuggerHidden]
                void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
                {
                    this.snrK.SetStateMachine(stateMachine);
                }

                /// <summary>
                /// vYsM and GYsZ return fixed values, true and null, and do not depend on any
                /// state.
                /// </summary>
                internal static bool vYsM()
                {
                    return true;
                }

                internal static object GYsZ()
                {
                    return null;
                }
            }

            [StructLayout(LayoutKind.Auto)]
            private struct onrJ : IAsyncStateMachine
            {
                public int enr5;

                public AsyncTaskMethodBuilder<T> Unr3;

                public ThemedForm.dm<T> snri;

                private TaskAwaiter<T> KnrM;

                void IAsyncStateMachine.MoveNext()
                {
                    int num = this.enr5;
                    ThemedForm.dm<T> dm = this.snri;
                    T result;
                    try
                    {
                        TaskAwaiter<T> awaiter;
                        if (num != 0)
                        {
                            // Same await pattern as fnrf, but the value is kept for the Task<T>.
                            awaiter = dm.methodAsync().GetAwaiter();
                            if (!awaiter.IsCompleted)
                            {
                                this.enr5 = 0;
                                this.KnrM = awaiter;
                                this.Unr3.AwaitUnsafeOnCompleted<TaskAwaiter<T>, ThemedForm.dm<T>.onrJ>(ref awaiter, ref this);
                                return;
                            }
                        }
                        else
                        {
                            awaiter = this.KnrM;
                            this.KnrM = default(TaskAwaiter<T>);
                            this.enr5 = -1;
                        }

                        // The awaited value is passed to SetResult below; a fault skips that and
                        // goes to SetException.
                        result = awaiter.GetResult();
                    }
                    catch (Exception e)
                    {
                        this.enr5 = -2;
                        this.Unr3.SetException(e);
                        return;
                    }

                    this.enr5 = -2;
                    this.Unr3.SetResult(result);
                }

                [System.Diagnostics.DebuggerHidden]
                void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
                {
                    this.Unr3.SetStateMachine(stateMachine);
                }

                /// <summary>
                /// dYsm and wYsk return fixed values, true and null.
                /// </summary>
                internal static bool dYsm()
                {
                    return true;
                }

                internal static object wYsk()
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Stores the arguments of one ScaleAllControlsIfNeededUITHREADONLY call, so xy can run it
        /// later without parameters, for example as a delegate.
        /// </summary>
        private sealed class dn
        {
            public ThemedForm xx;

            public bool forceScaleEvenIfSameDpiAsLastTime;

            public decimal forceScaleValue;

            public ElvoRio.BFNativeStructs.RECT forceFormRect;

            public string reason;

            private static ThemedForm.dn Dc7n;

            public dn()
            {
            }

            internal void xy()
            {
                // The reason gets a fixed prefix from AnHh.KnQX, and the last argument is always
                // null.
                xx.ScaleAllControlsIfNeededUITHREADONLY(this.forceScaleEvenIfSameDpiAsLastTime, this.forceScaleValue, this.forceFormRect, AnHh.KnQX(724685064 << 1 ^ 1716982972 ^ BnLs.inLf.pn4Q.Un4d) + this.reason, null);
            }

            internal static bool jc7c()
            {
                return dn.Dc7n == null;
            }

            internal static dn jc7Y()
            {
                return dn.Dc7n;
            }
        }

        /// <summary>
        /// Task-based machine that runs methodAsync on the form's thread. On the window thread it
        /// awaits the delegate and returns null. From another thread it queues the delegate with
        /// BeginInvoke and returns that call's IAsyncResult.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct dp : IAsyncStateMachine
        {
            public int xz;

            public AsyncTaskMethodBuilder<IAsyncResult> ya;

            public UTv.xTF.fEi6 methodAsync;

            public ThemedForm yb;

            public string metrics;

            private TaskAwaiter yc;

            private static object Jc76;

            void IAsyncStateMachine.MoveNext()
            {
                // Starts as null, so every path that does not go through BeginInvoke completes
                // with null.
                IAsyncResult result = null;
                int num = this.xz;
                ThemedForm currentForm = this.yb;
                try
                {
                    try
                    {
                        TaskAwaiter awaiter;
                        // Resuming after an await on the window thread: the delegate's fault, if
                        // any, is rethrown here into the inner catch.
                        if (num == 0)
                        {
                            awaiter = this.yc;
                            this.yc = default(TaskAwaiter);
                            this.xz = -1;
                            awaiter.GetResult();
                            result = null;
                        }
                        else
                        {
                            // A null delegate throws, but the inner catch logs it and completes
                            // with null, so the Task does not fault.
                            if (this.methodAsync == null)
                            {
                                throw new Exception(AnHh.KnQX(-706711971 ^ -1606276454 ^ BnLs.inLf.pn4Q.RnLJ));
                            }

                            if (currentForm.IsOnWindowThread)
                            {
                                // Adds a metrics entry before the call, and another for the queued
                                // path, so SYTETOR.WFj shows which path was taken.
                                SYTETOR.WFj.Add(this.metrics + AnHh.KnQX(2128409294 ^ 1303274044 ^ BnLs.inLf.pn4Q.VnWg));
                                awaiter = this.methodAsync().GetAwaiter();
                                if (!awaiter.IsCompleted)
                                {
                                    this.xz = 0;
                                    this.yc = awaiter;
                                    this.ya.AwaitUnsafeOnCompleted<TaskAwaiter, ThemedForm.dp>(ref awaiter, ref this);
                                    return;
                                }

                                awaiter.GetResult();
                                result = null;
                            }
                            else
                            {
                                // Off the window thread, C1e() must return true or the call fails.
                                // That failure is also logged rather than faulting the Task.
                                if (!currentForm.C1e())
                                {
                                    throw new Exception(AnHh.KnQX(-1903482288 ^ -1450705908 ^ BnLs.inLf.pn4Q.bnLO));
                                }

                                SYTETOR.WFj.Add(this.metrics + AnHh.KnQX(556414773 ^ 944555134 ^ BnLs.inLf.pn4Q.cnWU));
                                // BeginInvoke only posts the delegate; the task it produces is not
                                // awaited, and its faults do not reach this machine.
                                result = currentForm.BeginInvoke(this.methodAsync);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs with the form's Name and then returns null, so the outer catch sees
                        // only exceptions thrown while logging.
                        dITI.wITl.VITc(unchecked(AnHh.KnQX(-296707128 - -1571261031 ^ 586960279 ^ BnLs.inLf.pn4Q.lnWs) + currentForm.Name + AnHh.KnQX(1386257124 - -533833881 ^ 460825955 ^ BnLs.inLf.pn4Q.lnWs)), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1425942415 ^ -236618411 ^ BnLs.inLf.pn4Q.enWF), AnHh.KnQX(213156674 ^ 2043637152 ^ BnLs.inLf.pn4Q.cn4i), 1186);
                        result = null;
                    }
                }
                catch (Exception e)
                {
                    // Only an exception from the inner catch block reaches here and faults the
                    // Task.
                    this.xz = -2;
                    this.ya.SetException(e);
                    return;
                }

                this.xz = -2;
                this.ya.SetResult(result);
            }

            [System.Diagnostics.DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                this.ya.SetStateMachine(stateMachine);
            }

            internal static bool Tc7d()
            {
                return dp.Jc76 == null;
            }

            internal static object Oc7X()
            {
                return dp.Jc76;
            }
        }

        [StructLayout(LayoutKind.Auto)]
        private partial struct dq<T> : IAsyncStateMachine
        {
            /// <summary>
            /// State integer, in the same role as xz in dp.
            /// </summary>
            public int yd;

            /// <summary>
            /// Builder that produces the Task&lt;T&gt;, and the delegate whose value becomes its
            /// result.
            /// </summary>
            public AsyncTaskMethodBuilder<T> ye;

            public UTv.xTF.OEin<T> methodAsync;

            /// <summary>
            /// Form the delegate relates to, plus nameTarget and nameCaller strings and a
            /// throwOnError flag, none of which any method in this file reads.
            /// </summary>
            public ThemedForm yf;

            public string nameTarget;

            /// <summary>
            /// Timeout value of type FS5.cSh, stored for this machine.
            /// </summary>
            public FS5.cSh timeout;

            public string nameCaller;

            public bool throwOnError;

            /// <summary>
            /// Awaiter saved across a suspension so that a resumed step can collect the value of
            /// type T.
            /// </summary>
            private TaskAwaiter<T> yg;
        }
    }
}
