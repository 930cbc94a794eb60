/*
 * Shows the monitors as a row of scaled boxes inside a WinForms panel, one box per monitor. Each
 * box can be hovered, pressed and selected, and boxes can also be selected by id or by digit keys.
 * Setup fetches the monitors, builds one MnU6 child per monitor and selects one.
 * UpdateMonitorSelector then loads saved splits, computes the shared scale Wji5, places and
 * centres every box, and has each box redraw itself through DrawMonitorBox. Mouse handlers on the
 * boxes change their flags and call back into the owner, and UpdateMonitorSelector does nothing
 * until Setup has run. With LivePreview set, a timer queues a background thread that captures the
 * screen into each box's PreviewBitmap under that box's PreviewLock, then marshals a relayout back
 * to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using Rendering;

namespace TjiC
{
    /// <summary>
    /// Every child control is treated as an MnU6. Setup's Controls.Cast&lt;MnU6&gt;() and the typed
    /// foreach loops throw InvalidCastException if any other control is added to Controls.
    /// </summary>
    public class Ujiu<TData> : Panel, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
    {
        /// <summary>
        /// Values are distinct bits so they can be combined, for example ShowMonitorNumber |
        /// ShowSplits = 9. Oji0 tests any one of them with HasFlag.
        /// </summary>
        [Flags]
        public enum Pn2z : uint
        {
            ShowMonitorNumber = 1,
            LivePreview = 2,
            ShowMonitorDetails = 4,
            ShowSplits = 8,
            CombineAllMonitors = 16,
            SingleMonitorOnly = 32,
            ReadOnly = 64,
            MultiSelect = 128,
        }

        /// <summary>
        /// DrawMonitorBox calls this after the background (and preview, if any) and before the
        /// border and labels, so whatever it draws sits under the text.
        /// </summary>
        public delegate void LnUI(MnU6 monitorBox, xIIa g);
        /// <summary>
        /// Setup calls this once per monitor, and its result becomes that box's knUQ.
        /// </summary>
        public delegate TData tnUE(hIgO.fIgK monitor);
        public delegate void MnUc(bool isFromSetupCall, List<hIgO.fIgK> selectedMonitors);

        /// <summary>
        /// One clickable box per monitor. It renders into a fresh bitmap that it assigns to Image,
        /// and it forwards every state change to its owner YnUN, which re-lays-out and redraws all
        /// boxes.
        /// </summary>
        public class MnU6 : PictureBox
        {
            public readonly Ujiu<TData> YnUN;
            public readonly hIgO.fIgK HnUf;
            /// <summary>
            /// Built up over several passes of UpdateMonitorSelector and only then copied into
            /// Bounds, so a half-computed position is never shown.
            /// </summary>
            internal Rectangle TargetBounds;
            /// <summary>
            /// Written by the background preview thread and read by DrawMonitorBox on the UI
            /// thread; both access it only while holding PreviewLock.
            /// </summary>
            internal Bitmap PreviewBitmap;
            internal UIiP.GIiG PreviewLock;
            private TData data;
            /// <summary>
            /// A blocked box ignores hover, press and click, cannot be toggled on in multi-select,
            /// and is drawn with a fixed grey border instead of the state colours.
            /// </summary>
            private bool isBlocked;
            private bool isSelected;
            private bool isMouseHovered;
            private bool isMouseDown;

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public TData knUQ
            {
                get
                {
                    return data;
                }
                private set
                {
                    data = value;
                }
            }

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool knUW
            {
                get
                {
                    return isBlocked;
                }
                set
                {
                    isBlocked = value;
                }
            }

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool IsSelected
            {
                get
                {
                    return isSelected;
                }
                set
                {
                    isSelected = value;
                }
            }

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool IsMouseHovered
            {
                get
                {
                    return isMouseHovered;
                }
                private set
                {
                    isMouseHovered = value;
                }
            }

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool GnUR
            {
                get
                {
                    return isMouseDown;
                }
                private set
                {
                    isMouseDown = value;
                }
            }

            /// <summary>
            /// c is the blocked flag that Setup computes. A blocked box gets the Arrow cursor and
            /// every other box gets Hand, which matches which boxes react to clicks.
            /// </summary>
            public MnU6(Ujiu<TData> a, hIgO.fIgK b, bool c, TData data)
            {
                FnLg.znLS.zY7Q();
                TargetBounds = Rectangle.Empty;
                // Each box has its own lock, so replacing one box's preview never waits on another
                // box.
                PreviewLock = new UIiP.GIiG(InH5.AnHh.KnQX(-1141904921 ^ -1963413620 ^ BnLs.inLf.pn4Q.TnW9), null, false, true);
                YnUN = a;
                HnUf = b;
                knUW = c;
                knUQ = data;
                if (knUW)
                {
                    Cursor = Cursors.Arrow;
                    return;
                }
                Cursor = Cursors.Hand;
            }

            /// <summary>
            /// Hover only changes for boxes that are not blocked while the owner is not ReadOnly.
            /// UpdateMonitorSelector then re-lays-out and redraws every box, not just this one.
            /// </summary>
            protected override void OnMouseEnter(EventArgs e)
            {
                try
                {
                    base.OnMouseEnter(e);
                    if (knUW)
                    {
                        return;
                    }
                    if (YnUN.Oji0(Pn2z.ReadOnly))
                    {
                        return;
                    }
                    IsMouseHovered = true;
                    YnUN.UpdateMonitorSelector();
                }
                catch (Exception a)
                {
                    // Exceptions are caught and passed to the logger, so they do not leave the
                    // event handler.
                    dITI.wITl.VITc("", a, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1747777553 ^ 638887629 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -662040318 ^ BnLs.inLf.pn4Q.fn4x));
                }
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                try
                {
                    base.OnMouseLeave(e);
                    if (knUW)
                    {
                        return;
                    }
                    if (YnUN.Oji0(Pn2z.ReadOnly))
                    {
                        return;
                    }
                    // Clearing the hover flag makes the next redraw use the normal rather than the
                    // hovered colours and the darker preview overlay.
                    IsMouseHovered = false;
                    YnUN.UpdateMonitorSelector();
                }
                catch (Exception a)
                {
                    dITI.wITl.VITc("", a, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1641767670 ^ 1221550801 ^ BnLs.inLf.pn4Q.jn4w), InH5.AnHh.KnQX(1901625209 >> 3 ^ 814125513 ^ BnLs.inLf.pn4Q.Gn4D));
                }
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                try
                {
                    base.OnMouseDown(e);
                    if (knUW)
                    {
                        return;
                    }
                    if (YnUN.Oji0(Pn2z.ReadOnly))
                    {
                        return;
                    }
                    // GnUR is the pressed flag that DrawMonitorBox passes to the colour lookups.
                    // It is cleared again in OnMouseUp.
                    GnUR = true;
                    YnUN.UpdateMonitorSelector();
                }
                catch (Exception a)
                {
                    dITI.wITl.VITc("", a, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1491047622 ^ -60318351 ^ BnLs.inLf.pn4Q.Yn4z), InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1628328923 ^ BnLs.inLf.pn4Q.HnLV));
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                try
                {
                    base.OnMouseUp(e);
                    if (knUW)
                    {
                        return;
                    }
                    if (YnUN.Oji0(Pn2z.ReadOnly))
                    {
                        return;
                    }
                    GnUR = false;
                    YnUN.UpdateMonitorSelector();
                }
                catch (Exception a)
                {
                    dITI.wITl.VITc("", a, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -1825423909 ^ BnLs.inLf.pn4Q.rnWv), InH5.AnHh.KnQX(-93504250 ^ -2017192347 ^ BnLs.inLf.pn4Q.Wn4G));
                }
            }

            /// <summary>
            /// The ReadOnly and blocked checks run in the opposite order to the hover handlers, but
            /// both lead to the same early return.
            /// </summary>
            protected override void OnMouseClick(MouseEventArgs e)
            {
                try
                {
                    base.OnMouseClick(e);
                    if (YnUN.Oji0(Pn2z.ReadOnly))
                    {
                        return;
                    }
                    if (knUW)
                    {
                        return;
                    }
                    // Passing false means that in single-select mode a missing id falls back to
                    // the first unblocked box. In multi-select mode the call toggles this box
                    // instead.
                    YnUN.SelectMonitorById(HnUf.YIg3(), false);
                    YnUN.UpdateMonitorSelector();
                    // Raised after the redraw, so handlers that read cjiR or Ljis see the new
                    // selection.
                    YnUN.SelectedMonitorChanged?.Invoke();
                }
                catch (Exception a)
                {
                    dITI.wITl.VITc("", a, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1901625209 >> 3 ^ 112028818 ^ BnLs.inLf.pn4Q.NnL8), InH5.AnHh.KnQX(556414773 ^ 103814775 ^ BnLs.inLf.pn4Q.bnLO));
                }
            }

            protected override void OnMouseDoubleClick(MouseEventArgs e)
            {
                try
                {
                    base.OnMouseDoubleClick(e);
                    if (YnUN.Oji0(Pn2z.ReadOnly))
                    {
                        return;
                    }
                    if (knUW)
                    {
                        return;
                    }
                    YnUN.SelectMonitorById(HnUf.YIg3(), false);
                    YnUN.UpdateMonitorSelector();
                    YnUN.SelectedMonitorChanged?.Invoke();
                    // MonitorDoubleClicked is raised only after the selection has been applied and
                    // SelectedMonitorChanged has fired.
                    YnUN.MonitorDoubleClicked?.Invoke();
                }
                catch (Exception a)
                {
                    dITI.wITl.VITc("", a, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-276942087 ^ -235316814 ^ BnLs.inLf.pn4Q.xnW0), InH5.AnHh.KnQX(-1031070423 ^ -1363932864 ^ BnLs.inLf.pn4Q.Pn4q));
                }
            }

            /// <summary>
            /// Paints in layers: background, then the blocked branch or preview plus overlay, then
            /// the custom draw, border, split outlines, monitor number and details, and finally the
            /// disabled treatment. The finished bitmap then replaces Image.
            /// </summary>
            internal void DrawMonitorBox()
            {
                try
                {
                    // A new bitmap sized to the box is made on every call, so a resized box is
                    // never drawn into a bitmap of the old size.
                    Bitmap bitmap = new Bitmap(base.Width, base.Height, PixelFormat.Format32bppArgb);
                    using (xIIa g = xIIa.FromBitmap(bitmap, null))
                    {
                        // The background colour depends on Enabled, pressed and hovered, always in
                        // the Dark theme.
                        g.Clear(kW4.DWL.BW0(base.Enabled, GnUR, IsMouseHovered, BFColourControlsThemeEnum.Dark));
                        if (knUW)
                        {
                            LnUI blockedDrawMethod = YnUN.drawMonitorBoxMethod;
                            if (blockedDrawMethod != null)
                            {
                                blockedDrawMethod(this, g);
                            }
                            // Border widths come from IUE applied to BFMonitorScale and a base
                            // value: 2 here, and 3 for a selected box further down.
                            g.DrawBorderInside(new Rectangle(0, 0, base.Width, base.Height), zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 2, true), Color.FromArgb(255, 100, 100, 100), default(Color?));
                        }
                        else
                        {
                            if (YnUN.Oji0(Pn2z.LivePreview))
                            {
                                // The lock keeps the background thread from swapping or disposing
                                // PreviewBitmap while it is being drawn here.
                                using (PreviewLock.Lock(InH5.AnHh.KnQX(-1286345664 >> 1 ^ -954106855 ^ BnLs.inLf.pn4Q.xnW0), null))
                                {
                                    if (PreviewBitmap != null)
                                    {
                                        // The whole preview is stretched over the full box.
                                        g.eIlx(PreviewBitmap, new Rectangle(0, 0, base.Width, base.Height), default(Rectangle?), null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, 0m);
                                        // The black overlay keeps the preview dim. Alpha 220 lets
                                        // about 35/255 (roughly 14%) of the preview show through
                                        // when hovered, against 25/255 (roughly 10%) at 230.
                                        if (IsMouseHovered)
                                        {
                                            g.DrawFilledRectangle(Color.FromArgb(220, 0, 0, 0), new Rectangle(0, 0, base.Width, base.Height), 0, true);
                                        }
                                        else
                                        {
                                            g.DrawFilledRectangle(Color.FromArgb(230, 0, 0, 0), new Rectangle(0, 0, base.Width, base.Height), 0, true);
                                        }
                                    }
                                }
                            }
                            LnUI drawMethod = YnUN.drawMonitorBoxMethod;
                            if (drawMethod != null)
                            {
                                drawMethod(this, g);
                            }
                            // Despite its name, this colour is used for the unselected border and
                            // for the split outlines.
                            Color selectedBorderColour = kW4.DWL.tW9(base.Enabled, GnUR, IsMouseHovered, BFColourControlsThemeEnum.Dark);
                            // The selection highlight needs both Enabled and IsSelected, so a
                            // disabled control shows no selection.
                            if (base.Enabled && IsSelected)
                            {
                                g.DrawBorderInside(new Rectangle(0, 0, base.Width, base.Height), zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 3, true), kW4.DWL.DWZ(), default(Color?));
                            }
                            else
                            {
                                g.DrawBorderInside(new Rectangle(0, 0, base.Width, base.Height), zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 2, true), selectedBorderColour, default(Color?));
                            }
                            Color textFillColour = kW4.DWL.FWD(base.Enabled, GnUR, IsMouseHovered, BFColourControlsThemeEnum.Dark);
                            Color textBorderColour = Color.Black;
                            // Split outlines, the number and the details are drawn only for
                            // monitors whose YIg3() is non-zero.
                            if (HnUf.YIg3() > 0u && YnUN.Oji0(Pn2z.ShowSplits))
                            {
                                int splitNumber = 0;
                                // Sorts the monitor's shared split list in place, so split labels
                                // are numbered in sort order.
                                HnUf.PIvI.Sort();
                                List<Rectangle> alreadyDrawnBorders = new List<Rectangle>();
                                foreach (BFMonitorEnumSplitSub split in HnUf.PIvI)
                                {
                                    // Splits are scaled by 1/Wji5 and treated as offsets from the
                                    // box's top-left. For example, with Wji5 = 8 a split of
                                    // 960x1080 at 0,0 becomes 120x135 at 0,0.
                                    Rectangle splitRect = CalcSplitBoundsInBoxScale(split, 1.0m / YnUN.Wji5);
                                    // Closes one-pixel rounding gaps against splits drawn earlier.
                                    // If an earlier split ends at Right = 120 and this one starts
                                    // at X = 121, X becomes 120.
                                    foreach (Rectangle drawnBorder in alreadyDrawnBorders)
                                    {
                                        if (splitRect.X - drawnBorder.Right == 1)
                                        {
                                            splitRect.X--;
                                        }
                                        if (drawnBorder.X - splitRect.Right == 1)
                                        {
                                            splitRect.Width++;
                                        }
                                        if (splitRect.Y - drawnBorder.Bottom == 1)
                                        {
                                            splitRect.Y--;
                                        }
                                        if (drawnBorder.Y - splitRect.Bottom == 1)
                                        {
                                            splitRect.Height++;
                                        }
                                    }
                                    // The padding is filled from the unadjusted split bounds, not
                                    // from the gap-closed splitRect.
                                    FillScaledSplitPaddingOverBackground(g, split, base.Size, 1.0m / YnUN.Wji5, mKB.ColorExtensions.gK7(Color.White, 20));
                                    // The label is wIgZ(), a separator string, and a counter
                                    // starting at 1 for the first split after sorting.
                                    DrawSplitLabel(g, splitRect, base.Size, string.Concat(HnUf.wIgZ(), InH5.AnHh.KnQX(1640334930 ^ 1333893778 ^ BnLs.inLf.pn4Q.bn42), o5T.t5X.e52(++splitNumber, null)), textFillColour, textBorderColour, selectedBorderColour);
                                    // The rectangle is stored before clipping, since
                                    // DrawSplitLabel clips its own copy, so later gap checks
                                    // compare against the unclipped bounds.
                                    alreadyDrawnBorders.Add(splitRect);
                                }
                            }
                            if (HnUf.YIg3() > 0u && YnUN.Oji0(Pn2z.ShowMonitorNumber))
                            {
                                FontStyle fontStyle = FontStyle.Regular;
                                // fIFV underlines the number. Setup sets it on the
                                // combined-monitors item.
                                if (HnUf.fIFV)
                                {
                                    fontStyle = FontStyle.Underline;
                                }
                                // The top three quarters are kept for the number and the bottom
                                // quarter for details. For example, a height of 200 gives 150.
                                Rectangle numberRect = new Rectangle(0, 0, base.Width, base.Height - base.Height / 4);
                                if (!YnUN.Oji0(Pn2z.ShowMonitorDetails))
                                {
                                    numberRect.Height = base.Height;
                                }
                                // The font is the largest that fits numberRect, between IUE(10)
                                // and IUE(100) for this scale. CalculateBestFontSizeTHROWS may
                                // throw, and the outer catch logs it.
                                using (Font font = WmB.zms.CalculateBestFontSizeTHROWS(g, fontStyle, numberRect.Size, zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 10, true), (decimal)zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 100, true), HnUf.wIgZ()))
                                {
                                    StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
                                    stringFormat.Alignment = StringAlignment.Center;
                                    stringFormat.LineAlignment = StringAlignment.Center;
                                    stringFormat.Trimming = StringTrimming.None;
                                    g.DrawStringFancyNO_UNICODE(HnUf.wIgZ(), numberRect, font, stringFormat, textFillColour, textFillColour, textBorderColour, zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 3, true), out var _);
                                }
                            }
                            // Details are drawn only when oIFK.WIQd() returns a non-empty result.
                            if (HnUf.YIg3() > 0u && YnUN.Oji0(Pn2z.ShowMonitorDetails) && HnUf.oIFK.WIQd().Length > 0)
                            {
                                StringFormat detailsFormat = new StringFormat();
                                detailsFormat.Alignment = StringAlignment.Center;
                                detailsFormat.LineAlignment = StringAlignment.Center;
                                detailsFormat.Trimming = StringTrimming.None;
                                string monitorName = HnUf.oIFK.pIQI(HnUf.MIFo);
                                string videoCardName = HnUf.VideoCardName;
                                // num4 is the height of the details band and num5 the gap under
                                // it. For a height of 200 that is 30 and 24, so the band starts at
                                // y = 146.
                                int num4 = (int)((decimal)base.Height * 0.15m);
                                int num5 = (int)((decimal)base.Height * 0.12m);
                                Rectangle r = new Rectangle(0, base.Height - num4 - num5, base.Width, num4);
                                // Two lines: the monitor name taken from oIFK, then the video card
                                // name.
                                string text = string.Concat(monitorName, Environment.NewLine, videoCardName);
                                using (Font detailsFont = WmB.zms.CalculateBestFontSizeTHROWS(g, FontStyle.Regular, r.Size, 0, (decimal)zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 100, true), text))
                                {
                                    g.DrawStringFancyNO_UNICODE(text, r, detailsFont, detailsFormat, textFillColour, textFillColour, textBorderColour, zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 3, true), out var _);
                                }
                            }
                        }
                        // This checks the owner's Enabled, not the box's own, so disabling the
                        // panel shades every box.
                        if (!YnUN.Enabled)
                        {
                            g.QIlq(base.Bounds);
                        }
                    }
                    // The old image is released only after the new bitmap is complete, so the box
                    // never shows an empty image.
                    STD.DTu.DisposeNeedSetNull(base.Image);
                    base.Image = bitmap;
                    base.Invalidate();
                }
                catch (Exception a)
                {
                    dITI.wITl.VITc("", a, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -1158048981 ^ BnLs.inLf.pn4Q.Wn4R), InH5.AnHh.KnQX(1219370206 >> 2 ^ 190546462 ^ BnLs.inLf.pn4Q.cnWU));
                }
            }

            /// <summary>
            /// Each coordinate is scaled and rounded on its own with Math.Round on decimals, which
            /// rounds halves to even. For example, with shrink 0.125, 100 becomes 12.5 and rounds
            /// to 12.
            /// </summary>
            private static Rectangle CalcSplitBoundsInBoxScale(BFMonitorEnumSplitSub split, decimal shrinkBox)
            {
                return new Rectangle((int)Math.Round((decimal)split.SplitBounds.X * shrinkBox, 0), (int)Math.Round((decimal)split.SplitBounds.Y * shrinkBox, 0), (int)Math.Round((decimal)split.SplitBounds.Width * shrinkBox, 0), (int)Math.Round((decimal)split.SplitBounds.Height * shrinkBox, 0));
            }

            /// <summary>
            /// Fills four bands. Left and right run the full height, while top and bottom span only
            /// between them, so with a translucent colour no corner is filled twice.
            /// </summary>
            private static void FillScaledSplitPaddingOverBackground(xIIa g, BFMonitorEnumSplitSub split, Size boxDimensions, decimal shrinkBox, Color paddingFillColour)
            {
                Rectangle rekfLLeft = new Rectangle((int)Math.Round((decimal)split.SplitBounds.X * shrinkBox, 0), (int)Math.Round((decimal)split.SplitBounds.Y * shrinkBox, 0), (int)Math.Round((decimal)split.SplitPadding.Left * shrinkBox, 0), (int)Math.Round((decimal)split.SplitBounds.Height * shrinkBox, 0));
                // Example: bounds 0,0,1920,1080 with padding 10 on every side and shrink 0.125
                // give a left band 1 wide at x 0, and a right band at 1910*0.125 = 238.75, rounded
                // to 239.
                Rectangle rekfLRight = new Rectangle((int)Math.Round((decimal)(split.SplitBounds.Right - split.SplitPadding.Right) * shrinkBox, 0), (int)Math.Round((decimal)split.SplitBounds.Y * shrinkBox, 0), (int)Math.Round((decimal)split.SplitPadding.Right * shrinkBox, 0), (int)Math.Round((decimal)split.SplitBounds.Height * shrinkBox, 0));
                // The top band's width is the scaled width minus both side bands. In the example
                // that is 240 - 1 - 1 = 238, with height 10*0.125 = 1.25, rounded to 1.
                Rectangle rekfLTop = new Rectangle((int)Math.Round((decimal)split.SplitBounds.X * shrinkBox, 0) + rekfLLeft.Width, (int)Math.Round((decimal)split.SplitBounds.Y * shrinkBox, 0), (int)Math.Round((decimal)split.SplitBounds.Width * shrinkBox, 0) - rekfLLeft.Width - rekfLRight.Width, (int)Math.Round((decimal)split.SplitPadding.Top * shrinkBox, 0));
                Rectangle rekfLBottom = new Rectangle((int)Math.Round((decimal)split.SplitBounds.X * shrinkBox, 0) + rekfLLeft.Width, (int)Math.Round((decimal)(split.SplitBounds.Bottom - split.SplitPadding.Bottom) * shrinkBox, 0), (int)Math.Round((decimal)split.SplitBounds.Width * shrinkBox, 0) - rekfLLeft.Width - rekfLRight.Width, (int)Math.Round((decimal)split.SplitPadding.Bottom * shrinkBox, 0));
                FillClippedRectangle(g, boxDimensions, paddingFillColour, rekfLLeft);
                FillClippedRectangle(g, boxDimensions, paddingFillColour, rekfLRight);
                FillClippedRectangle(g, boxDimensions, paddingFillColour, rekfLTop);
                FillClippedRectangle(g, boxDimensions, paddingFillColour, rekfLBottom);
            }

            /// <summary>
            /// A band that clips to nothing is skipped instead of drawn.
            /// </summary>
            private static void FillClippedRectangle(xIIa g, Size boxDimensions, Color fillColour, Rectangle fillRekL)
            {
                if (!ClipToBox(boxDimensions, ref fillRekL))
                {
                    return;
                }
                g.DrawFilledRectangle(fillColour, fillRekL, 0, true);
            }

            /// <summary>
            /// stringRect is a copy, so clipping it here leaves the caller's rectangle unchanged.
            /// </summary>
            private void DrawSplitLabel(xIIa g, Rectangle stringRect, Size boxDimensions, string text, Color textFillColour, Color textBorderColour, Color borderColour)
            {
                if (!ClipToBox(boxDimensions, ref stringRect))
                {
                    return;
                }
                // The outline is IUE(1) wide. It is drawn even when text is empty.
                g.DrawBorderInside(stringRect, zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 1, true), borderColour, default(Color?));
                if (text.Length == 0)
                {
                    return;
                }
                StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.LineAlignment = StringAlignment.Near;
                stringFormat.Trimming = StringTrimming.None;
                // Text is limited to the top-left area: a quarter of the width and half of the
                // height, inset by IUE(5) on both axes.
                Rectangle rectangle = new Rectangle(stringRect.X + zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 5, true), stringRect.Y + zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 5, true), stringRect.Width / 4, stringRect.Height / 2);
                using (Font font = WmB.zms.CalculateBestFontSizeTHROWS(g, FontStyle.Regular, rectangle.Size, 0, (decimal)zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 100, true), text))
                {
                    g.DrawStringFancyNO_UNICODE(text, rectangle, font, stringFormat, textFillColour, textFillColour, textBorderColour, zIfU.BFData.YIBH().IUE(YnUN.BFMonitorScale, 3, true), out var _);
                }
            }

            /// <summary>
            /// Shrinks r so it stays inside the box with one pixel kept clear on every side.
            /// Returns false when nothing is left.
            /// </summary>
            private static bool ClipToBox(Size boxDimensions, ref Rectangle r)
            {
                // Example: X = -5 with Width = 50 becomes X = 1, Width = 44, and the right edge
                // stays at 45.
                if (r.X < 1)
                {
                    r.Width -= 1 - r.X;
                    r.X = 1;
                }
                // For a box 200 wide, any Right of 199 or more is cut back to exactly 199.
                if (r.Right >= boxDimensions.Width - 1)
                {
                    r.Width -= r.Right - boxDimensions.Width + 1;
                }
                if (r.Y < 1)
                {
                    r.Height -= 1 - r.Y;
                    r.Y = 1;
                }
                if (r.Bottom >= boxDimensions.Height - 1)
                {
                    r.Height -= r.Bottom - boxDimensions.Height + 1;
                }
                // Width or height can reach zero or go negative when r lay mostly outside the box.
                // The caller then skips drawing.
                if (r.Width <= 0)
                {
                    return false;
                }
                return r.Height > 0;
            }

            /// <summary>
            /// The preview is released under its lock so the background thread cannot be writing to
            /// it at the same moment.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    using (PreviewLock.Lock(InH5.AnHh.KnQX(-745913582 ^ -1728663631 ^ BnLs.inLf.pn4Q.Bn4X), null))
                    {
                        STD.DTu.Dispose(ref PreviewBitmap);
                    }
                    base.Dispose(disposing);
                }
                catch (Exception a)
                {
                    dITI.wITl.VITc("", a, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1862942099 ^ -925880260 ^ BnLs.inLf.pn4Q.Xn4b), InH5.AnHh.KnQX(1747777553 ^ 1580556657 ^ BnLs.inLf.pn4Q.znWL));
                }
            }

            /// <summary>
            /// A fixed prefix followed by the monitor bounds zIvn.
            /// </summary>
            public override string ToString()
            {
                return InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 1859898738 ^ BnLs.inLf.pn4Q.YnLz) + wiC.RiD.ToStringBF(HnUf.zIvn);
            }
        }

        /// <summary>
        /// Raised by box clicks and double-clicks and by ProcessKeyPress. The handler takes no
        /// arguments, so listeners read the selection back through cjiR, Ljis or OjiB.
        /// </summary>
        public event UTv.xTF.KEiY SelectedMonitorChanged;
        public event UTv.xTF.KEiY MonitorDoubleClicked;
        /// <summary>
        /// Part of the preview thread name, so each control instance gets its own thread name.
        /// </summary>
        private readonly Guid instanceId;
        private Pn2z features;
        private mjvt.yjvV monitorBoxMenu;
        private bool isSetup;
        /// <summary>
        /// Every monitor id in the order Setup added them. Rebuilt by each Setup call.
        /// </summary>
        public readonly List<uint> bjMK;
        /// <summary>
        /// The same ids minus any equal to the blocked id.
        /// </summary>
        public readonly List<uint> ojMO;
        /// <summary>
        /// True when Setup got no draw delegate. Live preview runs only in that case.
        /// </summary>
        private bool noCustomDrawMethod;
        private LnUI drawMonitorBoxMethod;
        private hIgO.fIgK[] monitors;
        private TIpU.wIp2 updateTimer;
        /// <summary>
        /// Desktop units per box pixel, the larger of the horizontal and vertical ratios. Boxes
        /// divide monitor bounds by it, and splits multiply by its inverse.
        /// </summary>
        private decimal scaleFactor;
        /// <summary>
        /// Counts timer ticks that got past the feature checks. Nothing in this class resets it.
        /// </summary>
        private int previewUpdateCount;
        private hIgO.fIgK monitorScale;
        private TIeT.AIeX timerChangeEvents;
        private bool useMonospacedFont;
        private bool dontUseNiceFont;
        private ControlScaleModeEnum controlScaleMode;
        private IntPtr fontHandle;
        /// <summary>
        /// Color.Transparent in NjMw or pjMp means the back or fore colour has not been overridden.
        /// </summary>
        protected Color NjMw;
        protected Color pjMp;

        /// <summary>
        /// Double buffering and UserPaint let OnPaint draw the panel frame without flicker.
        /// </summary>
        public Ujiu()
        {
            FnLg.znLS.zY7Q();
            instanceId = oIjj.IIjI.sIjE(default(DateTime?));
            bjMK = new List<uint>();
            ojMO = new List<uint>();
            scaleFactor = 1m;
            fontHandle = IntPtr.Zero;
            NjMw = Color.Transparent;
            pjMp = Color.Transparent;
            ResetLayoutDefaults();
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            base.DoubleBuffered = true;
            // When MUK.DUB.FUG.Value is true, no timer is created, so no live preview is ever
            // scheduled.
            if (MUK.DUB.FUG.Value)
            {
                return;
            }
            // The timer pauses while its callback runs, so ticks do not overlap.
            updateTimer = new TIpU.wIp2(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(-53543183 ^ -1091428247 ^ BnLs.inLf.pn4Q.hnWd), true, FS5.cSh.QSM(1m), BFTimerModeEnum.PauseDuringCallbacks, new UTv.xTF.KEiY(TimerUpdateCallback));
            // Called once immediately. At this point features is still zero, so the call returns
            // at the LivePreview check.
            TimerUpdateCallback();
        }

        public void SetupRealTime(object langKey, Control controlForLangKeyText, gIyt.mIyV setting, zIfU.BFData bfData, Pn2z features, mjvt.yjvV monitorBoxMenu, List<uint> selectedMonitorIds, List<uint> blockedMonitorIds, BFGetMonitorsSplitsModeEnum splitsMode, MnUc selectedMonitorChangedRealTime, UTv.xTF.nEiQ methodEnabledExtra)
        {
        }

        /// <summary>
        /// Can be called again to rebuild everything: it resets both id lists, disposes the old
        /// boxes and builds new ones. Selection is applied last, so the first layout runs with the
        /// boxes in place.
        /// </summary>
        public void Setup(zIfU.BFData bfData, Pn2z features, mjvt.yjvV monitorBoxMenu, uint selectedMonitorId, uint blockMonitorId, BFGetMonitorsSplitsModeEnum splitsMode, LnUI methodDrawMonitorBox, tnUE methodGetMonitorBoxData)
        {
            // Set first, so the UpdateMonitorSelector call that SelectMonitorById makes at the end
            // actually lays out.
            isSetup = true;
            this.features = features;
            this.monitorBoxMenu = monitorBoxMenu;
            drawMonitorBoxMethod = methodDrawMonitorBox;
            noCustomDrawMethod = methodDrawMonitorBox == null;
            bjMK.Clear();
            ojMO.Clear();
            // Monitors are sorted by device id, attached only, and with duplicate bounds dropped.
            // This sort order becomes the order of Controls, which matters for gap closing and for
            // first-selected lookups.
            monitors = bfData.NIsy().GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, splitsMode, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
            MnU6[] array = Controls.Cast<MnU6>().ToArray();
            foreach (MnU6 hri in array)
            {
                // Clear removes children but does not dispose them, so they are disposed here
                // first.
                hri?.Dispose();
            }
            Controls.Clear();
            if (this.features.HasFlag(Pn2z.CombineAllMonitors))
            {
                // The combined item's bounds are the union that EIvm returns, so the single box
                // covers the whole desktop.
                Size desktopSize = aIvs.pIvf.EIvm(monitors, out Point desktopTopLeft, out _);
                hIgO.fIgK item = new hIgO.fIgK(zIfU.BFData.xIsT(), IIHP.NIHG.gIHb(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(1641767670 ^ 477078823 ^ BnLs.inLf.pn4Q.Wn4G)), (rIHj.TIHI)null, 0u, 0u, "", "", BFMonitorDriverModeEnum.NULL, BFMonitorAddSource.GetMonitorEmptyMatch, "", 0u, default(ElvoRio.BFNativeDisplayConfig.ID), default(ElvoRio.BFNativeStructs.LUID), default(ElvoRio.BFNativeDisplayConfig.ID), default(ElvoRio.BFNativeStructs.LUID), default(ElvoRio.BFNativeDisplayConfig.ID), default(ElvoRio.BFNativeStructs.LUID), default(ElvoRio.BFNativeDisplayConfig.ID), default(ElvoRio.BFNativeStructs.LUID), ElvoRio.BFNativeEnums.DisplayConfigScalingEnum.NULL);
                item.zIvn = new Rectangle(desktopTopLeft, desktopSize);
                item.fIFV = true;
                monitors = new hIgO.fIgK[] { item };
            }
            // Checked after the combine step, so if both flags are set the single monitor from
            // jIvw replaces the combined item.
            if (this.features.HasFlag(Pn2z.SingleMonitorOnly))
            {
                monitors = new hIgO.fIgK[1] { bfData.NIsy().jIvw(BFMonitorNoMatchModeEnum.Null, splitsMode) };
            }
            hIgO.fIgK[] array3 = monitors;
            foreach (hIgO.fIgK item2 in array3)
            {
                TData data = default(TData);
                if (methodGetMonitorBoxData != null)
                {
                    data = methodGetMonitorBoxData(item2);
                }
                // A blockMonitorId of 0 blocks nothing. Boxes start at 1x1 and get their real
                // bounds from UpdateMonitorSelector.
                MnU6 item3 = new MnU6(this, item2, blockMonitorId > 0 && blockMonitorId == item2.YIg3(), data)
                {
                    Image = null,
                    Left = 0,
                    Top = 0,
                    Width = 1,
                    Height = 1,
                    ContextMenuStrip = this.monitorBoxMenu
                };
                Controls.Add(item3);
                bjMK.Add(item2.YIg3());
                // With blockMonitorId 0, only a monitor whose id is itself 0 would be left out of
                // ojMO.
                if (item2.YIg3() != blockMonitorId)
                {
                    ojMO.Add(item2.YIg3());
                }
            }
            // true means no fallback: if selectedMonitorId matches nothing, no box is selected.
            SelectMonitorById(selectedMonitorId, true);
        }

        /// <summary>
        /// Throws, and logs, when there are no boxes. The finally block still calls
        /// UpdateMonitorSelector either way.
        /// </summary>
        public void SelectMonitorById(uint monitorId, bool setNullOnNoMatch)
        {
            try
            {
                if (Controls.Count == 0)
                {
                    throw new Exception(InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1968917188 ^ BnLs.inLf.pn4Q.xn4y));
                }
                if (!features.HasFlag(Pn2z.MultiSelect))
                {
                    // Single-select: exactly the boxes whose id equals monitorId become selected,
                    // and this loop does not check the blocked flag.
                    foreach (MnU6 hri in Controls)
                    {
                        if (hri != null)
                        {
                            hri.IsSelected = hri.HnUf.YIg3() == monitorId;
                        }
                    }
                    // The plain | always evaluates RjiM. Fallback runs only when nothing is
                    // selected and setNullOnNoMatch is false. For example, with ids 1, 2, 3 and
                    // monitorId 7, the first unblocked box is chosen.
                    if (RjiM() | setNullOnNoMatch)
                    {
                        return;
                    }
                    foreach (MnU6 hri2 in Controls)
                    {
                        if (hri2 != null && !hri2.knUW)
                        {
                            hri2.IsSelected = true;
                            break;
                        }
                    }
                    return;
                }
                // Multi-select: only the matching box is affected. It is toggled, or forced off if
                // blocked, and every other box keeps its state.
                foreach (MnU6 hri3 in Controls)
                {
                    if (hri3 == null)
                    {
                        continue;
                    }
                    if (hri3.HnUf.YIg3() != monitorId)
                    {
                        continue;
                    }
                    if (hri3.knUW)
                    {
                        hri3.IsSelected = false;
                    }
                    else
                    {
                        hri3.IsSelected = !hri3.IsSelected;
                    }
                    break;
                }
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1208456493 ^ 858666184 ^ BnLs.inLf.pn4Q.rnWv), InH5.AnHh.KnQX(1481407671 ^ 1491709037 ^ BnLs.inLf.pn4Q.anLi));
            }
            finally
            {
                UpdateMonitorSelector();
            }
        }

        /// <summary>
        /// In single-select mode only the first id is used. An empty list gives 0, which then falls
        /// back to the first unblocked box unless a box has id 0.
        /// </summary>
        public void SelectMonitorsByIds(List<uint> monitorIds)
        {
            try
            {
                if (Controls.Count == 0)
                {
                    throw new Exception(InH5.AnHh.KnQX(-1160861851 << 1 ^ 17725886 ^ BnLs.inLf.pn4Q.tnLM));
                }
                if (!features.HasFlag(Pn2z.MultiSelect))
                {
                    SelectMonitorById(monitorIds.FirstOrDefault(), false);
                    return;
                }
                // Multi-select: the selection is replaced by exactly the listed ids, including
                // blocked boxes.
                foreach (MnU6 hri in Controls)
                {
                    if (hri != null)
                    {
                        hri.IsSelected = monitorIds.Contains(hri.HnUf.YIg3());
                    }
                }
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1862942099 ^ -270499064 ^ BnLs.inLf.pn4Q.xn4y), InH5.AnHh.KnQX(282449369 ^ 1835078056 ^ BnLs.inLf.pn4Q.Wn4G));
            }
            finally
            {
                UpdateMonitorSelector();
            }
        }

        /// <summary>
        /// Runs on every hover, press, click, resize and preview tick. It reloads splits,
        /// recomputes the scale and positions, and redraws every box.
        /// </summary>
        public void UpdateMonitorSelector()
        {
            try
            {
                if (!isSetup)
                {
                    return;
                }
                if (monitors == null)
                {
                    throw new Exception(InH5.AnHh.KnQX(1639238368 ^ 336986535 ^ BnLs.inLf.pn4Q.RnLJ));
                }
                // Runs on every call, so splits saved elsewhere show up on the next hover or
                // resize.
                List<BFMonitorEnumSplitBase> savedSplits = yIr1.hIrk.LoadMonitorSplitsFromRegistry(yIr1.hIrk.jIrp, InH5.AnHh.KnQX(-1160861851 << 1 ^ 990379254 ^ BnLs.inLf.pn4Q.Qn4F), InH5.AnHh.KnQX(1249952090 ^ 1409829841 ^ BnLs.inLf.pn4Q.xnW0));
                if (savedSplits != null)
                {
                    foreach (BFMonitorEnumSplitBase savedSplit in savedSplits)
                    {
                        bool found = false;
                        foreach (hIgO.fIgK monitor in monitors)
                        {
                            // A saved split is matched to a monitor only when the bounds are
                            // exactly equal. The monitor's split list is replaced with copies and
                            // sorted.
                            if (monitor.zIvn == savedSplit.MonitorBounds)
                            {
                                found = true;
                                monitor.PIvI.Clear();
                                monitor.PIvI.AddRange(BFMonitorEnumSplitSub.CopySplits(savedSplit.Splits));
                                monitor.PIvI.Sort();
                                break;
                            }
                        }
                        // A saved split that matches no monitor is logged, and that split is
                        // skipped.
                        if (!found)
                        {
                            dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -109669771 ^ BnLs.inLf.pn4Q.Wn4G) + Wma.tme.vkT(savedSplit.MonitorBounds), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(556414773 ^ 1943680306 ^ BnLs.inLf.pn4Q.Wn4R), InH5.AnHh.KnQX(-499308115 ^ -985995267 ^ BnLs.inLf.pn4Q.bnLO));
                        }
                    }
                }
                // desktopTopLeft becomes the origin every box position is measured from.
                Size desktopSize = aIvs.pIvf.EIvm(monitors, out Point desktopTopLeft, out _);
                // If the client area is exactly twice the margin wide or high, the decimal
                // division throws and the exception is logged.
                decimal scaleX = (decimal)desktopSize.Width / (decimal)(ClientSize.Width - GetBoxMargin() * 2);
                decimal scaleY = (decimal)desktopSize.Height / (decimal)(ClientSize.Height - GetBoxMargin() * 2);
                // The larger ratio is used so the whole desktop fits on both axes. Example:
                // desktop 3840x1080 in a 400x300 client with margin 10 gives 3840/380 ≈ 10.105 and
                // 1080/280 ≈ 3.857, so Wji5 ≈ 10.105.
                Wji5 = scaleX;
                if (scaleY > Wji5)
                {
                    Wji5 = scaleY;
                }
                List<Rectangle> alreadyPlaced = new List<Rectangle>();
                foreach (MnU6 monitorBox in Controls)
                {
                    if (monitorBox == null)
                    {
                        continue;
                    }
                    monitorBox.BackColor = Color.Black;
                    monitorBox.SizeMode = PictureBoxSizeMode.CenterImage;
                    monitorBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    if (monitorBox.HnUf == null)
                    {
                        throw new Exception(InH5.AnHh.KnQX(921100232 ^ 137624585 ^ BnLs.inLf.pn4Q.Sn4H));
                    }
                    // Offsets are taken from the desktop origin, divided by Wji5, truncated by the
                    // int cast, and shifted by the margin. With Wji5 ≈ 10.105, a 1920x1080 monitor
                    // at 1920,0 gives X = 190 + 10 = 200, width 190 and height 106.
                    Rectangle boxBounds = new Rectangle((int)((decimal)(monitorBox.HnUf.zIvn.Left - desktopTopLeft.X) / Wji5) + GetBoxMargin(), (int)((decimal)(monitorBox.HnUf.zIvn.Top - desktopTopLeft.Y) / Wji5) + GetBoxMargin(), (int)((decimal)monitorBox.HnUf.zIvn.Width / Wji5), (int)((decimal)monitorBox.HnUf.zIvn.Height / Wji5));
                    // Very small or zero-sized monitors still get a one-pixel box.
                    if (boxBounds.Width < 1)
                    {
                        boxBounds.Width = 1;
                    }
                    if (boxBounds.Height < 1)
                    {
                        boxBounds.Height = 1;
                    }
                    // The same one-pixel gap closing as for splits. It compares only against boxes
                    // placed earlier in Controls order.
                    foreach (Rectangle placed in alreadyPlaced)
                    {
                        if (boxBounds.X - placed.Right == 1)
                        {
                            boxBounds.X--;
                        }
                        if (placed.X - boxBounds.Right == 1)
                        {
                            boxBounds.Width++;
                        }
                        if (boxBounds.Y - placed.Bottom == 1)
                        {
                            boxBounds.Y--;
                        }
                        if (placed.Y - boxBounds.Bottom == 1)
                        {
                            boxBounds.Height++;
                        }
                    }
                    alreadyPlaced.Add(boxBounds);
                    monitorBox.TargetBounds = boxBounds;
                }
                // extent ends up as the width and height of the placed layout, measured from the
                // margin.
                Point extent = Point.Empty;
                foreach (MnU6 monitorBox in Controls)
                {
                    if (monitorBox == null)
                    {
                        continue;
                    }
                    Rectangle targetBounds = monitorBox.TargetBounds;
                    if (targetBounds.Right > extent.X)
                    {
                        extent.X = targetBounds.Right;
                    }
                    if (targetBounds.Bottom > extent.Y)
                    {
                        extent.Y = targetBounds.Bottom;
                    }
                }
                extent.X -= GetBoxMargin();
                extent.Y -= GetBoxMargin();
                // Half of the leftover space is added to each box to centre the layout. In the
                // example, a height of 280 minus 106 gives (280 - 106) / 2 = 87.
                int offsetX = (ClientSize.Width - GetBoxMargin() * 2 - extent.X) / 2;
                int offsetY = (ClientSize.Height - GetBoxMargin() * 2 - extent.Y) / 2;
                foreach (MnU6 monitorBox in Controls)
                {
                    if (monitorBox == null)
                    {
                        continue;
                    }
                    Rectangle targetBounds = monitorBox.TargetBounds;
                    targetBounds.X += offsetX;
                    targetBounds.Y += offsetY;
                    monitorBox.TargetBounds = targetBounds;
                }
                // Keeps every box at least 1x1 after all the shifts.
                foreach (MnU6 monitorBox in Controls)
                {
                    if (monitorBox == null)
                    {
                        continue;
                    }
                    Rectangle targetBounds = monitorBox.TargetBounds;
                    if (targetBounds.Width < 1)
                    {
                        targetBounds.Width = 1;
                    }
                    if (targetBounds.Height < 1)
                    {
                        targetBounds.Height = 1;
                    }
                    monitorBox.TargetBounds = targetBounds;
                }
                foreach (MnU6 monitorBox in Controls)
                {
                    if (monitorBox == null)
                    {
                        continue;
                    }
                    monitorBox.Visible = true;
                    // Bounds are applied only now, from the finished TargetBounds, and each box
                    // repaints its image right away.
                    monitorBox.Bounds = monitorBox.TargetBounds;
                    monitorBox.DrawMonitorBox();
                }
                // Invalidate(true) also invalidates the child boxes.
                base.Invalidate(true);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-252404653 ^ -1413706932 ^ BnLs.inLf.pn4Q.Yn4z), InH5.AnHh.KnQX(1481407671 ^ 1092720268 ^ BnLs.inLf.pn4Q.cnWU));
            }
        }

        /// <summary>
        /// The digits 1 to 9 select ids 1 to 9 and 0 selects 10. Every key, digit or not, still
        /// re-lays-out and raises SelectedMonitorChanged.
        /// </summary>
        public void ProcessKeyPress(KeyPressEventArgs e)
        {
            try
            {
                switch (e.KeyChar)
                {
                case '1':
                    SelectMonitorById(1u, false);
                    break;
                case '2':
                    SelectMonitorById(2u, false);
                    break;
                case '3':
                    SelectMonitorById(3u, false);
                    break;
                case '4':
                    SelectMonitorById(4u, false);
                    break;
                case '5':
                    SelectMonitorById(5u, false);
                    break;
                case '6':
                    SelectMonitorById(6u, false);
                    break;
                case '7':
                    SelectMonitorById(7u, false);
                    break;
                case '8':
                    SelectMonitorById(8u, false);
                    break;
                case '9':
                    SelectMonitorById(9u, false);
                    break;
                case '0':
                    SelectMonitorById(10u, false);
                    break;
                }
                UpdateMonitorSelector();
                SelectedMonitorChanged?.Invoke();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1717301895 >> 3 ^ 396737425 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -979223596 ^ BnLs.inLf.pn4Q.wn4j));
            }
        }

        /// <summary>
        /// Queues a capture only when LivePreview is on, CombineAllMonitors is off and no custom
        /// draw delegate was given.
        /// </summary>
        private void TimerUpdateCallback()
        {
            try
            {
                if (!features.HasFlag(Pn2z.LivePreview))
                {
                    return;
                }
                if (features.HasFlag(Pn2z.CombineAllMonitors))
                {
                    return;
                }
                if (!noCustomDrawMethod)
                {
                    return;
                }
                previewUpdateCount++;
                // The count rises on every passing tick and is never reset here, so only the first
                // two passing ticks queue a capture.
                if (previewUpdateCount <= 2)
                {
                    // The thread name is a prefix plus instanceId, and the duplicate mode throws
                    // on a clash. That exception is caught and logged below.
                    zIfU.BFData.xIsT().EIsh().AddThreadSta(new UTv.xTF.KEiY(TimerUpdateCallbackTHREAD), InH5.AnHh.KnQX(693565282 ^ 1174925483 ^ BnLs.inLf.pn4Q.sn4E) + ehG.zho.Ghz(instanceId), BFThreadManagerDuplicateModeEnum.NoDuplicatesThrowException, "", null, null, false);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1038437996 ^ -1585771750 ^ BnLs.inLf.pn4Q.LnLm), InH5.AnHh.KnQX(-1187095866 ^ -1640393578 ^ BnLs.inLf.pn4Q.bnLO));
            }
        }

        /// <summary>
        /// Runs on a worker thread: it captures the whole virtual screen once, then crops each
        /// monitor into its box's preview.
        /// </summary>
        private void TimerUpdateCallbackTHREAD()
        {
            try
            {
                Rectangle virtualScreen = SystemInformation.VirtualScreen;
                using (Bitmap screenshot = new Bitmap(virtualScreen.Width, virtualScreen.Height, PixelFormat.Format32bppArgb))
                {
                    using (xIIa screenGraphics = xIIa.FromBitmap(screenshot, Color.Black))
                    {
                        Graphics graphics = screenGraphics.fnu9();
                        // The captured pixel at 0,0 corresponds to the virtual screen's top-left,
                        // which can have negative coordinates.
                        graphics.CopyFromScreen(SystemInformation.VirtualScreen.X, SystemInformation.VirtualScreen.Y, 0, 0, SystemInformation.VirtualScreen.Size, CopyPixelOperation.SourceCopy);
                    }
                    // Starts at 0,0 and only moves toward negative values, taking the smallest X
                    // and Y among monitors whose QIFt is set. Example: a monitor at -1920,0 gives
                    // an origin of -1920, so a monitor at 0,0 is read from x = 1920 in the
                    // capture.
                    Point desktopOrigin = Point.Empty;
                    if (monitors == null)
                    {
                        throw new Exception(InH5.AnHh.KnQX(-1949401866 >> 4 ^ -1927402360 ^ BnLs.inLf.pn4Q.RnLJ));
                    }
                    foreach (hIgO.fIgK monitor in monitors)
                    {
                        if (!monitor.QIFt)
                        {
                            continue;
                        }
                        if (monitor.zIvn.X < desktopOrigin.X)
                        {
                            desktopOrigin.X = monitor.zIvn.X;
                        }
                        if (monitor.zIvn.Y < desktopOrigin.Y)
                        {
                            desktopOrigin.Y = monitor.zIvn.Y;
                        }
                    }
                    foreach (MnU6 monitorBox in Controls)
                    {
                        if (monitorBox == null)
                        {
                            continue;
                        }
                        // Holding the box's lock keeps DrawMonitorBox from reading the bitmap
                        // while it is disposed and replaced.
                        using (monitorBox.PreviewLock.Lock(InH5.AnHh.KnQX(-1844291292 ^ -922762630 ^ BnLs.inLf.pn4Q.enWF), null))
                        {
                            STD.DTu.DisposeNeedSetNull(monitorBox.PreviewBitmap);
                            // The preview is sized to the box's current Width and Height, so a
                            // later resize shows a stretched preview until the next capture.
                            monitorBox.PreviewBitmap = new Bitmap(monitorBox.Width, monitorBox.Height, PixelFormat.Format32bppArgb);
                            using (xIIa previewGraphics = xIIa.FromBitmap(monitorBox.PreviewBitmap, Color.Black))
                            {
                                // The monitor's region of the capture is scaled into the box with
                                // a greyscale colour matrix.
                                previewGraphics.eIlx(screenshot, new Rectangle(0, 0, monitorBox.PreviewBitmap.Width, monitorBox.PreviewBitmap.Height), new Rectangle(monitorBox.HnUf.zIvn.X - desktopOrigin.X, monitorBox.HnUf.zIvn.Y - desktopOrigin.Y, monitorBox.HnUf.zIvn.Width, monitorBox.HnUf.zIvn.Height), QIES.RIEU.tIEg(BFImageColourModeEnum.Greyscale, 100m, false), ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, 0m);
                            }
                        }
                    }
                }
                // The redraw is marshalled to the UI thread, because UpdateMonitorSelector sets
                // Bounds and Image on controls.
                QUARERA.WindowsFormsExtensions.qKo(this).BeginInvokeCustomVoid(InH5.AnHh.KnQX(-853022577 ^ -1241370348 ^ BnLs.inLf.pn4Q.WnLy), new UTv.xTF.KEiY(UpdateMonitorSelectorFromPreview));
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -14689245 ^ BnLs.inLf.pn4Q.Qn4F), InH5.AnHh.KnQX(-185926398 ^ -60592547 ^ BnLs.inLf.pn4Q.NnL8));
            }
        }

        /// <summary>
        /// Returns the first selected box in Controls order, or null. In multi-select mode any
        /// other selected boxes are ignored.
        /// </summary>
        public hIgO.fIgK cjiR()
        {
            foreach (MnU6 hri in Controls)
            {
                if (hri != null && hri.IsSelected)
                {
                    return hri.HnUf;
                }
            }
            return null;
        }

        /// <summary>
        /// Every selected monitor, in Controls order. The list is empty when nothing is selected.
        /// </summary>
        public List<hIgO.fIgK> Ljis => (from w in Controls.Cast<MnU6>()
                                       where w != null && w.IsSelected
                                       select w.HnUf).ToList();

        /// <summary>
        /// Data of the first selected box, or default(TData) when none is selected.
        /// </summary>
        public TData OjiB()
        {
            foreach (MnU6 w in Controls)
            {
                if (w != null && w.IsSelected)
                {
                    return w.knUQ;
                }
            }
            return default(TData);
        }

        /// <summary>
        /// Lazily yields the non-null boxes each time it is enumerated.
        /// </summary>
        public IEnumerable<MnU6> hji7
        {
            get
            {
                foreach (MnU6 hri in Controls)
                {
                    if (hri != null)
                    {
                        yield return hri;
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal Wji5
        {
            get
            {
                return scaleFactor;
            }
            private set
            {
                scaleFactor = value;
            }
        }

        /// <summary>
        /// 0 when nothing is selected, so callers cannot tell that apart from a selected box whose
        /// id is 0.
        /// </summary>
        public uint cji3()
        {
            return cjiR()?.YIg3() ?? 0u;
        }

        public bool RjiM()
        {
            return cjiR() != null;
        }

        /// <summary>
        /// The margin kept on each side of the layout. Both the scale and the centring subtract it
        /// twice.
        /// </summary>
        private int GetBoxMargin()
        {
            return zIfU.BFData.YIBH().IUE(BFMonitorScale, 10, true);
        }

        /// <summary>
        /// This block of hidden, read-only properties only passes base values through for code. The
        /// designer neither shows nor serialises them.
        /// </summary>
        [DefaultValue(System.Windows.Forms.BorderStyle.None)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BorderStyle vji1 => base.BorderStyle;

        /// <summary>
        /// Called from the constructor so AutoSize, Margin and Padding start off or empty.
        /// </summary>
        private void ResetLayoutDefaults()
        {
            base.AutoSize = false;
            base.Margin = Padding.Empty;
            base.Padding = Padding.Empty;
        }

        /// <summary>
        /// Matches by reference, so it returns control itself only when it is one of this panel's
        /// boxes, and null for null or any other control.
        /// </summary>
        public MnU6 GetMonitorBoxFromControl(Control control)
        {
            try
            {
                if (control == null)
                {
                    return null;
                }
                foreach (MnU6 hri in Controls)
                {
                    if (hri != null && hri == control)
                    {
                        return hri;
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~1698837438 ^ -510542928 ^ BnLs.inLf.pn4Q.WnLy), InH5.AnHh.KnQX(-1373617747 ^ -953332077 ^ BnLs.inLf.pn4Q.lnWs));
                return null;
            }
        }

        public bool Oji0(Pn2z a)
        {
            return features.HasFlag(a);
        }

        /// <summary>
        /// Paints only the panel's own background and frame. The boxes are child controls and paint
        /// themselves through their Image.
        /// </summary>
        protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
        {
            try
            {
                using (xIIa xIIa2 = xIIa.PIIt(eNOGRAPHICS, null))
                {
                    xIIa2.Clear(kW4.DWL.BW0(base.Enabled, false, false, BFColourControlsThemeEnum.Dark));
                    // The frame is IUE(1) wide, using the unhovered, unpressed colour for the
                    // current Enabled state.
                    xIIa2.DrawBorderInside(new Rectangle(0, 0, base.Width, base.Height), zIfU.BFData.YIBH().IUE(BFMonitorScale, 1, true), kW4.DWL.tW9(base.Enabled, false, false, BFColourControlsThemeEnum.Dark), default(Color?));
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-252404653 ^ -945270521 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 1203094050 ^ BnLs.inLf.pn4Q.Qn4F));
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            try
            {
                base.OnEnabledChanged(e);
                // Layout is recomputed only while visible. OnVisibleChanged runs it again once the
                // control is shown.
                if (base.Visible)
                {
                    UpdateMonitorSelector();
                }
            }
            catch (Exception a)
            {
                dITI.wITl.VITc("", a, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-962612217 ^ -837167196 ^ BnLs.inLf.pn4Q.NnL8), InH5.AnHh.KnQX(-230338834 ^ -614489725 ^ BnLs.inLf.pn4Q.jn4w));
            }
        }

        /// <summary>
        /// A new client size changes Wji5, so every box is placed and redrawn again.
        /// </summary>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            try
            {
                base.OnClientSizeChanged(e);
                if (base.Visible)
                {
                    UpdateMonitorSelector();
                }
            }
            catch (Exception a)
            {
                dITI.wITl.VITc("", a, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1129887134 ^ 895284504 ^ BnLs.inLf.pn4Q.KnWT), InH5.AnHh.KnQX(1114268477 << 6 ^ -659709324 ^ BnLs.inLf.pn4Q.hnWd));
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            try
            {
                base.OnVisibleChanged(e);
                if (base.Visible)
                {
                    UpdateMonitorSelector();
                }
            }
            catch (Exception a)
            {
                dITI.wITl.VITc("", a, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 169189422 ^ BnLs.inLf.pn4Q.KnWT), InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1393209131 ^ BnLs.inLf.pn4Q.TnWW));
            }
        }

        /// <summary>
        /// Always reports NotFromBaseCall after a full relayout.
        /// </summary>
        public virtual OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
        {
            UpdateMonitorSelector();
            return OverrideReturnValue.NotFromBaseCall;
        }

        protected override void WndProc(ref Message m)
        {
            // base.WndProc is skipped whenever FT9.xTA.sTN returns true for the message.
            if (!FT9.xTA.sTN(m, true, false, true))
            {
                base.WndProc(ref m);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The timer is stopped before the children are disposed, so no further ticks queue
                // preview work during teardown.
                STD.DTu.Dispose(ref updateTimer);
                base.Dispose(disposing);
            }
            catch (Exception a)
            {
                dITI.wITl.VITc("", a, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-93504250 ^ -995010115 ^ BnLs.inLf.pn4Q.Sn4H), InH5.AnHh.KnQX(~-1914128872 ^ 218237384 ^ BnLs.inLf.pn4Q.xn4y));
            }
        }

        /// <summary>
        /// Passed to every IUE call in this file, so all borders, margins and font limits scale
        /// with it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [Bindable(false)]
        [Browsable(false)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [Browsable(false)]
        public ControlScaleModeEnum BFControlScaleMode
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

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Bindable(false)]
        public Font sjip => base.Font;

        [Bindable(false)]
        [ReadOnly(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font Njia
        {
            set
            {
                base.Font = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [ReadOnly(true)]
        [DefaultValue(false)]
        [Bindable(false)]
        public bool WjiV => base.AutoSize;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Padding xji8 => base.Margin;

        [Browsable(false)]
        [Bindable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Padding vjiG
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

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Padding Ijib => base.Padding;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Bindable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Padding NjMI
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

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color AjME => base.BackColor;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [ReadOnly(true)]
        public Color BjMc => base.ForeColor;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [ReadOnly(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Color vjMd
        {
            get
            {
                return base.BackColor;
            }
            // Storing the value in NjMw marks the back colour as overridden. This setter repaints,
            // while BackColorOVERRIDE does not.
            set
            {
                base.BackColor = value;
                NjMw = value;
                base.Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Bindable(false)]
        [ReadOnly(true)]
        public Color BackColorOVERRIDE
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                NjMw = value;
            }
        }

        /// <summary>
        /// Transparent is the "not set" marker, so explicitly setting Transparent also reads as not
        /// overridden.
        /// </summary>
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BackColorIsOverridden => NjMw != Color.Transparent;

        [ReadOnly(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Color sjM2
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                pjMp = value;
                base.Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public Color ForeColorOVERRIDE
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                pjMp = value;
            }
        }

        /// <summary>
        /// Same rule as BackColorIsOverridden, using pjMp.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Bindable(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ForeColorIsOverridden => pjMp != Color.Transparent;

        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Image AjMS => base.BackgroundImage;

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public ImageLayout HjMF => base.BackgroundImageLayout;

        [ReadOnly(true)]
        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Image BjMH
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public ImageLayout BjM4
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
        /// Explicit interface member that returns the panel's own PreferredSize.
        /// </summary>
        Size Jjni.mjn3.PreferredSize => base.PreferredSize;

        /// <summary>
        /// Takes no arguments, so it fits the KEiY delegate that BeginInvokeCustomVoid is given
        /// from the preview thread.
        /// </summary>
        private void UpdateMonitorSelectorFromPreview()
        {
            UpdateMonitorSelector();
        }
    }
}
