/*
 * Paints the whole list view itself. OnPaint first fills the client area with a theme background
 * and then draws one header band per group: a divider line, an optional collapse icon and the
 * header text. It then draws each visible item row: background, highlight and border fills, then
 * one clipped cell per column drawn by DrawSubItemContent. Group states gathered in the group pass
 * are reused in the item pass to skip rows of collapsed groups. The owner-draw handlers only set
 * DrawDefault to false and OnPaintBackground is empty. DrawColumnHeaderCustom draws one header
 * cell with a hover colour and a one-pixel pressed shift.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using ElvoRio;

using static System.ComponentModel.DesignerSerializationVisibility;

namespace Gj7P
{
    public partial class ej7o<Pj7G>
        : ListView,
        Jjni.mjn3,
        Ujnm.tjny,
    VjnZ.YjnM,
    Ljn1.Yjnk
    {
        /// <summary>
        /// Hidden from the editor, data binding, the property grid and designer serialization; it
        /// has no getter, and the setter discards any value assigned.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Bindable(false), DefaultValue(false), Browsable(false), ReadOnly(true), DesignerSerializationVisibility(Hidden)]
        public bool mjJ8 { set { } }

        protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
        {
            try
            {
                // The wrapper is built over the event's Graphics and is disposed when the using
                // block ends, before the catch below can run.
                using (Rendering.xIIa g = Rendering.xIIa.nIIV(eNOGRAPHICS.Graphics, null))
                {
                    // This one colour is used twice: for the full-control fill and again to clear
                    // each group band before the band is drawn.
                    Color backColor = kW4.DWL.BW0(Enabled, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                    // OnPaintBackground does nothing, so this fill is what erases the previous
                    // frame under everything drawn after it.
                    g.DrawFilledRectangle(backColor, new Rectangle(0, 0, Width, Height), 0, true);

                    // Filled in the group pass and read in the item pass below; any group missing
                    // from it is treated as NORMAL there.
                    Dictionary<ListViewGroup, BFNativeEnums.LVGROUPStateEnum> groupStates = new Dictionary<ListViewGroup, BFNativeEnums.LVGROUPStateEnum>();
                    List<ListViewGroup> groups = GetGroups();
                    // The exception is caught by the handler at the end of this method, so only
                    // the background fill is painted when there are no groups to read.
                    if (groups == null)
                    {
                        throw new Exception(InH5.AnHh.KnQX(1219370206 >> 2 ^ 2105184690 ^ BnLs.inLf.pn4Q.sn4E));
                    }

                    foreach (ListViewGroup group in groups)
                    {
                        // Added before the bounds check, so a group with an empty rectangle still
                        // has an entry, and that entry stays NORMAL.
                        groupStates.Add(group, BFNativeEnums.LVGROUPStateEnum.LVGS_NORMAL);
                        int groupId = GetGroupIdUsingReflection(group);
                        Rectangle groupBounds = GetGroupRectByGroupId(groupId);
                        // A zero-width or zero-height rectangle means there is no band to draw, so
                        // its state is not queried.
                        if (groupBounds.Width <= 0 || groupBounds.Height <= 0)
                        {
                            continue;
                        }

                        BFNativeEnums.LVGROUPStateEnum groupState = GetGroupStateByGroupId(groupId);
                        BO1.QOk.E7l(groupStates, group, groupState);

                        // Base values 8 and 4 are passed with BFMonitorScale, so the gaps follow
                        // the monitor scale instead of fixed pixels.
                        int margin = zIfU.BFData.YIBH().IUE(BFMonitorScale, 8, true);
                        int textPadding = zIfU.BFData.YIBH().IUE(BFMonitorScale, 4, true);
                        // Near horizontally, centred vertically, one line ending in an ellipsis;
                        // the same format is used for the header text drawn at the end of this
                        // loop.
                        TIIC.xIID headerFormat = new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Centre, TIIC.xIID.wEm7.SingleLineWithEllipsisEnd, TIIC.xIID.cEmJ.None, false);
                        g.pIIl(group.Header, kjhX, headerFormat, default(XIlm.RIly.NEmB), true, true);
                        g.DrawFilledRectangle(backColor, groupBounds, 0, true);

                        // The icon is a square inset by the scaled 3 on top and bottom: a 24-pixel
                        // band with an inset of 3 gives 24 - 6 = 18.
                        int iconSize = groupBounds.Height - zIfU.BFData.YIBH().IUE(BFMonitorScale, 3, true) * 2;
                        // Only collapsible groups get an icon; otherwise iconSize becomes 0 so the
                        // divider line below runs closer to the right edge.
                        if (groupState.HasFlag(BFNativeEnums.LVGROUPStateEnum.LVGS_COLLAPSIBLE))
                        {
                            tImq.FIma icon = EIkN.lIkR.qEtL.LEt4();
                            // The collapsed flag swaps in a second icon, so the icon shows whether
                            // the group is open or collapsed.
                            if (groupState.HasFlag(BFNativeEnums.LVGROUPStateEnum.LVGS_COLLAPSED))
                            {
                                icon = EIkN.lIkR.wEtR.YEtN();
                            }
                            BFPublicEnums.BFSvgColourModeEnum iconColourMode = Enabled
                                ? BFPublicEnums.BFSvgColourModeEnum.ControlText
                                : BFPublicEnums.BFSvgColourModeEnum.ControlTextDisabled;
                            // Right-aligned inside the margin and vertically centred: with Right
                            // 300, margin 8 and icon 18, the icon starts at x = 274.
                            g.xIl8(icon.oImV(iconSize, out Size _, false, BFPublicEnums.BFImageColourModeEnum.Normal, iconColourMode, null, tImq.FIma.FEer.BottomRight, BFPublicEnums.BFSvgColourModeEnum.NULL),
                                new Rectangle(groupBounds.Right - margin - iconSize, groupBounds.Top + (groupBounds.Height - iconSize) / 2, iconSize, iconSize),
                                null, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, decimal.Zero);
                        }
                        else
                        {
                            iconSize = 0;
                        }

                        // Horizontal line through the band's middle, from Left + margin to Right -
                        // 2 * margin - iconSize; with Left 0, Right 300, margin 8 and icon 18 it
                        // spans 8 to 266, leaving a gap before the icon.
                        g.DrawLine(kW4.DWL.tW9(Enabled, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), 1,
                            groupBounds.Left + margin, groupBounds.Top + groupBounds.Height / 2,
                            groupBounds.Right - margin * 2 - iconSize, groupBounds.Top + groupBounds.Height / 2, true);
                        // Text begins at Left + textPadding + 2 * margin, which is 20 with the
                        // values above. The rectangle keeps the full band width even though it is
                        // shifted right. The header is placed between two strings returned by
                        // KnQX.
                        g.DrawString(InH5.AnHh.KnQX(681608544 >> 1 ^ 1649608849 ^ BnLs.inLf.pn4Q.Rn47) + group.Header + InH5.AnHh.KnQX(-1857822558 ^ -465878440 ^ BnLs.inLf.pn4Q.cn4i),
                            kjhX, kW4.DWL.FWD(Enabled, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), backColor,
                            new Rectangle(groupBounds.Left + textPadding + margin * 2, groupBounds.Top, groupBounds.Width, groupBounds.Height),
                            headerFormat, default(XIlm.RIly.NEmB), false, true);
                    }

                    // The item pass runs only when Qjhc is positive.
                    if (Qjhc > 0)
                    {
                        foreach (AnT0 item in bjhE)
                        {
                            // Rows of collapsed groups are skipped; the lookup passes NORMAL as
                            // its fallback state.
                            if (item.Group != null
                                && BO1.QOk.u7v(groupStates, item.Group, BFNativeEnums.LVGROUPStateEnum.LVGS_NORMAL).HasFlag(BFNativeEnums.LVGROUPStateEnum.LVGS_COLLAPSED))
                            {
                                continue;
                            }

                            Rectangle itemBounds = item.Bounds;
                            // Skips empty rows and rows lying wholly above the client area.
                            if (itemBounds.Width <= 0 || itemBounds.Height <= 0 || itemBounds.Bottom < 0)
                            {
                                continue;
                            }
                            // Together with the check above, only rows that overlap the client
                            // area vertically are painted.
                            if (itemBounds.Top > ClientRectangle.Bottom)
                            {
                                continue;
                            }

                            // A non-transparent cImK colour replaces the themed row fill, so the
                            // selected state no longer changes the background.
                            if (tImF.GImg.cImK.PnDx() != Color.Transparent)
                            {
                                g.DrawFilledRectangle(tImF.GImg.cImK.PnDx(), item.Bounds, 0, true);
                            }
                            else
                            {
                                g.DrawFilledRectangle(kW4.DWL.BW0(Enabled, item.Selected, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), item.Bounds, 0, true);
                            }

                            // The item's own back colour goes over the base fill, but only when it
                            // is neither transparent nor equal to njhC.
                            if (item.BackColor != Color.Transparent && item.BackColor != njhC)
                            {
                                g.DrawFilledRectangle(mKB.ColorExtensions.gK7(item.BackColor, 100), item.Bounds, 0, true);
                            }

                            // The TjhG row gets an extra themed fill when it is not selected; a
                            // selected row keeps its selection fill instead.
                            if (item == TjhG && !item.Selected)
                            {
                                g.DrawFilledRectangle(mKB.ColorExtensions.gK7(kW4.DWL.BW0(Enabled, false, true, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), 100), item.Bounds, 0, true);
                            }

                            // Selected rows and the TjhG row both get a one-unit border drawn
                            // inside their bounds.
                            if (item.Selected || item == TjhG)
                            {
                                g.DrawBorderInside(item.Bounds, zIfU.BFData.YIBH().IUE(BFMonitorScale, 1, true),
                                    kW4.DWL.tW9(true, QUARERA.WindowsFormsExtensions.aKP(this), false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection),
                                    null, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.All);
                            }

                            int columnIndex = 0;
                            // Sub-items are matched to columns by position. The width comes from
                            // the column, because the sub-item's own bounds width is not used.
                            // Sub-items beyond the last column are not drawn.
                            foreach (un2W subItem in item.Yn2I)
                            {
                                if (columnIndex >= Columns.Count)
                                {
                                    break;
                                }
                                // Only the width is taken from the column; X, Y and Height come
                                // from the sub-item's own bounds.
                                Rectangle subItemBounds = subItem.Bounds;
                                subItemBounds.Width = Columns[columnIndex].Width;
                                // Clipping to the cell keeps long text or images from running into
                                // the next column. The clip is reset after each cell so the next
                                // cell and later drawing start unclipped.
                                g.fnu9().SetClip(subItemBounds);
                                DrawSubItemContent(g, item, subItem, subItemBounds, columnIndex, Columns[columnIndex]);
                                g.fnu9().ResetClip();
                                columnIndex++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while painting ends this paint pass and is passed here to
                // the logger together with two strings from KnQX.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true,
                    InH5.AnHh.KnQX(-1231780666 ^ -340352826 ^ BnLs.inLf.pn4Q.Vn44), InH5.AnHh.KnQX(-298144049 << 2 ^ -612188624 ^ BnLs.inLf.pn4Q.LnLm), 112);
            }
        }

        /// <summary>
        /// Draws one column header cell: background, right and bottom border lines, then either the
        /// header's SVG image or its text, never both.
        /// </summary>
        private void DrawColumnHeaderCustom(sII2.LIIT g, IjFq.GjFa bfColumnHeader, Rectangle bounds, bool isResizingColumns)
        {
            try
            {
                int pressedOffset = 0;
                Color borderColor = kW4.DWL.tW9(Enabled, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                Color backColor = kW4.DWL.BW0(Enabled, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                // Hover and press effects apply only when columns are not being resized and the
                // header style is Clickable.
                if (!isResizingColumns && HeaderStyle == ColumnHeaderStyle.Clickable)
                {
                    if (wiC.RiD.Dis(bounds).ContainsMouseCursorConvertScreenToClient(this))
                    {
                        backColor = kW4.DWL.mWA(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                        if (WFT.nFX.QFF(BFPublicEnums.BFMouseButtonsEnum.Primary))
                        {
                            // A pressed primary button shifts the content down and right by one
                            // pixel so the header looks pushed in.
                            pressedOffset = 1;
                        }
                    }
                }
                g.DrawFilledRectangle(backColor, bounds, 0, true);

                using (Pen borderPen = new Pen(borderColor, 1f))
                {
                    // Both edges are drawn one pixel inside the bounds, so they lie within the
                    // cell rectangle.
                    g.DrawLine(borderPen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom, true);
                    g.DrawLine(borderPen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1, true);
                }

                // When an SVG image is set, the method returns after drawing it, so the header
                // text is not drawn.
                if (bfColumnHeader.ImageSvg != null)
                {
                    int padding = zIfU.BFData.YIBH().IUE(BFMonitorScale, 4, true);
                    // A square sized from the cell height: a height of 24 with padding 4 gives a
                    // 16 by 16 image.
                    Rectangle imageBounds = new Rectangle(bounds.X + padding, bounds.Y + padding, bounds.Height - padding * 2, bounds.Height - padding * 2);
                    bool isTooWide = false;
                    // The width is capped two pixels below the cell width: a 10-pixel column caps
                    // the image at 8. The height is not changed, so the image may no longer be
                    // square.
                    if (imageBounds.Width > bounds.Width - 2)
                    {
                        isTooWide = true;
                        imageBounds.Width = bounds.Width - 2;
                    }

                    // A capped image is always centred. Otherwise Right puts it padding + 1 from
                    // the right edge, and Left keeps X + padding.
                    if (isTooWide || bfColumnHeader.TextAlign == HorizontalAlignment.Center)
                    {
                        imageBounds.X = bounds.X + (bounds.Width - imageBounds.Width) / 2;
                    }
                    else if (bfColumnHeader.TextAlign == HorizontalAlignment.Right)
                    {
                        imageBounds.X = bounds.Right - imageBounds.Width - padding - 1;
                    }
                    imageBounds.X += pressedOffset;
                    // Vertically centred from the image height, then shifted by the pressed
                    // offset.
                    imageBounds.Y = bounds.Y + (bounds.Height - imageBounds.Height) / 2 + pressedOffset;

                    g.SetupGraphics(XIlm.RIly.LEms.ImagesBlend, null);
                    g.xIl8(bfColumnHeader.ImageSvg.EImt(imageBounds.Size, out Size _, false, BFPublicEnums.BFImageColourModeEnum.Normal, BFPublicEnums.BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, BFPublicEnums.BFSvgColourModeEnum.NULL),
                        imageBounds, null, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, decimal.Zero);
                    return;
                }

                // A header with no visible text draws only its background and borders.
                if (string.IsNullOrWhiteSpace(bfColumnHeader.Text))
                {
                    return;
                }

                StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
                format.LineAlignment = StringAlignment.Center;
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                format.Trimming = StringTrimming.EllipsisCharacter;
                if (bfColumnHeader.TextAlign == HorizontalAlignment.Center)
                {
                    format.Alignment = StringAlignment.Center;
                }
                else if (bfColumnHeader.TextAlign == HorizontalAlignment.Right)
                {
                    format.Alignment = StringAlignment.Far;
                }
                else
                {
                    format.Alignment = StringAlignment.Near;
                }

                // Shifted by the pressed offset and shrunk by the same amount, so the right and
                // bottom edges stay where they were.
                Rectangle textBounds = new Rectangle(bounds.X + pressedOffset, bounds.Y + pressedOffset, bounds.Width - pressedOffset, bounds.Height - pressedOffset);
                g.DrawString(bfColumnHeader.Text, kjhX, kW4.DWL.FWD(Enabled, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null,
                    textBounds, iy6.vyY.hyd(format), default(XIlm.RIly.NEmB), false, true);
            }
            catch (Exception ex)
            {
                // Errors are logged with their own pair of KnQX strings, so a failed header draw
                // ends without rethrowing.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true,
                    InH5.AnHh.KnQX(1381925561 ^ 170595675 ^ BnLs.inLf.pn4Q.An4B), InH5.AnHh.KnQX(-1141904921 ^ -813903287 ^ BnLs.inLf.pn4Q.tnLM), 191);
            }
        }

        /// <summary>
        /// Draws one cell inside the clip set by OnPaint. The parts go left to right: an optional
        /// checkbox in column 0, an optional image, then text trimmed with an ellipsis. An offset
        /// carries the space used by the parts already drawn.
        /// </summary>
        private void DrawSubItemContent(Rendering.xIIa g, AnT0 item, un2W subItem, Rectangle bounds, int columnIndex, ColumnHeader column)
        {
            int padding = zIfU.BFData.YIBH().IUE(BFMonitorScale, 4, true);
            int imageSize = bounds.Height - padding * 2;

            Color foreColor;
            // Colour order: a non-transparent sImO colour first, then the themed colour for a
            // focused item, then ForeColorOVERRIDE when ForeColorIsOverridden is set, and finally
            // the default themed colour.
            if (tImF.GImg.sImO.PnDx() != Color.Transparent)
            {
                foreColor = tImF.GImg.sImO.PnDx();
            }
            else if (item.Focused)
            {
                foreColor = kW4.DWL.FWD(Enabled, false, true, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
            }
            else if (ForeColorIsOverridden)
            {
                foreColor = ForeColorOVERRIDE;
            }
            else
            {
                foreColor = kW4.DWL.FWD(Enabled, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
            }

            string text = "";
            mIj5.gIjh image = new mIj5.gIjh();
            bool drawAsLink = false;
            // Column 0 always shows the item's own text and image, whatever sub-item was passed.
            // Later columns use the sub-item, and a null sub-item leaves the text empty and the
            // image default.
            if (columnIndex == 0)
            {
                text = item.Text;
                image = item.ImagesGetImageForScaling(imageSize, out Size _);
            }
            else if (subItem != null)
            {
                text = subItem.Text;
                // A sub-item is drawn as a link whenever mn2M has at least one element.
                drawAsLink = subItem.mn2M.Length > 0;
                image = subItem.ImagesGetImageForScaling(imageSize, out Size _);
            }

            int offset = 0;
            // The checkbox goes only in column 0 and only when CheckBoxes is on. It is a square of
            // height minus twice the padding, and the offset grows by its width plus padding.
            if (columnIndex == 0 && CheckBoxes)
            {
                int checkBoxSize = bounds.Height - padding * 2;
                Rectangle checkBoxBounds = new Rectangle(bounds.X + padding, bounds.Y + padding, checkBoxSize, checkBoxSize);
                g.DrawCheckBox(BFMonitorScale, checkBoxBounds, Enabled, item.Checked, false, false, decimal.One, true);
                offset += checkBoxBounds.Width + padding;
            }

            // Left-aligned images start after the checkbox offset. Centre and Right positions are
            // computed from the cell alone and ignore that offset.
            if (image.SIjV())
            {
                Rectangle imageBounds = new Rectangle(bounds.X + padding + offset, bounds.Y + padding, image.Width, image.Height);
                if (column.TextAlign == HorizontalAlignment.Center)
                {
                    imageBounds.X = bounds.X + (bounds.Width - imageBounds.Width) / 2;
                }
                else if (column.TextAlign == HorizontalAlignment.Right)
                {
                    imageBounds.X = bounds.Right - imageBounds.Width - padding;
                }
                imageBounds.Y = bounds.Y + (bounds.Height - imageBounds.Height) / 2;
                // The offset grows by the image width plus padding whatever the alignment, so the
                // text always starts to the right of that amount.
                offset += imageBounds.Width + padding;
                g.xIl8(image, imageBounds, null, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, decimal.Zero);
            }

            // With no checkbox and no image the offset is 0 and the text starts at the cell's left
            // edge.
            Rectangle textBounds = new Rectangle(bounds.X + offset, bounds.Y, bounds.Width - offset, bounds.Height);
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            if (column.TextAlign == HorizontalAlignment.Center)
            {
                format.Alignment = StringAlignment.Center;
            }
            else if (column.TextAlign == HorizontalAlignment.Right)
            {
                format.Alignment = StringAlignment.Far;
            }
            else
            {
                format.Alignment = StringAlignment.Near;
            }

            if (drawAsLink)
            {
                Font linkFont = mjho ?? kjhX;
                // Text is cut at 5000 characters before drawing. Link text uses mjho when set and
                // falls back to kjhX, and its colour comes from GWC with true passed in place of
                // Enabled.
                g.DrawString(qMW.QM4.TruncateLongEnd(text, 5000L), linkFont, kW4.DWL.GWC(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null,
                    textBounds, iy6.vyY.hyd(format), default(XIlm.RIly.NEmB), false, true);
                return;
            }
            g.DrawString(qMW.QM4.TruncateLongEnd(text, 5000L), kjhX, foreColor, null, textBounds, iy6.vyY.hyd(format), default(XIlm.RIly.NEmB), false, true);
        }

        /// <summary>
        /// Left empty so the default background erase does not run; OnPaint fills the whole client
        /// area itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs a)
        {
            
        }

        /// <summary>
        /// Clearing DrawDefault stops the base control from drawing the header.
        /// </summary>
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs a)
        {
            a.DrawDefault = false;
        }   

        /// <summary>
        /// Clearing DrawDefault stops default item drawing; rows are painted in OnPaint.
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs eNOGRAPHICS)
        {
            eNOGRAPHICS.DrawDefault = false;
        }

        /// <summary>
        /// Clearing DrawDefault stops default sub-item drawing; cells are painted through
        /// DrawSubItemContent.
        /// </summary>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs a)
        {
            a.DrawDefault = false;
        }
    }
}
