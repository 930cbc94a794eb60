/*
 * Implements a generic layered-window slider that lays out a deduplicated list of values as evenly
 * spaced ticks on a line, so the user can pick one by clicking or dragging. SetupRealTime must run
 * first. It stores the items, labels and callbacks, restores the selection from an optional
 * setting, works out the enabled state and reports the initial selection. Each paint in
 * DrawLayeredWindowWorker recomputes the padding and item spacing. SelectItemAtPoint reuses those
 * stored values to map a mouse X to an item, so hit testing follows the most recent layout. The
 * selected index is the state shared by painting, mouse handling and the SelectedItem getter,
 * which falls back to item 0 or default(T).
 */
using System;
using System.Collections.Generic;
using VALLATRO;
using static VALLATRO.KYu;
using g6D;
using static sIbB.CIbs;
using kW4;
using nIZY;
using zIfU;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using BFClientTools.BFNativeEnums;
using static ElvoRio.BFNativeEnums;
using TmU;
using DmL;
using dITI;
using Wma;
using hIgO;
using System.Windows.Forms;
using UTv.xTF;
using jI0Q;
using SkiaSharp;
using STD;
using Hj9d;
using oIRR;

namespace kjno
{
    /// <summary>
    /// Selector control that shows a set of discrete values along a line with tick marks and a marker on the selected value.
    /// </summary>    
    public partial class Vjn8<T> : LayeredWindowBase
    {
        #region Private Variables
        /// <summary>
        /// Items in the order given to SetupRealTime with later duplicates dropped; positions in
        /// this list define both the tick order and selectedIndex.
        /// </summary>
        readonly List<T> itemList = new List<T>();
        /// <summary>
        /// Items whose labels are drawn in addition to the first and last; when empty, every label
        /// is drawn.
        /// </summary>
        readonly List<T> itemsToDraw = new List<T>();
        /// <summary>
        /// Distance in pixels between neighbouring ticks, recomputed on each paint and read by the
        /// hit test, so it is 0 until the first paint.
        /// </summary>
        decimal itemSpacing = 0;
        /// <summary>
        /// True while a press or drag is selecting; it is passed to the radio-button marker so it
        /// draws pressed, and it is cleared on button up or when disabled.
        /// </summary>
        bool isMouseDown = false;
        string suffixText = "";
        bool textVertical = false;
        /// <summary>
        /// Overwritten on every paint; the hit test uses whatever the last paint stored.
        /// </summary>
        Padding gridPadding = new Padding(10, 2, 10, 2);
        /// <summary>
        /// Items equal to this get " *" appended; when the caller omits it, it stays default(T), so
        /// for value types an item such as 0 is starred.
        /// </summary>
        T recommendedValue = default(T);
        /// <summary>
        /// Built lazily on the first paint and released on theme, language or DPI change.
        /// </summary>
        Am2 fontRegular = null;
        Am2 fontBold = null;
        Vjn8<T>.CnY7 selectedItemChangedMethod = null;
        /// <summary>
        /// Optional extra condition for enabling; null counts as satisfied.
        /// </summary>
        UTv.xTF.nEiQ enabledExtraMethod = null;
        /// <summary>
        /// When null, SetEnabledFromValues never changes IsEnabled.
        /// </summary>
        nIZY.BFSetting<T> settingControl = null;
        bool isSetup = true;
        #endregion

        #region Public Properties
        /// <summary>
        /// -1 means nothing is selected yet; SetupRealTime or the first read of SelectedItem moves
        /// it to 0.
        /// </summary>
        int selectedIndex = -1;
        /// <summary>
        /// Returns the selected item or the default value if not valid.
        /// </summary>
        public T SelectedItem
        {
            get
            {
                // An out-of-range index is repaired to 0, with a redraw, before it is read.
                if (selectedIndex < 0 || selectedIndex >= itemList.Count)
                {
                    SelectDefaultIfNeeded();
                    // Still out of range only when the list is empty, because the repair sets 0
                    // regardless of Count.
                    if (selectedIndex < 0 || selectedIndex >= itemList.Count)
                    {
                        return default(T);
                    }
                }
                return itemList[selectedIndex];
            }
        }
        #endregion

