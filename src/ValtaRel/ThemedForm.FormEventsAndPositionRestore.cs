/*
 * Wraps the form's window lifecycle overrides and restores its saved bounds. Each override calls
 * the base handler and adds its own steps inside a try/catch. Failures are logged through
 * dITI.wITl.VITc with the form's Name and are not rethrown. Resize-end, size and location changes
 * all go to SaveWindowPositionIfNeededPRIVATE. The two restore methods read stored values through
 * S1w, v1K and the other accessors, then fit the result onto a monitor. Both hold jpQ true while
 * they run and set V1W once bounds have been applied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElvoRio;
using BFClientTools.BFPublicEnums;

#nullable enable

namespace ValtaRel
{
    public partial class ThemedForm : Form, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
    {
        /// <summary>
        /// Calls the base handler first so the native handle exists. It then caches that handle in
        /// Gps, logs it, and applies the window theme.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            try
            {
                base.OnHandleCreated(e);

                // Reads base.Handle only after base.OnHandleCreated has run, so the stored value
                // is the handle just created.
                Gps = base.Handle;

                dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1436951879 ^ BnLs.inLf.pn4Q.xnW0) + Name + InH5.AnHh.KnQX(-1387356864 ^ -1563575243 ^ BnLs.inLf.pn4Q.Fn4V) + s5L.D5Q.ToStringBF(HandleCACHETHREADSAFE), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(263086578 ^ 317047301 ^ BnLs.inLf.pn4Q.Ln4p), InH5.AnHh.KnQX(-230338834 ^ -284233613 ^ BnLs.inLf.pn4Q.Ln4p), 542);

                // When npv is false the same event is logged with BFLogModeEnum.Fail instead of
                // the info mode. Execution still goes on to the theming step.
                if (!npv)
                    dITI.wITl.VITc(InH5.AnHh.KnQX(~1022739090 ^ -1814114256 ^ BnLs.inLf.pn4Q.UnWX) + Name + InH5.AnHh.KnQX(1219370206 >> 2 ^ 1762211870 ^ BnLs.inLf.pn4Q.rnWv), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~1698837438 ^ -1280557656 ^ BnLs.inLf.pn4Q.jn4w), InH5.AnHh.KnQX(~-830590478 ^ 1390593927 ^ BnLs.inLf.pn4Q.LnLm), 545);

                bul.BFColourControlsTools.SetWindowThemeIfNeeded(this);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1857822558 ^ -1342507760 ^ BnLs.inLf.pn4Q.Gn4D) + Name + InH5.AnHh.KnQX(1641767670 ^ 1571984884 ^ BnLs.inLf.pn4Q.SnW4), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1208456493 ^ 1209820171 ^ BnLs.inLf.pn4Q.VnWS), InH5.AnHh.KnQX(2072922194 ^ 1910870092 ^ BnLs.inLf.pn4Q.RnLG), 551);
            }
        }

        /// <summary>
        /// When MUK.DUB.FUG.Value is true the method returns before base.OnLoad, so the Load event
        /// is not raised. When R16 is false it throws, and the catch logs the failure. In both
        /// cases the finally block still sets w1T.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                if (MUK.DUB.FUG.Value)
                {
                    return;
                }

                if (!R16)
                {
                    throw new Exception(InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -2014506978 ^ BnLs.inLf.pn4Q.YnLz));
                }

                base.OnLoad(e);

                // When awj() is true, calls kIGy on the cached handle with flags that keep size,
                // position, activation and owner z-order unchanged. Only the other effects of that
                // call apply.
                if (awj())
                {
                    HIo5.gIoh.kIGy(HandleCACHETHREADSAFE, InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -574204104 ^ BnLs.inLf.pn4Q.xn4y), BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE | BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE | BFNativeEnums.SetWindowPosFlags.SWP_NOACTIVATE | BFNativeEnums.SetWindowPosFlags.SWP_NOOWNERZORDER, false);
                }

                AddToWindowsTaskbarIfNeededUITHREADONLY();

                // Starts TIeT.AIeX with vpT, a value built from 250 by FS5.cSh.OSi, and a callback
                // wrapping o1E. This runs only on the successful load path.
                TIeT.AIeX.Start(vpT, FS5.cSh.OSi(250m), InH5.AnHh.KnQX(-767846020 >> 6 ^ -1600008970 ^ BnLs.inLf.pn4Q.FnLq), new UTv.xTF.KEiY(o1E));

                // Uses a fixed fallback text when gp6 is null or WIid() returns null, so the log
                // line is always built.
                dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -1281838654 ^ BnLs.inLf.pn4Q.InWD) + Name + InH5.AnHh.KnQX(282449369 ^ 1702625356 ^ BnLs.inLf.pn4Q.RnLJ) + (gp6?.WIid() ?? InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -1894024623 ^ BnLs.inLf.pn4Q.hnWd)), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-70070245 ^ -1904540054 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(-364667116 >> 3 ^ -35217194 ^ BnLs.inLf.pn4Q.anLi), 574);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 987316594 ^ BnLs.inLf.pn4Q.Pn46) + Name + InH5.AnHh.KnQX(-1187095866 ^ -1638438843 ^ BnLs.inLf.pn4Q.wn4j), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~914771354 ^ -1262065058 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(693565282 ^ 1941561144 ^ BnLs.inLf.pn4Q.enWF), 578);
            }
            finally
            {
                // Set in finally, so w1T becomes true after every OnLoad call: on an early return,
                // on a thrown exception, or on success.
                w1T = true;
            }
        }

        /// <summary>
        /// When zIfU.BFData.MIBO() is true, only the base handler runs. Otherwise handles are
        /// checked, and theme, language and DPI are refreshed before base raises VisibleChanged, so
        /// subscribers see the updated form.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            try
            {
                if (zIfU.BFData.MIBO())
                {
                    base.OnVisibleChanged(e);
                    return;
                }

                CheckHandlesUITHREADONLY(true, InH5.AnHh.KnQX(725043382 << 2 ^ -2050174481 ^ BnLs.inLf.pn4Q.jn4w));

                if (base.Visible)
                {
                    ThemeOrLanguageOrDpiChangedUITHREADONLY(BFMonitorScale);
                }

                base.OnVisibleChanged(e);

                // Forms of type vek.bem are always taken off the taskbar. They skip control
                // scaling, the taskbar check and the splash-screen closing below.
                if (this is vek.bem)
                {
                    AIkK.CIkB.RemoveWindowFromTaskbar(HandleCACHETHREADSAFE);
                    return;
                }

                if (base.Visible)
                {
                    ScaleAllControlsIfNeededUITHREADONLY(false, InH5.AnHh.KnQX(724685064 << 1 ^ 280871653 ^ BnLs.inLf.pn4Q.Yn4U), (Control?)null);
                }

                // Also runs when the form is being hidden. A false result from the taskbar check
                // removes the window from the taskbar.
                if (!AddToWindowsTaskbarIfNeededUITHREADONLY())
                {
                    AIkK.CIkB.RemoveWindowFromTaskbar(HandleCACHETHREADSAFE);
                }

                // Splash screens are closed only when this form becomes visible, after scaling and
                // taskbar handling are done.
                if (base.Visible)
                {
                    SqG.pqo.CloseAllSplashScreensDONOTUSE();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(994190425 << 6 ^ -136205979 ^ BnLs.inLf.pn4Q.wn4j) + Name + InH5.AnHh.KnQX(-1107516937 ^ -1032718163 ^ BnLs.inLf.pn4Q.UnLk), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(693565282 ^ 936730841 ^ BnLs.inLf.pn4Q.xnW0), InH5.AnHh.KnQX(-962612217 ^ -157249679 ^ BnLs.inLf.pn4Q.Un4d), 620);
            }
        }

        /// <summary>
        /// The base handler runs first, so the saved values reflect the finished resize.
        /// </summary>
        protected override void OnResizeEnd(EventArgs e)
        {
            try
            {
                base.OnResizeEnd(e);
                SaveWindowPositionIfNeededPRIVATE();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1141904921 ^ -814368345 ^ BnLs.inLf.pn4Q.tnLM) + Name + InH5.AnHh.KnQX(unchecked(-(1914406132)) ^ -68978902 ^ BnLs.inLf.pn4Q.KnWT), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(855390465 ^ 1774138296 ^ BnLs.inLf.pn4Q.Yn4z), InH5.AnHh.KnQX(725043382 << 2 ^ -1311456053 ^ BnLs.inLf.pn4Q.HnLV), 653);
            }
        }

        /// <summary>
        /// Fires for every size change, including the Bounds assignments made by the restore
        /// methods below. Those arrive while jpQ is true.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                base.OnSizeChanged(e);
                SaveWindowPositionIfNeededPRIVATE();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-385063868 ^ -479864014 ^ BnLs.inLf.pn4Q.RnLG) + Name + InH5.AnHh.KnQX(1640334930 ^ 398625396 ^ BnLs.inLf.pn4Q.KnWT), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(873860987 ^ 1531710066 ^ BnLs.inLf.pn4Q.sn4E), InH5.AnHh.KnQX(921100232 ^ 1882759305 ^ BnLs.inLf.pn4Q.Yn4U), 666);
            }
        }

        /// <summary>
        /// Bounds and Location assignments in the restore methods also arrive here while jpQ is
        /// true.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            try
            {
                base.OnLocationChanged(e);
                SaveWindowPositionIfNeededPRIVATE();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(1585541603 ^ 631536660 ^ BnLs.inLf.pn4Q.WnLy) + Name + InH5.AnHh.KnQX(~-830590478 ^ 114992563 ^ BnLs.inLf.pn4Q.InWD), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(873860987 ^ 1258836916 ^ BnLs.inLf.pn4Q.xn4y), InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -1901572404 ^ BnLs.inLf.pn4Q.Yn4U), 679);
            }
        }

        /// <summary>
        /// After the base handler, gives focus to d1C if it is not null. It then repeats the
        /// taskbar check; here its result is ignored, unlike in OnVisibleChanged.
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            try
            {
                base.OnShown(e);

                d1C?.Focus();

                AddToWindowsTaskbarIfNeededUITHREADONLY();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(~2087252623 ^ -646299070 ^ BnLs.inLf.pn4Q.enWF) + Name + InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 79781841 ^ BnLs.inLf.pn4Q.HnLV), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-476038363 ^ -474232807 ^ BnLs.inLf.pn4Q.VnWS), InH5.AnHh.KnQX(1747777553 ^ 1965366786 ^ BnLs.inLf.pn4Q.HnLV), 693);
            }
        }

        /// <summary>
        /// Restores only the saved size and centers it on BFMonitorScale.hIvc. It needs a non-empty
        /// Name, and BFMonitorScale unless the saved state is Maximized. It does nothing when S1w()
        /// is false. For a saved Maximized state it maximizes without touching the size, and V1W
        /// stays unset.
        /// </summary>
        protected void RestoreWindowSizeOnlyAfterSetupUITHREADONLY()
        {
            BFSize newSize = default;
            try
            {
                // jpQ stays true for the whole method. The finally block clears it, even on the
                // early returns.
                jpQ = true;

                if (string.IsNullOrEmpty(Name))
                {
                    throw new Exception(InH5.AnHh.KnQX(1641767670 ^ 967173692 ^ BnLs.inLf.pn4Q.An4B));
                }

                if (!S1w())
                {
                    return;
                }

                if (v1K() == FormWindowState.Maximized)
                {
                    base.WindowState = FormWindowState.Maximized;
                    base.Invalidate(true);
                    return;
                }

                if (BFMonitorScale == null)
                {
                    throw new Exception(InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 111196747 ^ BnLs.inLf.pn4Q.Fn4V));
                }

                // The stored width and height from O1y() and B1k() go through UUU together with
                // BFMonitorScale. Results below 50 in either dimension throw, and the catch logs
                // them.
                newSize = zIfU.BFData.YIBH().UUU(BFMonitorScale, new BFSize(O1y(), B1k()), true);

                if (newSize.Width < 50 || newSize.Height < 50)
                {
                    throw new Exception(InH5.AnHh.KnQX(1249952090 ^ 441865713 ^ BnLs.inLf.pn4Q.UnWX) + newSize.ToString());
                }

                // Each dimension is clamped separately to the monitor area. For example, 2000x900
                // on a 1920x1080 area becomes 1920x900.
                if (newSize.Width > BFMonitorScale.hIvc.Width)
                {
                    newSize.Width = BFMonitorScale.hIvc.Width;
                }

                if (newSize.Height > BFMonitorScale.hIvc.Height)
                {
                    newSize.Height = BFMonitorScale.hIvc.Height;
                }

                // Centers the window on hIvc. Left is hIvc.X + tiB(hIvc) - WidthHalf. With hIvc.X
                // at 100, tiB returning 960 and a WidthHalf of 400, Left is 100 + 960 - 400 = 660.
                // Top is worked out the same way.
                Bounds = new System.Drawing.Rectangle(BFMonitorScale.hIvc.X + wiC.RiD.tiB(BFMonitorScale.hIvc) - newSize.WidthHalf, BFMonitorScale.hIvc.Y + wiC.RiD.hiK(BFMonitorScale.hIvc) - newSize.HeightHalf, newSize.Width, newSize.Height);

                V1W = true;
                base.Invalidate(true);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(1447085603 ^ 1898477830 ^ BnLs.inLf.pn4Q.wn4j) + Name + InH5.AnHh.KnQX(-1857822558 ^ -1631373775 ^ BnLs.inLf.pn4Q.Fn4V), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1640334930 ^ 398827093 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(725043382 << 2 ^ -2146124493 ^ BnLs.inLf.pn4Q.knWf), 739);
            }
            finally
            {
                jpQ = false;
            }
        }

        /// <summary>
        /// Restores the saved location, and the saved size when S1w() is true, fitted onto a
        /// monitor. It returns true and sets boundsNew to the bounds applied. On any exception it
        /// logs, sets boundsNew to the current Bounds and returns false.
        /// </summary>
        private bool RestoreWindowPositionPRIVATE(out System.Drawing.Rectangle boundsNew)
        {
            System.Drawing.Rectangle boundsOld;
            hIgO.fIgK? primaryMonitor;
            hIgO.fIgK? targetMonitor;
            FormWindowState windowState;
            bool success;

            try
            {
                jpQ = true;

                if (string.IsNullOrEmpty(Name))
                {
                    throw new Exception(InH5.AnHh.KnQX(1988732321 << 6 ^ -1791887754 ^ BnLs.inLf.pn4Q.InWD));
                }

                // Set once Name passes its check. This method never clears rpL, whether it
                // succeeds or fails.
                rpL = true;

                // Builds the saved rectangle in X, Y, Width, Height order from f17(), Y1h(), W13()
                // and J1M().
                boundsOld = new System.Drawing.Rectangle(f17(), Y1h(), W13(), J1M());

                primaryMonitor = vpT.NIsy().GetMonitorForPrimary(BFMonitorNoMatchModeEnum.Null, BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded);

                if (primaryMonitor == null)
                {
                    throw new Exception(InH5.AnHh.KnQX(1585541603 ^ 482175257 ^ BnLs.inLf.pn4Q.hnWd));
                }

                // A saved width or height under 20 counts as unusable. The current form size is
                // then centered on the primary monitor, and the replacement is logged.
                if (boundsOld.Width < 20 || boundsOld.Height < 20)
                {
                    boundsOld.Location = new System.Drawing.Point(primaryMonitor.hIvc.X + (primaryMonitor.hIvc.Width - base.Width) / 2, primaryMonitor.hIvc.Y + (primaryMonitor.hIvc.Height - base.Height) / 2);

                    boundsOld.Size = base.Size;

                    dITI.wITl.VITc(InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1120731199 ^ BnLs.inLf.pn4Q.Sn4H) + Name + InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -743241900 ^ BnLs.inLf.pn4Q.wn4j) + Wma.tme.rkd(boundsOld.Location) + InH5.AnHh.KnQX(-848854757 ^ -1300742034 ^ BnLs.inLf.pn4Q.xn4y) + Wma.tme.JkE(boundsOld.Size) + InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1277969928 ^ BnLs.inLf.pn4Q.Un4d) + base.WindowState.ToString(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1136824777 ^ -902196913 ^ BnLs.inLf.pn4Q.KnWT), InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 527585470 ^ BnLs.inLf.pn4Q.LnLm), 774);
                }

                // Without S1w() only the location is restored. The size is always the form's
                // current size.
                if (!S1w())
                {
                    boundsOld.Size = base.Size;
                }

                // If the rectangle matches no monitor, it is centered on the primary monitor,
                // which then becomes the target.
                targetMonitor = vpT.NIsy().GetMonitor(boundsOld, false, BFMonitorNoMatchModeEnum.Null, BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded);

                if (targetMonitor == null)
                {
                    boundsOld.X = primaryMonitor.hIvc.X + (primaryMonitor.hIvc.Width - boundsOld.Width) / 2;
                    boundsOld.Y = primaryMonitor.hIvc.Y + (primaryMonitor.hIvc.Height - boundsOld.Height) / 2;

                    targetMonitor = primaryMonitor;
                }

                if (S1w() && boundsOld.Width > targetMonitor.hIvc.Width)
                {
                    boundsOld.Width = targetMonitor.hIvc.Width;
                }

                // Horizontal fitting. The left edge is pulled onto the monitor, then any right
                // overflow shifts the window left. If that shift pushes it past the left edge
                // again, the width shrinks only when S1w(). Example: on a monitor at X=0 with
                // width 1920, X=1500 and W=800 give Right=2300, so X becomes 1120.
                if (boundsOld.X < targetMonitor.hIvc.X)
                {
                    boundsOld.X = targetMonitor.hIvc.X;
                }

                if (boundsOld.Right > targetMonitor.hIvc.Right)
                {
                    boundsOld.X -= boundsOld.Right - targetMonitor.hIvc.Right;
                }

                // Without S1w() a window wider than the monitor is pinned to the left edge and
                // overflows on the right. For example, X=-50 and W=2000 end with X=0 and 80 pixels
                // past the right edge.
                if (boundsOld.X < targetMonitor.hIvc.X)
                {
                    if (S1w())
                    {
                        boundsOld.Width -= targetMonitor.hIvc.X - boundsOld.X;
                    }

                    boundsOld.X = targetMonitor.hIvc.X;
                }

                if (S1w() && boundsOld.Height > targetMonitor.hIvc.Height)
                {
                    boundsOld.Height = targetMonitor.hIvc.Height;
                }

                // Vertical fitting mirrors the horizontal steps, using Y, Height and Bottom.
                if (boundsOld.Y < targetMonitor.hIvc.Y)
                {
                    boundsOld.Y = targetMonitor.hIvc.Y;
                }

                if (boundsOld.Bottom > targetMonitor.hIvc.Bottom)
                {
                    boundsOld.Y -= boundsOld.Bottom - targetMonitor.hIvc.Bottom;
                }

                if (boundsOld.Y < targetMonitor.hIvc.Y)
                {
                    if (S1w())
                    {
                        boundsOld.Height -= targetMonitor.hIvc.Y - boundsOld.Y;
                    }

                    boundsOld.Y = targetMonitor.hIvc.Y;
                }

                windowState = v1K();

                // For a saved Maximized state, the current form size is centered on the target
                // monitor. This puts the normal bounds behind the maximized window on that
                // monitor.
                if (windowState == FormWindowState.Maximized)
                {
                    boundsOld.Size = base.Size;

                    boundsOld.Location = new System.Drawing.Point(targetMonitor.hIvc.Left + (targetMonitor.hIvc.Width - boundsOld.Width) / 2, targetMonitor.hIvc.Top + (targetMonitor.hIvc.Height - boundsOld.Height) / 2);
                }

                dITI.wITl.VITc(InH5.AnHh.KnQX(-1187095866 ^ -370493541 ^ BnLs.inLf.pn4Q.UnWX) + Name + InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1166424347 ^ BnLs.inLf.pn4Q.XnLw) + Wma.tme.rkd(boundsOld.Location) + InH5.AnHh.KnQX(~1619615880 ^ -1367951576 ^ BnLs.inLf.pn4Q.TnW9) + Wma.tme.JkE(boundsOld.Size) + InH5.AnHh.KnQX(~-1914128872 ^ 1162734813 ^ BnLs.inLf.pn4Q.InWD) + windowState.ToString(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-830590478 ^ 1309631497 ^ BnLs.inLf.pn4Q.UnLk), InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -1286116929 ^ BnLs.inLf.pn4Q.Yn4z), 829);

                // Bounds are applied before the window state, so maximizing starts from bounds
                // already placed on targetMonitor.
                if (S1w())
                {
                    Bounds = boundsOld;

                    boundsNew = boundsOld;

                    base.WindowState = windowState;

                    V1W = true;
                }
                else
                {
                    // On this path the window state is always forced to Normal, and boundsNew
                    // reports the current form size.
                    base.Location = boundsOld.Location;

                    base.WindowState = FormWindowState.Normal;

                    V1W = true;

                    boundsNew = new System.Drawing.Rectangle(boundsOld.Location, base.Size);
                }

                base.Invalidate(true);

                success = true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(590266369 ^ 1628621235 ^ BnLs.inLf.pn4Q.hnWd) + Name + InH5.AnHh.KnQX(1771785018 ^ 834603389 ^ BnLs.inLf.pn4Q.Xn4b), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1647785640 << 5 ^ 1315200033 ^ BnLs.inLf.pn4Q.NnL8), InH5.AnHh.KnQX(-185926398 ^ -992622988 ^ BnLs.inLf.pn4Q.Un4d), 852);

                boundsNew = Bounds;

                success = false;
            }
            finally
            {
                jpQ = false;
            }

            return success;
        }
    }
}
