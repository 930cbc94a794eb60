namespace cEFn
{
    using HETK;
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    ///     Clever class with quite a lot of tricks to fix bugs/behavior relating to menustrips
    /// </summary>
    internal abstract class BFMenuStrips
    {
        private const int WM_MOUSEMOVE = 0x0200;

        private const int WM_MOUSEWHEEL = 0x020A;

        internal static BFMenuStrips? instance;

        /// <summary>
        ///     The monitor scale is used to handle DPI correctly
        /// </summary>
        /// <param name="monitorScale">What to scale the height with</param>
        /// <param name="menuItem">ToolStripMenuItem to set height on</param>
        internal static void SetCorrectHeight(MonitorDPIInfo monitorScale, ToolStripItem menuItem)
        {
            // Items without an owner are left as they are, because the spacing depends on the
            // owner type.
            if (menuItem.Owner is null)
            {
                return;
            }

            // Drop-down style owners (context menu, drop-down menu, overlay) get no margin and 2
            // pixels of vertical padding, before scaling.
            if (menuItem.Owner is BFContextMenuStrip)
            {
                menuItem.Margin = CoreAccessor.BFMainAccessor.BFMath().ScaleByDPIAndRound(monitorScale, new Padding(0, 0, 0, 0), true);
                menuItem.Padding = CoreAccessor.BFMainAccessor.BFMath().ScaleByDPIAndRound(monitorScale, new Padding(0, 2, 0, 2), true);
            }
            else if (menuItem.Owner is ToolStripDropDownMenu)
            {
                menuItem.Margin = CoreAccessor.BFMainAccessor.BFMath().ScaleByDPIAndRound(monitorScale, new Padding(0, 0, 0, 0), true);
                menuItem.Padding = CoreAccessor.BFMainAccessor.BFMath().ScaleByDPIAndRound(monitorScale, new Padding(0, 2, 0, 2), true);
            }
            else if (menuItem.Owner is BFUIOverlay)
            {
                menuItem.Margin = CoreAccessor.BFMainAccessor.BFMath().ScaleByDPIAndRound(monitorScale, new Padding(0, 0, 0, 0), true);
                menuItem.Padding = CoreAccessor.BFMainAccessor.BFMath().ScaleByDPIAndRound(monitorScale, new Padding(0, 2, 0, 2), true);
            }
            else if (menuItem.Owner is BFMenuStrip)
            {
                menuItem.Margin = CoreAccessor.BFMainAccessor.BFMath().ScaleByDPIAndRound(monitorScale, new Padding(2, 2, 2, 3), true);
                menuItem.Padding = CoreAccessor.BFMainAccessor.BFMath().ScaleByDPIAndRound(monitorScale, new Padding(2, 0, 2, 0), true);
            }
            else if (menuItem.Owner is BFToolStrip)
            {
                menuItem.Margin = CoreAccessor.BFMainAccessor.BFMath().ScaleByDPIAndRound(monitorScale, new Padding(2, 2, 2, 3), true);
                menuItem.Padding = CoreAccessor.BFMainAccessor.BFMath().ScaleByDPIAndRound(monitorScale, new Padding(2, 0, 2, 0), true);
            }
        }

        /// <summary>
        ///     Tweaked opening function for menu - to show overlay messages and handle some positioning issues
        /// </summary>
        /// <param name="toolStrip">The ToolStrip to open</param>
        /// <param name="methodBase">Base method invoker</param>
        internal static void OnOpening(ToolStripDropDown toolStrip, BaseMethodInvoker methodBase)
        {
            try
            {
                // The base opening logic runs first, so the hint is positioned against the menu
                // bounds it produces.
                methodBase.Invoke();

                // Hints are not shown while the startup off-screen form check is running. In that
                // case only a warning is logged.
                if (!PublicStaticVariables.StartupCheck.IsVerifyingFormsAreNotOffScreen())
                {
                    if (CoreAccessor.BFMainAccessor.BFGetMonitor == null)
                    {
                        throw new Exception("Monitor accessor is null");
                    }

                    // The monitor is chosen from the strip bounds. If no monitor matches, the
                    // primary monitor is used, and splits are not considered.
                    BFTooltipHandler.ShowIfTooltipIsQueued(CoreAccessor.BFMainAccessor.BFGetMonitor.GetMonitorHelper().GetMonitor(toolStrip.Bounds, false, ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Primary, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.NoSplits), toolStrip, false, "MENU-BFMenuSrips-OnOpeningSHOW");
                }
                else
                {
                    BFLogger.Log("You probably don't want to show overlay hints at this time...", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
            }
            catch (Exception ee)
            {
                BFLogger.Log("", ee, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        ///     ContextMenuStrip opening
        /// </summary>
        /// <param name="contextMenuStrip">The ContextMenuStrip being opened</param>
        /// <param name="methodBase">Base method invoker</param>
        internal static void OnOpened(BFContextMenuStrip contextMenuStrip, BaseMethodInvoker methodBase)
        {
            try
            {
                // Focus is given to the strip before the base handler runs. A null strip skips
                // focus, but the call to the base method still happens.
                contextMenuStrip?.Focus();

                methodBase.Invoke();
            }
            catch (Exception ee)
            {
                BFLogger.Log("", ee, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        ///     Scrolls to the top of a ToolStrip
        /// </summary>
        /// <param name="toolStrip">ToolStrip to scroll</param>
        /// <param name="toolStripBase">The toolstrip base helper structure</param>
        internal static void ScrollToTop(ToolStripDropDown toolStrip, ToolStripBase toolStripBase)
        {
            try
            {
                // An empty strip has no first item, so it returns before indexing.
                if (toolStrip.Items.Count == 0)
                {
                    return;
                }

                BFMenuStrips.ChangeSelection(toolStrip, toolStripBase, toolStrip.Items[0]);
            }
            catch (Exception ee)
            {
                BFLogger.Log("", ee, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        ///     Scrolls to a selected item in a dropdown menu to make it be fully visible
        /// </summary>
        /// <param name="toolStrip">ToolStrip for dropdown menu items</param>
        /// <param name="toolStripBase">The toolstrip base helper structure</param>
        /// <param name="item">The item to scroll to</param>
        internal static void ScrollToItem(ToolStripDropDown toolStrip, ToolStripBase toolStripBase, ToolStripItem item) => BFMenuStrips.ChangeSelection(toolStrip, toolStripBase, item);

        /// <summary>
        ///     Method to change the selection of a toolstrip
        /// </summary>
        /// <param name="toolStrip">The ToolStrip to modify</param>
        /// <param name="toolStripBase">The toolstrip base helper structure</param>
        /// <param name="item">The item to select</param>
        private static void ChangeSelection(ToolStripDropDown toolStrip, ToolStripBase toolStripBase, ToolStripItem item)
        {
            try
            {
                if (item is null)
                {
                    throw new Exception("Item is null");
                }

                if (toolStripBase.ChangeSelectionMethodInfo == null)
                {
                    // Walks three base types up from the runtime type to find the non-public
                    // ChangeSelection method. The result is cached on toolStripBase, so the walk
                    // only runs while the cache is null. A class hierarchy of a different depth
                    // leaves it null.
                    toolStripBase.ChangeSelectionMethodInfo = toolStrip.GetType().BaseType?.BaseType?.BaseType?.GetMethod("ChangeSelection", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
                }

                if (toolStripBase.ChangeSelectionMethodInfo == null)
                {
                    throw new Exception("ChangeSelectionMethodInfo is still null");
                }

                // Invokes the cached method with the item as its only argument. The item must
                // belong to this toolStrip for the selection to be meaningful.
                toolStripBase.ChangeSelectionMethodInfo.Invoke(toolStrip, new object[] { item });
            }
            catch (Exception ee)
            {
                BFLogger.Log("", ee, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        ///     Clears all selections from menustrip items
        /// </summary>
        /// <param name="toolStrip">The ToolStrip to modify</param>
        internal static void ClearAllSelections(ToolStripDropDown toolStrip)
        {
            try
            {
                // ClearAllSelections is non-public and is invoked on the ToolStrip base type. Any
                // failure is logged rather than thrown.
                typeof(ToolStrip).InvokeMember("ClearAllSelections", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.NonPublic, null, toolStrip, null);
            }
            catch (Exception ee)
            {
                BFLogger.Log("", ee, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        ///     WndProc override to add MouseWheel support to toolstrip dropdown lists
        /// </summary>
        /// <param name="toolStripBase">The toolstrip base helper structure</param>
        /// <param name="m">The message events</param>
        /// <param name="methodBase">The base method</param>
        internal static void WndProc(ToolStripBase toolStripBase, ref Message m, BaseMethodInvoker methodBase)
        {
            try
            {
                if (toolStripBase.EnableMouseWheelScrolling)
                {
                    switch (m.Msg)
                    {
                        case WM_MOUSEMOVE:
                            // Mouse moves record which drop-down window is under the pointer.
                            // Later wheel messages scroll that menu, whichever window receives the
                            // message.
                            if (toolStripBase.ActiveHwnd != m.HWnd)
                            {
                                toolStripBase.ActiveHwnd = m.HWnd;
                                // The cast gives null when the handle is not a ToolStripDropDown,
                                // and wheel messages are then ignored until the pointer moves over
                                // one.
                                toolStripBase.ActiveMenu = Control.FromHandle(m.HWnd) as ToolStripDropDown;
                            }
                            break;

                        case WM_MOUSEWHEEL:
                        {
                            if (toolStripBase.ActiveMenu is not null)
                            {
                                nint wParam = m.WParam;
                                // The wheel delta is the signed high word of wParam, in multiples
                                // of 120 per notch.
                                short delta = WinAPIs.GetHighWordAsSignedShort(wParam.ToInt64());
                                BFMenuStrips.HandleDelta(toolStripBase.ActiveMenu, delta);
                            }
                            break;
                        }
                    }
                }

                // The base WndProc always runs, even after handling the wheel, so default
                // processing is kept.
                methodBase.Invoke();
            }
            catch (Exception ee)
            {
                BFLogger.Log("", ee, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                // The base WndProc is called again here, because an exception thrown before the
                // call at the end of the try block would otherwise drop the message. If the base
                // call itself threw, it runs a second time.
                methodBase.Invoke();
            }
        }

        /// <summary>
        ///     Handles scrolling the toolstrip with the mouse
        /// </summary>
        /// <param name="ts">The toolstrip to scroll</param>
        /// <param name="delta">The delta of movement to handle</param>
        private static void HandleDelta(ToolStripDropDown ts, int delta)
        {
            try
            {
                if (ts is not null)
                {
                    if (ts.Items.Count == 0)
                    {
                        return;
                    }

                    ToolStripItem firstItem = ts.Items[0];
                    ToolStripItem lastItem = ts.Items[ts.Items.Count - 1];

                    // If every item is already in view (last bottom inside the height and first
                    // top below 0), there is nothing to scroll, so the wheel is ignored.
                    if (lastItem.Bounds.Bottom < ts.Height && firstItem.Bounds.Top > 0)
                    {
                        return;
                    }

                    // Divides the raw wheel delta by -4 and flips its sign, so one notch of 120
                    // upward becomes -30 (scroll content down) and 120 downward becomes +30. The
                    // value is then in pixels for ScrollInternal.
                    delta /= -4;

                    // When scrolling up, the step is capped so the first item stops 9 pixels below
                    // its top edge. For example, with the first item's top at -20, the delta
                    // becomes -29.
                    if (delta < 0 && firstItem.Bounds.Top - delta > 9)
                    {
                        var bounds = firstItem.Bounds;

                        delta = bounds.Top - 9;
                    }
                    else if (delta > 0 && delta > lastItem.Bounds.Bottom - ts.Height + 9)
                    {
                        var bounds = lastItem.Bounds;

                        delta = bounds.Bottom - ts.Height + 9;
                    }

                    // A capped delta can come out as zero, and the reflection call is skipped in
                    // that case.
                    if (delta != 0)
                    {
                        // ScrollInternal is a non-public ToolStrip member, so it is found by
                        // reflection on every wheel event. A null result means the running
                        // framework has no member with this name.
                        var tsMethod = typeof(ToolStrip).GetMethod("ScrollInternal", BindingFlags.Instance | BindingFlags.NonPublic);

                        if (tsMethod is null)
                        {
                            throw new Exception("Unable to find the scroll method!");
                        }

                        tsMethod.Invoke(ts, new object[] { delta });
                    }
                }
            }
            catch (Exception ee)
            {
                BFLogger.Log("", ee, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        ///     Gets the correct width to use when DropDownMenu text padding is used
        /// </summary>
        /// <param name="item">The ToolStripItem to calculate width</param>
        /// <returns>The calculated width</returns>
        internal static int GetCorrectWidthForDropDownText(ToolStripItem item)
        {
            StringFormat sf = new(StringFormatFlags.NoWrap)
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near,
                HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show,
            };

            Size size = BFTextMeasurer.MeasureStringStatic(item.Text, item.Font, BFMenuHelpers.ToBFDrawStringFormat(sf), true);

            // Adds the item's horizontal padding to the measured text width. The extra 1 allows
            // for rounding in the measurement, so a 57 pixel text with 8 pixels of padding returns
            // 66.
            size.Width += item.Padding.Horizontal;

            return size.Width + 1;
        }

        /// <summary>
        ///     Sets up the new width, height and padding for ToolStrip items
        /// </summary>
        /// <param name="monitorScale">The current monitor scale</param>
        /// <param name="menuItem">The menu item to work with</param>
        /// <param name="baseHeight">The base height</param>
        /// <param name="setToolStripItemPaddingMargin">Whether or not to set ToolStripItem margin and padding</param>
        internal static void OnBFControlScaled(MonitorDPIInfo monitorScale, ToolStripItem menuItem, int baseHeight, bool setToolStripItemPaddingMargin)
        {
            if (setToolStripItemPaddingMargin)
            {
                // Padding and margin are set before the size, so they are in place when the height
                // is applied.
                SetCorrectHeight(monitorScale, menuItem);
            }

            // The item fills its owner's client width. It falls back to 100 when there is no
            // owner.
            menuItem.Width = menuItem.Owner?.ClientSize.Width ?? 100;
            // baseHeight is scaled for the monitor DPI, so a fixed base height stays in proportion
            // across screens.
            menuItem.Height = CoreAccessor.BFMainAccessor.BFMath().Scalni(monitorScale, baseHeight, true);
        }

        internal static bool IsInstanceNull()
        {
            return instance == null;
        }

        internal static BFMenuStrips? GetInstance()
        {
            return instance;
        }
    }
}
