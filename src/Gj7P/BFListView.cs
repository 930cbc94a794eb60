/*
 * Handles a list view's theme, language and DPI changes, keeps its check states consistent, and
 * enables or disables caller-supplied controls according to the selection.
 * SetControlsToEnableDisableWhenItemSelectedUITHREADONLY stores the control arrays, the optional
 * check box and the after-call in fields that ToggleControlsToEnableDisableIfNeededUITHREADONLY
 * reads, so it has to run before toggling can act on any controls. OnItemSelectionChanged runs the
 * toggle again on each selection change. OnItemChecked allows only one checked item when
 * MultiSelect is off. Every member except ShowSingleColumnWithoutHeader and
 * IsCurrentCursorNotSpecial catches its exceptions and logs them through dITI.wITl.VITc rather
 * than letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElvoRio;

namespace Gj7P
{
    public partial class ej7o<Pj7G>
    {
        /// <summary>
        /// Reapplies theme-dependent settings, rebuilds the underline font, rescales the small
        /// image list while keeping check states, resizes the columns and logs the resulting
        /// layout. It returns NotFromBaseCall whether it succeeds or fails.
        /// </summary>
        public virtual BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
        {
            BFPublicEnums.OverrideReturnValue result;
            try
            {
                // Only a Dark result under automatic detection selects the first value passed to
                // NIWv with the window handle; every other theme selects the second.
                if (kW4.DWL.ThemeMode(BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection) == BFPublicEnums.BFColourControlsThemeEnum.Dark)
                    PIWF.hIWg.NIWv(Handle, InH5.AnHh.KnQX(1585541603 ^ 2106640535 ^ BnLs.inLf.pn4Q.Pn46));
                else
                    PIWF.hIWg.NIWv(Handle, InH5.AnHh.KnQX(1178697754 ^ 691727384 ^ BnLs.inLf.pn4Q.anLK));

                // The previous underline font is disposed before it is replaced, so the old
                // instance is not left undisposed on each change.
                STD.DTu.Dispose(ref mjho);
                mjho = WmB.zms.AdjustFontStyleUITHREADONLY_DONOTUSE(kjhX, FontStyle.Underline);

                // Changing the image size resets the check states, so remember them first
                List<AnT0> checkedItems = new List<AnT0>();
                // Only references to the checked items are kept, so the snapshot stays empty when
                // CheckBoxes is off.
                if (CheckBoxes)
                {
                    foreach (AnT0 item in bjhE)
                    {
                        if (item.Checked)
                            checkedItems.Add(item);
                    }
                }

                // Creates an image list when none is set, so assigning ImageSize below cannot meet
                // a null list.
                if (base.SmallImageList == null)
                    base.SmallImageList = new ImageList();
                // The size comes from EUT, applied to BFMonitorScale and a 19 by 19 base size.
                base.SmallImageList.ImageSize = zIfU.BFData.YIBH().EUT(BFMonitorScale, new Size(19, 19), true);

                // Re-checks exactly the snapshot taken above. Items that were unchecked stay as
                // the resize left them.
                if (CheckBoxes)
                {
                    foreach (AnT0 item in checkedItems)
                        item.Checked = true;
                }

                ResizeColumnsToFitAutomaticallyDONOTUSE();

                // wjJd(0) may return null for an empty list, and each of the three texts then
                // falls back to a fixed string instead of throwing.
                AnT0 firstItem = wjJd(0);
                string boundsText = (firstItem != null ? wiC.RiD.ToStringBF(firstItem.Bounds) : null)
                    ?? InH5.AnHh.KnQX(-1064210425 ^ -604613556 ^ BnLs.inLf.pn4Q.qnWE);
                string smallSizeText = (base.SmallImageList != null ? YMn.vME.ToStringBF(base.SmallImageList.ImageSize) : null)
                    ?? InH5.AnHh.KnQX(-1031070423 ^ -1376566915 ^ BnLs.inLf.pn4Q.anLK);
                string largeSizeText = (base.LargeImageList != null ? YMn.vME.ToStringBF(base.LargeImageList.ImageSize) : null)
                    ?? InH5.AnHh.KnQX(520396443 >> 3 ^ 1537012827 ^ BnLs.inLf.pn4Q.An4B);

                // The log line is built from the control's Name, the first item's bounds and both
                // image sizes, and it is written at L2_Detailed.
                string message = InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -1585080206 ^ BnLs.inLf.pn4Q.YnLz) + Name
                    + InH5.AnHh.KnQX(-1176472409 ^ -513886065 ^ BnLs.inLf.pn4Q.XnLw) + boundsText
                    + InH5.AnHh.KnQX(590266369 ^ 1546940562 ^ BnLs.inLf.pn4Q.xn4y) + smallSizeText
                    + InH5.AnHh.KnQX(~-830590478 ^ 1005511825 ^ BnLs.inLf.pn4Q.RnLG) + largeSizeText;

                dITI.wITl.VITc(message, null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true, InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 1022542875 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(1988732321 << 6 ^ -1427176781 ^ BnLs.inLf.pn4Q.NnL8), 1172);

                result = BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
            }
            catch (Exception ex)
            {
                // Failures are logged at the higher L1_Important level, with the exception passed
                // and an empty message.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1163787770 << 6 ^ 584464663 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(994190425 << 6 ^ -1414887779 ^ BnLs.inLf.pn4Q.WnLy), 1177);
                result = BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
            }
            return result;
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            try
            {
                base.OnItemChecked(e);

                // With MultiSelect off, checking one item unchecks all the others. Those unchecks
                // come back through this handler with Checked false, so they do not cascade
                // further.
                if (!MultiSelect && e.Item.Checked)
                {
                    foreach (AnT0 item in bjhE)
                    {
                        // Items are compared by Index, so the item that was just checked is never
                        // cleared.
                        if (item.Index != e.Item.Index)
                            item.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1640334930 ^ 1224256912 ^ BnLs.inLf.pn4Q.Tn48), InH5.AnHh.KnQX(-298144049 << 2 ^ -1845514755 ^ BnLs.inLf.pn4Q.jn4w), 1199);
            }
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                base.OnItemSelectionChanged(e);
                ToggleControlsToEnableDisableIfNeededUITHREADONLY();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-696440947 >> 6 ^ -1117558648 ^ BnLs.inLf.pn4Q.hnWd), InH5.AnHh.KnQX(-230138159 ^ -1566953818 ^ BnLs.inLf.pn4Q.UnWX), 1212);
            }
        }

        /// <summary>
        /// Where set (the real-time list views set it), answers whether the enabling condition
        /// holds, in place of the check box given to SetControlsToEnableDisableWhenItemSelectedUITHREADONLY.
        /// </summary>
        protected UTv.xTF.nEiQ FuncRequireFirstCheckboxChecked;

        /// <summary>
        /// Sets the Enabled state of the single-item controls (Yjhz) and the multi-item controls
        /// (Bj5l) from the count in PjhI and a combined condition, then calls the optional
        /// after-call.
        /// </summary>
        public void ToggleControlsToEnableDisableIfNeededUITHREADONLY()
        {
            try
            {
                // FuncRequireFirstCheckboxChecked takes precedence over the stored check box, and
                // a missing check box counts as true. The result is then ORed with Ajhb.ijSM, so a
                // null Ajhb always gives true. Example: the check box is unchecked and Ajhb.ijSM
                // is false, so the result is false.
                bool enabled = (FuncRequireFirstCheckboxChecked != null ? FuncRequireFirstCheckboxChecked() : (vjhP?.Checked ?? true)) || (Ajhb?.ijSM ?? true);

                // Zero disables both groups. One lets both groups follow the condition. More than
                // one keeps the single-item group disabled and lets only the multi-item group
                // follow it. Negative values change nothing.
                if (PjhI == 0)
                {
                    for (int i = 0; i < Yjhz.Length; i++)
                        Yjhz[i].Enabled = false;
                    for (int i = 0; i < Bj5l.Length; i++)
                        Bj5l[i].Enabled = false;
                }
                else if (PjhI == 1)
                {
                    for (int i = 0; i < Yjhz.Length; i++)
                        Yjhz[i].Enabled = enabled;
                    for (int i = 0; i < Bj5l.Length; i++)
                        Bj5l[i].Enabled = enabled;
                }
                else if (PjhI > 1)
                {
                    for (int i = 0; i < Yjhz.Length; i++)
                        Yjhz[i].Enabled = false;
                    for (int i = 0; i < Bj5l.Length; i++)
                        Bj5l[i].Enabled = enabled;
                }

                // Runs after every recalculation, including the one at the end of setup.
                aj5I?.Invoke();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1857822558 ^ -319236863 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(-1213342038 ^ -1868175018 ^ BnLs.inLf.pn4Q.bnLO), 1258);
            }
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            try
            {
                base.OnColumnWidthChanged(e);
                // Repaints so that drawing keeps up with the new column widths.
                Invalidate();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-653108458 ^ -170866341 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(-70070245 ^ -1175960445 ^ BnLs.inLf.pn4Q.hnWd), 1271);
            }
        }

        protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
        {
            try
            {
                base.OnColumnWidthChanging(e);
                // Repaints during the drag as well, not only after it ends.
                Invalidate();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -535143773 ^ BnLs.inLf.pn4Q.bn42), InH5.AnHh.KnQX(2128409294 ^ 148696676 ^ BnLs.inLf.pn4Q.KnWT), 1284);
            }
        }

        public void SetControlsToEnableDisableWhenItemSelectedUITHREADONLY(Control[] controlsSingle = null, Control[] controlsMulti = null, pj23.pj25 requireCheckBoxToBeChecked = null, UTv.xTF.KEiY methodCallAfter = null)
        {
            try
            {
                // Passing null clears a check box or after-call set by an earlier call.
                vjhP = requireCheckBoxToBeChecked;
                aj5I = methodCallAfter;

                // Checking or unchecking the box raises njJS, so the enabled state can follow it.
                if (requireCheckBoxToBeChecked != null)
                    requireCheckBoxToBeChecked.CheckedChanged += njJS;

                // Null arrays become empty arrays, so the toggle's loops run zero times instead of
                // throwing.
                Yjhz = controlsSingle ?? new Control[0];
                for (int i = 0; i < Yjhz.Length; i++)
                    Yjhz[i].Click += EjJg;

                Bj5l = controlsMulti ?? new Control[0];
                for (int i = 0; i < Bj5l.Length; i++)
                    Bj5l[i].Click += njJF;

                // Applies the initial enabled state right away, without waiting for a selection
                // change.
                ToggleControlsToEnableDisableIfNeededUITHREADONLY();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 96876792 ^ BnLs.inLf.pn4Q.Fn4V), InH5.AnHh.KnQX(~-2047566632 ^ 2057390673 ^ BnLs.inLf.pn4Q.anLi), 1332);
            }
        }

        public void ShowSingleColumnWithoutHeader()
        {
            // Replaces every existing column with one unnamed column 100 wide, and hides the
            // header.
            Columns.Clear();
            Columns.Add(new IjFq.GjFa("", 100));
            HeaderStyle = ColumnHeaderStyle.None;
        }

        /// <summary>
        /// Makes exactly one item checked, with one exception: if none is checked and DjJo is null,
        /// the list stays with none checked.
        /// </summary>
        public void MakeSureOneItemIsChecked()
        {
            try
            {
                int checkedCount = 0;
                foreach (AnT0 item in bjhE)
                {
                    if (item.Checked)
                        checkedCount++;
                }

                // With nothing checked, DjJo becomes the checked item when it is set. Otherwise
                // the method returns with nothing checked.
                if (checkedCount == 0)
                {
                    if (DjJo != null)
                        DjJo.Checked = true;
                    return;
                }

                if (checkedCount == 1)
                    return;

                // Keep only the first checked item
                checkedCount = 0;
                // Walks the items in collection order. Example: with items 2, 5 and 7 checked,
                // item 2 stays checked and items 5 and 7 are unchecked.
                foreach (AnT0 item in bjhE)
                {
                    if (!item.Checked)
                        continue;
                    checkedCount++;
                    if (checkedCount != 1)
                        item.Checked = false;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 801470840 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(-961298302 ^ -1330389976 ^ BnLs.inLf.pn4Q.KnWT), 1385);
            }
        }

        public bool IsCurrentCursorNotSpecial()
        {
            // Returns false only when GetCursor returns exactly 65545, and true for any other
            // cursor handle.
            return !(BFNativeMethods.GetCursor() == 65545);
        }
    }
}
