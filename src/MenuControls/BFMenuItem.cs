/*
 * A single menu entry that is drawn as its own layered window inside an owning menu. It holds the
 * entry's display state, an optional submenu and several callbacks. When the mouse moves over the
 * entry it becomes selected, which clears its siblings, may scroll the owner menu, and starts a
 * delayed show of the submenu. Leaving the entry clears the selection unless its submenu is open.
 * Releasing the left button runs either the hover button action or the normal click path. Painting
 * follows ItemType, and focus messages are passed on to the owner menu's window. Each handler logs
 * its own exceptions and still falls through to the base handler.
 */
using System;
using ElvoRio;
using static ElvoRio.BFNativeEnums;
using BFClientTools.BFPublicEnums;
using SkiaSharp;

namespace MenuControls
{
    public partial class BFMenuItem : jI0Q.LayeredWindowBase
    {
        /// <summary>
        /// Chooses the drawing layout. Normal gets the full layout with icon, caption, arrow and
        /// border. The two separator kinds draw a horizontal line, and SeparatorWithText draws its
        /// caption before the line.
        /// </summary>
        public enum tEZW
        {
            Normal,

            SeparatorNoText,

            SeparatorWithText
        }

        /// <summary>
        /// Has no setter call in this class, yet nearly every method dereferences it without a null
        /// check, so it must be assigned before the item handles input or paints.
        /// </summary>
        public yC6.kCY OwnerMenu { get; private set; }

        public tEZW ItemType { get; private set; }

        /// <summary>
        /// Within this class it is read only by ToString; painting decides highlight from hover and
        /// selection instead.
        /// </summary>
        public bool IsHighlighted { get; set; }

        /// <summary>
        /// Takes effect only while aIu2.pIKE() returns false; the caption is then painted with the
        /// kWR colour instead of FWD.
        /// </summary>
        public bool DimWhenInactive { get; set; }

        public tImq.FIma Icon { get; set; }
        /// <summary>
        /// This and the Set* methods below only assign their property; none of them triggers a
        /// redraw, so callers must repaint themselves.
        /// </summary>
        public void SetImage(tImq.FIma value)
        {
            this.Icon = value;
        }

        public string Caption { get; set; }
        public void SetCaption(string value)
        {
            this.Caption = value;
        }

        public string ToolTipText { get; set; }
        public void SetToolTipText(string value)
        {
            this.ToolTipText = value;
        }

        /// <summary>
        /// Within this class it is read only by ToString; visibility and layout are handled outside
        /// this code.
        /// </summary>
        public bool IsAvailable { get; set; }
        public void SetIsAvailable(bool value)
        {
            this.IsAvailable = value;
        }

        public bool IsBold { get; set; }
        public void SetIsBold(bool value)
        {
            this.IsBold = value;
        }

        /// <summary>
        /// Gates most interaction: non-selectable items ignore clicks, never stay selected, get no
        /// hover colouring, and fire no enter or leave actions.
        /// </summary>
        public bool IsSelectable { get; set; }
        public void SetIsSelectable(bool value)
        {
            this.IsSelectable = value;
        }

