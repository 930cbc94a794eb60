/*
 * Saves the form's position, size and window state to current-user registry values. It also sets
 * the window title and icon, and runs delegates on the form's UI thread in one of three ways:
 * directly, through an Invoke with no time limit, or through BeginInvoke with a bounded wait. The
 * position saver compares Bounds and WindowState with the last saved pair held in Ap4 and hpW, so
 * repeated calls write only after a change. Title text passes through G9H.L9r.t9D and gets
 * vpT.SIBf() as a fallback or a suffix. Each method catches and logs its own exceptions, and the
 * invoke helpers rethrow only when throwOnError is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using BFClientTools.BFPublicEnums;

#nullable disable

namespace ValtaRel
{
    public partial class ThemedForm : Form, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
    {
        /// <summary>
        /// Writes the current bounds and state to the registry only when they differ from the pair
        /// saved last time. Every failure is logged at L1 and swallowed, so callers never see an
        /// exception from here.
        /// </summary>
        private void SaveWindowPositionIfNeededPRIVATE()
        {
            try
            {
                // The registry value names embed Name, so an unnamed form would collide with other
                // forms. The throw lands in the catch below, which logs it, and nothing is
                // written.
                if (string.IsNullOrEmpty(Name))
                    throw new Exception(InH5.AnHh.KnQX(888436872 << 4 ^ 1335847148 ^ BnLs.inLf.pn4Q.FnWl));

                // Both flags must allow saving: jpQ must be false and rpL must be true. Otherwise
                // the call is a silent no-op.
                if (jpQ || !rpL)
                    return;

                // A minimized or hidden form reports bounds that should not be restored later, so
                // those states are never stored.
                if (WindowState == FormWindowState.Minimized || !Visible)
                    return;

                // A change in position, size or state triggers a write. Calling this method
                // repeatedly with an unchanged window costs only this comparison.
                if (Bounds != Ap4 || WindowState != hpW)
                {
                    dITI.wITl.VITc(
                        $"{InH5.AnHh.KnQX(2072922194 ^ 900832374 ^ BnLs.inLf.pn4Q.TnWW)}{Name}{InH5.AnHh.KnQX(-645596526 ^ -437322094 ^ BnLs.inLf.pn4Q.SnW4)}{ViU.ii2.ToStringBF(Location)}{InH5.AnHh.KnQX(-680101930 << 1 ^ -1418884251 ^ BnLs.inLf.pn4Q.LnL5)}{YMn.vME.ToStringBF(Size)}{InH5.AnHh.KnQX(1447085603 ^ 417171065 ^ BnLs.inLf.pn4Q.Qn4F)}{YMn.vME.ToStringBF(ClientSize)}{InH5.AnHh.KnQX(-931778163 ^ -199358453 ^ BnLs.inLf.pn4Q.SnW4)}{WindowState.ToString()}",
                        null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                    // Four existing values are deleted before the new set is written, so no value
                    // from an earlier save is left beside the fresh ones.
                    DirectNShell.Registry.DirectNShellRegistryTools.DeleteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(~1698837438 ^ -1039665825 ^ BnLs.inLf.pn4Q.XnLw) + Name + InH5.AnHh.KnQX(2134716651 << 6 ^ -670896879 ^ BnLs.inLf.pn4Q.fn4x));
                    DirectNShell.Registry.DirectNShellRegistryTools.DeleteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(1163787770 << 6 ^ 128578293 ^ BnLs.inLf.pn4Q.UnWX) + Name + InH5.AnHh.KnQX(~1022739090 ^ -1012599053 ^ BnLs.inLf.pn4Q.anLi));
                    DirectNShell.Registry.DirectNShellRegistryTools.DeleteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(-1231605120 ^ -327672678 ^ BnLs.inLf.pn4Q.enWF) + Name + InH5.AnHh.KnQX(-1491047622 ^ -1180435471 ^ BnLs.inLf.pn4Q.xnW0));
                    DirectNShell.Registry.DirectNShellRegistryTools.DeleteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(-230338834 ^ -1018895803 ^ BnLs.inLf.pn4Q.TnW9) + Name + InH5.AnHh.KnQX(-910786162 ^ -1861441998 ^ BnLs.inLf.pn4Q.XnLw));

                    // The coordinates and dimensions are stored as strings formatted by
                    // o5T.t5X.e52. The window state is stored as its enum name (for example
                    // "Normal" or "Maximized").
                    DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(282449369 ^ 1008487538 ^ BnLs.inLf.pn4Q.knWf) + Name + InH5.AnHh.KnQX(-1160861851 << 1 ^ 2048815905 ^ BnLs.inLf.pn4Q.Fn4V), o5T.t5X.e52(Bounds.X, null), RegistryValueKind.String);
                    DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(1781784353 ^ 1448723629 ^ BnLs.inLf.pn4Q.SnW4) + Name + InH5.AnHh.KnQX(282449369 ^ 1811070684 ^ BnLs.inLf.pn4Q.WnLy), o5T.t5X.e52(Bounds.Y, null), RegistryValueKind.String);
                    DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(2072922194 ^ 1486764804 ^ BnLs.inLf.pn4Q.Pn46) + Name + InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -602021910 ^ BnLs.inLf.pn4Q.Sn4H), o5T.t5X.e52(Bounds.Width, null), RegistryValueKind.String);
                    DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(-1136824777 ^ -1925397860 ^ BnLs.inLf.pn4Q.TnW9) + Name + InH5.AnHh.KnQX(1253894659 ^ 1161811828 ^ BnLs.inLf.pn4Q.Fn4V), o5T.t5X.e52(Bounds.Height, null), RegistryValueKind.String);
                    DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(-1182085536 ^ -1188816108 ^ BnLs.inLf.pn4Q.anLi) + Name + InH5.AnHh.KnQX(~1698837438 ^ -2076294562 ^ BnLs.inLf.pn4Q.xnW0), WindowState.ToString(), RegistryValueKind.String);

                    // When a monitor scale is known, two extra values hold the size divided by
                    // that scale. For example, if BIgo() returned 1.5, a width of 1500 gives 1000
                    // before KgV turns it into an int. A scale of zero makes the decimal division
                    // throw DivideByZeroException, which the catch logs.
                    if (BFMonitorScale != null)
                    {
                        int newWidth = YgZ.qgM.KgV((decimal)Width / BFMonitorScale.BIgo());
                        int newHeight = YgZ.qgM.KgV((decimal)Height / BFMonitorScale.BIgo());

                        DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(-539085880 ^ -1597999543 ^ BnLs.inLf.pn4Q.xn4y) + Name + InH5.AnHh.KnQX(556414773 ^ 782830204 ^ BnLs.inLf.pn4Q.Fn4V), o5T.t5X.e52(newWidth, null), RegistryValueKind.String);
                        DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(1129887134 ^ 795953995 ^ BnLs.inLf.pn4Q.Pn4q) + Name + InH5.AnHh.KnQX(-706711971 ^ -1125751863 ^ BnLs.inLf.pn4Q.lnWs), o5T.t5X.e52(newHeight, null), RegistryValueKind.String);
                    }

                    // The saved pair is updated only after all writes succeed. If any write
                    // throws, Ap4 and hpW keep their old values, so the next call sees a
                    // difference and tries again.
                    Ap4 = Bounds;
                    hpW = WindowState;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1141904921 ^ -258787084 ^ BnLs.inLf.pn4Q.Bn4X) + Name + InH5.AnHh.KnQX(1747777553 ^ 19471887 ^ BnLs.inLf.pn4Q.lnWs), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Builds the final title from the given text and the vpT.SIBf() text, and sets the icon
        /// when one is given. Errors are logged and swallowed.
        /// </summary>
        public void SetWindowIconTitle(Icon icon, string title = "")
        {
            try
            {
                // If t9D returns null, the Length check below throws, and the catch logs it,
                // leaving the title and icon unchanged.
                title = G9H.L9r.t9D(title);

                // An empty title becomes just the SIBf() text. Otherwise the SIBf() text is
                // appended after a separator string, so the caller's text comes first.
                if (title.Length == 0)
                    title = vpT.SIBf();
                else
                    title += InH5.AnHh.KnQX(693565282 ^ 504262354 ^ BnLs.inLf.pn4Q.InWD) + vpT.SIBf();

                // Text is assigned, and the change logged, only when the ordinal comparison finds
                // a difference. This avoids redundant repaints and log entries.
                if (!Text.Equals(title, StringComparison.Ordinal))
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-767846020 >> 6 ^ -1599883348 ^ BnLs.inLf.pn4Q.FnLq) + Name + InH5.AnHh.KnQX(681608544 >> 1 ^ 298892291 ^ BnLs.inLf.pn4Q.LnL5) + title, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    Text = title;
                }

                // A null icon leaves the current Icon in place. A non-null icon is assigned and
                // logged on every call, even if it is unchanged.
                if (icon != null)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-1107516937 ^ -1533530294 ^ BnLs.inLf.pn4Q.cnWU) + Name + InH5.AnHh.KnQX(1129887134 ^ 1011281479 ^ BnLs.inLf.pn4Q.xn4y) + title, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    Icon = icon;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -760206164 ^ BnLs.inLf.pn4Q.Yn4z) + Name + InH5.AnHh.KnQX(-680101930 << 1 ^ -1549324190 ^ BnLs.inLf.pn4Q.Nn4J), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }

            return;
        }

        /// <summary>
        /// Works like SetWindowIconTitle but uses the processed title as given, adding SIBf() only
        /// as a fallback for an empty title. It never touches the icon.
        /// </summary>
        public void SetWindowTitleOVERRIDEDONOTUSE(string title)
        {
            try
            {
                title = G9H.L9r.t9D(title);

                if (title.Length == 0)
                    title = vpT.SIBf();

                if (!Text.Equals(title, StringComparison.Ordinal))
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(1481407671 ^ 1849781827 ^ BnLs.inLf.pn4Q.znWL) + Name + InH5.AnHh.KnQX(-848854757 ^ -634824874 ^ BnLs.inLf.pn4Q.fn4x) + title, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    Text = title;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-276942087 ^ -603005217 ^ BnLs.inLf.pn4Q.VnWg) + Name + InH5.AnHh.KnQX(282449369 ^ 2142019399 ^ BnLs.inLf.pn4Q.anLK), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }

            return;
        }

        /// <summary>
        /// Runs method on the form's UI thread. From that thread it calls method directly, and from
        /// another thread it marshals through Invoke or BeginInvoke. Failures are logged, then
        /// rethrown or dropped according to throwOnError.
        /// </summary>
        public void InvokeCustom(string nameTarget,
                                  string nameCaller,
                                  FS5.cSh timeout,
                                  bool throwOnError,
                                  UTv.xTF.KEiY method)
        {
            try
            {
                // A null delegate is reported through the catch, so with throwOnError false it is
                // only logged.
                if (method == null)
                    throw new Exception(InH5.AnHh.KnQX(-1862942099 ^ -462472009 ^ BnLs.inLf.pn4Q.tnLM));

                switch (IsOnWindowThread)
                {
                    // Already on the UI thread, so the delegate runs inline and returns. No
                    // marshaling takes place, and the timeout is ignored.
                    case true:
                        SYTETOR.WFj.Add(nameTarget + InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1528663862 ^ BnLs.inLf.pn4Q.bnLO));
                        method();
                        return;
                    case false: break;
                }

                // Marshaling requires C1e() to be true. When it is false, the call fails before
                // anything is queued.
                switch (C1e())
                {
                    case false:
                        throw new Exception(InH5.AnHh.KnQX(693565282 ^ 808453461 ^ BnLs.inLf.pn4Q.cnWU));
                    case true: break;
                }

                // The custom delegate type is wrapped in a plain Action so it can be passed to
                // Invoke and BeginInvoke.
                var action = new Action(() => method());

                switch (timeout == FS5.cSh.rSa())
                {
                    // When the timeout equals the rSa() value, the call blocks in Invoke with no
                    // time limit, and a warning is logged first.
                    case true:
                        dITI.wITl.VITc(
                            $"{InH5.AnHh.KnQX(-603801112 ^ -230163910 ^ BnLs.inLf.pn4Q.bn42)}{Name}{InH5.AnHh.KnQX(-655652143 << 5 ^ 1716773789 ^ BnLs.inLf.pn4Q.rnWv)}{nameTarget}{InH5.AnHh.KnQX(-1862942099 ^ -841764551 ^ BnLs.inLf.pn4Q.Vn44)}{nameCaller}",
                            null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                        SYTETOR.WFj.Add(nameTarget + InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -1281700850 ^ BnLs.inLf.pn4Q.InWD));
                        Invoke(action);
                        return;
                    case false: break;
                }

                SYTETOR.WFj.Add(nameTarget + InH5.AnHh.KnQX(181262066 >> 3 ^ 643132926 ^ BnLs.inLf.pn4Q.bnLO));
                // BeginInvoke queues the delegate and returns at once, and the wait below bounds
                // how long this thread blocks.
                var asyncResult = BeginInvoke(action);

                // mSb() is cast to int and used as the wait in milliseconds.
                switch (asyncResult.AsyncWaitHandle.WaitOne((int)timeout.mSb()))
                {
                    case true:
                        // EndInvoke completes the call. An exception the delegate threw on the UI
                        // thread surfaces here and reaches the catch.
                        EndInvoke(asyncResult);
                        return;
                    case false: break;
                }
                // On timeout the queued delegate is not withdrawn and may still run later on the
                // UI thread after this exception has been raised.
                throw new Exception(
                    $"{InH5.AnHh.KnQX(1447085603 ^ 960134321 ^ BnLs.inLf.pn4Q.anLK)}{nameTarget}{InH5.AnHh.KnQX(1219370206 >> 2 ^ 1498864522 ^ BnLs.inLf.pn4Q.Bn4X)}{nameCaller}{InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -1942781484 ^ BnLs.inLf.pn4Q.NnL8)}");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(
                    $"{InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 456402504 ^ BnLs.inLf.pn4Q.anLi)}{Name}{InH5.AnHh.KnQX(545061979 ^ 1721932066 ^ BnLs.inLf.pn4Q.Yn4U)}{nameTarget}{InH5.AnHh.KnQX(1481407671 ^ 443681053 ^ BnLs.inLf.pn4Q.hnWd)}{nameCaller}",
                    ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // `throw;` keeps the original stack trace. With throwOnError false, every failure,
                // including a timeout, ends as a logged, silent return.
                switch (throwOnError)
                {
                    case true:
                        throw;
                    case false: return;
                }
            }
        }

        /// <summary>
        /// Works like InvokeCustom but returns the delegate's result cast to T. After a failure it
        /// returns default(T) (null or zero) unless throwOnError is set.
        /// </summary>
        public T InvokeCustomWithReturnValue<T>(string nameTarget,
                                                string nameCaller,
                                                FS5.cSh timeout,
                                                bool throwOnError,
                                                UTv.xTF.gEij<T> method)
        {
            try
            {
                if (method == null)
                    throw new Exception(InH5.AnHh.KnQX(-1182085536 ^ -813170261 ^ BnLs.inLf.pn4Q.Rn47));

                // On the UI thread the delegate runs directly and its result is returned without a
                // cast or marshaling.
                if (IsOnWindowThread)
                {
                    SYTETOR.WFj.Add(nameTarget + InH5.AnHh.KnQX(-1160861851 << 1 ^ 1828437155 ^ BnLs.inLf.pn4Q.cnWU));
                    return method();
                }

                // The custom delegate is wrapped in a Func<T>, whose result comes back from Invoke
                // or EndInvoke as object and is cast back to T.
                var func = new Func<T>(() => method());

                switch (C1e())
                {
                    case false:
                        throw new Exception(InH5.AnHh.KnQX(888436872 << 4 ^ 2138613780 ^ BnLs.inLf.pn4Q.Un4d));
                    case true: break;
                }

                switch (
                timeout == FS5.cSh.rSa())
                {
                    case true:
                        dITI.wITl.VITc(
                            $"{InH5.AnHh.KnQX(-246794088 ^ -729982143 ^ BnLs.inLf.pn4Q.YnLz)}{Name}{InH5.AnHh.KnQX(2134716651 << 6 ^ -1060168563 ^ BnLs.inLf.pn4Q.Fn4V)}{nameTarget}{InH5.AnHh.KnQX(921100232 ^ 1434832178 ^ BnLs.inLf.pn4Q.LnLm)}{nameCaller}",
                            null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                        SYTETOR.WFj.Add(nameTarget + InH5.AnHh.KnQX(-385063868 ^ -29183901 ^ BnLs.inLf.pn4Q.fn4x));
                        // The rSa() timeout value selects a blocking Invoke with no time limit, as
                        // in InvokeCustom.
                        return (T)Invoke(func);

                    case false: break;
                }
                SYTETOR.WFj.Add(nameTarget + InH5.AnHh.KnQX(724685064 << 1 ^ 588797548 ^ BnLs.inLf.pn4Q.cn4i));
                var asyncResult = BeginInvoke(func);

                // A wait that ends without a signal throws. A signaled wait falls through to
                // EndInvoke, which returns the delegate's result.
                switch (asyncResult.AsyncWaitHandle.WaitOne((int)timeout.mSb()))
                {
                    case false:
                        throw new Exception(
                        $"{InH5.AnHh.KnQX(-1635128217 ^ -1445890091 ^ BnLs.inLf.pn4Q.InWD)}{nameTarget}{InH5.AnHh.KnQX(1747777553 ^ 1761078781 ^ BnLs.inLf.pn4Q.FnWl)}{nameCaller}{InH5.AnHh.KnQX(-683474306 ^ -227152895 ^ BnLs.inLf.pn4Q.YnLz)}");
                }
                return (T)EndInvoke(asyncResult);
            }

            catch (Exception ex)
            {
                dITI.wITl.VITc(
                    $"{InH5.AnHh.KnQX(-1031070423 ^ -1695030835 ^ BnLs.inLf.pn4Q.An4B)}{Name}{InH5.AnHh.KnQX(2039977383 ^ 1897209646 ^ BnLs.inLf.pn4Q.NnL8)}{nameTarget}{InH5.AnHh.KnQX(-1949401866 >> 4 ^ -1850019729 ^ BnLs.inLf.pn4Q.lnWs)}{nameCaller}",
                    ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                // When throwOnError is false, callers cannot tell a failure from a delegate that
                // legitimately returned default(T).
                switch (throwOnError)
                {
                    case true:
                        throw;

                    case false:

                        return default(T);
                }
            }

        }
    }
}
