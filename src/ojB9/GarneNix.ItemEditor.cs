/*
 * Implements a vertical scrollbar control nested in TjB0 that scrolls through the parent's item
 * list Ej7v, with page size FjK5. Value is the first visible index, kept within 0..KnXy, and KnXy
 * itself is capped at item count minus page size. Painting reads the parent's items to draw marks
 * for selected and flagged items beside the thumb, then draws up and down arrow squares whose
 * colours follow the hover and pressed flags. Mouse handling turns clicks on the arrows, on the
 * track and on the thumb into Value changes, starts two repeat timers, and raises TnXz so the
 * parent can react.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using ElvoRio;
using Newtonsoft.Json;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using SkiaSharp;
using JetBrains.Profiler.Api;
using LayoutGraphics = Rendering.xIIa;

namespace ojB9;

public partial class TjB0<KjBA> : Control
{
    internal partial class dnXB : Control, oIni.VIn3
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Value
        {
            // A hidden scrollbar reports 0, so callers treat an invisible bar as scrolled to the
            // top.
            get
            {
                if (!base.Visible)
                {
                    return 0;
                }

                return bnT2;
            }
            set
            {
                // The comparison runs before clamping, so an over-range request still gets through
                // when Value is already at KnXy. For example, with bnT2 = KnXy = 50, setting 60
                // clamps back to 50 and still fires ynTl; the bottom-arrow click relies on this.
                if (bnT2 != value)
                {
                    if (value > KnXy)
                    {
                        value = KnXy;
                        ynTl?.Invoke();
                    }

                    if (value < 0)
                    {
                        value = 0;
                    }
                    bnT2 = value;
                    // Nothing is invalidated when the clamped value equals the stored one, but the
                    // parent is still asked to repaint.
                    EnTI?.InvalidateNowIfNeeded(animateImmediately: true, nameof(Value));
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int gnXi
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int KnXy
        {
            get
            {
                return lnTU;
            }
            set
            {
                // Caps the maximum so one full page still fits. For example, 100 items with FjK5 =
                // 10 gives at most 90, so setting 120 stores 90.
                if (value > EnTI.Ej7v.EnXQ() - EnTI.FjK5)
                {
                    value = EnTI.Ej7v.EnXQ() - EnTI.FjK5;
                }
                if (value < 0)
                {
                    value = 0;
                }
                // bnT2 is lowered directly, which skips the Value setter, so neither ynTl nor the
                // parent invalidation runs here.
                if (bnT2 > value)
                {
                    bnT2 = value;
                }
                if (lnTU != value)
                {
                    lnTU = value;
                    Refresh();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new int Width
        {
            // Width, Height and Size all read as zero while the control is hidden, matching the
            // Value getter.
            get
            {
                if (!base.Visible)
                {
                    return 0;
                }

                return base.Width;
            }
            set
            {
                if (base.Width != value)
                {
                    base.Width = value;
                    Refresh();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new int Height
        {
            get
            {
                if (!base.Visible)
                {
                    return 0;
                }

                return base.Height;
            }
            set
            {
                if (!(base.Height == value))
                {
                    base.Height = value;
                    Refresh();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new Size Size
        {
            get
            {
                if (!base.Visible)
                {
                    return Size.Empty;
                }

                return base.Size;
            }
            set
            {
                if (!(base.Size == value))
                {
                    base.Size = value;
                    Refresh();
                }
            }
        }

        public event UTv.xTF.KEiY YnXb
        {
            // Subscribes without a lock: the combined delegate is swapped in only if ynTl is
            // unchanged since it was read, and the loop retries after a concurrent change.
            add
            {
                UTv.xTF.KEiY handler = null;
                UTv.xTF.KEiY handler2 = ynTl;
                do
                {
                    handler = handler2;
                    UTv.xTF.KEiY value2 = (UTv.xTF.KEiY)Delegate.Combine(handler, value);
                    handler2 = Interlocked.CompareExchange(ref ynTl, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                UTv.xTF.KEiY handler = null;
                UTv.xTF.KEiY handler2 = ynTl;
                do
                {
                    handler = handler2;
                    UTv.xTF.KEiY value2 = (UTv.xTF.KEiY)Delegate.Remove(handler, value);
                    handler2 = Interlocked.CompareExchange(ref ynTl, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// MnTj starts as true, which makes every track click in OnMouseDown jump the thumb to the
        /// pointer instead of paging.
        /// </summary>
        internal dnXB(TjB0<KjBA> a)
        {
            MnTj = true;
            // A null owner is rejected at once, because Value, KnXy and painting all read EnTI.
            EnTI = a ?? throw new Exception("o.Parent");
            // The control draws every pixel itself with double buffering, so no background erase
            // is needed.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
            TabStop = false;
            // Two timers are created with callbacks TimerTickCallback and TimerPageDownCallback;
            // OnMouseDown starts both.
            WnTX = new TIpU.wIp2(zIfU.BFData.xIsT(), "__IgnoreMouse__dnXB_Up", false, FS5.cSh.OSi(new decimal(25)), BFPublicEnums.BFTimerModeEnum.PauseDuringCallbacks, TimerTickCallback);
            OnTT = new TIpU.wIp2(zIfU.BFData.xIsT(), "__IgnoreMouse__dnXB_PageUp", false, FS5.cSh.OSi(new decimal(250)), BFPublicEnums.BFTimerModeEnum.PauseDuringCallbacks, TimerPageDownCallback);
        }

        protected override void Dispose(bool disposing)
        {
            // The timers are released through the ref helper before the base control is disposed.
            STD.DTu.Dispose(ref WnTX);
            STD.DTu.Dispose(ref OnTT);
            base.Dispose(disposing);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Passes focus straight to the parent so the scrollbar itself does not keep keyboard
            // focus.
            Control parent = base.Parent;
            if (parent != null)
            {
                parent.Focus();
            }
        }

        /// <summary>
        /// The up-arrow square has sides equal to Width; with Width 16 it covers (0,0)-(16,16).
        /// </summary>
        private Rectangle BnXa()
        {
            return new Rectangle(0, 0, Width, Width);
        }

        /// <summary>
        /// The down-arrow square sits at the bottom; with Width 16 and Height 200 it starts at y =
        /// 184.
        /// </summary>
        private Rectangle KnXV()
        {
            return new Rectangle(0, Height - Width, Width, Width);
        }

        protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
        {
            try
            {
                using (LayoutGraphics layoutGraphics = LayoutGraphics.FromGraphics(eNOGRAPHICS.Graphics, kW4.DWL.BW0(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)))
                {
                    layoutGraphics.SetupGraphics(XIlm.RIly.LEms.LinesBlend);
                    // Only the arrows are drawn when the bar has no width, no items or no scroll
                    // range.
                    if (Width > 0 && EnTI.Ej7v.EnXQ() > 0 && KnXy > 0)
                    {
                        // top and bottom bound the thumb, and trackLength is the pixel span that
                        // item positions map onto.
                        TnX7(out int top, out int bottom, out decimal trackLength, out int lineOffset);
                        layoutGraphics.DrawFilledRectangle(kW4.DWL.BW0(true, false, true, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), new Rectangle(1, top, Width - 2, bottom - top + 1), 0, true);
                        // Half the per-item pixel height, at least one pixel. For example, a
                        // 160-pixel track with 400 items gives 0.2, raised to 1, so markHeight is
                        // 2; with 10 items it gives 8, so markHeight is 16.
                        decimal halfMark = trackLength / EnTI.Ej7v.EnXQ() / 2.0m;
                        if (halfMark < decimal.One)
                        {
                            halfMark = decimal.One;
                        }
                        int markHeight = (int)Math.Round(halfMark * 2.0m, 0);
                        // Step that spreads indices over 0..1, putting the first item at 0 and the
                        // last at 1; a single item keeps 1.0 so there is no division by zero.
                        decimal num = 1.0m;
                        if (EnTI.Ej7v.EnXQ() != 1)
                        {
                            num = 1.0m / (EnTI.Ej7v.EnXQ() - 1);
                        }
                        // Holds the pixel row of the last selected mark, so several selected items
                        // that round to the same row are drawn once.
                        int num2 = int.MinValue;
                        for (int i = 0; i < EnTI.Ej7v.EnXQ(); i++)
                        {
                            if (EnTI.Ej7v[i]?.IsSelected == true)
                            {
                                num2 = BnXO(layoutGraphics, (decimal)i * num, trackLength, halfMark, markHeight, kW4.DWL.kWR(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), num2);
                            }
                            // Flagged items are drawn after the selection mark so their own colour
                            // lies on top; the row they return is not kept.
                            if (EnTI.Ej7v[i]?.PndQ() == true)
                            {
                                BnXO(layoutGraphics, (decimal)i * num, trackLength, halfMark, markHeight, EnTI.Ej7v[i]?.LndW() ?? Color.Black, num2);
                            }
                        }
                        if (EnTI.AjBG)
                        {
                            layoutGraphics.DrawLine(kW4.DWL.FWD(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), 1, 0, Width + lineOffset, Width, Width + lineOffset, true);
                        }
                        // The thumb gets two one-pixel borders, an outer one at inset 0 and an
                        // inner one at inset 1, in different colours.
                        Rectangle thumb = new Rectangle(0, top, Width, bottom - top);
                        layoutGraphics.DrawBorderInside(thumb, 1, kW4.DWL.tW9(true, true, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.All);
                        layoutGraphics.DrawBorderInside(thumb, 1, kW4.DWL.tW9(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, 1, DashStyle.Solid, true, XIlm.RIly.IEmK.All);
                    }
                    // The arrow buttons are drawn last, over any mark that reaches into them; the
                    // pressed and hover flags choose their colours.
                    layoutGraphics.DrawFilledRectangle(kW4.DWL.BW0(true, QnTE, JnTc, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), BnXa(), 0, true);
                    layoutGraphics.DrawFilledTriangle(kW4.DWL.FWD(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), BnXa(), ArrowDirection.Up, true, true);
                    layoutGraphics.DrawBorderInside(BnXa(), 1, kW4.DWL.tW9(true, QnTE, JnTc, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), Color.Transparent, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.All);
                    layoutGraphics.DrawFilledRectangle(kW4.DWL.BW0(true, onTn, rnTY, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), KnXV(), 0, true);
                    layoutGraphics.DrawFilledTriangle(kW4.DWL.FWD(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), KnXV(), ArrowDirection.Down, true, true);
                    layoutGraphics.DrawBorderInside(KnXV(), 1, kW4.DWL.tW9(true, onTn, rnTY, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), Color.Transparent, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.All);
                }
            }
            catch (Exception ex)
            {
                // Paint errors are logged, not rethrown, so a failed paint does not end the
                // message loop.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private int BnXO(LayoutGraphics graphics, decimal position, decimal trackLength, decimal offset, int markHeight, Color colour, int lastMark)
        {
            // Converts a 0..1 position to a pixel row and centres the mark on it. For example, a
            // 160-pixel track, position 0.5 and offset 4 give 76, drawn at Width + 76, which is
            // below the up arrow.
            int num = (int)Math.Round(trackLength * position - offset, 0);
            // Only the bottom end is capped; position 0 minus the offset gives a negative row,
            // which starts the first mark slightly above the track.
            if ((decimal)num > trackLength)
            {
                num = (int)trackLength;
            }
            if (num != lastMark)
            {
                graphics.DrawFilledRectangle(colour, new Rectangle(0, Width + num, Width, markHeight), 0, true);
            }
            return num;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
                // Dragging with the left button repeats the mouse-down logic, so holding and
                // moving keeps scrolling or moving the thumb.
                if (e.Button == MouseButtons.Left)
                {
                    OnMouseDown(e);
                }

                Rectangle rectangle = BnXa();
                if (rectangle.Contains(e.Location))
                {
                    // Refresh runs only when a hover flag first turns on, not on every move inside
                    // the arrow.
                    if (!JnTc)
                    {
                        JnTc = true;
                        Refresh();
                    }
                    return;
                }

                rectangle = KnXV();
                if (rectangle.Contains(e.Location))
                {
                    if (!rnTY)
                    {
                        rnTY = true;
                        Refresh();
                    }
                    return;
                }

                // Leaving both arrow squares clears the hover flags without calling Refresh; the
                // colours change on the next paint.
                JnTc = false;
                rnTY = false;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                base.OnMouseLeave(e);
                JnTc = false;
                rnTY = false;
                Refresh();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs a)
        {
            base.OnPaintBackground(a);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);
                // Both repeat timers start on any press, whatever part of the bar was hit.
                WnTX?.Start(true);
                OnTT?.Start(true);
                Rectangle rectangle = BnXa();
                if (rectangle.Contains(e.Location))
                {
                    Value--;
                    QnTE = true;
                    Refresh();
                    TnXz?.Invoke(null, null);
                    return;
                }

                rectangle = KnXV();
                if (rectangle.Contains(e.Location))
                {
                    // At the bottom limit, the TnXz notification is wrapped in calls on the
                    // parent, hKt before and AK8 after.
                    if (Value == KnXy && EnTI != null)
                    {
                        QUARERA.WindowsFormsExtensions.hKt(EnTI);
                    }
                    TnXz?.Invoke(null, null);
                    if (Value == KnXy && EnTI != null)
                    {
                        QUARERA.WindowsFormsExtensions.AK8(EnTI);
                    }
                    // At the limit this increment is clamped back to KnXy, and the setter then
                    // raises ynTl.
                    Value++;
                    onTn = true;
                    Refresh();
                    return;
                }

                // Paging applies only when neither jump mode nor thumb dragging is active, and
                // TnX7 gives the current thumb bounds.
                if (!MnTj && !UnTd)
                {
                    TnX7(out var num, out var num2, out var _, out var _);
                    if (e.Y < num)
                    {
                        xnT6 = true;
                        // Pages up by one page, or goes to 0 when less than a page is left. For
                        // example, Value 3 with FjK5 = 10 becomes 0.
                        if (EnTI.FjK5 <= Value)
                        {
                            Value -= EnTI.FjK5;
                        }
                        else
                        {
                            Value = 0;
                        }
                    }
                    else if (e.Y <= num2)
                    {
                        UnTd = true;
                    }
                    else
                    {
                        xnT6 = true;
                        // Pages down, capped at the last index; the Value setter then caps it
                        // again at KnXy. For example, 100 items, FjK5 = 10 and Value 85 give 95,
                        // which is stored as 90 and fires ynTl.
                        if (EnTI.Ej7v.EnXQ() - 1 - Value >= EnTI.FjK5)
                        {
                            Value += EnTI.FjK5;
                        }
                        else
                        {
                            Value = EnTI.Ej7v.EnXQ() - 1;
                        }
                    }
                }

                if (MnTj || UnTd)
                {
                    // The pointer's fraction of the track between the two arrows. For example,
                    // Height 200, Width 20 and Y = 90 give 69 / 160 ≈ 0.431.
                    decimal f = (decimal)(e.Y - Width - 1) / (decimal)(Height - Width * 2);
                    // Centres the page on the pointer. Continuing the example, with 100 items and
                    // FjK5 = 10 this gives 43 − 5 = 38.
                    Value = (int)((decimal)EnTI.Ej7v.EnXQ() * f) - EnTI.FjK5 / 2;
                }

                TnXz?.Invoke(null, null);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
