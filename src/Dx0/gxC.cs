/*
 * Shows every setting from the shared collection VEd.kE6.rE2 in a grouped list view, rebuilding
 * the whole list on load and whenever the hide-empty check box changes. Each row keeps its setting
 * object, which the help callback reads back from the selected row. Exceptions are traced instead
 * of escaping the form.
 */
using System;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using Gj7P;
using TS.TSPublicEnumsDefs;
using TS.TSPublicEnums;
using WEYJ;
using IjFq;
using ej7o = Gj7P.ej7o<xjb.MjP>;
using YNef;
using AdS5;

namespace Dx0
{
    public partial class gxC : GpV.opq, VInJ.wIn7
    {
        /// <summary>
        /// Uses a fixed lookup when no row is selected, the selected setting's WEI tag when it is
        /// not NULL, and a second fixed lookup otherwise; any exception yields LinkTagID.NULL.
        /// </summary>
        private LinkTagID HelpButtonGetURLCALLBACK()
        {
            try
            {
                var selectedItem = lvSettings.DjJo;
                xjb.MjP setting = selectedItem?.SnTk;

                if (setting == null)
                {
                    return uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(vpT.ProductID, InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 1838945248 ^ BnLs.inLf.pn4Q.KnWT));
                }

                if (lvSettings.DjJo.SnTk.WEI != LinkTagID.NULL)
                {
                    return lvSettings.DjJo.SnTk.WEI;
                }

                return uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(vpT.ProductID, InH5.AnHh.KnQX(545061979 ^ 272867377 ^ BnLs.inLf.pn4Q.Un4d));
            }
            catch (Exception ex)
            {
                Trace.Exception("", ex);
                return LinkTagID.NULL;
            }
        }

        private void gxC_Load(object sender, EventArgs e)
        {
            ListSettings();
        }

        private void ListSettings()
        {
            try
            {
                // The scroll position is restored after the rebuild, so toggling the check box
                // does not jump back to the top.
                var scrollOffset = lvSettings.GetScrollOffset();

                // Rows are added to the returned object, which is disposed at the end of the block
                // before the scroll offset is restored.
                using (var items = lvSettings.xjJ2(BFListViewClearModeEnum.ClearItemsAndGroups, BFListViewResizeColumnsModeEnum.FirstTimeOnly))
                {
                    VEd.kE6.rE2.Sort();
                    foreach (var setting in VEd.kE6.rE2)
                    {
                        var filter = txtFilter.jE6N;

                        if (filter != null && !filter.tI1I(setting.BEl))
                        {
                            continue;
                        }

                        // An unreadable value is shown as empty, so the check box below can hide
                        // it.
                        if (!setting.ReadSettingValue(out var value, out var isSet, out _))
                        {
                            value = "";
                        }

                        // With mEn set and both aEc and oEY non-empty, a non-empty value becomes
                        // aEc when G9H.L9r.I9q accepts it and oEY otherwise, so such a row is
                        // never hidden as empty.
                        if (setting.mEn && setting.aEc.Length > 0 && setting.oEY.Length > 0 && value.Length > 0)
                        {
                            value = G9H.L9r.I9q(value) ? setting.aEc : setting.oEY;
                        }

                        if (chkHideEmpty.Checked && value.Length == 0)
                        {
                            continue;
                        }

                        var item = new ej7o.AnT0(setting.BEl, (tImq.FIma)null, setting);
                        // zjz is both group key and header, so settings sharing it land in one
                        // group.
                        item.Group = lvSettings.GetOrAddGroup(setting.zjz, setting.zjz);
                        item.AddSubItem(value, (tImq.FIma)null, "", "", (xjb.MjP)null);

                        // The first cell's colour separates three cases: a non-empty value marked
                        // as set (which also gets a tooltip), a non-empty value not marked as set,
                        // and an empty value.
                        if (value.Length > 0)
                        {
                            if (isSet)
                            {
                                item.DnTB(0).BackColor = kW4.DWL.mW7(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
                                item.ToolTipText = InH5.AnHh.KnQX(-745913582 ^ -494170117 ^ BnLs.inLf.pn4Q.TnW9);
                            }
                            else
                            {
                                item.DnTB(0).BackColor = kW4.DWL.rWs(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
                            }
                        }
                        else
                        {
                            item.DnTB(0).BackColor = kW4.DWL.BW0(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
                        }

                        items.Add(item);
                    }
                }

                lvSettings.SetScrollOffset(scrollOffset);
            }
            catch (Exception ex)
            {
                Trace.Exception("", ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void chkHideEmpty_CheckedChanged(object sender, EventArgs e)
        {
            ListSettings();
        }
    }
}
