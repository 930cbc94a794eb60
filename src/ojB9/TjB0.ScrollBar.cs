/*
 * Implements the inner scroll bar control of the generic TjB0 control: TnX7 turns Value, the track
 * length and counts read from EnTI into pixel positions for the thumb. A held button is repeated
 * by two timers: the WnTX timer's callback runs while onTn or QnTE is set, and the OnTT timer's
 * callback runs while xnT6 is set. Each callback re-sends a synthetic left mouse down at the
 * current cursor position. OnMouseUp stops both timers and clears the four flags, which ends the
 * repetition. Exceptions in these handlers are caught and passed to dITI.wITl.VITc instead of
 * propagating.
 */
using ElvoRio;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ojB9
{
    public partial class TjB0<KjBA> : Control, TIn5.fInh, aInO.wInK, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
    {
        internal partial class dnXB : Control, oIni.VIn3
        {
            /// <summary>
            /// Same parameter list as a standard scroll event handler, so handlers written for
            /// ScrollEventArgs fit it.
            /// </summary>
            public delegate void BnHK(object sender, ScrollEventArgs e);

            /// <summary>
            /// Reports whether the shared static pYRc is still unset; nYR6 returns the same field.
            /// </summary>
            internal static bool nYRY()
            {
                return TjB0<KjBA>.dnXB.pYRc == null;
            }

            internal static object nYR6()
            {
                return TjB0<KjBA>.dnXB.pYRc;
            }

            /// <summary>
            /// The track is the height minus two Width-sized squares, minus one. For example,
            /// Height 200 and Width 16 give checkDenom 167, and Value 50 of KnXy 100 gives
            /// checkHeight round(83.5) = 84, since decimal rounding goes to even.
            /// </summary>
            private void TnX7(out int thumbStartPos, out int thumbEndPos, out decimal checkDenom, out int checkHeight)
            {
                checkDenom = Height - Width * 2 - 1;
                checkHeight = (int)Math.Round((decimal)checkDenom * ((decimal)Value / (decimal)KnXy));

                int thumbStart = (int)Math.Round(checkDenom * ((decimal)Value / (decimal)EnTI.Ej7v.EnXQ()));
                if (thumbStart < 0)
                {
                    thumbStart = 0;
                }

                // This default divides by 1 and is replaced below whenever EnXQ() - 1 is positive;
                // either result is then clamped to the track.
                int thumbEnd = (int)Math.Round(checkDenom * ((decimal)(Value + EnTI.FjK5) / 1.0m));
                if (EnTI.Ej7v.EnXQ() - 1 > 0)
                {
                    thumbEnd = (int)Math.Round((decimal)checkDenom * ((decimal)(Value + EnTI.FjK5) / (decimal)(EnTI.Ej7v.EnXQ() - 1)));
                }
                if ((decimal)thumbEnd > checkDenom)
                {
                    thumbEnd = (int)checkDenom;
                }

                // A thumb shorter than 12 pixels is widened to 24 and centered near checkHeight.
                // In the example above it becomes 72..96, and if it passed 167 it would be pinned
                // to 143..167.
                if (thumbEnd - thumbStart < 12)
                {
                    thumbStart = checkHeight - 12;
                    if (thumbStart < 0)
                    {
                        thumbStart = 0;
                    }
                    thumbEnd = thumbStart + 24;
                    if ((decimal)thumbEnd > checkDenom)
                    {
                        thumbEnd = (int)checkDenom;
                        thumbStart = thumbEnd - 24;
                    }
                }

                // Both ends are shifted by Width, the same amount removed from the track length
                // for each end.
                thumbStartPos = Width + thumbStart;
                thumbEndPos = Width + thumbEnd;
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                try
                {
                    base.OnMouseUp(e);
                    // The timer field is copied to a local so the null check and the Stop call see
                    // the same instance.
                    TIpU.wIp2 scrollTimer = WnTX;
                    if (scrollTimer != null)
                    {
                        scrollTimer.Stop();
                    }
                    TIpU.wIp2 pageTimer = OnTT;
                    if (pageTimer != null)
                    {
                        pageTimer.Stop();
                    }
                    // Clearing these flags also makes any pending timer tick stop its timer, even
                    // if a Stop above was skipped because a field was null.
                    QnTE = false;
                    onTn = false;
                    xnT6 = false;
                    UnTd = false;
                    Refresh();
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
            }

            private void TimerTickCallback()
            {
                try
                {
                    if (onTn || QnTE)
                    {
                        BFPoint cursorPos = WFT.nFX.vFH(true);
                        Control parent = base.Parent;
                        // With no parent the bounds are empty, so the cursor test fails and the
                        // timer stops.
                        Rectangle screenBounds = parent != null ? parent.RectangleToScreen(base.Bounds) : Rectangle.Empty;
                        // A repeat click is sent only while the cursor stays over the control;
                        // moving off stops WnTX, but it does not clear the flags.
                        if (wiC.RiD.Contains(screenBounds, cursorPos))
                        {
                            cursorPos = QUARERA.WindowsFormsExtensions.PointToClient(this, WFT.nFX.vFH(true));
                            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 0, cursorPos.X, cursorPos.Y, 0));
                        }
                        else
                        {
                            TIpU.wIp2 scrollTimer = WnTX;
                            if (scrollTimer != null)
                            {
                                scrollTimer.Stop();
                            }
                        }
                    }
                    else
                    {
                        TIpU.wIp2 scrollTimer = WnTX;
                        if (scrollTimer != null)
                        {
                            scrollTimer.Stop();
                        }
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
            }

            private void TimerPageDownCallback()
            {
                try
                {
                    if (xnT6)
                    {
                        // Unlike TimerTickCallback, this path does not check that the cursor is
                        // still over the control.
                        BFPoint cursorPos = QUARERA.WindowsFormsExtensions.PointToClient(this, WFT.nFX.vFH(true));
                        OnMouseDown(new MouseEventArgs(MouseButtons.Left, 0, cursorPos.X, cursorPos.Y, 0));
                    }
                    else
                    {
                        TIpU.wIp2 pageTimer = OnTT;
                        if (pageTimer != null)
                        {
                            pageTimer.Stop();
                        }
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
            }

            protected override void WndProc(ref Message m)
            {
                // The default window procedure runs only when sTN returns false for the message.
                if (!FT9.xTA.sTN(m, true, false, true))
                {
                    base.WndProc(ref m);
                }
            }
        }

        internal class QnTS : xjxk.zjxy<KjBA>, oIni.VIn3
        {
            public QnTS(TjB0<KjBA> parentScrollBar)
                : base(parentScrollBar)
            {
                // Runs after the base constructor has received the parent TjB0.
                FnLg.znLS.zY7Q();
            }
        }
    }
}
