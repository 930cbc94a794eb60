/*
 * Owner-draws a single-line WinForms tab strip and lets tabs be reordered by dragging or dragged
 * out of the control. Each page's real caption is kept in a dictionary, while the page's native
 * Text is replaced with padding so the native control makes each header wide enough for the icon
 * and caption that OnPaint draws itself. SetTabPageTextForAddingGaps rebuilds that padding and
 * pushes a matching font handle whenever a caption, icon-only mode, or theme, language or DPI
 * changes. A left press arms a drag, and the next mouse move starts it. OnDragOver then swaps
 * pages under the cursor, or records a page dragged off the headers. After that drag leaves, a 25
 * ms timer waits for the primary button to be released before raising TabPageDraggedOutOfWindow.
 */
using ElvoRio;
using GarneNix.Core;
using GarneNix.Input;
using GarneNix.Logging;
using GarneNix.Native;
using GarneNix.Rendering;
using GarneNix.Theming;
using GarneNix.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.UI.UserControls
{
    public class ExtendedTabControl : ExtendedTabControlBase
    {
        /// <summary>
        /// These designer-hidden, get-only redeclarations cover the base tab settings. The
        /// constructor fixes the real base values, so callers can read these settings through this
        /// type but not set them. ForceAlignmentToBottom changes Alignment after construction.
        /// </summary>
        [Browsable(false)] [EditorBrowsable(EditorBrowsableState.Never)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] [Bindable(false)] [ReadOnly(true)] [DefaultValue(false)] public new bool Multiline { get => base.Multiline; }
        [Browsable(false)] [EditorBrowsable(EditorBrowsableState.Never)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] [Bindable(false)] [ReadOnly(true)] [DefaultValue(TabAlignment.Top)] public new TabAlignment Alignment { get => base.Alignment; }
        [Browsable(false)] [EditorBrowsable(EditorBrowsableState.Never)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] [Bindable(false)] [ReadOnly(true)] [DefaultValue(TabAppearance.Normal)] public new TabAppearance Appearance { get => base.Appearance; }
        [Browsable(false)] [EditorBrowsable(EditorBrowsableState.Never)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] [Bindable(false)] [ReadOnly(true)] [DefaultValue(TabSizeMode.Normal)] public new TabSizeMode SizeMode { get => base.SizeMode; }
        [Browsable(false)] [EditorBrowsable(EditorBrowsableState.Never)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] [Bindable(false)] [ReadOnly(true)] [DefaultValue(TabDrawMode.OwnerDrawFixed)] public new TabDrawMode DrawMode { get => base.DrawMode; }
        [Browsable(false)] [EditorBrowsable(EditorBrowsableState.Never)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] [Bindable(false)] [ReadOnly(true)] [DefaultValue(true)] public new bool HotTrack { get => base.HotTrack; }
        [Browsable(false)] [EditorBrowsable(EditorBrowsableState.Never)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] [Bindable(false)] [ReadOnly(true)] public new System.Drawing.Size ItemSize { get => new System.Drawing.Size(); }
        [Browsable(false)] [EditorBrowsable(EditorBrowsableState.Never)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] [Bindable(false)] [ReadOnly(true)] [DefaultValue(false)] public new bool ShowToolTips { get => base.ShowToolTips; }
        /// <summary>
        /// Returning false tells WinForms not to show focus cues on this control.
        /// </summary>
        protected override bool ShowFocusCues => false;
        /// <summary>
        /// Marked obsolete with the error flag, so code that reads ImageList through this type
        /// fails to compile; tab icons come from each page's TabPageTag instead.
        /// </summary>
        [Browsable(false)] [EditorBrowsable(EditorBrowsableState.Never)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] [Bindable(false)] [ReadOnly(true)] [Obsolete("DO NOT USE THIS!", true)] public new ImageList ImageList { get => base.ImageList; }

        /// <summary>
        /// Horizontal-scroll message code; WndProc repaints after the base handles it.
        /// </summary>
        private const int WM_HSCROLL = 0x0114;

        // Properties
        private bool AllowDropOnLastTabPageVISIBLE = true;
        /// <summary>
        /// Backing fields for the public drag and border properties. The four border flags start
        /// true, so all four sides of the selected-page frame are drawn by default.
        /// </summary>
        private bool TabPagesCanBeDraggedAndDroppedVISIBLE;
        private bool TabPagesCanBeDraggedAndDroppedOutsideOfWindow;
        private bool ShowIconsOnlyVISIBLE;
        private bool ShowLeftBorderVISIBLE = true;
        private bool ShowRightBorderVISIBLE = true;
        private bool ShowTopBorderVISIBLE = true;
        private bool ShowBottomBorderVISIBLE = true;
        /// <summary>
        /// GDI font handle last sent to the native control with WM_SETFONT. It is deleted and
        /// replaced on every sizing pass and deleted in Dispose; Zero means no handle is held.
        /// </summary>
        private System.IntPtr fontHandle = System.IntPtr.Zero;
        /// <summary>
        /// Set by a left press on a header when dragging is enabled. It is cleared by the next
        /// mouse move or mouse up, so only the first move after the press starts a drag.
        /// </summary>
        private bool DragStarted;
        /// <summary>
        /// Data format that OnDragOver looks for in the drag data; if it has been set to null,
        /// OnDragOver restores it to TabPage before testing.
        /// </summary>
        public System.Type DataType = typeof(TabPage);
        /// <summary>
        /// When false, OnDragOver refuses any swap whose target is the last tab, leaving the drag
        /// effect at None.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowDropOnLastTabPage { get => AllowDropOnLastTabPageVISIBLE; set => AllowDropOnLastTabPageVISIBLE = value; }
        /// <summary>
        /// Maps each page to its trimmed caption. After a sizing pass a page's own Text holds only
        /// padding, so OnPaint reads captions from here. Pages not yet in this map are drawn
        /// without text.
        /// </summary>
        private readonly Dictionary<TabPage, string> TabPageOriginalText = new Dictionary<TabPage, string>();
        /// <summary>
        /// Set by OnDragOver while a tab page is dragged over a point that is not a header.
        /// Together with overTabPage it tells OnDragLeave and the timer tick that a drag-out is in
        /// progress.
        /// </summary>
        private bool DisplayDropMarker = false;
        /// <summary>
        /// The page being dragged out. It is cleared together with DisplayDropMarker when the drag
        /// comes back over a header, or after the dragged-out event has fired.
        /// </summary>
        private TabPage overTabPage;
        /// <summary>
        /// Polls every 25 ms after a recorded drag-out leaves the control; created in the
        /// constructor and disposed in Dispose.
        /// </summary>
        private PrecisionTimer TimerTabDragOutOfWindow;
        /// <summary>
        /// Uses the scale info assigned to BFMonitorScale when there is one; otherwise it asks the
        /// runtime scaling service for one, passing this control.
        /// </summary>
        private MonitorScaleInfo MonitorScale => (BFMonitorScale != null ? BFMonitorScale : ClientRuntime.Scaling().GetFontScaleMonitor(ClientRuntime.Context(), this, InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 46643824 ^ BnLs.inLf.pn4Q.NnL8)));
        private System.IntPtr FontHandle { get => fontHandle; set => fontHandle = value; }
        /// <summary>
        /// Gap of 5 scaled units placed between the header edge, the icon and the caption. OnPaint
        /// and the sizing pass use the same value, so the padded width matches what is drawn.
        /// </summary>
        private int TabContentMargin => ClientRuntime.Scaling().ScaleValue(MonitorScale, 5, true);

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool TabPagesCanBeDraggedAndDropped
        {
            get
            {
                return this.TabPagesCanBeDraggedAndDroppedVISIBLE;
            }
            set
            {
                this.TabPagesCanBeDraggedAndDroppedVISIBLE = value;
                // Enabling this also sets AllowDrop so OnDragOver is called. Disabling it leaves
                // AllowDrop unchanged, so OnMouseDown stops starting drags but OnDragOver still
                // handles TabPage data that arrives.
                if (value)
                {
                    this.AllowDrop = true;
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool TabPagesCanBeDraggedAndDroppedOutOfWindow
        {
            get
            {
                return this.TabPagesCanBeDraggedAndDroppedOutsideOfWindow;
            }
            set
            {
                this.TabPagesCanBeDraggedAndDroppedOutsideOfWindow = value;
                // Like the property above, enabling this also enables AllowDrop. OnDragOver
                // records pages dragged off the headers only while this is true.
                if (value)
                {
                    this.AllowDrop = true;
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowIconsOnly
        {
            get
            {
                return this.ShowIconsOnlyVISIBLE;
            }
            set
            {
                this.ShowIconsOnlyVISIBLE = value;
                // Switching modes reruns the sizing pass, which sets SizeMode to Fixed or Normal
                // and rebuilds every page's padding.
                this.SetTabPageTextForAddingGaps();
            }
        }
        /// <summary>
        /// Each border setter only stores its flag and repaints; OnPaint reads the four flags when
        /// framing the selected page.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowLeftBorder
        {
            get
            {
                return this.ShowLeftBorderVISIBLE;
            }
            set
            {
                this.ShowLeftBorderVISIBLE = value;
                base.Invalidate();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowRightBorder
        {
            get
            {
                return this.ShowRightBorderVISIBLE;
            }
            set
            {
                this.ShowRightBorderVISIBLE = value;
                base.Invalidate();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowTopBorder
        {
            get
            {
                return this.ShowTopBorderVISIBLE;
            }
            set
            {
                this.ShowTopBorderVISIBLE = value;
                base.Invalidate();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowBottomBorder
        {
            get
            {
                return this.ShowBottomBorderVISIBLE;
            }
            set
            {
                this.ShowBottomBorderVISIBLE = value;
                base.Invalidate();
            }
        }

        // Events
        public delegate void TabPageEventHandler(TabPage page);
        /// <summary>
        /// Raised from OnMouseDown with the page under a right-button press; nothing fires when the
        /// press misses every header.
        /// </summary>
        public event TabPageEventHandler TabPageRightClick;
        /// <summary>
        /// Raised from OnMouseUp, not mouse down, when the middle button is released over a header.
        /// </summary>
        public event TabPageEventHandler TabPageMiddleClick;
        /// <summary>
        /// Raised from the drag-out timer once the primary button is up, after a page was dragged
        /// off the headers and out of the control.
        /// </summary>
        public event TabPageEventHandler TabPageDraggedOutOfWindow;

        public ExtendedTabControl()
        {
            // Clears the base padding priority before the styles and tab settings below are
            // applied.
            Constructor();
            // With UserPaint and Opaque set, WinForms neither draws the tabs nor erases the
            // background. OnPaint must therefore cover every pixel, which is why it clears first.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            DoubleBuffered = true;
            // Settings
            base.Alignment = TabAlignment.Top;
            // These base values back the hidden read-only properties above. DrawMode is
            // OwnerDrawFixed, so the native control only lays out the headers while OnPaint draws
            // them.
            base.Appearance = TabAppearance.Normal;
            base.DrawMode = TabDrawMode.OwnerDrawFixed;
            base.Multiline = false;
            base.HotTrack = true;
            base.ShowToolTips = true;
            base.SizeMode = TabSizeMode.Normal;
            // Ticks every 25 ms into TimerTabDragOutOfWindow_Tick. OnDragLeave starts the timer
            // and the tick stops it.
            TimerTabDragOutOfWindow = new PrecisionTimer(ClientRuntime.Context(), InH5.AnHh.KnQX(-696440947 >> 6 ^ -1542340091 ^ BnLs.inLf.pn4Q.Yn4z), false, TimeUnits.FromMilliseconds(new decimal(25)), BFPublicEnums.BFTimerModeEnum.PauseDuringCallbacks, TimerTabDragOutOfWindow_Tick);
        }

        /// <summary>
        /// Sets up the tab page and optionally recalculates the tab sizes.
        /// </summary>
        /// <param name="tabPage"></param>
        /// <param name="imageSvg">SVG image shown on the tab</param>
        /// <param name="methodThisTabPageOnLoad"></param>
        /// <param name="methodThisTabPageSelected"></param>
        /// <param name="methodThisTabPageSelectedAsync"></param>
        /// <param name="methodThisTabPageLeaveCheck"></param>
        /// <param name="methodThisTabPageFeatureInUseCheck"></param>
        /// <param name="setupTabPageTextSizingGaps"></param>
        /// <param name="moveToEnd"></param>
        public void SetupTabPage(
            ExtendedTabPage tabPage,
            SvgImage imageSvg,
            ExtendedTabPage.OnLoadHandler methodThisTabPageOnLoad,
            ExtendedTabPage.OnSelectedHandler methodThisTabPageSelected,
            ExtendedTabPage.OnSelectedAsyncHandler methodThisTabPageSelectedAsync,
            ExtendedTabPage.OnLeaveCheckHandler methodThisTabPageLeaveCheck,
            ExtendedTabPage.FeatureInUseCheckHandler methodThisTabPageFeatureInUseCheck,
            bool setupTabPageTextSizingGaps = true, bool moveToEnd = true)
        {
            // The page receives LinkTagID.NULL together with the handlers, and moveToEnd is passed
            // through to it.
            tabPage.SetupTabPage(imageSvg, LinkTagID.NULL, methodThisTabPageOnLoad, methodThisTabPageSelected, methodThisTabPageSelectedAsync, methodThisTabPageLeaveCheck, methodThisTabPageFeatureInUseCheck, moveToEnd);
            // Passing false skips the sizing pass. The new page then keeps its current Text as its
            // header width, and OnPaint draws no caption for it until a later pass runs, for
            // example after a caption, ShowIconsOnly, or theme or DPI change.
            if (setupTabPageTextSizingGaps)
            {
                SetTabPageTextForAddingGaps();
            }
        }

        /// <summary>
        /// Paints the whole control. It clears to the nearest parent background, then fills and
        /// frames the area around the selected page. For each tab it then draws the header fill,
        /// the borders, the icon and the caption from TabPageOriginalText. Any exception is logged,
        /// which can leave the frame partly drawn.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs eNOGRAPHICS)
        {
            try
            {
                // With no pages or no selected page, nothing is painted at all, not even the
                // clear.
                if (this.TabPages.Count == 0)
                {
                    return;
                }
                else if (this.SelectedTab == null)
                {
                    return;
                }

                using (GraphicsRenderer renderer = GraphicsRenderer.Create(eNOGRAPHICS, null))
                {
                    // Background (Clears it, do not remove)
                    renderer.Clear(ControlTools.FindParentControlWithBackColour(this, out _, true));
                    // Background behind the selected TabPage
                    int left = this.SelectedTab.Bounds.X - 2;
                    // The frame extends 2 pixels left and above and 1 pixel right and below the
                    // page bounds. For bounds X 4 and width 100, this gives left 2, right 105 and
                    // a fill 103 pixels wide.
                    int right = this.SelectedTab.Bounds.Right + 1;
                    int top = this.SelectedTab.Bounds.Y - 2;
                    int bottom = this.SelectedTab.Bounds.Bottom + 1;
                    // The accent fill shows as a strip around the page. Border lines are drawn
                    // over its edges only where the matching Show flag is set.
                    renderer.DrawFilledRectangle(ThemeColours.AccentColour(true, false, false, BFColourControlsThemeEnum.AutomaticDetection), new System.Drawing.Rectangle(left, top, right - left, bottom - top), 0, true);
                    using (System.Drawing.Pen borderPen = ThemePens.BorderPen(true, false, false))
                    {
                        if (this.ShowTopBorder)
                        {
                            renderer.DrawLine(borderPen, left, top, right, top, true);
                        }
                        if (this.ShowBottomBorder)
                        {
                            renderer.DrawLine(borderPen, left, bottom, right, bottom, true);
                        }
                        if (this.ShowLeftBorder)
                        {
                            renderer.DrawLine(borderPen, left, top, left, bottom, true);
                        }
                        if (this.ShowRightBorder)
                        {
                            renderer.DrawLine(borderPen, right, top, right, bottom, true);
                        }
                        // Cursor position in screen coordinates, compared with each header's
                        // screen rectangle to decide hover. It is read once per paint; mouse move,
                        // enter and leave invalidate the control to keep it current.
                        BFPoint cursorPosition = MouseInput.GetCursorPosition(false);
                        // Draw TABS - Loop through each TABPAGE
                        for (int i = 0; i < this.TabCount; i++)
                        {
                            System.Drawing.Rectangle tabRectangle = this.GetTabRect(i);
                            bool hover = ScreenGeometry.Contains(this.RectangleToScreen(tabRectangle), cursorPosition);
                            // Each ExtendedTabPage gets its header's screen bounds refreshed here,
                            // so those bounds are only as current as the last paint.
                            if ((object)this.TabPages[i] is ExtendedTabPage extendedTabPage)
                            {
                                extendedTabPage.ScreenBounds = ScreenGeometry.ToBounds(this.RectangleToScreen(tabRectangle));
                            }
                            if (ThemeColours.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) == BFColourControlsThemeEnum.Debug)
                            {
                                DebugDrawing.Other(renderer, tabRectangle);
                            }
                            // Reset for each tab because the icon step switches the renderer to
                            // image blending.
                            renderer.SetupGraphics(RenderSettings.GraphicsMode.LinesOverwrite, null);
                            // The header background is picked by the base from the selected and
                            // hover state.
                            System.Drawing.Color tabBackgroundColour = DarkModeOrNot(this.SelectedIndex == i, hover);
                            Color fontcolor = ThemeColours.ForeColour(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
                            if (this.Alignment == TabAlignment.Top)
                            {
                                // The selected header is filled one pixel taller, over the page
                                // frame's top edge, and then restored so the borders use the real
                                // rectangle.
                                if (this.SelectedIndex == i)
                                {
                                    tabRectangle.Height += 1;
                                    renderer.DrawFilledRectangle(tabBackgroundColour, tabRectangle, 0, true);
                                    tabRectangle.Height -= 1;
                                }
                                else
                                {
                                    // Unselected headers are lowered and shortened by 2 scaled
                                    // units, so the selected header stands taller than the rest.
                                    tabRectangle.Y += ClientRuntime.Scaling().ScaleValue(MonitorScale, 2, true);
                                    tabRectangle.Height -= ClientRuntime.Scaling().ScaleValue(MonitorScale, 2, true);
                                    renderer.DrawFilledRectangle(tabBackgroundColour, tabRectangle, 0, true);
                                }
                                renderer.DrawLine(borderPen, tabRectangle.X, tabRectangle.Y, tabRectangle.X + tabRectangle.Width, tabRectangle.Y, true);
                            }
                            else
                            {
                                // With bottom alignment, the selected fill starts one pixel higher
                                // to cover the frame's edge. Unselected headers are only shortened
                                // from the bottom.
                                if (this.SelectedIndex == i)
                                {
                                    tabRectangle.Y -= 1;
                                    renderer.DrawFilledRectangle(tabBackgroundColour, tabRectangle, 0, true);
                                    tabRectangle.Y += 1;
                                }
                                else
                                {
                                    tabRectangle.Height -= ClientRuntime.Scaling().ScaleValue(MonitorScale, 2, true);
                                    renderer.DrawFilledRectangle(tabBackgroundColour, tabRectangle, 0, true);
                                }
                                // For bottom tabs, the outer edge line goes along the bottom
                                // instead of the top.
                                renderer.DrawLine(borderPen, tabRectangle.X, tabRectangle.Y + tabRectangle.Height, tabRectangle.X + tabRectangle.Width, tabRectangle.Y + tabRectangle.Height, true);
                            }
                            renderer.DrawLine(borderPen, tabRectangle.X, tabRectangle.Y, tabRectangle.X, tabRectangle.Y + tabRectangle.Height, true);
                            renderer.DrawLine(borderPen, tabRectangle.X + tabRectangle.Width, tabRectangle.Y, tabRectangle.X + tabRectangle.Width, tabRectangle.Y + tabRectangle.Height, true);
                            // Moves the content area down one pixel for the icon and the caption.
                            tabRectangle.Y += 1;

                            // Icon
                            TabImage tabImage = new TabImage();
                            // Pages without a TabPageTag keep the empty TabImage and get no icon.
                            // The icon size is half the header height, with a scaled minimum of
                            // 14.
                            if (this.TabPages[i].Tag is TabPageTag tabPageTag)
                            {
                                tabImage = tabPageTag.GetImage(GetBestFontSizeForCloseIcon(tabRectangle));
                            }
                            if (tabImage.HasImage())
                            {
                                int iconSize = GetBestFontSizeForCloseIcon(tabRectangle);
                                renderer.SetupGraphics(RenderSettings.GraphicsMode.ImagesBlend, null);
                                if (this.ShowIconsOnly)
                                {
                                    // The icon is centred, then moved one pixel to the right. For
                                    // a header 31 wide and a 14-pixel icon, its left edge is X + 8
                                    // + 1.
                                    System.Drawing.Rectangle iconRectangle = new System.Drawing.Rectangle(tabRectangle.X + (tabRectangle.Width - iconSize) / 2 + 1, tabRectangle.Y + (tabRectangle.Height - iconSize) / 2, iconSize, iconSize);
                                    renderer.DrawImage(tabImage, iconRectangle, null, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, decimal.Zero);
                                    if (ThemeColours.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) == BFColourControlsThemeEnum.Debug)
                                    {
                                        DebugDrawing.DrawBounds(renderer, iconRectangle);
                                    }
                                }
                                else
                                {
                                    // The layout runs left to right as margin, icon, margin,
                                    // caption. The sizing pass reserves the same icon plus two
                                    // margins, so the caption fits.
                                    tabRectangle.X += TabContentMargin;
                                    tabRectangle.Width -= TabContentMargin;
                                    System.Drawing.Rectangle iconRectangle = new System.Drawing.Rectangle(tabRectangle.X, tabRectangle.Y + (tabRectangle.Height - iconSize) / 2, iconSize, iconSize);
                                    renderer.DrawImage(tabImage, iconRectangle, null, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, decimal.Zero);
                                    if (ThemeColours.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) == BFColourControlsThemeEnum.Debug)
                                    {
                                        DebugDrawing.DrawBounds(renderer, iconRectangle);
                                    }
                                    tabRectangle.X += iconSize;
                                    tabRectangle.Width -= iconSize;
                                }
                            }

                            // Text
                            if (this.ShowIconsOnly)
                            {
                                continue;
                            }
                            // Pages the sizing pass has never seen have no stored caption and are
                            // skipped.
                            if (!TabPageOriginalText.TryGetValue(this.TabPages[i], out string TextTemp) || TextTemp == null)
                            {
                                continue;
                            }
                            tabRectangle.X += TabContentMargin;
                            tabRectangle.Width -= TabContentMargin;
                            // Bottom-aligned captions are lifted 2 pixels on the selected tab and
                            // 1 pixel on the others, on top of the 1-pixel shift above.
                            if (this.Alignment == TabAlignment.Bottom)
                            {
                                if (this.SelectedIndex == i)
                                {
                                    tabRectangle.Y -= 2;
                                }
                                else
                                {
                                    tabRectangle.Y -= 1;
                                }
                            }
                            // The caption does not wrap and shows no hotkey underline. It ends in
                            // an ellipsis when it is wider than what is left of the header.
                            System.Drawing.StringFormat _Format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
                            _Format.Alignment       /*                      */ = System.Drawing.StringAlignment.Near;
                            _Format.LineAlignment   /*                      */ = System.Drawing.StringAlignment.Center;
                            _Format.HotkeyPrefix    /*                      */ = System.Drawing.Text.HotkeyPrefix.None;
                            _Format.Trimming        /*                      */ = System.Drawing.StringTrimming.EllipsisCharacter;
                            // The font comes from the base and depends on whether this tab is the
                            // selected one.
                            renderer.DrawString(TextTemp, this.GetFontForTabTextAchievingBestFontSizeNow(this.SelectedIndex == i), fontcolor, null, tabRectangle, TextFormats.FromStringFormat(_Format), RenderSettings.TextMode.Default, false, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors anywhere in painting are logged, not rethrown.
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Icon edge length: half the header height, truncated, then raised to the scaled minimum
        /// of 14. If that minimum scales to 14, a 22-pixel header gives 11, raised to 14, while a
        /// 40-pixel header gives 20.
        /// </summary>
        private int GetBestFontSizeForCloseIcon(System.Drawing.Rectangle Sizing_tabRectangle)
        {
            int Temp = (int)(Sizing_tabRectangle.Height * 0.5M);
            if (Temp < ClientRuntime.Scaling().ScaleValue(MonitorScale, 14, true))
            {
                Temp = ClientRuntime.Scaling().ScaleValue(MonitorScale, 14, true);
            }
            return Temp;
        }
        /// <summary>
        /// Returns the first page whose header contains the point, given in client coordinates. It
        /// returns null when the point is on no header or when the lookup throws.
        /// </summary>
        public System.Windows.Forms.TabPage GetTabPageFromPoint(System.Drawing.Point point)
        {
            try
            {
                for (int i = 0; i < this.TabPages.Count; i++)
                {
                    System.Drawing.Rectangle r = this.GetTabRect(i);
                    if (r.Contains(point))
                    {
                        System.Windows.Forms.TabPage _Page = this.TabPages[i];
                        return _Page;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return null;
            }
        }
        /// <summary>
        /// When dragging is enabled, a left press on a header arms DragStarted and returns. A right
        /// press raises TabPageRightClick. Any other press only runs the base handler.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);
                // Cleared on every press, so a flag left over from an earlier press cannot start a
                // drag.
                this.DragStarted = false;
                if (this.TabPagesCanBeDraggedAndDropped && e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (this.GetTabPageFromPoint(e.Location) != null)
                    {
                        this.DragStarted = true;
                    }
                    return;
                }
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    System.Windows.Forms.TabPage tabPage = this.GetTabPageFromPoint(e.Location);
                    if (tabPage != null && TabPageRightClick != null)
                    {
                        TabPageRightClick((tabPage));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Repaints so the hover highlight drawn in OnPaint appears.
        /// </summary>
        protected override void OnMouseEnter(System.EventArgs e)
        {
            try
            {
                base.OnMouseEnter(e);
                base.Invalidate();
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Repaints so the hover highlight drawn in OnPaint goes away.
        /// </summary>
        protected override void OnMouseLeave(System.EventArgs e)
        {
            try
            {
                base.OnMouseLeave(e);
                base.Invalidate();
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Invalidates on every move to keep hover current. If a drag is armed, the flag is cleared
        /// first, and DoDragDrop starts with the page under the current point. That can differ from
        /// the pressed page if the pointer has already crossed onto another header. DoDragDrop
        /// returns only when the drag ends.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
                base.Invalidate();
                if (this.DragStarted == true)
                {
                    this.DragStarted = false;
                    System.Windows.Forms.TabPage page = this.GetTabPageFromPoint(e.Location);
                    if (page != null)
                    {
                        base.DoDragDrop((object)page, System.Windows.Forms.DragDropEffects.Move);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Any release clears DragStarted; only a middle-button release over a header raises
        /// TabPageMiddleClick.
        /// </summary>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                base.OnMouseUp(e);
                this.DragStarted = false;
                if ((e.Button == System.Windows.Forms.MouseButtons.Middle))
                {
                    System.Windows.Forms.TabPage page = this.GetTabPageFromPoint(e.Location);
                    if ((page != null) && (TabPageMiddleClick != null))
                    {
                        TabPageMiddleClick((page));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
        /// <summary>
        /// When the drag leaving the control is a page recorded as dragged off the headers, the
        /// timer is restarted from scratch to watch for the button release.
        /// </summary>
        protected override void OnDragLeave(System.EventArgs e)
        {
            try
            {
                base.OnDragLeave(e);
                if ((DisplayDropMarker == true) && (overTabPage != null))
                {
                    if (TimerTabDragOutOfWindow != null && TimerTabDragOutOfWindow.IsRunning)
                    {
                        TimerTabDragOutOfWindow?.Stop();
                    }
                    TimerTabDragOutOfWindow?.Start(true);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }


        /// <summary>
        /// Does nothing while no drag-out is recorded or while the primary button is still held.
        /// Once the button is released, the tick stops the timer and raises
        /// TabPageDraggedOutOfWindow with the recorded page. It then clears the drag-out state, so
        /// the event fires once per drag-out.
        /// </summary>
        private void TimerTabDragOutOfWindow_Tick()
        {
            try
            {
                if (DisplayDropMarker == false)
                {
                    return;
                }
                if (overTabPage == null)
                {
                    return;
                }
                // The button is still held, so the drag is still going; the next tick checks
                // again.
                if (MouseInput.IsButtonDown(BFMouseButtonsEnum.Primary))
                {
                    return;
                }
                TimerTabDragOutOfWindow?.Stop();
                if ((TabPageDraggedOutOfWindow != null))
                {
                    TabPageDraggedOutOfWindow(overTabPage);
                }
                DisplayDropMarker = false;
                overTabPage = null;
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Decides the drag effect and reorders pages live. File drops are accepted as Move without
        /// further checks. A page dragged over a header swaps places with that header's page, and a
        /// page dragged off the headers is recorded for the drag-out timer. Failed checks throw
        /// into the catch, which logs them and leaves the effect at None.
        /// </summary>
        protected override void OnDragOver(System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                base.OnDragOver(e);
                if (e.Data == null)
                {
                    throw new System.NullReferenceException(InH5.AnHh.KnQX(1640334930 ^ 477193153 ^ BnLs.inLf.pn4Q.Wn4G));
                }
                // Starts at None, so every early return refuses the drop.
                e.Effect = System.Windows.Forms.DragDropEffects.None;
                if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.Move;
                    return;
                }

                // Drag coordinates are in screen space, so they are converted to client
                // coordinates before the headers are hit-tested.
                System.Windows.Forms.TabPage target = GetTabPageFromPoint(this.PointToClient(new System.Drawing.Point(e.X, e.Y)));
                if (target == null)
                {
                    // Dragged away from the tab headers
                    if (this.TabPagesCanBeDraggedAndDroppedOutsideOfWindow == false)
                    {
                        return;
                    }
                    if ((this.DataType == null))
                    {
                        this.DataType = typeof(System.Windows.Forms.TabPage);
                    }
                    // Data that is not in the DataType format is ignored.
                    if (!e.Data.GetDataPresent(this.DataType))
                    {
                        return;
                    }
                    System.Windows.Forms.TabPage draggedPage = e.Data.GetData(this.DataType) as System.Windows.Forms.TabPage;
                    if (draggedPage == null)
                    {
                        throw new System.Exception(InH5.AnHh.KnQX(520396443 >> 3 ^ 1065462787 ^ BnLs.inLf.pn4Q.SnW4));
                    }
                    // Only pages that belong to this control can be dragged out of it.
                    if (TabPages.IndexOf(draggedPage) == -1)
                    {
                        throw new System.Exception(InH5.AnHh.KnQX(-645596526 ^ -2114895016 ^ BnLs.inLf.pn4Q.An4B));
                    }
                    DisplayDropMarker = true;
                    overTabPage = draggedPage;
                    return;
                }

                // The drag is back over a header, so any pending drag-out is cancelled; a timer
                // tick now returns at its first check.
                DisplayDropMarker = false;
                overTabPage = null;
                if ((this.DataType == null))
                {
                    this.DataType = typeof(System.Windows.Forms.TabPage);
                }
                if (!e.Data.GetDataPresent(this.DataType))
                {
                    return;
                }
                System.Windows.Forms.TabPage TempZ = e.Data.GetData(this.DataType) as System.Windows.Forms.TabPage;
                if (TempZ == null)
                {
                    throw new System.Exception(InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -427762457 ^ BnLs.inLf.pn4Q.anLK));
                }
                int old_index = TabPages.IndexOf(TempZ);
                if (old_index == -1)
                {
                    throw new System.Exception(InH5.AnHh.KnQX(-1031070423 ^ -1180215824 ^ BnLs.inLf.pn4Q.WnLy));
                }
                int new_index = TabPages.IndexOf(target);
                if (new_index == -1)
                {
                    throw new System.Exception(InH5.AnHh.KnQX(-276942087 ^ -166467968 ^ BnLs.inLf.pn4Q.cnWU));
                }
                // This check runs before the effect is set, so a drop onto the last tab is
                // refused.
                if (!this.AllowDropOnLastTabPage && new_index == TabPages.Count - 1)
                {
                    return;
                }

                e.Effect = System.Windows.Forms.DragDropEffects.Move;
                // Same index: the effect is Move, but nothing changes.
                if (new_index == old_index)
                {
                    return;
                }
                // Swaps the two pages instead of shifting the pages between them. Dragging index 0
                // over index 2 of A, B, C gives C, B, A. Index 2 is then selected, so the dragged
                // page stays shown.
                TabPages[new_index] = TempZ;
                TabPages[old_index] = target;
                this.SelectedIndex = new_index;
                base.Invalidate();
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }


        /// <summary>
        /// Sizes the tabs: the text of each TabPage is replaced with padding so the tab is wide enough
        /// for its icon and original text, which are then drawn in <see cref="OnPaint"/>.
        /// In icon-only mode all tabs get a fixed square size and no text.
        /// </summary>
        private void SetTabPageTextForAddingGaps()
        {
            try
            {
                // Skipped while the program is closing or before the handle exists, because the
                // pass ends by sending messages to the native handle. A later trigger has to run
                // it again.
                if (ApplicationState.ProgramClosing.Value)
                {
                    return;
                }
                if (!this.IsHandleCreated)
                {
                    return;
                }

                if (ShowIconsOnlyVISIBLE)
                {
                    // Icon-only headers are a fixed square of scaled 31, made odd: if scaling
                    // gives 46, both sides become 47.
                    System.Drawing.Size Minimum = new System.Drawing.Size(ClientRuntime.Scaling().ScaleValue(MonitorScale, 31, true), ClientRuntime.Scaling().ScaleValue(MonitorScale, 31, true));
                    if (Minimum.Width % 2 == 0)
                    {
                        Minimum.Width += 1;
                        Minimum.Height += 1;
                    }
                    if (base.ItemSize != Minimum)
                    {
                        base.ItemSize = Minimum;
                    }
                    if (base.SizeMode != System.Windows.Forms.TabSizeMode.Fixed)
                    {
                        base.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
                    }
                }
                else
                {
                    // In Normal size mode the native control sizes each header from its Text,
                    // which is why the padding built below sets each header's width.
                    if (base.SizeMode != System.Windows.Forms.TabSizeMode.Normal)
                    {
                        base.SizeMode = System.Windows.Forms.TabSizeMode.Normal;
                    }
                }

                // Measured with the unselected-tab font, so captions are sized for that font.
                System.Drawing.Font MainFont = GetFontForTabTextAchievingBestFontSizeNow(false);
                for (int i = 0; i < this.TabPages.Count; ++i)
                {
                    // The first time a page is seen, its trimmed Text becomes the stored caption
                    // and its TextChanged is subscribed. After that the stored caption is used,
                    // because Text holds padding.
                    if (!TabPageOriginalText.TryGetValue(this.TabPages[i], out string Value))
                    {
                        Value = this.TabPages[i].Text.Trim();
                        TabPageOriginalText.Add(this.TabPages[i], Value);
                        this.TabPages[i].TextChanged += OnTabPageTextChanged;
                    }

                    // Stays empty in icon-only mode, so those pages end up with no Text.
                    string TestStr = string.Empty;
                    if (!ShowIconsOnlyVISIBLE)
                    {
                        System.Drawing.StringFormat _Format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
                        _Format.Alignment /*     */ = System.Drawing.StringAlignment.Near;
                        _Format.LineAlignment /* */ = System.Drawing.StringAlignment.Near;
                        _Format.HotkeyPrefix /*  */ = System.Drawing.Text.HotkeyPrefix.None;
                        _Format.Trimming /*      */ = System.Drawing.StringTrimming.EllipsisCharacter;
                        System.Drawing.Size Measured = TextMeasurer.MeasureStringStatic(Value, MainFont, TextFormats.FromStringFormat(_Format), true);
                        // The required width is the caption plus one margin, plus the icon and two
                        // margins when the page has an icon. A 60-pixel caption needs 65, or 89
                        // with a 14-pixel icon and margin 5.
                        int Test = Measured.Width + TabContentMargin;
                        // The icon size follows the header's current height from GetTabRect.
                        int iconSize = GetBestFontSizeForCloseIcon(GetTabRect(i));
                        TabImage tabImage = null;
                        if (this.TabPages[i].Tag is TabPageTag tabPageTag)
                        {
                            tabImage = tabPageTag.GetImage(iconSize);
                        }
                        if (tabImage == null)
                        {
                            tabImage = new TabImage();
                        }
                        if (tabImage.HasImage())
                        {
                            Test += iconSize + TabContentMargin * 2;
                        }

                        // Appends padding pieces until TextRenderer measures the string at least
                        // as wide as required, with at most 200 pieces. A larger requirement stops
                        // at whatever width 200 pieces measure.
                        for (int attempt = 0; attempt < 200; attempt++)
                        {
                            System.Drawing.Size Temp = System.Windows.Forms.TextRenderer.MeasureText(TestStr, MainFont);
                            if (Temp.Width >= Test)
                            {
                                break;
                            }
                            TestStr += InH5.AnHh.KnQX(-539085880 ^ -474540418 ^ BnLs.inLf.pn4Q.SnW4);
                        }
                    }

                    // Unsubscribing around the write keeps this assignment away from
                    // OnTabPageTextChanged, which would otherwise store the padding as the caption
                    // and rerun this pass.
                    this.TabPages[i].TextChanged -= OnTabPageTextChanged;
                    this.TabPages[i].Text = TestStr;
                    this.TabPages[i].TextChanged += OnTabPageTextChanged;
                }

                // The previous HFONT is deleted before a new one is made, so only one handle is
                // held at a time.
                if (FontHandle != System.IntPtr.Zero)
                {
                    ElvoRio.BFNativeMethods.DeleteObject(FontHandle);
                    FontHandle = System.IntPtr.Zero;
                }
                FontHandle = MainFont.ToHfont();
                // The native control gets the same font the padding was measured with, so its
                // header widths match the measurement; WM_FONTCHANGE and UpdateStyles follow.
                NativeMessages.SendMessage(false, this.Handle, NativeConstants.WindowsMessage.WM_SETFONT, PointerConversions.ToUIntPtr(FontHandle), new System.IntPtr(-1));
                NativeMessages.SendMessage(false, this.Handle, NativeConstants.WindowsMessage.WM_FONTCHANGE, System.UIntPtr.Zero, System.IntPtr.Zero);
                this.UpdateStyles();
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }


        /// <summary>
        /// Releases the GDI font handle and the drag-out timer before base disposal; these steps
        /// run whether disposing is true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (FontHandle != System.IntPtr.Zero)
                {
                    ElvoRio.BFNativeMethods.DeleteObject(FontHandle);
                    FontHandle = System.IntPtr.Zero;
                }
                DisposeHelper.Dispose(ref TimerTabDragOutOfWindow);
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Keeps TabPageOriginalText in step when outside code sets a page's Text. The new trimmed
        /// value becomes the caption, and the sizing pass then replaces Text with padding again.
        /// </summary>
        private void OnTabPageTextChanged(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.TabPage tabPage = sender as System.Windows.Forms.TabPage;
                // Only TabPage senders are accepted; anything else throws into the catch and is
                // logged.
                if (tabPage == null)
                {
                    throw new System.Exception(InH5.AnHh.KnQX(-962612217 ^ -1155466902 ^ BnLs.inLf.pn4Q.Wn4G));
                }

                if (TabPageOriginalText.ContainsKey(tabPage))
                {
                    TabPageOriginalText[tabPage] = tabPage.Text.Trim();
                }
                else
                {
                    TabPageOriginalText.Add(tabPage, tabPage.Text.Trim());
                }
                SetTabPageTextForAddingGaps();
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
        /// <summary>
        /// Changes the base alignment after construction. OnPaint then uses the bottom-tab edge
        /// lines and caption offsets.
        /// </summary>
        public void ForceAlignmentToBottom()
        {
            try
            {
                base.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Returns the index of the given tab page, or -1 when it is not in this control
        /// </summary>
        /// <param name="tabPage"></param>
        /// <returns></returns>
        public int SearchWindowsOpenForThisTabPage(ExtendedTabPage tabPage)
        {
            if ((TabPages == null))
            {
                return -1;
            }
            // Compares by reference: only the same page object is found, not a different object
            // that happens to be equal.
            for (int i = 0; (i < this.TabPages.Count); i++)
            {
                if (((object)(TabPages[i]) == (object)(tabPage)))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Sends TCM_SETCURSEL straight to the native control with a 5-second send timeout.
        /// UpdateTabSelection(false) then shows the page without moving focus. Pages not in this
        /// control are ignored.
        /// </summary>
        public void SelectTabWithoutFocusingTabControl(ExtendedTabPage page)
        {
            try
            {
                IntPtr Temp;
                int PageIndexSignal = SearchWindowsOpenForThisTabPage(page);
                if (PageIndexSignal < 0)
                {
                    return;
                }
                NativeMessages.SendMessageWithTimeout(false, this.Handle, NativeConstants.WindowsMessage.TCM_SETCURSEL, new System.UIntPtr((uint)PageIndexSignal), System.IntPtr.Zero, TimeUnits.FromMilliseconds(new decimal(5000)), out Temp); // 5 Second Limit
                this.UpdateTabSelection(false);
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
        /// <summary>
        /// Theme, language and DPI changes alter the scale and fonts, so the padding and font
        /// handle are rebuilt before the base handles the change.
        /// </summary>
        public override ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(MonitorScaleInfo monitorScale)
        {
            SetTabPageTextForAddingGaps();
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            try
            {
                // When the sniffer reports the message as handled, the base window procedure never
                // sees it.
                if (MessageSniffer.ThemeAndDpi_MessageSniffing(m, true, false, true))
                {
                    return;
                }
                switch ((int)m.Msg)
                {
                    // After the base scrolls the headers, the whole control is repainted so the
                    // owner-drawn headers match their new positions.
                    case WM_HSCROLL:
                        base.WndProc(ref m);
                        this.Invalidate();
                        break;
                    default:
                        {
                            base.WndProc(ref m);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private void Constructor()
        {
            Padding_Priority = System.Windows.Forms.Padding.Empty;
        }
        /// <summary>
        /// Read-only views of the base's current values. The matching Set or Editable members write
        /// the base's priority fields instead.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [ReadOnly(true)]
        public System.Drawing.Font GetFontForTabText => CurrentTabFont;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [ReadOnly(true)]
        public System.Drawing.Font SetFontForTabText { set => TabFont_Priority = value; }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsVerticalMode => IsVerticalModeGET;

        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Windows.Forms.Padding CustomPadding => CurrentPadding;

        /// <summary>
        /// Reads the current padding but writes Padding_Priority, so the value read back is
        /// whatever the base derives from it.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Windows.Forms.Padding BUGFIXForCustomPadding { get => CurrentPadding; set => this.Padding_Priority = value; }
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public System.Drawing.Color Reporting_X_BackColor_MethodOverload => CurrentBackColour;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        public System.Drawing.Color Reporting_Y_ForeColor_MethodOverload => CurrentForeColour;

        /// <summary>
        /// This setter and the ForeColorOVERRIDE setter write both the base override and the
        /// priority field, but do not repaint.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Color BackColorOVERRIDE
        {
            get
            {
                return CurrentBackColour;
            }
            set
            {
                base.BackColorOVERRIDE = value;
                this.Background_BackgroundColour_Priority = value;
            }
        }

        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Color ForeColorOVERRIDE
        {
            get
            {
                return CurrentForeColour;
            }
            set
            {
                base.ForeColorOVERRIDE = value;
                this.TabColour_Priority = value;
            }
        }
        /// <summary>
        /// Same writes as BackColorOVERRIDE, followed by a repaint.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Drawing.Color TabBackColor { get => CurrentBackColour; set { base.BackColorOVERRIDE = value; this.Background_BackgroundColour_Priority = value; this.Invalidate(); } }

        /// <summary>
        /// Same writes as ForeColorOVERRIDE, followed by a repaint.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Drawing.Color TabForeColor { get => CurrentForeColour; set { base.ForeColorOVERRIDE = value; this.TabColour_Priority = value; this.Invalidate(); } }
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Drawing.Image TabBackgroundImage => CurrentBackgroundImage;

        /// <summary>
        /// Reads the current image but writes BackGroundImageType.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Drawing.Image EditableTabBackgroundImage { get => CurrentBackgroundImage; set => BackGroundImageType = value; }

        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Windows.Forms.ImageLayout TabBackgroundImageLayout => CurrentBackgroundImageLayout;
        /// <summary>
        /// Reads the current layout but writes BackGroundImageTypeLayout.
        /// </summary>
        [ReadOnly(true)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Windows.Forms.ImageLayout EditableTabBackgroundImageLayout { get => CurrentBackgroundImageLayout; set => this.BackGroundImageTypeLayout = value; }
    }
}
