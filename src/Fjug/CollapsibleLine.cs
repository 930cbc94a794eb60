/*
 * Draws a header row of text, with either a horizontal line through it when collapsed or a border
 * box starting half way down it when expanded, plus an up or down triangle when ExpandedHeight is
 * greater than 0. OnPaint calls DpiRect to lay out the text and arrow and stores the arrow
 * rectangle in arrowRect. MouseIsOverHeader then reuses that rectangle, so hit testing in the
 * mouse handlers follows the last paint. Clicking the header toggles SetIsCollapsed, which sets
 * Height and raises IsCollapsedChanged. Every pixel size goes through IUE with BFMonitorScale, and
 * the remaining properties expose base Control members or backing fields for the implemented
 * interfaces.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Fjug
{
    /// <summary>Derived from <see cref="Control"/>, this makes it easier to collapse a physically resizable rectangular area of the UI when its header is clicked.</summary>
    /// <remarks>Call <see cref="SetIsCollapsed"/> to collapse or expand this <see cref="CollapsibleLine"/>. Collapsing is only offered when
    /// <see cref="ExpandedHeight"/> is greater than 0.</remarks>
    [Designer(typeof(ParentControlDesigner))]
    public class CollapsibleLine : Control, Jjni.mjn3, Ujnm.tjny
    {
        #region Events
        /// <summary>Event emitted when <see cref="SetIsCollapsed"/> is called with a different value to the current state.</summary>
        public event UTv.xTF.KEiY IsCollapsedChanged;
        #endregion Events

        #region Fields
        /// <summary>
        /// Current state, written only by SetIsCollapsed and only after Height has been set without
        /// throwing; OnPaint and OnClick read it.
        /// </summary>
        private bool collapsed;

        /// <summary>
        /// Arrow bounds from the last OnPaint; it stays Empty until the first paint, so
        /// MouseIsOverHeader then tests a zero-wide header rectangle.
        /// </summary>
        private ElvoRio.BFRectangle arrowRect;

        /// <summary>
        /// Height in unconverted units that SetIsCollapsed passes through IUE when expanding; 0
        /// turns off the arrow, hover highlight, hand cursor and click toggling.
        /// </summary>
        private int expandedHeight;

        /// <summary>
        /// Passed to every IUE call in this class, so all header, arrow and collapsed sizes depend
        /// on it.
        /// </summary>
        private hIgO.fIgK monitorScale;

        /// <summary>
        /// This field and the next three are only read and written through their matching
        /// properties below.
        /// </summary>
        private TIeT.AIeX timerChangeEvents;

        private bool useMonospacedFont;

        private bool dontUseNiceFont;

        private ElvoRio.BFPublicEnums.ControlScaleModeEnum controlScaleMode;

        /// <summary>
        /// Starts at IntPtr.Zero in the constructor and is only exposed through FontHandle.
        /// </summary>
        private IntPtr fontHandle;
        #endregion Fields

        /// <summary>True if collapsing is enabled, i.e. <see cref="ExpandedHeight"/> is greater than 0.</summary>
        public bool IsCollapsible => ExpandedHeight > 0;

        /// <summary>
        /// Setting this does not resize the control; the new height takes effect the next time
        /// SetIsCollapsed expands it.
        /// </summary>
        [ReadOnly(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Set this to a value greater than 0 to enabled collapsing for this GroupBox.")]
        [DefaultValue(0)]
        public int ExpandedHeight
        {
            get { return expandedHeight; }
            set { expandedHeight = value; }
        }

        /// <inheritdoc />
        public CollapsibleLine()
        {
            FnLg.znLS.zY7Q();
            // ReSharper disable VirtualMemberCallInContructor
            arrowRect = ElvoRio.BFRectangle.Empty;
            fontHandle = IntPtr.Zero;

            // Runs before SetStyle so AutoSize is off and Margin and Padding are empty before any
            // painting setup.
            InitForm();

            // SupportsTransparentBackColor must be set before BackColor is assigned Transparent
            // below, because WinForms throws on a transparent BackColor otherwise. ResizeRedraw
            // repaints on resize, which matters because the border and the clamped text width
            // depend on Width and Height.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            DoubleBuffered = true;

            // This control needs to be transparent, so that we can confortably code its OnPaint method to only draw the parts that we want drawn
            // this includes overriding the behaviour of the base method that would otherwise fill in the whole control with the background colour
            BackColor = Color.Transparent;

            // ReSharper restore VirtualMemberCallInContructor
        }

        /// <summary>Collapses this control to its header line or expands it to <see cref="ExpandedHeight"/>.</summary>
        public void SetIsCollapsed(bool isCollapsed)
        {
            try
            {
                // Returning here means a repeated call with the same state neither changes Height
                // nor raises IsCollapsedChanged.
                if (collapsed == isCollapsed)
                {
                    return;
                }

                if (isCollapsed)
                {
                    // 16 is twice the header half height of 8 used by DpiRect, so collapsing
                    // leaves only the header row visible.
                    Height = zIfU.BFData.YIBH().IUE(BFMonitorScale, 16, true);
                    collapsed = true;
                }
                else
                {
                    // No IsCollapsible check is made here, so expanding with ExpandedHeight 0
                    // passes 0 through IUE.
                    Height = zIfU.BFData.YIBH().IUE(BFMonitorScale, ExpandedHeight, true);
                    collapsed = false;
                }

                // Raised only after both Height and collapsed have been updated, so handlers see
                // the new state.
                IsCollapsedChanged?.Invoke();
            }
            catch (Exception ex)
            {
                // Any exception is passed to VITc and not rethrown, so a failed Height assignment
                // leaves collapsed and the event untouched.
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
        {
            try
            {
                using Rendering.xIIa graphics = Rendering.xIIa.PIIt(eNOGRAPHICS, null);

                // work out where the header text and the collapse / expand arrow go
                arrowRect = DpiRect(graphics, out int headerHalfHeight, out Rectangle textRect);

                // Clear the background - mostly because the base Control draws the whole background the colour of our BackColor
                // but we only want a portion with that background colour. Clear everything and then paint over it once.
                Color backColour = QUARERA.WindowsFormsExtensions.FindParentControlWithBackColour(this, out _, true);
                // Filling with the nearest parent's colour before anything else makes the
                // transparent control blend with what is behind it; the later steps draw over
                // this.
                graphics.Clear(backColour);

                // Paint order matters: the line or border is drawn first, then a filled rectangle
                // behind the text blanks out that part of it, then the text and arrow go on top.
                if (collapsed)
                {
                    // draw a single line through the middle of the header
                    graphics.SetupGraphics(XIlm.RIly.LEms.LinesBlend, null);
                    using (Pen linePen = juY.xuc.nuX(true, false, false))
                    {
                        // headerHalfHeight is the vertical middle of the header row, so the line
                        // runs through the centre of the text.
                        graphics.fnu9().DrawLine(linePen, new Point(0, headerHalfHeight), new Point(Width - 1, headerHalfHeight));
                    }
                }
                else
                {
                    // draw a border around the expanded area, starting half way down the header
                    graphics.DrawBorderInside(new Rectangle(0, headerHalfHeight, Width - 1, Height - headerHalfHeight - 1), 1, kW4.DWL.tW9(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.All);
                }

                // Disabled controls get a different text colour from FWD via the Enabled argument.
                Color foreColour = kW4.DWL.FWD(Enabled, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                // Hover highlight depends on arrowRect having just been recomputed above, since
                // MouseIsOverHeader reads it.
                if (IsCollapsible && MouseIsOverHeader())
                {
                    // highlight the header while the mouse is over it
                    foreColour = kW4.DWL.GWC(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                }

                if (Text.Length > 0)
                {
                    // DpiRect can clamp the width to zero or below on a narrow control; text and
                    // its backing fill are skipped then.
                    if (textRect.Width > 0 && textRect.Height > 0)
                    {
                        // Starting one pixel left of the text leaves no gap in the blanked-out
                        // line or border before the first glyph.
                        Rectangle fillRect = new Rectangle(textRect.X - 1, textRect.Y, textRect.Width, textRect.Height);

                        if (IsCollapsible)
                        {
                            // fill in the space on the right of the text, behind the arrow too
                            fillRect = new Rectangle(textRect.X - 1, textRect.Y, arrowRect.Right - textRect.Left + 4, textRect.Height);
                        }

                        // For example, with text at X 8 and width 50 and the arrow at X 59 with
                        // width 8, the collapsible fill starts at X 7 and is 67 - 8 + 4 = 63 wide,
                        // covering the text, the gap and the arrow.
                        graphics.DrawFilledRectangle(backColour, fillRect, 0, true);

                        // A fresh format from CreateStringFormat matches the one used for
                        // measuring in DpiRect, so the clamped width and the ellipsis trimming
                        // agree.
                        graphics.DrawString(Text, ControlFont, foreColour, null, textRect, iy6.vyY.hyd(CreateStringFormat()), default(XIlm.RIly.NEmB), false, true);
                    }
                }

                // Up while collapsed and down while expanded; no arrow is drawn at all when
                // ExpandedHeight is 0.
                if (IsCollapsible)
                {
                    if (collapsed)
                    {
                        graphics.DrawFilledTriangle(foreColour, arrowRect.ToSystemDrawingRectangle(), ArrowDirection.Up, false, true);
                    }
                    else
                    {
                        graphics.DrawFilledTriangle(foreColour, arrowRect.ToSystemDrawingRectangle(), ArrowDirection.Down, false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here is logged and swallowed, which can leave the control partly drawn
                // for this paint.
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Returns the arrow rectangle and sets the header half height and the text rectangle, all
        /// in converted units, for OnPaint to use.
        /// </summary>
        private ElvoRio.BFRectangle DpiRect(GIle.oIlp graphics, out int headerHalfHeight, out Rectangle textRect)
        {
            int arrowSize = zIfU.BFData.YIBH().IUE(BFMonitorScale, 8, true);

            int arrowGap = zIfU.BFData.YIBH().IUE(BFMonitorScale, 1, true);

            // measure the text
            SizeF textSize = (SizeF)graphics.pIIl(Text, ControlFont, iy6.vyY.hyd(CreateStringFormat()), default(XIlm.RIly.NEmB), true, true);

            headerHalfHeight = zIfU.BFData.YIBH().IUE(BFMonitorScale, 8, true);
            // The Y value works out to 0, so the text row spans from the top down to twice the
            // half height, with the text vertically centred by the string format.
            textRect = new Rectangle(zIfU.BFData.YIBH().IUE(BFMonitorScale, 8, true), headerHalfHeight - headerHalfHeight, (int)textSize.Width, headerHalfHeight * 2);

            // the returned rectangle holds our arrow image - it's not drawn here. Leave room for it on the right of the text if we can collapse.
            if (IsCollapsible)
            {
                // Keeps a left margin equal to the text X on both sides and leaves room for the
                // arrow and its gap. For example, with X 8, Width 200, arrow 8 and gap 1, a
                // 250-wide text is cut to 200 - 16 - 8 - 1 = 175.
                if (textRect.Width > Width - textRect.X * 2 - arrowSize - arrowGap)
                {
                    textRect.Width = Width - textRect.X * 2 - arrowSize - arrowGap;
                }
            }
            else
            {
                // Without an arrow only the two side margins are reserved, so with X 8 and Width
                // 200 the text is cut to 184.
                if (textRect.Width > Width - textRect.X * 2)
                {
                    textRect.Width = Width - textRect.X * 2;
                }
            }

            // The arrow sits just right of the possibly clamped text and is centred vertically in
            // the header. Continuing the example, it lands at X 8 + 175 + 1 = 184 and Y (16 - 8) /
            // 2 = 4.
            return new ElvoRio.BFRectangle(textRect.X + textRect.Width + arrowGap, (headerHalfHeight * 2 - arrowSize) / 2, arrowSize, arrowSize);
        }

        private StringFormat CreateStringFormat()
        {
            // NoWrap with EllipsisCharacter trimming keeps a clamped title on one line ending in
            // an ellipsis instead of wrapping into the border.
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap)
            {
                Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter
            };
            // With cues shown, an ampersand mnemonic is underlined; with them hidden, the
            // ampersand is still removed but nothing is underlined.
            if (ShowKeyboardCues)
            {
                format.HotkeyPrefix = HotkeyPrefix.Show;
            }
            else
            {
                format.HotkeyPrefix = HotkeyPrefix.Hide;
            }

            return format;
        }
        #region Mouse events
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                // The base handler runs first so MouseMove subscribers see the event before the
                // cursor and redraw changes.
                base.OnMouseMove(e);
                // Only collapsible controls switch the cursor, so a non-collapsible one keeps
                // whatever Cursor was assigned.
                if (IsCollapsible)
                {
                    if (MouseIsOverHeader())
                    {
                        Cursor = Cursors.Hand;
                    }
                    else
                    {
                        Cursor = Cursors.Arrow;
                    }
                }
                // redraw to highlight icon hover or not
                Invalidate();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                base.OnMouseLeave(e);
                if (IsCollapsible)
                {
                    // Resets a hand cursor left from OnMouseMove; the repaint below drops the
                    // hover highlight.
                    Cursor = Cursors.Arrow;
                }
                Invalidate();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            try
            {
                // Click subscribers run before the toggle, so they still see the old collapsed
                // state.
                base.OnClick(e);
                if (IsCollapsible)
                {
                    // Clicks outside the header row, such as in the expanded body, never toggle.
                    if (MouseIsOverHeader())
                    {
                        SetIsCollapsed(!collapsed);
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
        #endregion Mouse events

        /// <summary>Is the current mouse location on our collapse / expand icon or on <see cref="Control.Text"/>?</summary>
        private bool MouseIsOverHeader()
        {
            // A copy is modified, so the stored arrowRect is unchanged. Setting Width to X + Width
            // and then X to 0 makes the test area run from the left edge to the arrow's right
            // edge; for an arrow at X 184 and width 8 it is 192 wide.
            ElvoRio.BFRectangle headerRect = arrowRect;
            headerRect.Width += headerRect.X;
            headerRect.X = 0;
            headerRect.Y = 0;
            // Twice the same converted half height that DpiRect uses, so the test area matches the
            // painted header row.
            headerRect.Height = zIfU.BFData.YIBH().IUE(BFMonitorScale, 8, true) * 2;
            return headerRect.ContainsMouseCursorConvertScreenToClient(this);
        }

        /// <summary>Called when the theme, the language or the DPI has changed.</summary>
        /// <returns>Always <see cref="BFClientTools.BFPublicEnums.OverrideReturnValue.NotFromBaseCall"/>.</returns>
        public ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
        {
            // Does no work of its own and returns the same value on every call.
            return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
        }

        /// <inheritdoc/>
        protected override void WndProc(ref Message m)
        {
            // The message reaches base.WndProc only when sTN returns false.
            if (!FT9.xTA.sTN(m, true, false, true))
            {
                base.WndProc(ref m);
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // For example, Text "Options" gives "CollapsibleLine Options".
            return "CollapsibleLine " + Text;
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public hIgO.fIgK BFMonitorScale
        {
            // Changing this does not repaint or resize; new values show up at the next paint or
            // SetIsCollapsed call.
            get { return monitorScale; }
            set { monitorScale = value; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public TIeT.AIeX BFTimerChangeEvents
        {
            get { return timerChangeEvents; }
            set { timerChangeEvents = value; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public bool BFUseMonospacedFont
        {
            get { return useMonospacedFont; }
            set { useMonospacedFont = value; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public bool BFDontUseNiceFont
        {
            get { return dontUseNiceFont; }
            set { dontUseNiceFont = value; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public ElvoRio.BFPublicEnums.ControlScaleModeEnum BFControlScaleMode
        {
            get { return controlScaleMode; }
            set { controlScaleMode = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public IntPtr FontHandle
        {
            get { return fontHandle; }
            set { fontHandle = value; }
        }

        private void InitForm()
        {
            // With AutoSize off, the Height set by SetIsCollapsed is not overridden by a preferred
            // size.
            AutoSize = false;
            Margin = Padding.Empty;
            Padding = Padding.Empty;
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public Font ControlFont
        {
            // The font that DpiRect measures with and OnPaint draws with.
            get { return base.Font; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public Font AssignedFont
        {
            // Write-only route to base.Font, which ControlFont then returns.
            set { base.Font = value; }
        }

        [DefaultValue(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public bool ControlAutoSize
        {
            // The Control-prefixed properties here and below only read base members, while the
            // Editable-prefixed ones read and write them.
            get { return base.AutoSize; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public Padding ControlMargin
        {
            get { return base.Margin; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public Padding EditableMargin
        {
            get { return base.Margin; }
            set { base.Margin = value; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public Padding ControlPadding
        {
            get { return base.Padding; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public Padding EditablePadding
        {
            get { return base.Padding; }
            set { base.Padding = value; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public Color ControlBackColor
        {
            get { return base.BackColor; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public Color ControlForeColor
        {
            get { return base.ForeColor; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public Image ControlBackgroundImage
        {
            get { return base.BackgroundImage; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public ImageLayout ControlBackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public Image EditableBackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public ImageLayout EditableBackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        /// <summary>
        /// Explicit interface member that returns the base preferred size unchanged.
        /// </summary>
        Size Jjni.mjn3.PreferredSize
        {
            get { return base.PreferredSize; }
        }
    }
}