        #region General Public Methods
        string text = "";
        /// <summary>
        /// Hides the base Text and holds only the trimmed prefix; a non-empty value makes the paint
        /// draw the header label.
        /// </summary>
        new public string Text { get { return text; } set { text = value; } }

        /// <summary>
        /// Call this whenever you want to set the control up.
        /// </summary>
        /// <param name="textPrefix">If null or empty string, the title text will be hidden.</param>
        /// <param name="textSuffix">Appended to each drawn value; null is treated as an empty string.</param>
        /// <param name="items">The list of items shown.</param>
        /// <param name="itemsToDrawORNullForDrawAll">The items whose text is drawn (the first and last item are always drawn). If null or empty, the text of all items is drawn.</param>
        /// <param name="isTextVertical">If true, the item texts are drawn rotated by 90 degrees below the tick marks, otherwise horizontally.</param>
        /// <param name="setting">The KIZn setting used to maintain this control (optional).</param>
        /// <param name="lblUserNotification">The label to manage user notifications that this control is locked by ADM (optional).</param>
        /// <param name="methodSelectedItemChanged">Called when the selected item has been changed by the user. isFromSetupCall=true means this is called from Setup.</param>
        /// <param name="methodEnabledExtra">Gets the extra enabled states (optional).</param>
        /// <param name="recommendedValueToHighlight">The value whose text is marked as recommended.</param>
        public void SetupRealTime(string textPrefix, string textSuffix, List<T> items, List<T> itemsToDrawORNullForDrawAll,
            bool isTextVertical, nIZY.BFSetting<T> setting, Hj9d.Nj96 lblUserNotification, Vjn8<T>.CnY7 methodSelectedItemChanged, nEiQ methodEnabledExtra = null, T recommendedValueToHighlight = default(T))
        {
            try
            {
                isSetup = true;

                // A null prefix becomes empty, which hides the header; surrounding whitespace is
                // removed.
                Text = textPrefix;
                if (Text == null) { Text = ""; }
                Text = Text.Trim();

                // The suffix is trimmed too, so " ms" is appended as "ms" with no separating
                // space.
                suffixText = textSuffix;
                if (suffixText == null) { suffixText = ""; }
                suffixText = suffixText.Trim();
                textVertical = isTextVertical;
                recommendedValue = recommendedValueToHighlight;

                /*Remove duplicates*/
                itemList.Clear();
                // Equality comes from Contains, so [1, 2, 2, 3] becomes [1, 2, 3]; a null items
                // list throws here and the catch logs it, leaving itemList empty.
                foreach (T item in items)
                {
                    if (!itemList.Contains(item))
                    {
                        itemList.Add(item);
                    }
                }

                /*Remove duplicates*/
                itemsToDraw.Clear();
                // A null list leaves itemsToDraw empty, which the paint treats as "draw every
                // label".
                if (itemsToDrawORNullForDrawAll != null)
                {
                    foreach (T item in itemsToDrawORNullForDrawAll)
                    {
                        if (!itemsToDraw.Contains(item))
                        {
                            itemsToDraw.Add(item);
                        }
                    }
                }

                // A previous selectedIndex survives a new setup if it still fits the new list, so
                // without a setting the selection keeps its position, not its value; only an
                // out-of-range index is reset to 0.
                SelectDefaultIfNeeded();
                if (setting != null)
                {
                    // A value not in the list falls back to item 0 without any callback.
                    SelectItemNoEventsFire(setting.PnDx());
                }

                // These must be stored before SetEnabledFromValues, which reads settingControl and
                // enabledExtraMethod.
                selectedItemChangedMethod = methodSelectedItemChanged;
                enabledExtraMethod = methodEnabledExtra;
                settingControl = setting;
                SetEnabledFromValues();

                /*needs to be called after selected item has been setup*/
                if (selectedItemChangedMethod != null)
                {
                    // Fires once per setup with true, even when the selection did not change.
                    selectedItemChangedMethod(true, SelectedItem);
                }

                // The lock notice is requested only when a setting is supplied.
                if (setting == null) { }
                else
                {
                    BFData.xIsT().SettingADMShowLocked(setting.jIZh(), lblUserNotification);
                }
                DrawLayeredWindow("Setup", false, true, true, true, 0);
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the control keeps whatever state it reached before
                // the failure.
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Set the enabled state from the supplied KIZn setting (plus nEiQ methodEnabledExtra if not null) using the current user level against the KIZn object minimum supported level.
        /// </summary>
        public void SetEnabledFromValues()
        {
            try
            {
                // With no setting, IsEnabled is left as it is rather than forced either way.
                if (settingControl == null)
                {
                    return;
                }
                else
                {
                    // Enabling needs all four conditions: XIZk() true, jIZh() false, tIRZ() at
                    // least bIZp, and the extra callback absent or returning true; any failing
                    // condition disables the control.
                    if (settingControl.XIZk() && !settingControl.jIZh() && oIRR.hIR9.tIRZ() >= settingControl.bIZp && (enabledExtraMethod == null ? true : enabledExtraMethod()))
                    {
                        IsEnabled = true;
                    }
                    else
                    {
                        IsEnabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // An exception during the evaluation disables the control.
                IsEnabled = false;
            }
        }

        /// <summary>
        /// If the selected index does not contain a valid value >=0 && <Count, select item 0.
        /// </summary>
        public void SelectDefaultIfNeeded()
        {
            // On an empty list this still sets 0, which stays invalid; no selection callback is
            // fired.
            if (selectedIndex >= 0 && selectedIndex < itemList.Count) { return; }
            selectedIndex = 0;
            DrawLayeredWindow("Select Default", false, true, true, true, 0);
        }

        /// <summary>
        /// Selects the value without firing any events. If the item exists, this will select it, otherwise item 0 is selected.
        /// </summary>
        /// <param name="item"></param>
        public void SelectItemNoEventsFire(T item)
        {
            // Entries are compared with Equals on the list entry, so null entries never match; the
            // list has no duplicates, so at most one index matches.
            for (int t = 0; t < itemList.Count; t++)
            {
                if (itemList[t] != null && itemList[t].Equals(item)) { selectedIndex = t; DrawLayeredWindow("SelectItemNoEventsFire", false, true, true, true, 0); return; }
            }
            // Falls back to index 0 even on an empty list.
            selectedIndex = 0;
            DrawLayeredWindow("SelectItemNoEventsFire2", false, true, true, true, 0);
        }
        #endregion

        #region General Private Methods
        private void SelectItemAtPoint(BFPoint m)
        {
            // A disabled control ignores the press and clears the pressed look.
            if (!IsEnabled)
            {
                isMouseDown = false;
                return;
            }
            if (!isSetup)
            {
                throw new Exception("Control has not been set up: " + ToString());
            }
            isMouseDown = true;

            // Each item owns the X range between the midpoints with its left and right neighbours,
            // using the spacing and padding stored by the last paint. Example: left padding 14 and
            // spacing 172/3 ≈ 57.33 give item 0 up to 42.67, item 1 up to 100 and item 2 up to
            // 157.33, so X 50 selects item 1.
            if (itemList.Count > 1)
            {
                /*Setup left X*/
                decimal L = decimal.MinValue;

                /*Setup right X*/
                decimal R = ((decimal)gridPadding.Left) + itemSpacing / 2.0m;

                for (int i = 0; i < itemList.Count; i++)
                {
                    // A point exactly on a midpoint goes to the lower index, because it matches
                    // the earlier range first.
                    if (m.X >= L && m.X <= R)
                    {
                        selectedIndex = i;

                        if (selectedItemChangedMethod != null)
                        {
                            // Fires on every hit, including repeated moves over the item that is
                            // already selected.
                            selectedItemChangedMethod(false, SelectedItem);
                        }
                        return;
                    }
                    L = R;
                    R += itemSpacing;
                }
                // Points right of the last midpoint select the last item.
                selectedIndex = itemList.Count - 1;
            }
            else
            {
                // With one item or none, any point selects index 0; on an empty list the callback
                // then receives default(T).
                selectedIndex = 0;
            }

            if (selectedItemChangedMethod != null)
            {
                selectedItemChangedMethod(false, SelectedItem);
            }
        }
        #endregion

        #region General Protected Methods
        protected override IntPtr WndProcLButtonDown(IntPtr hwnd, WindowsMessage message, UIntPtr wParamRaw, IntPtr lParamRaw, WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            try
            {
                // The selection is made before the redraw, so the marker appears at the new
                // position during the same press.
                SelectItemAtPoint(pointClient);
                DrawLayeredWindow("wm_lbuttondown", false, true, true, true, 0);
                return base.WndProcLButtonDown(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // Errors are logged, and the message still goes to the base handler.
                return base.WndProcLButtonDown(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
            }
        }

        protected override IntPtr WndProcLButtonUp(IntPtr hwnd, WindowsMessage message, UIntPtr wParamRaw, IntPtr lParamRaw, WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            try
            {
                // Releasing ends the pressed look of the marker without changing the selection.
                isMouseDown = false;
                DrawLayeredWindow("wm_lbuttonup", false, true, true, true, 0);
                return base.WndProcLButtonUp(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return base.WndProcLButtonUp(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
            }
        }

        protected override OverrideReturnValue WndProcMouseMove(IntPtr hwnd, WindowsMessage message, UIntPtr wParam, IntPtr lParam, BFPoint pointClient, bool isEntering)
        {
            try
            {
                // Dragging updates the selection only while wIuH() is true; the redraw runs on
                // every move regardless.
                if (wIuH())
                {
                    SelectItemAtPoint(pointClient);
                }
                DrawLayeredWindow("wm_mousemove", false, true, true, true, 0);
                return base.WndProcMouseMove(hwnd, message, wParam, lParam, pointClient, isEntering);
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return base.WndProcMouseMove(hwnd, message, wParam, lParam, pointClient, isEntering);
            }
        }

        /// <summary>
        /// Called whenever the backend detects that the theme might have changed or refreshes the fonts for DPI changes etc. The fonts are released so the next call to DrawLayeredWindowWorker rebuilds them.
        /// </summary>
        /// <param name="monitorScale">The monitor scale the fonts are rebuilt for.</param>
        public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(fIgK monitorScale)
        {
            try
            {
                // The rebuild in DrawLayeredWindowWorker happens only when these fields are null.
                DTu.Dispose(ref fontRegular);
                DTu.Dispose(ref fontBold);
                return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
            }
        }

        protected override void DrawLayeredWindowWorker(rE3p g, string reason)
        {
            try
            {
                // Fonts are built on demand with IIuA(), so the first paint after a release
                // recreates them.
                if (fontRegular == null)
                {
                    fontRegular = NmQ.BuildDefaultFont(IIuA(), true, Am2.LEyd.Regular, BuildDefaultFontSizePercentEnum.Size_100_Percent, decimal.Zero);
                }
                if (fontBold == null)
                {
                    fontBold = NmQ.BuildDefaultFont(IIuA(), true, Am2.LEyd.Bold, BuildDefaultFontSizePercentEnum.Size_100_Percent, decimal.Zero);
                }

                // A disabled control never shows the marker as pressed, even if the button is
                // still held.
                if (!IsEnabled)
                {
                    isMouseDown = false;
                }
                g.Clear(U6d.d66.b6T(DWL.BW0(IsEnabled, false, false, BFColourControlsThemeEnum.AutomaticDetection)));

                BFRectangle selectedRegion = BFRectangle.Empty;
                int gridMargin = qIuI(6, true);
                int gridSelectedRegionHalfWidth = qIuI(8, true);
                int gridSelectedRegionHalfHeight = qIuI(8, true);
                // Left and right padding include the marker half-width, so the marker around the
                // first and last tick stays inside the control; the hit test also uses this
                // padding.
                gridPadding = new Padding(gridMargin + gridSelectedRegionHalfWidth, gridMargin, gridMargin + gridSelectedRegionHalfWidth, gridMargin);

                /*main line*/
                if (itemList.Count > 1)
                {
                    g.DrawLine(U6d.d66.b6T(DWL.tW9(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)), new BFPoint(gridPadding.Left, gridPadding.Top + gridSelectedRegionHalfHeight), new BFPoint(Width - gridPadding.Right, gridPadding.Top + gridSelectedRegionHalfHeight), qIuI(1, true), true);
                }

                // With no items, only the background is painted: no ticks, labels, marker or
                // border.
                if (itemList.Count == 0)
                {
                    return;
                }

                /*Setup decimal positions*/
                if (itemList.Count == 1)
                {
                    // With one item the tick is centred instead, and the hit test ignores spacing
                    // for a single item, so this value only keeps the field defined.
                    itemSpacing = ((decimal)Width) - ((decimal)gridPadding.Horizontal);
                }
                else
                {
                    // N items leave N-1 gaps: Width 200, horizontal padding 28 and 5 items give
                    // (200-28)/4 = 43, which puts the ticks at 14, 57, 100, 143 and 186.
                    itemSpacing = (((decimal)Width) - ((decimal)gridPadding.Horizontal)) / (((decimal)itemList.Count) - decimal.One);
                }

                int gridTickMarkHeight = qIuI(6, true);
                int gridSmallTickMarkHeight = qIuI(2, true);
                decimal xi = gridPadding.Left;
                if (itemList.Count == 1)
                {
                    /*---X---Single Item Version---*/
                    xi = Width / 2;
                }
                int lineY = gridPadding.Top + gridSelectedRegionHalfHeight;

                for (int i = 0; i < itemList.Count; i++)
                {
                    bool isSelected = selectedIndex == i;
                    bool isFirstOrLast = i == 0 || i == itemList.Count - 1;

                    // The last tick is pinned to the right edge because a sum of non-terminating
                    // decimal spacings can fall short: 14 + 3 × 57.333… is 185.999…, which the int
                    // cast turns into 185 instead of 186.
                    if (i == itemList.Count - 1 && itemList.Count > 1)
                    {
                        xi = Width - gridPadding.Right;
                    }

                    /*tick marks*/
                    if (isFirstOrLast)
                    {
                        g.DrawLine(U6d.d66.b6T(DWL.tW9(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)), new BFPoint((int)xi, lineY), new BFPoint((int)xi, lineY + gridSelectedRegionHalfHeight + gridTickMarkHeight), qIuI(1, true), true);
                    }
                    else
                    {
                        g.DrawLine(U6d.d66.b6T(DWL.tW9(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)), new BFPoint((int)xi, lineY), new BFPoint((int)xi, lineY + gridSelectedRegionHalfHeight + gridSmallTickMarkHeight), qIuI(1, true), true);
                    }

                    /*Draw TEXT for first, last and requested items*/
                    if (isFirstOrLast || itemsToDraw.Count == 0 || itemsToDraw.Contains(itemList[i]))
                    {
                        Am2 font = fontRegular;
                        SKColor colour = U6d.d66.b6T(DWL.tW9(true, false, false, BFColourControlsThemeEnum.AutomaticDetection));
                        // The selected label is bold and uses the FWD colour instead of the line
                        // colour.
                        if (isSelected)
                        {
                            colour = U6d.d66.b6T(DWL.FWD(IsEnabled, false, false, BFColourControlsThemeEnum.AutomaticDetection));
                            font = fontBold;
                        }

                        string txt = Wma.tme.Nm8(itemList[i], false, null) + suffixText;
                        T item = itemList[i];
                        if (item != null && item.Equals(recommendedValue))
                        {
                            txt += " *";
                        }

                        // Vertical labels start below the tick and are drawn with a 90 rotation in
                        // a box twice qIuI(50) wide, centred on the tick.
                        if (textVertical)
                        {
                            int textHalfWidth = qIuI(50, true);
                            BFRectangle textBounds = new BFRectangle((int)xi - textHalfWidth, lineY + gridTickMarkHeight + qIuI(10, true), textHalfWidth * 2, Height);
                            g.DrawString(txt, font, colour, textBounds, new W6u(W6u.UE3P.Near, W6u.UE3P.Centre, W6u.uE3b.SingleLineWithEllipsisEnd, false), 0f, 1f, new decimal(90), PE3w.Centre, null, 1, 0f, 0f, null, false);
                        }
                        else
                        {
                            int textHalfWidth = qIuI(50, true);
                            BFRectangle textBounds = new BFRectangle((int)xi - textHalfWidth, lineY + gridTickMarkHeight * 4, textHalfWidth * 2, Height);
                            // Horizontal labels start four tick heights below the line, and the
                            // height is cut so the box ends one pixel above the bottom edge,
                            // inside the border.
                            textBounds.Height = Height - textBounds.Y - 1;
                            g.DrawString(txt, font, colour, textBounds, new W6u(W6u.UE3P.Centre, W6u.UE3P.Near, W6u.uE3b.SingleLineWithEllipsisEnd, false), 0f, 1f, decimal.Zero, PE3w.Centre, null, 1, 0f, 0f, null, false);
                        }
                    }

                    if (isSelected)
                    {
                        // The marker box is remembered here and painted after all labels so it
                        // sits on top; it is centred on the tick and spans from the top padding
                        // down twice the half-height.
                        selectedRegion = new BFRectangle((int)xi - gridSelectedRegionHalfWidth, gridPadding.Top, gridSelectedRegionHalfWidth * 2, gridSelectedRegionHalfHeight * 2);
                    }
                    xi += itemSpacing;
                }

                /*paint main label*/
                if (Text.Length > 0)
                {
                    g.DrawString(Text + ": " + Wma.tme.Nm8(SelectedItem, false, null) + suffixText, fontBold, U6d.d66.b6T(DWL.FWD(IsEnabled, false, false, BFColourControlsThemeEnum.AutomaticDetection)), new BFRectangle(10, 0, Width, Height - 9), new W6u(W6u.UE3P.Near, W6u.UE3P.Far, W6u.uE3b.SingleLine, false), 0f, 1f, decimal.Zero, PE3w.Centre, null, 1, 0f, 0f, null, false);
                }

                // Stays Empty when selectedIndex is outside the list, so no marker is drawn.
                if (selectedRegion != BFRectangle.Empty)
                {
                    g.DrawRadioButton(IIuA(), selectedRegion, IsEnabled, true, isMouseDown, false, decimal.One, true);
                }

                // The border is drawn last so that nothing paints over it.
                g.DrawBorderInside(U6d.d66.b6T(DWL.tW9(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)), new BFRectangle(0, 0, Width, Height), 1, null, 0, XE3k.All, true);
            }
            catch (Exception ex)
            {
                // A failure is logged, and whatever was drawn before it remains.
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }
        #endregion

        /// <summary>
        /// Signature for selection callbacks; SetupRealTime passes true and mouse selection passes
        /// false, each time with the current SelectedItem.
        /// </summary>
        public delegate void CnY7(bool isFromSetupCall, T value);
    }
}