        bool isSelected;
        /// <summary>
        /// Selecting deselects every sibling in OwnerMenu and can open the submenu; deselecting
        /// cancels a pending submenu show or hides the visible submenu.
        /// </summary>
        public bool IsSelected
        {
            get => this.isSelected;
            set
            {
                // Returning on an unchanged value also ends the recursion that the sibling loops
                // set off: a sibling that is already false returns at once without redrawing.
                if (value == this.isSelected)
                {
                    return;
                }
                // A non-selectable item under the mouse stays unselected, but it still clears its
                // siblings and repaints, so the old highlight goes away as the pointer passes over
                // it.
                if (value && !this.IsSelectable)
                {
                    this.isSelected = false;
                    foreach (BFMenuItem item in this.OwnerMenu.BI0D<BFMenuItem>())
                    {
                        if (item != this)
                        {
                            item.IsSelected = false;
                        }
                    }
                    this.DrawLayeredWindow(InH5.AnHh.KnQX(1219370206 >> 2 ^ 590045440 ^ BnLs.inLf.pn4Q.TnW9), false, true, true, true, 0);
                    return;
                }
                this.isSelected = value;
                if (this.isSelected)
                {
                    // If CIAU() is false, the owner menu is scrolled one step at a time until
                    // CIAU() turns true, for at most MI0L() steps.
                    if (!this.CIAU())
                    {
                        BFRectangle bounds = this.Bounds;
                        // An item whose bottom edge is below its own height is taken to be below
                        // the visible area, and the owner menu scrolls with a negative step;
                        // otherwise it scrolls with a positive step.
                        bool isBelow = bounds.Bottom > this.Height;
                        // The object returned by CI0q is disposed only after the whole scroll loop
                        // has finished.
                        using (this.OwnerMenu.CI0q(isBelow))
                        {
                            for (int i = 0; i < this.OwnerMenu.MI0L(); i++)
                            {
                                if (isBelow)
                                {
                                    this.OwnerMenu.ScrollChildWindowsDelta(-this.OwnerMenu.lCP(), this.OwnerMenu.RCz());
                                }
                                else
                                {
                                    this.OwnerMenu.ScrollChildWindowsDelta(this.OwnerMenu.lCP(), this.OwnerMenu.RCz());
                                }
                                if (this.CIAU())
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // Each sibling set to false here hits the unchanged-value return unless it was
                    // selected, so only the item that was selected before repaints and closes its
                    // submenu.
                    foreach (BFMenuItem item in this.OwnerMenu.BI0D<BFMenuItem>())
                    {
                        if (item != this)
                        {
                            item.IsSelected = false;
                        }
                    }
                }
                else if (this.SubMenu != null)
                {
                    // Stopping and clearing the submenu's delay timer stops a show that was queued
                    // while hovering from firing after the pointer has moved away.
                    TIeT.AIeX timer = this.SubMenu.TimerDelayShow;
                    if (timer != null)
                    {
                        timer.Stop();
                    }
                    this.SubMenu.TimerDelayShow = null;
                }
                // A selected item opens its submenu after the delay; a deselected one hides its
                // open submenu and the submenu's children.
                if (this.SubMenu != null)
                {
                    if (this.isSelected)
                    {
                        this.ShowSubMenuIfNeededUITHREADONLY(true);
                    }
                    else if (this.SubMenu.IsVisible)
                    {
                        this.SubMenu.HideContextMenuThisOnlyAndChildrenUITHREADONLY(true, InH5.AnHh.KnQX(-189008690 ^ -899381607 ^ BnLs.inLf.pn4Q.Sn4H));
                    }
                }
                // One repaint after all state changes, so the background, border and arrow colours
                // match the final selection.
                this.DrawLayeredWindow(InH5.AnHh.KnQX(556414773 ^ 725656567 ^ BnLs.inLf.pn4Q.RnLG), false, true, true, true, 0);
            }
        }

        bool isChecked;
        /// <summary>
        /// Assigning this always repaints, even when the value is unchanged; use
        /// SetIsCheckedWithoutRedraw to batch several changes.
        /// </summary>
        public bool IsChecked
        {
            get => this.isChecked;
            set
            {
                this.isChecked = value;
                this.DrawLayeredWindow(InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 234420569 ^ BnLs.inLf.pn4Q.Yn4U), false, true, true, true, 0);
            }
        }
        public void SetIsCheckedWithoutRedraw(bool value)
        {
            this.isChecked = value;
        }
        /// <summary>
        /// By default it does not redraw, which differs from assigning IsChecked.
        /// </summary>
        public void SetIsChecked(bool value, bool redraw = false)
        {
            if (redraw)
            {
                this.IsChecked = value;
            }
            else
            {
                this.SetIsCheckedWithoutRedraw(value);
            }
        }

        yC6.kCY subMenu;
        /// <summary>
        /// A non-null submenu is told about this item through uCs(this). Assigning null only clears
        /// the field and does not notify the previous submenu.
        /// </summary>
        public yC6.kCY SubMenu
        {
            get => this.subMenu;
            set
            {
                this.subMenu = value;
                if (this.subMenu != null)
                {
                    this.subMenu.uCs(this);
                }
            }
        }
        /// <summary>
        /// Throws a plain Exception, with the caption appended to its message, when no submenu has
        /// been assigned.
        /// </summary>
        public yC6.kCY SubMenuOrThrow
        {
            get
            {
                if (this.SubMenu == null)
                {
                    throw new Exception(InH5.AnHh.KnQX(-767846020 >> 6 ^ -7250657 ^ BnLs.inLf.pn4Q.FnWl) + this.Caption);
                }
                return this.SubMenu;
            }
        }

        internal bool InternalFlag { get; set; }

        /// <summary>
        /// Called only for selectable items with no submenu, and only after the whole menu
        /// hierarchy has been hidden.
        /// </summary>
        public yC6.kCY.EEZQ ClickAction { get; set; }

        /// <summary>
        /// Like MouseLeaveAction, it fires only for selectable items that have no submenu.
        /// </summary>
        public yC6.kCY.hEZL MouseEnterAction { get; set; }

        public yC6.kCY.DEZ4 MouseLeaveAction { get; set; }

        /// <summary>
        /// The hover button exists only when both this image and HoverButtonClickAction are set.
        /// Without either one, GetHoverButtonBounds is empty and no space is reserved.
        /// </summary>
        public tImq.FIma HoverButtonImage { get; set; }

        public yC6.kCY.EEZQ HoverButtonClickAction { get; set; }

        /// <summary>
        /// Because the Obsolete error flag is true, compiling any use of this fails, and calling it
        /// through reflection throws.
        /// </summary>
        [Obsolete("Use IsSelectable instead.", true)]
        public bool IsEnabled
        {
            get
            {
                throw new Exception(InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -453439636 ^ BnLs.inLf.pn4Q.anLK));
            }
            set
            {
                throw new Exception(InH5.AnHh.KnQX(50030686 ^ 39122128 ^ BnLs.inLf.pn4Q.anLi));
            }
        }

        /// <summary>
        /// Also a compile error to use; IsAvailable is the supported property.
        /// </summary>
        [Obsolete("Use IsAvailable instead.", true)]
        public bool IsVisible
        {
            get
            {
                throw new Exception(InH5.AnHh.KnQX(-767846020 >> 6 ^ -1256148925 ^ BnLs.inLf.pn4Q.An4g));
            }
            set
            {
                throw new Exception(InH5.AnHh.KnQX(-539085880 ^ -85297003 ^ BnLs.inLf.pn4Q.YnLz));
            }
        }

        /// <summary>
        /// An existing submenu for which NIuB() returns true is closed with a 5000 timeout and
        /// dropped, and a new one is built. Otherwise the existing submenu is kept. In both cases
        /// D06 and F0d are replaced, so calling this again only swaps the two actions.
        /// </summary>
        public void CreateSubMenu(string name, UTv.xTF.KEiY setAction = null, UTv.xTF.KEiY setSubmenusAction = null)
        {
            if (this.SubMenu != null && this.SubMenu.NIuB())
            {
                this.SubMenu.CloseWindow(5000u, InH5.AnHh.KnQX(-745913582 ^ -1517587201 ^ BnLs.inLf.pn4Q.Rn47));
                this.SubMenu = null;
            }
            if (this.SubMenu == null)
            {
                // The setter registers this item with the new submenu through uCs.
                this.SubMenu = new yC6.kCY(this.aIu2, name);
            }
            this.SubMenu.D06 = setAction;
            this.SubMenu.F0d = setSubmenusAction;
        }

        /// <summary>
        /// Items with a submenu open it at once instead of after the hover delay. Other items hide
        /// the full menu hierarchy first, so ClickAction runs with the menu already closed.
        /// Exceptions are logged and not rethrown.
        /// </summary>
        public void LeftClickItemUITHREADONLY()
        {
            try
            {
                if (!this.IsSelectable)
                {
                    return;
                }
                if (this.SubMenu != null)
                {
                    this.ShowSubMenuIfNeededUITHREADONLY(false);
                }
                else if (this.ClickAction != null)
                {
                    this.OwnerMenu.HideContextMenuFullHierarchyUITHREADONLY(false, InH5.AnHh.KnQX(-1436410827 ^ -1777774865 ^ BnLs.inLf.pn4Q.SnW4));
                    this.ClickAction.Invoke(this);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(this.ToString(), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(724685064 << 1 ^ 1544107288 ^ BnLs.inLf.pn4Q.RnLG), InH5.AnHh.KnQX(1585541603 ^ 369002704 ^ BnLs.inLf.pn4Q.Bn4X), 307);
            }
        }

        /// <summary>
        /// Shared by the delayed path from IsSelected and the immediate path from clicking. Any
        /// pending timer that DCZ() returns is stopped and cleared through JCy(null) before the
        /// visibility check, so a queued show never races a direct one.
        /// </summary>
        public void ShowSubMenuIfNeededUITHREADONLY(bool delayShow)
        {
            try
            {
                if (this.SubMenu == null)
                {
                    return;
                }
                TIeT.AIeX timer = this.SubMenu.DCZ();
                if (timer != null)
                {
                    timer.Stop();
                }
                this.SubMenu.JCy(null);
                if (this.SubMenu.IsVisible)
                {
                    return;
                }
                // A submenu whose lCf() is not this item is only logged; the submenu is still
                // shown.
                if (this.SubMenu.lCf() != this)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(2128409294 ^ 100605645 ^ BnLs.inLf.pn4Q.rnWv), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -1938755216 ^ BnLs.inLf.pn4Q.LnL5), InH5.AnHh.KnQX(-1909027890 >> 1 ^ -644250906 ^ BnLs.inLf.pn4Q.xnW0), 325);
                }
                // The item's rectangle from OICU() is grown by RCz() on every side. For example,
                // (10,40,200,24) with RCz()=1 becomes (9,39,202,26), and this rectangle is passed
                // with NextToRectangle placement.
                BFRectangle bounds = new BFRectangle(this.OICU().X - this.OwnerMenu.RCz(), this.OICU().Y - this.OwnerMenu.RCz(), this.OICU().Width + this.OwnerMenu.RCz() * 2, this.OICU().Height + this.OwnerMenu.RCz() * 2);
                this.SubMenu.ShowContextMenuUITHREADONLY(delayShow, bounds, this.OwnerMenu, yC6.kCY.IEZr.NextToRectangle, yC6.kCY.cEZH.None, false);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(this.ToString(), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-696440947 >> 6 ^ -1990673663 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(590266369 ^ 1586514134 ^ BnLs.inLf.pn4Q.Wn4G), 341);
            }
        }

