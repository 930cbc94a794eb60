/*
 * Shows a custom-drawn layered tooltip window anchored to a screen rectangle, a control or a tool
 * strip item, and hides it again on leave, after a grace timer or after an auto-close timer. The
 * control and point overloads of OnMouseEnter reduce their anchor to a screen rectangle and pass
 * it to the rectangle overload. That overload records the anchor, side, gap and text in the
 * current* fields, lays the window out through CalculateBounds and CalculateLocation, and redraws
 * it. It then shows the window at once or through timerDelayShow. OnMouseLeave cancels a pending
 * show and either hides at once or starts timerDelayMouseLeaveGrace, whose callback re-enters it.
 * SetToolTipOnControl stores text per control or item in three dictionaries and hooks mouse events
 * whose handlers feed these same two methods, while drawing and theme or DPI changes reuse the
 * stored current* state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FS5;
using jI0Q;
using oIyq;
using SkiaSharp;
using TIpU;

namespace IIeC
{
    public partial class ToolTipWindow : LayeredWindowBase
    {
        /// <summary>
        /// Builds the three static values shared by every tooltip window: the show delay and
        /// mouse-leave grace used by the event-driven tooltips, and the cached setting that
        /// supplies the auto-close interval.
        /// </summary>
        static ToolTipWindow()
        {
            global::FnLg.znLS.zY7Q();
            // 500 and 100 go through cSh.OSi, the same call OnMouseEnter applies to its
            // delayMouseLeaveGraceMS argument; SetToolTipOnControlMouseEnterOrMove turns both back
            // into numbers with mSb() when it passes them on.
            DIeR = cSh.OSi(500);

            CIeN = cSh.OSi(100);

            // Loaded in Registry_LoadSaveCached mode with the four cSh.QSM values 10, 10, 1 and
            // 100. TimerDelayShowCallback reads it with PnDx() on every show that allows
            // auto-close, and the result becomes the interval of timerAutoClose.
            autoCloseAfterShowSetting = new cIya
            (
                ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_LoadSaveCached,
                null,
                "",
                InH5.AnHh.KnQX(-1064210425 ^ -1068735083 ^ BnLs.inLf.pn4Q.FnWl),
                cSh.QSM(10),
                cSh.QSM(10),
                cSh.QSM(1),
                cSh.QSM(100),
                ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10,
                ElvoRio.BFPublicEnums.BFSettingCacheModeEnum.Cache_10_Seconds
            );
        }

        /// <summary>
        /// Show delay for tooltips registered through SetToolTipOnControl. Its mSb() value is cast
        /// to uint and passed as delayShowMS, so a value of zero there would show the tooltip
        /// immediately through the forced path.
        /// </summary>
        public static readonly cSh DIeR;

        /// <summary>
        /// Mouse-leave grace for those same tooltips, passed the same way as
        /// delayMouseLeaveGraceMS. While it is above zero a leave only starts
        /// timerDelayMouseLeaveGrace, so moving from one registered control onto the next moves the
        /// visible window instead of hiding it first.
        /// </summary>
        public static readonly cSh CIeN;

        /// <summary>
        /// Static, so one cached setting serves every ToolTipWindow instance.
        /// </summary>
        private static readonly cIya autoCloseAfterShowSetting;

        private readonly ElvoRio.BFPublicEnums.BFToolTipColourThemeModeEnum colourThemeMode;

        /// <summary>
        /// Returns WICk, the same value that prefixes this window's log lines in OnMouseEnter,
        /// OnMouseLeave and the catch blocks.
        /// </summary>
        public override string ToString()
        {
            return WICk;
        }

        /// <summary>
        /// Text last accepted by OnMouseEnter after normalisation by G9H.L9r.t9D.
        /// DrawLayeredWindowWorker paints it, and the repeat check in OnMouseEnter compares it
        /// ordinally with new text.
        /// </summary>
        private string currentText;

        /// <summary>
        /// Gap as given by the caller, stored and handed to CalculateBounds without any scaling in
        /// this class; the event handlers pass 1 and ShowOnControl passes 0.
        /// </summary>
        private int currentGap;

        /// <summary>
        /// Screen rectangle of the anchor. CalculateBounds places the window relative to it and,
        /// for the either-or sides, checks that the window does not overlap it.
        /// </summary>
        private ElvoRio.BFRectangle currentControlBounds;

        /// <summary>
        /// Requested side as passed in, including the either-or sides, so a layout redone by
        /// ThemeOrLanguageOrDpiChangedUITHREADONLY can still fall back to the other side.
        /// </summary>
        private ElvoRio.BFPublicEnums.BFToolTipSideEnum currentSide;

        /// <summary>
        /// Chooses which monitor rectangle CalculateBounds clamps into; modes other than Bounds and
        /// WorkArea turn clamping off.
        /// </summary>
        private ElvoRio.BFPublicEnums.BFToolTipMonitorModeEnum currentMonitorMode;

        /// <summary>
        /// Grace that OnMouseLeave applies while the window is visible.
        /// TimerDelayMouseLeaveGraceCallback resets it to cSh.Empty, and OnMouseEnter sets it again
        /// from its argument.
        /// </summary>
        private cSh delayMouseLeaveGrace;

        /// <summary>
        /// Pending show. OnMouseEnter treats a non-null timer as a show already scheduled, both in
        /// its repeat check and when deciding not to start another, and TimerDelayShowCallback
        /// ignores a tick when the field is null.
        /// </summary>
        private wIp2 timerDelayShow;

        /// <summary>
        /// Started by OnMouseLeave when a grace applies and restarted on each further leave.
        /// OnMouseEnter disposes it, so a new tooltip is not closed by an earlier leave.
        /// </summary>
        private wIp2 timerDelayMouseLeaveGrace;

        /// <summary>
        /// Runs from a show until TimerDelayHideCallback. It is disposed when a hidden window gets
        /// a new request, when the window hides, and before each restart.
        /// </summary>
        private wIp2 timerAutoClose;

        /// <summary>
        /// Set from allowToolTipShowOverMouse on every OnMouseEnter. When false,
        /// TimerDelayShowCallback does not show a window whose bounds contain the point from
        /// WFT.nFX.vFH(false).
        /// </summary>
        private bool showOverMouseAllowed;

        /// <summary>
        /// When true, each pass through TimerDelayShowCallback starts timerAutoClose.
        /// </summary>
        private bool autoCloseAllowed;

        /// <summary>
        /// Holds the caller's wish, which OnMouseEnter clears when tImF.GImg.gIm4.PnDx() is true.
        /// TimerDelayShowCallback calls sIGk after showing when it is set, and DIGZ on every tick
        /// when it is clear.
        /// </summary>
        private bool topMostAllowed;

        /// <summary>
        /// Text per registered control. Tab pages of type AEn9.nEnA are keyed here by the page
        /// itself, even though their mouse events are hooked on the parent.
        /// </summary>
        private readonly Dictionary<Control, string> controlToolTips;

        /// <summary>
        /// Parents whose mouse events were hooked for nEnA tab pages, so a second page on the same
        /// parent does not hook them again; only the keys are consulted in this class.
        /// </summary>
        private readonly Dictionary<Control, string> parentToolTips;

        /// <summary>
        /// Text per tool strip item, after the normalisation and replacement done in the
        /// ToolStripItem overload of SetToolTipOnControl.
        /// </summary>
        private readonly Dictionary<ToolStripItem, string> toolStripItemToolTips;

        /// <summary>
        /// Chooses the font for measuring and painting. When MUK.DUB.FUG.Value is true, or when
        /// anything throws, it returns the default font built with a null monitor. Otherwise the
        /// font is built for the monitor GetMonitor finds for rect, which may itself be null after
        /// a logged failure.
        /// </summary>
        private TmU.Am2 GetToolTipFont(ElvoRio.BFRectangle rect)
        {
            try
            {
                LogIfNotOnCreationThread(InH5.AnHh.KnQX(-1903482288 ^ -1061991472 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(-680101930 << 1 ^ -522940724 ^ BnLs.inLf.pn4Q.TnWW));
                if (MUK.DUB.FUG.Value) return DmL.NmQ.BuildDefaultFont((hIgO.fIgK)null, true, TmU.Am2.LEyd.Regular, ElvoRio.BFPublicEnums.BuildDefaultFontSizePercentEnum.Size_100_Percent, 0m);
                // A missing aIu2 lands in the catch, so the caller still gets the null-monitor
                // font rather than an exception.
                if (aIu2 == null) throw new Exception(InH5.AnHh.KnQX(282449369 ^ 1245251861 ^ BnLs.inLf.pn4Q.enWF));
                return DmL.NmQ.BuildDefaultFont(GetMonitor(rect), true, TmU.Am2.LEyd.Regular, ElvoRio.BFPublicEnums.BuildDefaultFontSizePercentEnum.Size_100_Percent, 0m);
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -345808141 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1713284924 ^ BnLs.inLf.pn4Q.WnLy));
                return DmL.NmQ.BuildDefaultFont((hIgO.fIgK)null, true, TmU.Am2.LEyd.Regular, ElvoRio.BFPublicEnums.BuildDefaultFontSizePercentEnum.Size_100_Percent, 0m);
            }
        }

        /// <summary>
        /// Looks up the monitor for rect through aIu2.NIsy() with the Primary no-match mode and no
        /// splits, unlike the lookups in CalculateBounds, which use Empty and test for null. A
        /// missing aIu2 or any failure is logged and gives null, which callers pass straight on to
        /// IUE and BuildDefaultFont.
        /// </summary>
        private global::hIgO.fIgK GetMonitor(ElvoRio.BFRectangle rect)
        {
            try
            {
                if (aIu2 == null) throw new Exception(InH5.AnHh.KnQX(1253894659 ^ 1669777317 ^ BnLs.inLf.pn4Q.Tn48));
                return aIu2.NIsy().GetMonitor(rect.ToSystemDrawingRectangle(), false, ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Primary, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.NoSplits);
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(556414773 ^ 102827263 ^ BnLs.inLf.pn4Q.bnLO), InH5.AnHh.KnQX(855390465 ^ 2022767335 ^ BnLs.inLf.pn4Q.An4g));
                return null;
            }
        }

        /// <summary>
        /// Releases the three timers before the base disposal. The base call runs on the success
        /// path and again from the catch, so a failure while releasing a timer does not skip it.
        /// </summary>
        protected override ElvoRio.BFPublicEnums.OverrideReturnValue DisposeWorker()
        {
            try
            {
                LogIfNotOnCreationThread(InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -874862843 ^ BnLs.inLf.pn4Q.Pn4q), InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 693874275 ^ BnLs.inLf.pn4Q.Pn46));
                global::STD.DTu.Dispose(ref timerDelayShow);
                global::STD.DTu.Dispose(ref timerDelayMouseLeaveGrace);
                global::STD.DTu.Dispose(ref timerAutoClose);
                return base.DisposeWorker();
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 1404431899 ^ BnLs.inLf.pn4Q.sn4E), InH5.AnHh.KnQX(746894496 ^ 494980199 ^ BnLs.inLf.pn4Q.TnW9));
                return base.DisposeWorker();
            }
        }

        /// <summary>
        /// Obsolete with error set makes any call through a ToolTipWindow reference fail to
        /// compile, so showing goes through OnMouseEnter and TimerDelayShowCallback, which calls
        /// base.ShowWindow directly.
        /// </summary>
        [Obsolete("Don't call this method directly.", true)]
        public new void ShowWindow(bool allowActivate)
        {
            base.ShowWindow(allowActivate);
        }

        /// <summary>
        /// Same for hiding: callers use OnMouseLeave, which disposes the timers and then calls
        /// base.HideWindow.
        /// </summary>
        [Obsolete("Don't call this method directly.", true)]
        public new void HideWindow(bool forceHideEvenIfNotVisible = false)
        {
            base.HideWindow(forceHideEvenIfNotVisible);
        }

        /// <summary>
        /// Lays out the window for one anchor in four steps. It measures the text, positions the
        /// window with CalculateLocation and clamps it into the chosen monitor area. For either-or
        /// sides it then retries once on the fallback side if the result overlaps the anchor. The
        /// fallback sides have no case in the final switch, so the recursion is at most one level
        /// deep, and the retry's result is kept even if it overlaps too.
        /// </summary>
        private ElvoRio.BFRectangle CalculateBounds(ElvoRio.BFRectangle controlBounds, ElvoRio.BFPublicEnums.BFToolTipMonitorModeEnum monitorMode, ElvoRio.BFPublicEnums.BFToolTipSideEnum side, int gap, string text)
        {
            ElvoRio.BFRectangle monitorArea = ElvoRio.BFRectangle.Empty;
            ElvoRio.BFRectangle bounds = ElvoRio.BFRectangle.Empty;

            // IUE turns 750 and the anchor's monitor into the widest the text may wrap to; 1000 is
            // the height allowance given to the measurement.
            int maxWidth = zIfU.BFData.YIBH().IUE(GetMonitor(controlBounds), 750, true);
            ElvoRio.BFSize textSize = global::VALLATRO.KYu.rE3p.MeasureStringStatic(text, GetToolTipFont(controlBounds), new ElvoRio.BFSize(maxWidth, 1000), false, out var _);
            // Adds 12 pixels each way, matching DrawLayeredWindowWorker: 2 for the shadow margin,
            // 1 on each side for the border and 4 on each side for padding. Example: text measured
            // at 200×16 gives a 212×28 window, whose painted text box comes back to 200×16.
            bounds.Size = new ElvoRio.BFSize(textSize.Width + 8 + 2 + 2, textSize.Height + 8 + 2 + 2);

            // Location needs the finished size, because most sides offset by the width or the
            // height.
            bounds.Location = CalculateLocation(controlBounds, side, gap, bounds.Size);

            // Bounds uses the monitor's zIvn and WorkArea uses its hIvc. Any other mode, or no
            // matching monitor, leaves monitorArea empty, and the clamp below is skipped.
            switch (monitorMode)
            {
                case ElvoRio.BFPublicEnums.BFToolTipMonitorModeEnum.Bounds:
                    {
                        global::hIgO.fIgK monitor = aIu2.NIsy().GetMonitor(controlBounds.ToSystemDrawingRectangle(), false, ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Empty, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded);
                        monitorArea = ((monitor != null) ? wiC.RiD.Dis(monitor.zIvn) : ElvoRio.BFRectangle.Empty);
                        break;
                    }
                case ElvoRio.BFPublicEnums.BFToolTipMonitorModeEnum.WorkArea:
                    {
                        global::hIgO.fIgK monitor = aIu2.NIsy().GetMonitor(controlBounds.ToSystemDrawingRectangle(), false, ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Empty, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded);
                        monitorArea = ((monitor != null) ? wiC.RiD.Dis(monitor.hIvc) : ElvoRio.BFRectangle.Empty);
                        break;
                    }
            }

            // keep the tool tip inside the monitor area
            if (monitorArea != ElvoRio.BFRectangle.Empty)
            {
                // Each edge keeps a margin of gap, tested in the order left, right, bottom, top,
                // so for a window larger than the area the right and top edges win. Example with
                // gap 1 and an area spanning 0 to 1920: a Left of -50 fails the left test (-51 <
                // 1) and moves to 1, and the new Right of 213 then passes the right test.
                if (bounds.Left - gap < monitorArea.Left + gap)
                {
                    bounds.Location = new ElvoRio.BFPoint(monitorArea.Left + gap, bounds.Top);
                }
                if (bounds.Right + gap > monitorArea.Right - gap)
                {
                    bounds.Location = new ElvoRio.BFPoint(monitorArea.Right - gap - bounds.Width, bounds.Top);
                }
                if (bounds.Bottom + gap > monitorArea.Bottom - gap)
                {
                    bounds.Location = new ElvoRio.BFPoint(bounds.Left, monitorArea.Bottom - gap - bounds.Height);
                }
                if (bounds.Top - gap < monitorArea.Top + gap)
                {
                    bounds.Location = new ElvoRio.BFPoint(bounds.Left, monitorArea.Top + gap);
                }
            }

            // if the tool tip covers the control, try the alternative side
            switch (side)
            {
                // Top-left falls back to plain bottom-left, top-middle to bottom-middle, and each
                // sideways pair to its opposite. The whole layout, including measuring and
                // clamping, is redone for the fallback side.
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_TopLeftOrBottomLeft:
                    if (bounds.IntersectsWith(controlBounds))
                        return CalculateBounds(controlBounds, monitorMode, ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_BottomLeft, gap, text);
                    break;
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_TopMiddleOrBottomMiddle:
                    if (bounds.IntersectsWith(controlBounds))
                        return CalculateBounds(controlBounds, monitorMode, ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_BottomMiddle, gap, text);
                    break;
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_BottomMiddleOrTopMiddle:
                    if (bounds.IntersectsWith(controlBounds))
                        return CalculateBounds(controlBounds, monitorMode, ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_TopMiddle, gap, text);
                    break;
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_LeftMiddleOrRightMiddle:
                    if (bounds.IntersectsWith(controlBounds))
                        return CalculateBounds(controlBounds, monitorMode, ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_RightMiddle, gap, text);
                    break;
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_RightMiddleOrLeftMiddle:
                    if (bounds.IntersectsWith(controlBounds))
                        return CalculateBounds(controlBounds, monitorMode, ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_LeftMiddle, gap, text);
                    break;
            }

            return bounds;
        }

        /// <summary>
        /// Computes the top-left corner for a window of the given size on one side of the anchor.
        /// Each either-or side uses its first-named position, and integer halves truncate. Example:
        /// anchor (100, 200, 80×30), size 212×28, gap 1, top-middle gives x = 100 + 40 − 106 = 34
        /// and y = 200 − 28 − 1 = 171. Any side without a case throws with its name appended;
        /// CalculateBounds does not catch this, so OnMouseEnter logs it and returns false.
        /// </summary>
        private static ElvoRio.BFPoint CalculateLocation(ElvoRio.BFRectangle controlBounds, ElvoRio.BFPublicEnums.BFToolTipSideEnum side, int gap, ElvoRio.BFSize size)
        {
            switch (side)
            {
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_TopLeft:
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_TopLeftOrBottomLeft:
                    return new ElvoRio.BFPoint(controlBounds.Left + gap, controlBounds.Top - size.Height - gap);
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_TopMiddle:
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_TopMiddleOrBottomMiddle:
                    return new ElvoRio.BFPoint(controlBounds.Left + controlBounds.Width / 2 - size.Width / 2, controlBounds.Top - size.Height - gap);
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_TopRight:
                    return new ElvoRio.BFPoint(controlBounds.Right - size.Width - gap, controlBounds.Top - size.Height - gap);
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_BottomLeft:
                    // Unlike the top-left side, bottom-left does not add gap horizontally, so a
                    // top-left tooltip that falls back here shifts left by gap as well as moving
                    // below.
                    return new ElvoRio.BFPoint(controlBounds.Left, controlBounds.Bottom + gap);
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_BottomMiddle:
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_BottomMiddleOrTopMiddle:
                    return new ElvoRio.BFPoint(controlBounds.Left + controlBounds.Width / 2 - size.Width / 2, controlBounds.Bottom + gap);
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_LeftMiddle:
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_LeftMiddleOrRightMiddle:
                    return new ElvoRio.BFPoint(controlBounds.Left - size.Width - gap, controlBounds.Top + controlBounds.Height / 2 - size.Height / 2);
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_RightMiddle:
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_RightMiddleOrLeftMiddle:
                    return new ElvoRio.BFPoint(controlBounds.Right + gap, controlBounds.Top + controlBounds.Height / 2 - size.Height / 2);
                // Inside sides place the window within the anchor, so an overlap with it is
                // expected, and no fallback applies to them.
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Inside_TopLeft:
                    return new ElvoRio.BFPoint(controlBounds.Left + gap, controlBounds.Top + gap);
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Inside_TopRight:
                    return new ElvoRio.BFPoint(controlBounds.Right - size.Width - gap, controlBounds.Top + gap);
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Inside_BottomLeft:
                    return new ElvoRio.BFPoint(controlBounds.Left + gap, controlBounds.Bottom - size.Height - gap);
                case ElvoRio.BFPublicEnums.BFToolTipSideEnum.Inside_BottomRight:
                    return new ElvoRio.BFPoint(controlBounds.Right - size.Width - gap, controlBounds.Bottom - size.Height - gap);
                default:
                    throw new Exception(InH5.AnHh.KnQX(-645596526 ^ -1539387203 ^ BnLs.inLf.pn4Q.Wn4G) + side.ToString());
            }
        }

        /// <summary>
        /// Shows text on a control straight away. Zero show delay takes the forced path in
        /// TimerDelayShowCallback, zero grace makes the next OnMouseLeave hide at once, and
        /// auto-close is off. Top-most follows whether ownerForm is top-most, and top-middle is a
        /// plain side, so the layout never falls back below the control.
        /// </summary>
        public bool ShowOnControl(Control control, ValtaRel.ThemedForm ownerForm, string text, string reason)
        {
            return OnMouseEnter(control, ElvoRio.BFPublicEnums.BFToolTipMonitorModeEnum.WorkArea, ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_TopMiddle, 0, 0u, 0u, true, false, HIo5.gIoh.IsWindowTopMost((Form)ownerForm), text, reason);
        }

        /// <summary>
        /// Converts control.Bounds, which are relative to the parent's client area when there is a
        /// parent, to screen coordinates for the rectangle overload. A control without a parent is
        /// passed with its Bounds unchanged, and a null control is logged and answered with false.
        /// </summary>
        public bool OnMouseEnter(Control control, ElvoRio.BFPublicEnums.BFToolTipMonitorModeEnum monitorMode, ElvoRio.BFPublicEnums.BFToolTipSideEnum side, int gapUnscaled, decimal delayShowMS, decimal delayMouseLeaveGraceMS, bool allowToolTipShowOverMouse, bool allowAutoClose, bool allowTopMost, string text, string reason = "")
        {
            try
            {
                if (control == null) throw new Exception(InH5.AnHh.KnQX(1178697754 ^ 1029887063 ^ BnLs.inLf.pn4Q.rnWv));
                ElvoRio.BFRectangle global = wiC.RiD.Dis(control.Bounds);
                if (control.Parent != null) global = wiC.RiD.Dis(control.Parent.RectangleToScreen(global.ToSystemDrawingRectangle()));
                return OnMouseEnter(global.ToSystemDrawingRectangle(), monitorMode, side, gapUnscaled, delayShowMS, delayMouseLeaveGraceMS, allowToolTipShowOverMouse, allowAutoClose, allowTopMost, text, reason);
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~1698837438 ^ -323475480 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(213156674 ^ 544788101 ^ BnLs.inLf.pn4Q.knWf));
                return default(bool);
            }
        }

        /// <summary>
        /// A 1×1 rectangle at the point, so the width and height test in the rectangle overload
        /// passes and every side anchors on that single pixel.
        /// </summary>
        public bool OnMouseEnter(System.Drawing.Point point, ElvoRio.BFPublicEnums.BFToolTipMonitorModeEnum monitorMode, ElvoRio.BFPublicEnums.BFToolTipSideEnum side, int gapUnscaled, decimal delayShowMS, decimal delayMouseLeaveGraceMS, bool allowToolTipShowOverMouse, bool allowAutoClose, bool allowTopMost, string text, string reason)
        {
            return OnMouseEnter(new System.Drawing.Rectangle(point.X, point.Y, 1, 1), monitorMode, side, gapUnscaled, delayShowMS, delayMouseLeaveGraceMS, allowToolTipShowOverMouse, allowAutoClose, allowTopMost, text, reason);
        }

        /// <summary>
        /// Central entry: records the request, lays the window out and redraws it, then shows it,
        /// moves an already visible window, or schedules the show. Returns true when the request is
        /// handled, including when it only hides the window, and false when an exception is logged.
        /// </summary>
        public bool OnMouseEnter(System.Drawing.Rectangle controlBoundsScreen, ElvoRio.BFPublicEnums.BFToolTipMonitorModeEnum monitorMode, ElvoRio.BFPublicEnums.BFToolTipSideEnum side, int gapUnscaled, decimal delayShowMS, decimal delayMouseLeaveGraceMS, bool allowToolTipShowOverMouse, bool allowAutoClose, bool allowTopMost, string text, string reason)
        {
            try
            {
                LogIfNotOnCreationThread(InH5.AnHh.KnQX(-603801112 ^ -1083941390 ^ BnLs.inLf.pn4Q.LnLm), InH5.AnHh.KnQX(-1857822558 ^ -1573602880 ^ BnLs.inLf.pn4Q.VnWg));

                // Flags are stored before the early returns, so a request that ends up hiding
                // still replaces the previous flags.
                showOverMouseAllowed = allowToolTipShowOverMouse;
                autoCloseAllowed = allowAutoClose;
                topMostAllowed = allowTopMost;

                // tImF.GImg.gIm4.PnDx() overrides the caller's top-most wish for this request.
                if (tImF.GImg.gIm4.PnDx())
                {
                    topMostAllowed = false;
                }
                // Text is normalised by G9H.L9r.t9D before the empty test; a request with nothing
                // left hides the current tooltip, with the reason appended to the hide reason.
                text = G9H.L9r.t9D(text);
                if (text.Length == 0)
                {
                    OnMouseLeave(InH5.AnHh.KnQX(1249952090 ^ 899379063 ^ BnLs.inLf.pn4Q.xn4y) + reason);
                    return true;
                }

                // A zero or negative size also hides, for example the empty rectangle the event
                // handler builds for a control without a parent.
                if (controlBoundsScreen.Width <= 0 || controlBoundsScreen.Height <= 0)
                {
                    OnMouseLeave(InH5.AnHh.KnQX(1253894659 ^ 1111201694 ^ BnLs.inLf.pn4Q.NnL8) + reason);
                    return true;
                }

                // Repeat of the current request while it is showing or pending, as happens with
                // every MouseMove over the same control. Only the window order is reapplied, with
                // no move, size or activation; layout, drawing and all three timers are left as
                // they are.
                if (controlBoundsScreen == currentControlBounds.ToSystemDrawingRectangle() && monitorMode == currentMonitorMode && side == currentSide && gapUnscaled == currentGap && currentText.Equals(text, StringComparison.Ordinal) && (IsVisible || timerDelayShow != null))
                {
                    HIo5.gIoh.zIG3(aIu2, fIuq(), InH5.AnHh.KnQX(-1213342038 ^ -398389861 ^ BnLs.inLf.pn4Q.FnLq), ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOACTIVATE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOOWNERZORDER, true);
                    return true;
                }

                // L2_Detailed log of each accepted new request, with the text passed through
                // qMW.QM4.aZS and the caller's reason.
                global::dITI.wITl.VITc($"{WICk}{InH5.AnHh.KnQX(-1213342038 ^ -937000882 ^ BnLs.inLf.pn4Q.UnLk)}{qMW.QM4.aZS(text)}{InH5.AnHh.KnQX(1771785018 ^ 1589650562 ^ BnLs.inLf.pn4Q.InWD)}{reason}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true, InH5.AnHh.KnQX(-246794088 ^ -1171168397 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(1163787770 << 6 ^ 939527420 ^ BnLs.inLf.pn4Q.anLK));

                // A new request cancels a grace hide started by an earlier leave, so moving
                // between registered controls keeps the window.
                global::STD.DTu.Dispose(ref timerDelayMouseLeaveGrace);

                // State is stored before layout and drawing, because DrawLayeredWindowWorker
                // paints currentText and ThemeOrLanguageOrDpiChangedUITHREADONLY repeats the
                // layout from these fields.
                currentControlBounds = wiC.RiD.Dis(controlBoundsScreen);
                currentMonitorMode = monitorMode;
                currentSide = side;
                currentGap = gapUnscaled;
                delayMouseLeaveGrace = cSh.OSi(delayMouseLeaveGraceMS);
                currentText = text;

                // Bounds are set before drawing so the worker paints at the new Width and Height.
                Bounds = CalculateBounds(currentControlBounds, currentMonitorMode, currentSide, currentGap, currentText);

                DrawLayeredWindow(InH5.AnHh.KnQX(1747777553 ^ 935340832 ^ BnLs.inLf.pn4Q.FnLq), false, true, true, true, 0);

                // An already visible window is only moved, redrawn and re-ordered. Its auto-close
                // timer keeps running from the earlier show, and no show delay applies.
                if (IsVisible)
                {
                    HIo5.gIoh.zIG3(aIu2, fIuq(), InH5.AnHh.KnQX(2039977383 ^ 278164711 ^ BnLs.inLf.pn4Q.lnWs), ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOACTIVATE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOOWNERZORDER, true);
                    return true;
                }

                // From here the window is hidden, and any auto-close left from an earlier show is
                // dropped. Zero delay then shows at once with forceShow, which is needed because
                // no timer is pending and the callback would otherwise return early.
                global::STD.DTu.Dispose(ref timerAutoClose);
                if (delayShowMS == 0)
                {
                    TimerDelayShowCallback(forceShow: true);
                }
                else if (timerDelayShow == null)
                {
                    // Started only when no show is pending, so a pending timer keeps its first
                    // interval and, on its tick, shows the window at whatever Bounds the latest
                    // request set. The callback disposes the timer on its first tick.
                    timerDelayShow = new wIp2(aIu2, InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 1866207396 ^ BnLs.inLf.pn4Q.Ln4p), true, cSh.OSi(delayShowMS), ElvoRio.BFPublicEnums.BFTimerModeEnum.StayRunning, TimerDelayShowCallback);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged with the reason and reported as false; the window keeps
                // whatever state it had reached.
                global::dITI.wITl.VITc(InH5.AnHh.KnQX(-603801112 ^ -1896105421 ^ BnLs.inLf.pn4Q.Wn4R) + reason, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-385063868 ^ -1842420917 ^ BnLs.inLf.pn4Q.WnLy), InH5.AnHh.KnQX(282449369 ^ 937216587 ^ BnLs.inLf.pn4Q.bnLO));
                return false;
            }
        }

        /// <summary>
        /// Ends the current tooltip and cancels any pending show first. The window hides now when
        /// forced, when the grace from the last OnMouseEnter is not above zero, or when it is not
        /// visible; otherwise a fresh grace timer starts. Each further leave during the grace
        /// restarts that timer, so the hide comes one full grace after the last leave.
        /// </summary>
        public void OnMouseLeave(string reason, bool forceCloseNow = false)
        {
            try
            {
                LogIfNotOnCreationThread(InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -753165739 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -407975361 ^ BnLs.inLf.pn4Q.Pn4q));
                global::dITI.wITl.VITc(WICk + InH5.AnHh.KnQX(~1022739090 ^ -733929618 ^ BnLs.inLf.pn4Q.fn4x) + reason, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true, InH5.AnHh.KnQX(-53543183 ^ -1558041356 ^ BnLs.inLf.pn4Q.FnLq), InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1024678405 ^ BnLs.inLf.pn4Q.InWD));

                global::STD.DTu.Dispose(ref timerDelayShow);
                // Example: a tooltip from the control handlers uses CIeN as its grace, so a leave
                // while it is visible only starts the grace timer; one from ShowOnControl has zero
                // grace and hides here at once.
                if (forceCloseNow || delayMouseLeaveGrace.mSb() <= 0 || !IsVisible)
                {
                    global::STD.DTu.Dispose(ref timerDelayMouseLeaveGrace);
                    global::STD.DTu.Dispose(ref timerAutoClose);
                    base.HideWindow(false);
                }
                else
                {
                    global::STD.DTu.Dispose(ref timerDelayMouseLeaveGrace);
                    timerDelayMouseLeaveGrace = new wIp2(aIu2, InH5.AnHh.KnQX(590266369 ^ 1280412873 ^ BnLs.inLf.pn4Q.anLK), true, delayMouseLeaveGrace, ElvoRio.BFPublicEnums.BFTimerModeEnum.StayRunning, TimerDelayMouseLeaveGraceCallback);
                }
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc(InH5.AnHh.KnQX(-848854757 ^ -1070745673 ^ BnLs.inLf.pn4Q.Nn4J) + reason, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1178697754 ^ 853302166 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(-1425942415 ^ -1710907210 ^ BnLs.inLf.pn4Q.TnW9));
            }
        }

        /// <summary>
        /// Timer entry point. forceShow false makes it ignore a tick when timerDelayShow is null.
        /// </summary>
        private void TimerDelayShowCallback()
        {
            TimerDelayShowCallback(forceShow: false);
        }

        /// <summary>
        /// Shows the laid-out window if it is hidden, sets its z-order and starts auto-close. A
        /// missing aIu2 is logged and nothing is shown. The delay timer is disposed before showing,
        /// so it acts once even though it is created in StayRunning mode.
        /// </summary>
        private void TimerDelayShowCallback(bool forceShow)
        {
            try
            {
                if (aIu2 == null) throw new Exception(InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 2092727958 ^ BnLs.inLf.pn4Q.anLi));
                if (timerDelayShow == null && !forceShow) return;
                global::STD.DTu.Dispose(ref timerDelayShow);

                // The window is shown only with a positive size. Unless showing over the mouse is
                // allowed, it is also shown only when Bounds does not contain the point from
                // WFT.nFX.vFH(false). A skipped show is not retried, because the delay timer is
                // already gone.
                if (!IsVisible)
                {
                    ElvoRio.BFRectangle bounds = Bounds;
                    if (bounds.Width > 0 && bounds.Height > 0 && (showOverMouseAllowed || !bounds.Contains(WFT.nFX.vFH(false))))
                    {
                        base.ShowWindow(false);
                        if (topMostAllowed)
                        {
                            HIo5.gIoh.sIGk(aIu2, fIuq(), InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 168477909 ^ BnLs.inLf.pn4Q.An4B), ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOACTIVATE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOOWNERZORDER, ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOACTIVATE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOOWNERZORDER, true);
                        }
                    }
                }

                // Runs whenever top-most is not allowed, whether or not the window was just shown.
                if (!topMostAllowed)
                {
                    HIo5.gIoh.DIGZ(aIu2, fIuq(), InH5.AnHh.KnQX(-185926398 ^ -106486576 ^ BnLs.inLf.pn4Q.Nn4J), ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOACTIVATE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOOWNERZORDER, ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOACTIVATE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOOWNERZORDER, false);
                }

                // Auto-close restarts from the setting each time this runs with autoCloseAllowed,
                // even when the show above was skipped.
                global::STD.DTu.Dispose(ref timerAutoClose);
                if (autoCloseAllowed) timerAutoClose = new wIp2(aIu2, InH5.AnHh.KnQX(1114268477 << 6 ^ -1793188085 ^ BnLs.inLf.pn4Q.Fn4V), true, autoCloseAfterShowSetting.PnDx(), ElvoRio.BFPublicEnums.BFTimerModeEnum.StayRunning, TimerDelayHideCallback);
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -1495899401 ^ BnLs.inLf.pn4Q.lnWs) + WICk, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-706711971 ^ -1605612548 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(-1064210425 ^ -576895944 ^ BnLs.inLf.pn4Q.HnLV));
            }
        }

        /// <summary>
        /// The grace has elapsed. The grace is cleared to cSh.Empty before OnMouseLeave is
        /// re-entered, so that call tests the cleared value rather than the grace that just ran
        /// out.
        /// </summary>
        private void TimerDelayMouseLeaveGraceCallback()
        {
            try
            {
                delayMouseLeaveGrace = cSh.Empty;
                OnMouseLeave(InH5.AnHh.KnQX(-70070245 ^ -1312936331 ^ BnLs.inLf.pn4Q.An4g));
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc(InH5.AnHh.KnQX(1641767670 ^ 1335761686 ^ BnLs.inLf.pn4Q.bn42) + WICk, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1425942415 ^ -449215233 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(-653108458 ^ -642164210 ^ BnLs.inLf.pn4Q.anLi));
            }
        }

        /// <summary>
        /// Auto-close has elapsed. The timer disposes itself first and then calls OnMouseLeave
        /// without forcing, so a visible window with a grace above zero starts the grace timer
        /// rather than hiding at once.
        /// </summary>
        private void TimerDelayHideCallback()
        {
            try
            {
                global::STD.DTu.Dispose(ref timerAutoClose);
                OnMouseLeave(InH5.AnHh.KnQX(1178697754 ^ 1531808013 ^ BnLs.inLf.pn4Q.HnLV));
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -234037422 ^ BnLs.inLf.pn4Q.UnWX) + WICk, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1249952090 ^ 832717965 ^ BnLs.inLf.pn4Q.WnLy), InH5.AnHh.KnQX(-1107516937 ^ -417965183 ^ BnLs.inLf.pn4Q.enWF));
            }
        }

        /// <summary>
        /// Registers or updates text for a control and hooks its mouse events once. Null and
        /// aEIz.LEIb controls are rejected with a logged exception and false, and blank or
        /// whitespace text removes the registration.
        /// </summary>
        public bool SetToolTipOnControl(Control control, string text)
        {
            try
            {
                LogIfNotOnCreationThread(InH5.AnHh.KnQX(2047571219 ^ 1832932648 ^ BnLs.inLf.pn4Q.fn4x), InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -517355201 ^ BnLs.inLf.pn4Q.Yn4U));

                if (control == null) throw new Exception(InH5.AnHh.KnQX(1982361036 ^ 2727385 ^ BnLs.inLf.pn4Q.Rn47));
                if (control is aEIz.LEIb) throw new Exception(InH5.AnHh.KnQX(~914771354 ^ -1685627660 ^ BnLs.inLf.pn4Q.Wn4R));

                if (string.IsNullOrWhiteSpace(text))
                {
                    RemoveToolTipOnControl(control);
                    return true;
                }

                // An existing registration only changes its text. The handlers are already
                // attached, and adding them again would make each event call them twice.
                if (controlToolTips.ContainsKey(control))
                {
                    controlToolTips[control] = text;
                    return true;
                }

                // AEn9.nEnA pages with a parent are hooked through that parent, once per parent,
                // and the handler works out which page the mouse is over. A page without a parent
                // is hooked directly in the else branch.
                if (control is AEn9.nEnA && control.Parent != null)
                {
                    // tab pages get their events from the parent tab control
                    if (!parentToolTips.ContainsKey(control.Parent))
                    {
                        control.Parent.MouseEnter += SetToolTipOnControlMouseEnterOrMove;
                        control.Parent.MouseMove += SetToolTipOnControlMouseEnterOrMove;
                        control.Parent.MouseLeave += SetToolTipOnControlMouseLeave;
                        parentToolTips.Add(control.Parent, text);
                    }
                }
                else
                {
                    control.MouseEnter += SetToolTipOnControlMouseEnterOrMove;
                    control.MouseMove += SetToolTipOnControlMouseEnterOrMove;
                    control.MouseLeave += SetToolTipOnControlMouseLeave;
                }

                // Both branches store the text under the control itself, which the handler looks
                // up for plain controls and tab pages alike.
                controlToolTips.Add(control, text);
                return true;
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc(InH5.AnHh.KnQX(2128409294 ^ 1303127258 ^ BnLs.inLf.pn4Q.VnWg) + WICk, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 883544708 ^ BnLs.inLf.pn4Q.Yn4U), InH5.AnHh.KnQX(-706711971 ^ -928120084 ^ BnLs.inLf.pn4Q.Ln4p));
                return false;
            }
        }

        /// <summary>
        /// Returns the stored text for an item. It returns an empty string when the item has no
        /// entry, when its entry is null, or when a null item is logged.
        /// </summary>
        public string GetToolTipOnControl(ToolStripItem control)
        {
            try
            {
                LogIfNotOnCreationThread(InH5.AnHh.KnQX(1641767670 ^ 1293357841 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(-680101930 << 1 ^ -707897569 ^ BnLs.inLf.pn4Q.WnLy));
                if (control == null) throw new Exception(InH5.AnHh.KnQX(-767846020 >> 6 ^ -698813238 ^ BnLs.inLf.pn4Q.jn4w));
                if (toolStripItemToolTips.TryGetValue(control, out string global) && global != null) return global;
                return "";
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc(InH5.AnHh.KnQX(-1176472409 ^ -694646355 ^ BnLs.inLf.pn4Q.anLK) + WICk, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1857822558 ^ -1585891880 ^ BnLs.inLf.pn4Q.Un4d), InH5.AnHh.KnQX(-910786162 ^ -1689758763 ^ BnLs.inLf.pn4Q.Wn4R));
                return "";
            }
        }

        /// <summary>
        /// Registers or updates text for a tool strip item. The text is normalised by G9H.L9r.t9D
        /// and then passed through qMW.QM4.OMi with two fixed strings; if nothing is left, the item
        /// is unregistered. Handlers are attached only when the item is first added.
        /// </summary>
        public bool SetToolTipOnControl(ToolStripItem control, string text)
        {
            try
            {
                LogIfNotOnCreationThread(InH5.AnHh.KnQX(-1903482288 ^ -1902827356 ^ BnLs.inLf.pn4Q.VnWS), InH5.AnHh.KnQX(681608544 >> 1 ^ 1643927881 ^ BnLs.inLf.pn4Q.RnLJ));
                if (control == null) throw new Exception(InH5.AnHh.KnQX(unchecked(-(1914406132)) ^ -1009238420 ^ BnLs.inLf.pn4Q.TnWW));
                text = qMW.QM4.OMi(G9H.L9r.t9D(text), InH5.AnHh.KnQX(-298144049 << 2 ^ -845997352 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(-1176472409 ^ -1792302014 ^ BnLs.inLf.pn4Q.knWf), false);
                if (text.Length == 0)
                {
                    RemoveToolTipOnControl(control);
                    return true;
                }
                if (!toolStripItemToolTips.ContainsKey(control))
                {
                    control.MouseEnter += SetToolTipOnControlMouseEnterOrMove;
                    control.MouseMove += SetToolTipOnControlMouseEnterOrMove;
                    control.MouseLeave += SetToolTipOnControlMouseLeave;
                    toolStripItemToolTips.Add(control, text);
                }
                else
                {
                    toolStripItemToolTips[control] = text;
                }
                return true;
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc(InH5.AnHh.KnQX(-1064210425 ^ -577057970 ^ BnLs.inLf.pn4Q.HnLV) + WICk, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2047571219 ^ 357859726 ^ BnLs.inLf.pn4Q.sn4E), InH5.AnHh.KnQX(1988732321 << 6 ^ -649193459 ^ BnLs.inLf.pn4Q.rnWv));
                return false;
            }
        }

        /// <summary>
        /// Unregisters a control; a control that is not registered returns true with no change.
        /// nEnA pages keep the parent's handlers and its parentToolTips entry, which were hooked
        /// once for all pages on that parent.
        /// </summary>
        public bool RemoveToolTipOnControl(Control control)
        {
            try
            {
                LogIfNotOnCreationThread(InH5.AnHh.KnQX(1781784353 ^ 1736311899 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(1647785640 << 5 ^ 803539964 ^ BnLs.inLf.pn4Q.lnWs));
                if (control == null) throw new Exception(InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -1169854957 ^ BnLs.inLf.pn4Q.Qn4F));
                if (controlToolTips.ContainsKey(control))
                {
                    if (!(control is AEn9.nEnA))
                    {
                        control.MouseEnter -= SetToolTipOnControlMouseEnterOrMove;
                        control.MouseMove -= SetToolTipOnControlMouseEnterOrMove;
                        control.MouseLeave -= SetToolTipOnControlMouseLeave;
                    }
                    controlToolTips.Remove(control);
                }
                return true;
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc(InH5.AnHh.KnQX(2039977383 ^ 1859847806 ^ BnLs.inLf.pn4Q.fn4x) + WICk, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(50030686 ^ 2005231814 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(1884340331 ^ 2099062599 ^ BnLs.inLf.pn4Q.Nn4J));
                return false;
            }
        }

        /// <summary>
        /// Unregisters a tool strip item, detaching the three handlers attached when it was added.
        /// </summary>
        public bool RemoveToolTipOnControl(ToolStripItem control)
        {
            try
            {
                LogIfNotOnCreationThread(InH5.AnHh.KnQX(-1857822558 ^ -1940920117 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(-1231605120 ^ -50597530 ^ BnLs.inLf.pn4Q.An4g));
                if (control == null) throw new Exception(InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -977789617 ^ BnLs.inLf.pn4Q.RnLG));
                if (toolStripItemToolTips.ContainsKey(control))
                {
                    control.MouseMove -= SetToolTipOnControlMouseEnterOrMove;
                    control.MouseEnter -= SetToolTipOnControlMouseEnterOrMove;
                    control.MouseLeave -= SetToolTipOnControlMouseLeave;
                    toolStripItemToolTips.Remove(control);
                }
                return true;
            }
            catch (Exception ex)
            {
                unchecked
                {
                    global::dITI.wITl.VITc(InH5.AnHh.KnQX(1001908837 + 1976675840 ^ -2118844855 ^ BnLs.inLf.pn4Q.Un4d) + WICk, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 158292396 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(459886330 + -286999969 ^ 994734494 ^ BnLs.inLf.pn4Q.TnW9));
                }
                return false;
            }
        }

        /// <summary>
        /// Shared MouseEnter and MouseMove handler. It finds the anchor rectangle and text for the
        /// sender and hides instead when a drop-down of the sender is open. Otherwise it requests
        /// the tooltip with this class's event defaults. Because MouseMove also lands here,
        /// repeated moves over one anchor take the repeat path in OnMouseEnter.
        /// </summary>
        private void SetToolTipOnControlMouseEnterOrMove(object sender, EventArgs e)
        {
            try
            {
                LogIfNotOnCreationThread(InH5.AnHh.KnQX(1481407671 ^ 1752608363 ^ BnLs.inLf.pn4Q.Un4d), InH5.AnHh.KnQX(681608544 >> 1 ^ 1649505908 ^ BnLs.inLf.pn4Q.KnWT));

                string text = "";
                ElvoRio.BFRectangle bFRectangle = ElvoRio.BFRectangle.Empty;

                aEIz.LEIb tabControl = sender as aEIz.LEIb;
                // An aEIz.LEIb sender is a parent tab control hooked for its pages; the tooltip
                // anchors to the page header rectangle MEns rather than to the whole control.
                if (tabControl != null)
                {
                    // find the tab page header under the mouse cursor
                    bool found = false;
                    foreach (TabPage tabPage in tabControl.TabPages)
                    {
                        // CEcQ.fEcH pages and pages that are not nEnA are skipped, and the first
                        // page whose MEns reports ContainsMouseCursor() wins.
                        if (tabPage is CEcQ.fEcH) continue;
                        AEn9.nEnA page = tabPage as AEn9.nEnA;
                        if (page == null) continue;
                        if (!page.MEns.ContainsMouseCursor()) continue;
                        // A page under the mouse with no registered text throws; the catch logs
                        // it, and no tooltip is shown.
                        if (!controlToolTips.TryGetValue(tabPage, out text) || text == null) throw new Exception(InH5.AnHh.KnQX(-1141904921 ^ -176727707 ^ BnLs.inLf.pn4Q.Qn4F));
                        found = true;
                        bFRectangle = page.MEns;
                        break;
                    }
                    // When the mouse is over the tab control but over no registered header, the
                    // tooltip is hidden.
                    if (!found)
                    {
                        OnMouseLeave(InH5.AnHh.KnQX(213156674 ^ 1940859319 ^ BnLs.inLf.pn4Q.xn4y));
                        return;
                    }
                }
                else
                {
                    Control control = sender as Control;
                    if (control != null)
                    {
                        Control parent = control.Parent;
                        // Control bounds are relative to the parent, so they are mapped to the
                        // screen through it. Without a parent the rectangle stays empty, and
                        // OnMouseEnter then hides.
                        bFRectangle = ((parent != null) ? wiC.RiD.Dis(parent.RectangleToScreen(control.Bounds)) : ElvoRio.BFRectangle.Empty);
                        if (!controlToolTips.TryGetValue(control, out text) || text == null) throw new Exception(InH5.AnHh.KnQX(-1093591618 ^ -465838974 ^ BnLs.inLf.pn4Q.enWF));
                    }
                    else
                    {
                        ToolStripItem item = sender as ToolStripItem;
                        // Any other sender type throws, with the sender described by Wma.tme.CkQ.
                        if (item == null) throw new Exception(InH5.AnHh.KnQX(693565282 ^ 1546187032 ^ BnLs.inLf.pn4Q.cn4i) + Wma.tme.CkQ(sender));
                        ToolStrip owner = item.Owner;
                        // Item bounds are relative to the owning tool strip and are mapped to the
                        // screen the same way.
                        bFRectangle = ((owner != null) ? wiC.RiD.Dis(owner.RectangleToScreen(item.Bounds)) : ElvoRio.BFRectangle.Empty);
                        if (!toolStripItemToolTips.TryGetValue(item, out text) || text == null) throw new Exception(InH5.AnHh.KnQX(-1031070423 ^ -1180066068 ^ BnLs.inLf.pn4Q.WnLy));
                    }
                }

                // no tool tip while a drop down is open
                ComboBox comboBox = sender as ComboBox;
                // These four checks run after the text lookup, so an open drop-down on any
                // recognised sender type hides the tooltip even while the mouse moves over that
                // sender.
                if (comboBox != null && comboBox.DroppedDown)
                {
                    OnMouseLeave(InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 168476923 ^ BnLs.inLf.pn4Q.An4B));
                    return;
                }

                SEHA.SEH0 dropDownItem = sender as SEHA.SEH0;
                if (dropDownItem != null && dropDownItem.DropDown != null && dropDownItem.DropDown.Visible)
                {
                    OnMouseLeave(InH5.AnHh.KnQX(-1141904921 ^ -1284992660 ^ BnLs.inLf.pn4Q.NnL8));
                    return;
                }

                WE2a.TE2e dropDownButton = sender as WE2a.TE2e;
                if (dropDownButton != null && dropDownButton.DropDown != null && dropDownButton.DropDown.Visible)
                {
                    OnMouseLeave(InH5.AnHh.KnQX(-683474306 ^ -1879255734 ^ BnLs.inLf.pn4Q.XnLw));
                    return;
                }

                // oESX.qES6<object> is checked through its BESN, which exposes DroppedDown like a
                // ComboBox.
                oESX.qES6<object> comboBoxHost = sender as oESX.qES6<object>;
                if (comboBoxHost != null && comboBoxHost.BESN.DroppedDown)
                {
                    OnMouseLeave(InH5.AnHh.KnQX(873860987 ^ 2056175189 ^ BnLs.inLf.pn4Q.Qn4F));
                    return;
                }

                // Event tooltips use the work area, top-left with a bottom-left fallback, a gap of
                // 1, DIeR as show delay and CIeN as grace. They are not shown over the mouse
                // point, they auto-close, and they may be top-most.
                OnMouseEnter(bFRectangle.ToSystemDrawingRectangle(), ElvoRio.BFPublicEnums.BFToolTipMonitorModeEnum.WorkArea, ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_TopLeftOrBottomLeft, 1, (uint)DIeR.mSb(), (uint)CIeN.mSb(), allowToolTipShowOverMouse: false, allowAutoClose: true, allowTopMost: true, text, InH5.AnHh.KnQX(-1409282273 ^ -499624455 ^ BnLs.inLf.pn4Q.TnWW));
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc(InH5.AnHh.KnQX(-680101930 << 1 ^ -1372172836 ^ BnLs.inLf.pn4Q.FnWl) + WICk, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1425942415 ^ -932759471 ^ BnLs.inLf.pn4Q.LnLm), InH5.AnHh.KnQX(873860987 ^ 70051361 ^ BnLs.inLf.pn4Q.Un4d));
            }
        }

        /// <summary>
        /// Leaving a hooked control or item passes no force, so a visible tooltip lingers for the
        /// grace.
        /// </summary>
        private void SetToolTipOnControlMouseLeave(object sender, EventArgs e)
        {
            try
            {
                OnMouseLeave(InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -1514623 ^ BnLs.inLf.pn4Q.Un4d));
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc(InH5.AnHh.KnQX(-1286345664 >> 1 ^ -20876489 ^ BnLs.inLf.pn4Q.wn4j) + WICk, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-706711971 ^ -1161846798 ^ BnLs.inLf.pn4Q.sn4E), InH5.AnHh.KnQX(921100232 ^ 1088621533 ^ BnLs.inLf.pn4Q.Rn47));
            }
        }

        /// <summary>
        /// Redoes layout and drawing from the stored current* fields so size, font and colours
        /// follow the change, then hands on to the base class.
        /// </summary>
        public override ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(global::hIgO.fIgK monitorScale)
        {
            Bounds = CalculateBounds(currentControlBounds, currentMonitorMode, currentSide, currentGap, currentText);
            DrawLayeredWindow(InH5.AnHh.KnQX(2072922194 ^ 11323657 ^ BnLs.inLf.pn4Q.WnLy), false, true, true, true, 0);
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }

        /// <summary>
        /// Paints the tooltip into the layered-window surface: a three-layer shadow, a border, a
        /// background one pixel in, and the text four pixels further in. Every shape uses a corner
        /// radius that IUE derives from 5 and the monitor. Example: a 212×28 window gives a border
        /// at (0, 0, 210×26), a background at (1, 1, 208×24) and a text box at (5, 4, 200×16), the
        /// −1 lifting the text a pixel. Failures are logged, and the frame is left as far as it
        /// got.
        /// </summary>
        protected override void DrawLayeredWindowWorker(global::VALLATRO.KYu.rE3p g, string reason)
        {
            try
            {
                int radius = zIfU.BFData.YIBH().IUE(GetMonitor(Bounds), 5, true);
                // shadow
                int shadowOffset = 2;
                // Three translucent black rectangles at offsets 2, 1 and 0 stack up. The strip
                // along the right and bottom edges that the border does not cover gets one or two
                // layers of shade.
                while (shadowOffset >= 0)
                {
                    g.DrawFilledRectangle(new SKColor(0, 0, 0, 75), new ElvoRio.BFRectangle(shadowOffset, shadowOffset, Width - 2, Height - 2), radius, true);
                    shadowOffset--;
                }

                // border
                ElvoRio.BFRectangle rectChange = new ElvoRio.BFRectangle(0, 0, Width - 2, Height - 2);
                // The border colour from kW4.DWL.tW9 fills the whole shape; the background drawn
                // over it one pixel smaller on each side leaves a one-pixel border.
                g.DrawFilledRectangle(U6d.d66.b6T(kW4.DWL.tW9(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)), rectChange, radius, true);
                rectChange.X++;
                rectChange.Y++;
                rectChange.Width -= 2;
                rectChange.Height -= 2;

                // background
                SKColor col = U6d.d66.b6T(kW4.DWL.BW0(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection));
                g.DrawFilledRectangle(col, rectChange, radius, true);

                // text
                g.DrawString(
                    currentText, GetToolTipFont(Bounds), U6d.d66.b6T(kW4.DWL.FWD(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)),
                    new ElvoRio.BFRectangle(rectChange.X + 4, rectChange.Y + 4 - 1, rectChange.Width - 8, rectChange.Height - 8),
                    new g6D.W6u(g6D.W6u.UE3P.Near, g6D.W6u.UE3P.Centre, g6D.W6u.uE3b.WrapTextIfNeeded, false), 0f, 1f, 0m, global::VALLATRO.KYu.PE3w.Centre, null, 1, 0f, 0f, null, false);
            }
            catch (Exception ex)
            {
                global::dITI.wITl.VITc(InH5.AnHh.KnQX(2072922194 ^ 695670143 ^ BnLs.inLf.pn4Q.Wn4R) + WICk, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -1825236752 ^ BnLs.inLf.pn4Q.Yn4z), InH5.AnHh.KnQX(~-966571984 ^ 119680571 ^ BnLs.inLf.pn4Q.Gn4D));
            }
        }
    }
}
