/*
 * A generic WinForms slider that spreads a list of items at equal steps along a horizontal line
 * and lets the user pick one with the left mouse button. Setup loads the items with duplicates
 * removed and stores the label options. OnPaint works out the step width, the tick marks, the
 * labels and the thumb rectangle from the current size and padding. The mouse handlers then use
 * that stored step width to map a click or drag position back to an item index and raise
 * SelectionChanged. Theme or DPI changes drop the cached fonts, and the next paint rebuilds them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElvoRio;
using Jjni;
using Ujnm;
using VjnZ;
using Ljn1;
using hIgO;
using TIeT;
using STD;
using FT9;
namespace dEuI
{
    /// <summary>
    /// The selection is kept as an index into items, not as a value. A later Setup with a reordered
    /// or shorter list therefore keeps the old index while it is still in range, rather than
    /// following the old item.
    /// </summary>
    public class AEWz<TItem> : Control, mjn3, tjny, YjnM, Yjnk
    {
        /// <summary>
        /// Raised only from mouse selection, on every left-button press and on every move while the
        /// left button is held, even when the index has not changed. Setup and
        /// SelectItemNoEventsFire never raise it.
        /// </summary>
        public event UTv.xTF.KEiY SelectionChanged;
        
        public TItem SelectedItem
        {
            // An out-of-range index is first reset to 0 through SelectDefaultIfNeeded, which also
            // calls Refresh, so reading this property can repaint. With an empty list, index 0 is
            // still out of range and the getter returns default(TItem).
            get
            {
                if (selectedIndex < 0 || selectedIndex >= items.Count)
                {
                    SelectDefaultIfNeeded();
                    if (selectedIndex < 0 || selectedIndex >= items.Count)
                    {
                        return default(TItem);
                    }
                }
                
                return items[selectedIndex];
            }
        }
        
        /// <summary>
        /// Distinct by Equals, in the order given to Setup. Positions on the slider are indexes
        /// into this list.
        /// </summary>
        private readonly List<TItem> items;
        
        /// <summary>
        /// Items whose labels are drawn. The first and last items always get a label, and an empty
        /// list means every item gets one.
        /// </summary>
        private readonly List<TItem> itemsToDraw;
        
        /// <summary>
        /// Pixel distance between neighbouring ticks. Only OnPaint writes it, and
        /// SelectItemAtPosition reads it to turn a mouse x into an index, so hit-testing uses the
        /// geometry of the last paint.
        /// </summary>
        private decimal itemSpacing;
        
        /// <summary>
        /// Passed to DrawRadioButton as the pressed state of the thumb. It is cleared on mouse up
        /// and whenever the control is disabled.
        /// </summary>
        private bool isMouseDown;
        
        private string textSuffix;
        
        private bool isTextVertical;
        
        /// <summary>
        /// An item equal to this gets an extra text appended to its label in OnPaint.
        /// </summary>
        private TItem recommendedValue;
        
        private Font regularFont;
        
        private Font boldFont;
        
        /// <summary>
        /// Starts at 0 and is only set to values from 0 to items.Count - 1. It is out of range only
        /// when items is empty, or after Setup loads a shorter list.
        /// </summary>
        private int selectedIndex;
        
        private hIgO.fIgK monitorScale;
        
        private TIeT.AIeX timerChangeEvents;
        
        private bool useMonospacedFont;
        
        private bool dontUseNiceFont;
        
        private ElvoRio.BFPublicEnums.ControlScaleModeEnum controlScaleMode;
        
        private IntPtr fontHandle;
        
        /// <summary>
        /// Back color given through LEuA or BackColorOVERRIDE. Transparent means no override, as
        /// BackColorIsOverridden tests.
        /// </summary>
        protected System.Drawing.Color HEuz;
        
        /// <summary>
        /// Fore color given through XEuN or ForeColorOVERRIDE, with Transparent meaning no
        /// override.
        /// </summary>
        protected System.Drawing.Color XEDl;
        
        public AEWz()
        {
            FnLg.znLS.zY7Q();
            items = new List<TItem>();
            itemsToDraw = new List<TItem>();
            // An empty suffix keeps the label concatenation in OnPaint free of null.
            textSuffix = "";
            isTextVertical = true;
            fontHandle = IntPtr.Zero;
            HEuz = System.Drawing.Color.Transparent;
            XEDl = System.Drawing.Color.Transparent;
            // Clears margin and padding. OnPaint overwrites the padding on every paint anyway.
            ResetLayoutDefaults();
            // Opaque together with UserPaint and AllPaintingInWmPaint leaves the whole surface to
            // OnPaint, which clears it itself. Double buffering avoids flicker while the thumb is
            // dragged.
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        
        /// <summary>
        /// Replaces the whole content of the control. The prefix is stored in Text and the suffix
        /// is appended to every label. itemsToDraw may be null, which means all labels are drawn.
        /// The current index is kept and is reset to 0 only if it is now out of range.
        /// </summary>
        public void Setup(string textPrefix, string textSuffix, List<TItem> items, List<TItem> itemsToDrawORNullForDrawAll, bool isTextVertical, TItem recommendedValueToHighlight = default(TItem))
        {
            Text = textPrefix;
            // A null prefix becomes empty, so OnPaint's Text.Length check and concatenation always
            // work.
            if (Text == null)
            {
                Text = "";
            }
            
            Text = Text.Trim();
            this.textSuffix = textSuffix;
            if (this.textSuffix == null)
            {
                this.textSuffix = "";
            }
            
            this.textSuffix = this.textSuffix.Trim();
            this.isTextVertical = isTextVertical;
            recommendedValue = recommendedValueToHighlight;
            // Duplicates are dropped with List.Contains, which uses Equals. For example, the input
            // 1, 2, 2, 3 gives three positions.
            this.items.Clear();
            foreach (TItem item in items)
            {
                if (!this.items.Contains(item))
                {
                    this.items.Add(item);
                }
            }
            
            itemsToDraw.Clear();
            // Left empty when null, which OnPaint reads as "label every item".
            if (itemsToDrawORNullForDrawAll != null)
            {
                foreach (TItem item2 in itemsToDrawORNullForDrawAll)
                {
                    if (!itemsToDraw.Contains(item2))
                    {
                        itemsToDraw.Add(item2);
                    }
                }
            }
            
            SelectDefaultIfNeeded();
            Refresh();
        }
        
        /// <summary>
        /// Resets only an invalid index. A valid selection is left alone and no repaint happens.
        /// </summary>
        public void SelectDefaultIfNeeded()
        {
            if (selectedIndex < 0 || selectedIndex >= items.Count)
            {
                // With no items this still leaves the index out of range. SelectedItem then
                // returns default and OnPaint draws no thumb.
                selectedIndex = 0;
                Refresh();
            }
        }
        
        /// <summary>
        /// Looks the item up with Equals, skipping null entries, so a null item can never be
        /// matched. If nothing matches, the first position is selected. No event is raised either
        /// way.
        /// </summary>
        public void SelectItemNoEventsFire(TItem item)
        {
            for (int i = 0; i < items.Count; i++)
            {
                TItem value = items[i];
                if (value != null && value.Equals(item))
                {
                    selectedIndex = i;
                    Refresh();
                    return;
                }
            }
            
            selectedIndex = 0;
            Refresh();
        }
        
        /// <summary>
        /// Maps e.X to an index and raises SelectionChanged. A disabled control only clears the
        /// pressed state and neither selects nor raises.
        /// </summary>
        private void SelectItemAtPosition(MouseEventArgs e)
        {
            if (!base.Enabled)
            {
                isMouseDown = false;
                return;
            }
            
            isMouseDown = true;
            // With zero or one item there is no line to hit-test. Index 0 is chosen and the event
            // still fires.
            if (items.Count <= 1)
            {
                selectedIndex = 0;
                UTv.xTF.KEiY singleItemHandler = SelectionChanged;
                if (singleItemHandler == null)
                {
                    return;
                }
                
                singleItemHandler();
                return;
            }
            
            // Each item owns a band one itemSpacing wide, centred on its tick. The first band is
            // open to the left and anything right of the last band falls through to the last item.
            // Example with left padding 14 and spacing 50: x ≤ 39 gives 0, 39 < x ≤ 89 gives 1,
            // and so on. A shared boundary goes to the lower index because the first matching band
            // wins.
            decimal lower = decimal.MinValue;
            decimal upper = GEur.Left + itemSpacing / 2m;
            for (int i = 0; i < items.Count; i++)
            {
                if ((decimal)e.X >= lower && (decimal)e.X <= upper)
                {
                    selectedIndex = i;
                    UTv.xTF.KEiY selectionChanged = SelectionChanged;
                    if (selectionChanged == null)
                    {
                        return;
                    }
                    
                    selectionChanged();
                    return;
                }
                
                lower = upper;
                upper += itemSpacing;
            }
            
            // The mouse is right of every band, including positions beyond the control's right
            // edge while dragging, so the last item is selected.
            selectedIndex = items.Count - 1;
            UTv.xTF.KEiY lastItemHandler = SelectionChanged;
            if (lastItemHandler == null)
            {
                return;
            }
            
            lastItemHandler();
        }
        
        /// <summary>
        /// Only the left button selects. Refresh runs for any button so the thumb's pressed and
        /// hover look updates.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);
                if (e.Button == MouseButtons.Left)
                {
                    SelectItemAtPosition(e);
                }
                
                Refresh();
            }
            catch (Exception ex)
            {
                // Exceptions are logged through VITc instead of being thrown out of the message
                // loop.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1075745929 ^ BnLs.inLf.pn4Q.Vn44), InH5.AnHh.KnQX(~-966571984 ^ 445089687 ^ BnLs.inLf.pn4Q.Pn46), 162);
            }
        }
        
        /// <summary>
        /// Ends the pressed state. The selection already happened on down and move, so mouse up
        /// does not raise SelectionChanged.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                base.OnMouseUp(e);
                isMouseDown = false;
                Refresh();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-(1231780666) ^ -1705379769 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -828596502 ^ BnLs.inLf.pn4Q.xn4y), 177);
            }
        }
        
        /// <summary>
        /// Dragging with the left button keeps reselecting. The unconditional Refresh also updates
        /// the thumb's hover look as the mouse moves.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
                if (e.Button == MouseButtons.Left)
                {
                    SelectItemAtPosition(e);
                }
                
                Refresh();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1478370429 ^ BnLs.inLf.pn4Q.RnLG), InH5.AnHh.KnQX(1647785640 << 5 ^ 630102468 ^ BnLs.inLf.pn4Q.LnLm), 194);
            }
        }
        
        /// <summary>
        /// Only drops the cached fonts. OnPaint rebuilds them on the next paint from
        /// BFMonitorScale; the monitorScale argument itself is not stored here.
        /// </summary>
        public BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(fIgK monitorScale)
        {
            try
            {
                DTu.Dispose(ref regularFont);
                DTu.Dispose(ref boldFont);
                return BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1481407671 ^ 1980487247 ^ BnLs.inLf.pn4Q.bn42), InH5.AnHh.KnQX(2128409294 ^ 192839253 ^ BnLs.inLf.pn4Q.RnLJ), 209);
            }
            
            // Reached only when the try block threw and the exception was logged.
            BFPublicEnums.OverrideReturnValue result = BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
            return result;
        }
        
        /// <summary>
        /// A message for which xTA.sTN returns true is treated as handled and never reaches the
        /// base WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (xTA.sTN(m, true, false, true))
            {
                return;
            }
            
            base.WndProc(ref m);
        }
        
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs a)
        {
            base.OnPaintBackground(a);
        }
        
        /// <summary>
        /// Paints everything in one pass: background, line, ticks and labels, then the header text,
        /// the thumb and the border. The thumb is drawn after the labels so it sits on top.
        /// Geometry computed here, the padding and itemSpacing, is what later mouse hit-testing
        /// relies on.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs eNOGRAPHICS)
        {
            try
            {
                using (Rendering.xIIa noGRaphics = Rendering.xIIa.PIIt(eNOGRAPHICS, null))
                {
                    // Fonts are built lazily, so that after
                    // ThemeOrLanguageOrDpiChangedUITHREADONLY disposes them they are recreated for
                    // the current BFMonitorScale.
                    if (regularFont == null)
                    {
                        regularFont = WmB.zms.BuildDefaultFont(BFMonitorScale, true, FontStyle.Regular, ElvoRio.BFPublicEnums.BuildDefaultFontSizePercentEnum.Size_100_Percent, 0m);
                    }
                    
                    if (boldFont == null)
                    {
                        boldFont = WmB.zms.BuildDefaultFont(BFMonitorScale, true, FontStyle.Bold, ElvoRio.BFPublicEnums.BuildDefaultFontSizePercentEnum.Size_100_Percent, 0m);
                    }
                    
                    // A control disabled while the button is held would otherwise keep drawing a
                    // pressed thumb.
                    if (!base.Enabled)
                    {
                        isMouseDown = false;
                    }
                    
                    Color backColor = kW4.DWL.BW0(base.Enabled, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                    noGRaphics.Clear(backColor);
                    Rectangle thumbRectangle = Rectangle.Empty;
                    Pen pen = juY.xuc.nuX(true, false, false);
                    try
                    {
                        // Thumb-sized horizontal padding keeps the first and last ticks far enough
                        // from the edges for the thumb to be drawn whole. For example, if
                        // outerMargin and thumbRadius come out as 6 and 8, the line runs from x =
                        // 14 to Width - 14.
                        int outerMargin = zIfU.BFData.YIBH().IUE(BFMonitorScale, 6, true);
                        int thumbRadius = zIfU.BFData.YIBH().IUE(BFMonitorScale, 8, true);
                        int lineOffset = zIfU.BFData.YIBH().IUE(BFMonitorScale, 8, true);
                        HEuL = new Padding(outerMargin + thumbRadius, outerMargin, outerMargin + thumbRadius, outerMargin);
                        // A single item shows no line, only its tick.
                        if (items.Count > 1)
                        {
                            noGRaphics.DrawLine(pen, GEur.Left, GEur.Top + lineOffset, base.Width - GEur.Right, GEur.Top + lineOffset, true);
                        }
                        
                        // Returning here still runs the finally and leaves the using block, so an
                        // empty slider shows only the cleared background, with no header text,
                        // thumb or border.
                        if (items.Count == 0)
                        {
                            return;
                        }
                        
                        if (items.Count == 1)
                        {
                            itemSpacing = base.Width - GEur.Horizontal;
                        }
                        else
                        {
                            // The inner width is split into Count - 1 gaps. For example, width 228
                            // with horizontal padding 28 and five items gives (228 - 28) / 4 = 50.
                            itemSpacing = (base.Width - GEur.Horizontal) / ((decimal)items.Count - 1m);
                        }
                        
                        int longTick = zIfU.BFData.YIBH().IUE(BFMonitorScale, 6, true);
                        int shortTick = zIfU.BFData.YIBH().IUE(BFMonitorScale, 2, true);
                        decimal position = GEur.Left;
                        if (items.Count == 1)
                        {
                            // A lone item is centred instead of placed at the left padding.
                            // Integer division rounds down for odd widths.
                            position = base.Width / 2;
                        }
                        
                        int lineY = GEur.Top + lineOffset;
                        for (int i = 0; i < items.Count; i++)
                        {
                            bool isSelected = selectedIndex == i;
                            // Pins the last tick to the right padding edge, so any rounding in the
                            // summed decimal steps cannot move it.
                            if (i == items.Count - 1 && items.Count > 1)
                            {
                                position = base.Width - GEur.Right;
                            }
                            
                            // End ticks are drawn longer than the inner ticks to mark the range
                            // limits.
                            if (i == 0 || i == items.Count - 1)
                            {
                                noGRaphics.DrawLine(pen, (int)position, lineY, (int)position, lineY + lineOffset + longTick, true);
                            }
                            else
                            {
                                noGRaphics.DrawLine(pen, (int)position, lineY, (int)position, lineY + lineOffset + shortTick, true);
                            }
                            
                            // The ends are always labelled so the range is readable even when
                            // itemsToDraw picks only a few inner values.
                            if (i == 0 || i == items.Count - 1 || itemsToDraw.Count == 0 || itemsToDraw.Contains(items[i]))
                            {
                                Font font = regularFont;
                                Color textBackColor = kW4.DWL.tW9(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                                if (isSelected)
                                {
                                    textBackColor = kW4.DWL.FWD(base.Enabled, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                                    font = boldFont;
                                }
                                
                                // Nm8 turns the item into text. The suffix set in Setup follows
                                // directly, so for example a suffix of "%" on item 50 reads "50%".
                                string text = Wma.tme.Nm8(items[i], false, null) + textSuffix;
                                TItem item = items[i];
                                // The recommendation is found by Equals on the item, so a null
                                // item is never marked.
                                if (item != null && item.Equals(recommendedValue))
                                {
                                    text += InH5.AnHh.KnQX(2128409294 ^ 740511759 ^ BnLs.inLf.pn4Q.Wn4R);
                                }
                                
                                if (isTextVertical)
                                {
                                    decimal fontHeight = (decimal)font.GetHeight(noGRaphics.fnu9());
                                    // The text column is one font height wide, centred on the
                                    // tick, and starts below the tick area plus a further spacing
                                    // from IUE.
                                    Rectangle vertical = new Rectangle((int)(position - fontHeight / 2m), lineY + lineOffset + zIfU.BFData.YIBH().IUE(BFMonitorScale, 10, true), (int)fontHeight, base.Height);
                                    // Stretches to just above the bottom edge, but never below 1
                                    // pixel high, so a very short control still gets a valid
                                    // rectangle.
                                    vertical.Height = base.Height - vertical.Y - 1;
                                    if (vertical.Height < 1)
                                    {
                                        vertical.Height = 1;
                                    }
                                    
                                    TIIC.xIID verticalFormat = new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Centre, TIIC.xIID.wEm7.SingleLineWithEllipsisEnd, TIIC.xIID.cEmJ.None, false);
                                    noGRaphics.DrawStringUsingBitmapVertical(text, font, textBackColor, backColor, vertical, verticalFormat, XIlm.RIly.NEmB.None, false);
                                }
                                else
                                {
                                    // Horizontal labels get a fixed box 100 pixels wide centred on
                                    // the tick. Longer text is cut with an ellipsis by the format.
                                    int labelHalfWidth = 50;
                                    Rectangle layoutRectangle = new Rectangle((int)position - labelHalfWidth, lineY + longTick * 4, labelHalfWidth * 2, base.Height);
                                    layoutRectangle.Height = base.Height - layoutRectangle.Y - 1;
                                    TIIC.xIID horizontalFormat = new TIIC.xIID(TIIC.xIID.NEmO.Centre, TIIC.xIID.NEmO.Near, TIIC.xIID.wEm7.SingleLineWithEllipsisEnd, TIIC.xIID.cEmJ.None, false);
                                    noGRaphics.DrawString(text, font, textBackColor, backColor, layoutRectangle, horizontalFormat, XIlm.RIly.NEmB.None, false, true);
                                }
                            }
                            
                            // Only the selected position sets the rectangle, so an out-of-range
                            // index leaves it empty and no thumb is drawn.
                            if (isSelected)
                            {
                                thumbRectangle = new Rectangle((int)position - thumbRadius, GEur.Top, thumbRadius * 2, lineOffset * 2);
                            }
                            
                            // Advances to the next tick. The last tick's position is pinned
                            // separately above.
                            position += itemSpacing;
                        }
                    }
                    finally
                    {
                        // The pen is released even when drawing throws or the empty-list return is
                        // taken.
                        if (pen != null)
                        {
                            ((IDisposable)pen).Dispose();
                        }
                    }
                    
                    // The header shows the prefix, a separator and the selected value with the
                    // suffix, anchored to the bottom-left with no wrapping. Reading SelectedItem
                    // here can reset an out-of-range index to 0.
                    if (Text.Length > 0)
                    {
                        System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat(StringFormatFlags.NoWrap);
                        stringFormat.Alignment = StringAlignment.Near;
                        stringFormat.LineAlignment = StringAlignment.Far;
                        noGRaphics.DrawString(Text + InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1875411169 ^ BnLs.inLf.pn4Q.Rn47) + Wma.tme.Nm8(SelectedItem, false, null) + textSuffix, boldFont, kW4.DWL.FWD(base.Enabled, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, new Rectangle(10, 0, base.Width, base.Height - 9), iy6.vyY.hyd(stringFormat), XIlm.RIly.NEmB.None, false, true);
                    }
                    
                    if (thumbRectangle != Rectangle.Empty)
                    {
                        // Hover is found in screen coordinates by testing the thumb's screen
                        // rectangle against the point from WFT.nFX.vFH.
                        bool isHovered = wiC.RiD.Contains(base.RectangleToScreen(thumbRectangle), WFT.nFX.vFH(false));
                        noGRaphics.DrawRadioButton(BFMonitorScale, thumbRectangle, base.Enabled, true, isMouseDown, isHovered, 1m, true);
                    }
                    
                    // The border is drawn last so nothing painted earlier covers it.
                    noGRaphics.DrawBorderInside(new Rectangle(0, 0, base.Width, base.Height), 1, kW4.DWL.tW9(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.All);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1286345664 >> 1 ^ -1542292069 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(-1213342038 ^ -1988582175 ^ BnLs.inLf.pn4Q.Sn4H), 144);
            }
        }
        
        /// <summary>
        /// Read by font building and by every IUE size conversion in OnPaint. A new value takes
        /// effect for the fonts only after they are dropped.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public hIgO.fIgK BFMonitorScale
        {
            get
            {
                return monitorScale;
            }
            set
            {
                monitorScale = value;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public TIeT.AIeX BFTimerChangeEvents
        {
            get
            {
                return timerChangeEvents;
            }
            set
            {
                timerChangeEvents = value;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public bool BFUseMonospacedFont
        {
            get
            {
                return useMonospacedFont;
            }
            set
            {
                useMonospacedFont = value;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public bool BFDontUseNiceFont
        {
            get
            {
                return dontUseNiceFont;
            }
            set
            {
                dontUseNiceFont = value;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public ElvoRio.BFPublicEnums.ControlScaleModeEnum BFControlScaleMode
        {
            get
            {
                return controlScaleMode;
            }
            set
            {
                controlScaleMode = value;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IntPtr FontHandle
        {
            get
            {
                return fontHandle;
            }
            set
            {
                fontHandle = value;
            }
        }
        
        /// <summary>
        /// Autosize is turned off, so the control keeps the size its parent gives it.
        /// </summary>
        private void ResetLayoutDefaults()
        {
            base.AutoSize = false;
            base.Margin = Padding.Empty;
            base.Padding = Padding.Empty;
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public Font iEuY
        {
            get
            {
                return base.Font;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public Font yEud
        {
            set
            {
                base.Font = value;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public bool cEuT
        {
            get
            {
                return base.AutoSize;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public Padding UEuU
        {
            get
            {
                return base.Margin;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public Padding BEuF
        {
            get
            {
                return base.Margin;
            }
            set
            {
                base.Margin = value;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public Padding GEur
        {
            get
            {
                return base.Padding;
            }
        }
        
        /// <summary>
        /// Writes the same base.Padding that GEur reads. OnPaint sets it on each paint, and both
        /// painting and hit-testing then read it through GEur.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public Padding HEuL
        {
            get
            {
                return base.Padding;
            }
            set
            {
                base.Padding = value;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public System.Drawing.Color mEuW
        {
            get
            {
                return base.BackColor;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public System.Drawing.Color WEuD
        {
            get
            {
                return base.ForeColor;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public System.Drawing.Color LEuA
        {
            get
            {
                return base.BackColor;
            }
            // Stores the color as an override and repaints at once.
            set
            {
                base.BackColor = value;
                HEuz = value;
                base.Invalidate();
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public System.Drawing.Color BackColorOVERRIDE
        {
            get
            {
                return base.BackColor;
            }
            // Same as LEuA, but it does not invalidate, so the change shows only at the next
            // repaint.
            set
            {
                base.BackColor = value;
                HEuz = value;
            }
        }
        
        /// <summary>
        /// True when a back color was set through LEuA or BackColorOVERRIDE, unless that color was
        /// Transparent itself.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public bool BackColorIsOverridden
        {
            get
            {
                return HEuz != System.Drawing.Color.Transparent;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public System.Drawing.Color XEuN
        {
            get
            {
                return base.ForeColor;
            }
            // Stores the color as an override and repaints at once.
            set
            {
                base.ForeColor = value;
                XEDl = value;
                base.Invalidate();
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public System.Drawing.Color ForeColorOVERRIDE
        {
            get
            {
                return base.ForeColor;
            }
            // Same as XEuN, but without invalidating, so the change shows only at the next
            // repaint.
            set
            {
                base.ForeColor = value;
                XEDl = value;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public bool ForeColorIsOverridden
        {
            get
            {
                return XEDl != System.Drawing.Color.Transparent;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public Image xEus
        {
            get
            {
                return base.BackgroundImage;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public ImageLayout mEuK
        {
            get
            {
                return base.BackgroundImageLayout;
            }
        }
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public Image rEuJ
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
        
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public ImageLayout wEu3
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
        /// Exposes the base control's PreferredSize through the mjn3 interface.
        /// </summary>
        System.Drawing.Size mjn3.PreferredSize
        {
            get
            {
                return base.PreferredSize;
            }
        }
    }
}