        /// <summary>
        /// Returns the button area in the item's own coordinates: a strip of width PCo()+2*HC8()
        /// along the right edge, at full height. With Width=200, HC8()=4 and PCo()=16, it gives
        /// X=176 and width 24, ending exactly at 200.
        /// </summary>
        BFRectangle GetHoverButtonBounds()
        {
            BFRectangle result;
            try
            {
                if (this.HoverButtonClickAction == null)
                {
                    result = BFRectangle.Empty;
                }
                else if (this.HoverButtonImage == null)
                {
                    result = BFRectangle.Empty;
                }
                else
                {
                    result = new BFRectangle(this.Width - this.OwnerMenu.HC8() - this.OwnerMenu.PCo() - this.OwnerMenu.HC8(), 0, this.OwnerMenu.PCo() + this.OwnerMenu.HC8() * 2, this.Height);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(this.ToString(), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(590266369 ^ 649031576 ^ BnLs.inLf.pn4Q.LnL5), InH5.AnHh.KnQX(~1698837438 ^ -509730456 ^ BnLs.inLf.pn4Q.rnWv), 362);
                // An empty rectangle on failure means no hit test and no highlight for the button.
                result = BFRectangle.Empty;
            }
            return result;
        }

        /// <summary>
        /// The local button bounds are moved by the X and Y of OICU() before the cursor test, so
        /// the test runs in the same coordinate space as OICU(). It returns false when the button
        /// is not configured or an exception occurs.
        /// </summary>
        bool IsMouseOverHoverButton()
        {
            bool result;
            try
            {
                if (this.HoverButtonClickAction == null)
                {
                    result = false;
                }
                else if (this.HoverButtonImage == null)
                {
                    result = false;
                }
                else
                {
                    BFRectangle itemBounds = this.OICU();
                    BFRectangle bounds = this.GetHoverButtonBounds();
                    bounds.X += itemBounds.X;
                    bounds.Y += itemBounds.Y;
                    result = bounds.ContainsMouseCursor();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(this.ToString(), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 460654205 ^ BnLs.inLf.pn4Q.lnWs), InH5.AnHh.KnQX(-298144049 << 2 ^ -1952874694 ^ BnLs.inLf.pn4Q.VnWg), 384);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Closes the submenu with a 5000 timeout before the base disposal, so the submenu does not
        /// outlive its item.
        /// </summary>
        protected override BFPublicEnums.OverrideReturnValue DisposeWorker()
        {
            BFPublicEnums.OverrideReturnValue result;
            try
            {
                yC6.kCY submenuCanvas = this.SubMenu;
                if (submenuCanvas != null)
                {
                    submenuCanvas.CloseWindow(5000u, InH5.AnHh.KnQX(1163787770 << 6 ^ 1772095971 ^ BnLs.inLf.pn4Q.Sn4H));
                }
                result = base.DisposeWorker();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(this.ToString(), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-476038363 ^ -349990826 ^ BnLs.inLf.pn4Q.NnL8), InH5.AnHh.KnQX(-1031070423 ^ -638612946 ^ BnLs.inLf.pn4Q.qnWE), 398);
                // The base disposal is also called on the failure path, so the base cleanup is
                // still attempted.
                result = base.DisposeWorker();
            }
            return result;
        }

        /// <summary>
        /// Used as the context text in this class's log calls; includes the caption, type, and the
        /// IsAvailable and IsHighlighted flags formatted through eKQ.
        /// </summary>
        public override string ToString()
        {
            return InH5.AnHh.KnQX(~-966571984 ^ 1639601710 ^ BnLs.inLf.pn4Q.Xn4b)
                + this.Caption
                + InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -425063378 ^ BnLs.inLf.pn4Q.sn4E)
                + this.ItemType.ToString()
                + InH5.AnHh.KnQX(~-1843635351 ^ 818185230 ^ BnLs.inLf.pn4Q.Vn44)
                + GarneNix.Booleans.BoolExtensions.eKQ(this.IsAvailable)
                + InH5.AnHh.KnQX(~-1843635351 ^ 1988572219 ^ BnLs.inLf.pn4Q.qnWE)
                + GarneNix.Booleans.BoolExtensions.eKQ(this.IsHighlighted);
        }

        /// <summary>
        /// Repaints the whole surface each time, starting with Clear, so no earlier content
        /// remains.
        /// </summary>
        protected override void DrawLayeredWindowWorker(VALLATRO.KYu.rE3p g, string reason)
        {
            if (this.ItemType == tEZW.SeparatorNoText)
            {
                // Separators always use the plain, non-hovered, inactive colours; the line is 1 px
                // thick at half height and inset by HC8() at both ends.
                g.Clear(U6d.d66.b6T(kW4.DWL.BW0(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)));
                g.DrawLine(U6d.d66.b6T(kW4.DWL.tW9(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)), new BFPoint(this.OwnerMenu.HC8(), this.Height / 2), new BFPoint(this.Width - this.OwnerMenu.HC8(), this.Height / 2), 1, true);
                return;
            }
            if (this.ItemType == tEZW.SeparatorWithText)
            {
                g.Clear(U6d.d66.b6T(kW4.DWL.BW0(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)));
                // An empty caption falls back to the plain separator line.
                if (this.Caption.Length <= 0)
                {
                    g.DrawLine(U6d.d66.b6T(kW4.DWL.tW9(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)), new BFPoint(this.OwnerMenu.HC8(), this.Height / 2), new BFPoint(this.Width - this.OwnerMenu.HC8(), this.Height / 2), 1, true);
                    return;
                }
                int textLeft = this.OwnerMenu.HC8();
                g.DrawString(g6D.W6u.d69(this.Caption), this.OwnerMenu.I0Q, U6d.d66.b6T(kW4.DWL.FWD(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)), new BFRectangle(textLeft, this.qIuI(-2, true), this.Width - textLeft - this.OwnerMenu.HC8(), this.Height), new g6D.W6u(g6D.W6u.UE3P.Near, g6D.W6u.UE3P.Centre, g6D.W6u.uE3b.SingleLineWithEllipsisEnd, false), 0f, 1f, 0m, VALLATRO.KYu.PE3w.Centre, null, 1, 0f, 0f, null, false);
                // The measured caption width sets where the line starts, one HC8() gap after the
                // text. With HC8()=4 and text 50 wide, the line runs from X=58 to Width-4.
                BFSize bfsize = g.ME38(g6D.W6u.d69(this.Caption), this.OwnerMenu.I0Q, this.Size, true, out bool truncated);
                g.DrawLine(U6d.d66.b6T(kW4.DWL.tW9(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)), new BFPoint(this.OwnerMenu.HC8() + bfsize.Width + this.OwnerMenu.HC8(), this.Height / 2), new BFPoint(this.Width - this.OwnerMenu.HC8(), this.Height / 2), 1, true);
                return;
            }
            // A value outside the three named members leaves the cleared surface unpainted.
            if (this.ItemType != tEZW.Normal)
            {
                return;
            }

            // isActive also stays true while the submenu is visible, so the parent item stays
            // highlighted while the pointer is inside the submenu.
            bool isHovered = this.IsSelectable && this.DIuv();
            bool isActive = this.IsSelected || (this.SubMenu != null && this.SubMenu.IsVisible);

            // Checked items use the rWs background, while unchecked ones use BW0, both taking the
            // hover and active flags.
            if (this.IsChecked)
            {
                g.Clear(U6d.d66.b6T(kW4.DWL.rWs(true, isHovered, isActive, BFColourControlsThemeEnum.AutomaticDetection)));
            }
            else
            {
                g.Clear(U6d.d66.b6T(kW4.DWL.BW0(true, isHovered, isActive, BFColourControlsThemeEnum.AutomaticDetection)));
            }

            if (this.Icon != null)
            {
                // The icon is rendered as a PCo() square, placed HC8() from the left and centred
                // vertically; the rendered bitmap is disposed right after drawing.
                using (VALLATRO.KYu bitmap = this.Icon.JIm8(new BFSize(this.OwnerMenu.PCo()), false, BFImageColourModeEnum.Normal, BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, BFSvgColourModeEnum.NULL))
                {
                    g.DrawBitmap(bitmap, new BFRectangle(this.OwnerMenu.HC8(), this.Height / 2 - bitmap.Height / 2, bitmap.Width, bitmap.Height), default(BFRectangle?), true, 0m, VALLATRO.KYu.PE3w.Centre, null, null, 1m, false);
                }
            }

            // The caption loses hoverButtonWidth whenever the button is configured, even when
            // GIDv() is false and the button is not drawn.
            int hoverButtonWidth = 0;
            if (this.HoverButtonClickAction != null && this.HoverButtonImage != null)
            {
                hoverButtonWidth = this.OwnerMenu.PCo() + this.OwnerMenu.HC8() * 2;
                if (this.GIDv())
                {
                    if (this.IsMouseOverHoverButton())
                    {
                        // The fill and border appear only while the cursor is inside the button,
                        // which is separate from the item's own hover state.
                        g.DrawFilledRectangle(U6d.d66.b6T(kW4.DWL.kWR(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)), this.GetHoverButtonBounds(), 0, true);
                        g.DrawBorderInside(U6d.d66.b6T(kW4.DWL.tW9(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)), this.GetHoverButtonBounds(), this.qIuI(1, true), null, 0, VALLATRO.KYu.XE3k.All, true);
                    }
                    using (VALLATRO.KYu bitmap2 = this.HoverButtonImage.JIm8(new BFSize(this.OwnerMenu.PCo()), false, BFImageColourModeEnum.Normal, BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, BFSvgColourModeEnum.NULL))
                    {
                        // The image X of Width-PCo()-HC8() puts it inside the GetHoverButtonBounds
                        // strip, with HC8() padding on each side.
                        g.DrawBitmap(bitmap2, new BFRectangle(this.Width - this.OwnerMenu.PCo() - this.OwnerMenu.HC8(), this.Height / 2 - bitmap2.Height / 2, bitmap2.Width, bitmap2.Height), default(BFRectangle?), true, 0m, VALLATRO.KYu.PE3w.Centre, null, null, 1m, false);
                    }
                }
            }

            if (this.Caption.Length > 0)
            {
                // The icon column is reserved even without an icon, so captions line up. With
                // HC8()=4 and PCo()=16, the text starts at 4+16+4+4=28.
                int textLeft = this.OwnerMenu.HC8() + this.OwnerMenu.PCo() + this.OwnerMenu.HC8() + this.OwnerMenu.HC8();
                // Must run before I0Q or K0L is read, since those fonts may not exist yet.
                this.OwnerMenu.CreateFontsIfNeeded();
                TmU.Am2 font = this.OwnerMenu.I0Q;
                if (this.IsBold)
                {
                    font = this.OwnerMenu.K0L;
                }
                SKColor skcolor;
                if (this.DimWhenInactive && !this.aIu2.pIKE())
                {
                    skcolor = U6d.d66.b6T(kW4.DWL.kWR(this.IsSelectable, isHovered, isActive, BFColourControlsThemeEnum.AutomaticDetection));
                }
                else
                {
                    skcolor = U6d.d66.b6T(kW4.DWL.FWD(this.IsSelectable, isHovered, isActive, BFColourControlsThemeEnum.AutomaticDetection));
                }
                // Available width is Width minus textLeft, right padding and the hover button.
                // With Width=200, textLeft=28, HC8()=4 and a 24-wide button, it gives 144, and
                // longer text ends in an ellipsis.
                g.DrawString(g6D.W6u.d69(this.Caption), font, skcolor, new BFRectangle(textLeft, this.qIuI(-2, true), this.Width - textLeft - this.OwnerMenu.HC8() - hoverButtonWidth, this.Height), new g6D.W6u(g6D.W6u.UE3P.Near, g6D.W6u.UE3P.Centre, g6D.W6u.uE3b.SingleLineWithEllipsisEnd, false), 0f, 1f, 0m, VALLATRO.KYu.PE3w.Centre, null, 1, 0f, 0f, null, false);
            }

            if (this.SubMenu != null)
            {
                // The right-pointing arrow is half of PCo() wide and sits HC8() from the right
                // edge, centred vertically.
                int arrowSize = this.OwnerMenu.PCo() / 2;
                g.DrawFilledTriangle(U6d.d66.b6T(kW4.DWL.FWD(this.IsSelectable, isHovered, isActive, BFColourControlsThemeEnum.AutomaticDetection)), new BFRectangle(this.Width - this.OwnerMenu.HC8() - arrowSize, this.Height / 2 - arrowSize / 2, arrowSize, arrowSize), VALLATRO.KYu.tE31.Right, false, true);
            }

            // The border, RCz() thick, marks hovered, active or checked items.
            if (isHovered || isActive || this.IsChecked)
            {
                g.DrawBorderInside(U6d.d66.b6T(kW4.DWL.tW9(this.IsSelectable, isHovered, isActive, BFColourControlsThemeEnum.AutomaticDetection)), new BFRectangle(0, 0, this.Width, this.Height), this.OwnerMenu.RCz(), null, 0, VALLATRO.KYu.XE3k.All, true);
            }
        }

        /// <summary>
        /// Hides the owner's tooltip on press; the click itself is handled on release.
        /// </summary>
        protected override nint WndProcLButtonDown(nint hwnd, sIbB.CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            nint result;
            try
            {
                this.OwnerMenu.HideToolTipUITHREADONLY();
                result = base.WndProcLButtonDown(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -1477918658 ^ BnLs.inLf.pn4Q.VnWS), InH5.AnHh.KnQX(-1038437996 ^ -946135071 ^ BnLs.inLf.pn4Q.LnL5), 16);
                result = base.WndProcLButtonDown(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
            }
            return result;
        }

        /// <summary>
        /// Acts on release. A release over the hover button runs only HoverButtonClickAction and
        /// skips the normal click and submenu path.
        /// </summary>
        protected override nint WndProcLButtonUp(nint hwnd, sIbB.CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            nint result;
            try
            {
                this.OwnerMenu.HideToolTipUITHREADONLY();
                if (this.IsMouseOverHoverButton())
                {
                    yC6.kCY.EEZQ hoverButtonAction = this.HoverButtonClickAction;
                    if (hoverButtonAction != null)
                    {
                        hoverButtonAction.Invoke(this);
                    }
                }
                else
                {
                    this.LeftClickItemUITHREADONLY();
                }
                result = base.WndProcLButtonUp(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1568751572 ^ BnLs.inLf.pn4Q.Pn4q), InH5.AnHh.KnQX(1114268477 << 6 ^ -1431913410 ^ BnLs.inLf.pn4Q.Un4d), 36);
                result = base.WndProcLButtonUp(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
            }
            return result;
        }

        /// <summary>
        /// Only the first move after entering focuses the owner, shows the tooltip and fires
        /// MouseEnterAction. Every move sets IsSelected, which is a no-op after the first thanks to
        /// the unchanged-value check, and cancels the owner's DCZ() timer.
        /// </summary>
        protected override BFPublicEnums.OverrideReturnValue WndProcMouseMove(nint hwnd, sIbB.CIbs.WindowsMessage message, nuint wParam, nint lParam, BFPoint pointClient, bool isEntering)
        {
            BFPublicEnums.OverrideReturnValue result;
            try
            {
                if (isEntering)
                {
                    this.OwnerMenu.FocusWindow();
                    this.OwnerMenu.ShowToolTipForItemIfNeededUITHREADONLY(this);
                    if (this.IsSelectable && this.SubMenu == null && this.MouseEnterAction != null)
                    {
                        this.MouseEnterAction.Invoke(this);
                    }
                }
                this.IsSelected = true;
                // Stopping and clearing the owner menu's own pending timer keeps it from acting
                // while the pointer is over this item.
                TIeT.AIeX aiex = this.OwnerMenu.DCZ();
                if (aiex != null)
                {
                    aiex.Stop();
                }
                this.OwnerMenu.JCy(null);
                result = base.WndProcMouseMove(hwnd, message, wParam, lParam, pointClient, isEntering);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-(1914406132) ^ -583810435 ^ BnLs.inLf.pn4Q.UnWX), InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1274969412 ^ BnLs.inLf.pn4Q.FnWl), 67);
                result = base.WndProcMouseMove(hwnd, message, wParam, lParam, pointClient, isEntering);
            }
            return result;
        }

        /// <summary>
        /// Keeps the selection while the submenu is visible, so moving the pointer into the submenu
        /// does not close it.
        /// </summary>
        protected override BFPublicEnums.OverrideReturnValue WndProcMouseLeave()
        {
            BFPublicEnums.OverrideReturnValue result = default(BFPublicEnums.OverrideReturnValue);
            try
            {
                this.OwnerMenu.HideToolTipUITHREADONLY();
                if (this.SubMenu == null || !this.SubMenu.IsVisible)
                {
                    this.IsSelected = false;
                }
                if (this.IsSelectable && this.SubMenu == null && this.MouseLeaveAction != null)
                {
                    this.MouseLeaveAction.Invoke(this);
                }
                result = base.WndProcMouseLeave();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1114268477 << 6 ^ -1706984580 ^ BnLs.inLf.pn4Q.FnWl), InH5.AnHh.KnQX(~1619615880 ^ -1841307009 ^ BnLs.inLf.pn4Q.Nn4J), 92);
                result = base.WndProcMouseLeave();
            }
            return result;
        }

        protected override nint WndProcWorker(nint hwnd, sIbB.CIbs.WindowsMessage message, nuint wParam, nint lParam, bool allowCallsToDefWindowProc)
        {
            nint result;
            try
            {
                // Loss of focus is relayed to the owner menu's window from fIuq() with a timeout.
                // The value returned by that send is then replaced by the base result.
                if (message == sIbB.CIbs.WindowsMessage.WM_KILLFOCUS)
                {
                    HI46.iI4Y.SendMessageWithTimeout(true, this.OwnerMenu.fIuq(), (uint)message, wParam, lParam, FS5.cSh.QSM(new decimal(5)), out result);
                    result = base.WndProcWorker(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
                }
                else if (message == sIbB.CIbs.WindowsMessage.WM_SETFOCUS)
                {
                    // Gaining focus passes it straight to the owner menu's window, so keyboard
                    // focus stays with the menu and not with this item.
                    BFNativeMethods.SetFocus(this.OwnerMenu.fIuq());
                    result = base.WndProcWorker(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
                }
                else
                {
                    result = base.WndProcWorker(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(459886330 + -286999969 ^ 386202362 ^ BnLs.inLf.pn4Q.Ln4p), InH5.AnHh.KnQX(459886330 + -286999969 ^ 386203596 ^ BnLs.inLf.pn4Q.Ln4p), 119);
                result = base.WndProcWorker(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
            }
            return result;
        }
    }
}
