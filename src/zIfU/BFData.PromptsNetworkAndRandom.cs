/*
 * Gathers several unrelated helpers on the partial BFData class: handling of a Pro-only label and
 * prompt, subscription to network changes, and a family of random-value generators. The prompt
 * methods build a list of uIS3.kIS5 button entries and hand that list, with the message, to
 * BIS1.VISk for display. Each entry pairs a localized caption from bIs1().OIdD with
 * DialogResult.OK, an optional action and a number. The random generators share one generator held
 * in DIOP, created on first use inside a lock taken from BIOG, and return a fixed value such as
 * zero or black when anything throws. Most methods catch every exception and pass it to
 * dITI.wITl.VITc instead of letting it reach the caller.
 */
using BFClientTools.BFPublicEnums;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace zIfU
{
    public partial class BFData : IDisposable
    {
        /// <summary>
        /// Hides the label when the stored licence state is ProLicensed, and otherwise turns it
        /// into an underlined, hand-cursor notice. Calling it again after the licence state changes
        /// updates the same label in place.
        /// </summary>
        public void ToggleProHighlightWarningLabel(Hj9d.Nj96 label)
        {
            try
            {
                // A null label is a silent no-op, with nothing reported.
                if (label == null)
                {
                    return;
                }
                else if (this.jIOJ == ElvoRio.BFPublicEnums.BFLicenseProEnum.ProLicensed)
                {
                    // Only visibility changes on this branch, so text, colour and underline set by
                    // an earlier non-Pro call stay on the hidden label.
                    label.Visible = false;
                }
                else
                {
                    label.Cursor = System.Windows.Forms.Cursors.Hand;
                    // The caption comes from the localized text lookup, so it follows the current
                    // UI language at the time of the call.
                    label.Text = this.bIs1().OIdD(ijx.Vj8.Key.Words_ProOnlyNotice);
                    label.ForeColorOVERRIDE = kW4.DWL.GWC(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                    label.Visible = true;
                    // The name states that this must run on the UI thread, so callers must invoke
                    // this method from that thread.
                    WmB.zms.AdjustFontStyleUITHREADONLY(label, FontStyle.Underline);
                }
            }
            catch (Exception ex)
            {
                // Any failure while restyling the label is reported with an empty message and
                // swallowed, so the label may be left partly updated.
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #region Network listening

        /// <summary>
        /// Subscribes vIfW and rIfu to the static NetworkChange events. Because those events are
        /// static, each call adds another subscription, and the handlers keep this instance
        /// referenced until they are removed.
        /// </summary>
        internal void RegisterNetworkNotificationCallbackUITHREADONLY()
        {
            try
            {
                // The address-change and availability-change events are wired separately, since
                // the framework raises them independently of each other.
                NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(this.vIfW);
                NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(this.rIfu);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        internal void CIfL()
        {
        }

        /// <summary>
        /// Runs uIfD either on a pooled thread or directly on the caller's thread. The caller's
        /// reason is appended to the reported message so the source of each refresh can be traced.
        /// </summary>
        public void UpdateCachedNetworkInterfacesDONOTUSE(string reason, bool updateOnBackgroundThread = true)
        {
            try
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(~1022739090 ^ -36630452 ^ BnLs.inLf.pn4Q.Sn4H) + reason, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                // On the background path this method returns as soon as the work is queued.
                // Exceptions thrown later inside uIfD are not caught by this try block.
                if (updateOnBackgroundThread)
                {
                    EIsh().AddThreadPooled(new UTv.xTF.KEiY(uIfD), InH5.AnHh.KnQX(545061979 ^ 388067315 ^ BnLs.inLf.pn4Q.InWD));
                }
                else
                {
                    // On the synchronous path any exception from uIfD lands in the catch below.
                    uIfD();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #endregion

        #region Trial ALmost Done prompt

        /// <summary>
        /// Shows the trial prompt with buttons in a fixed order: more information, enter a licence
        /// key, use the free version, and an optional later button. Both callbacks are required.
        /// </summary>
        public void ShowTrialAlmostDonePrompt(ValtaRel.ThemedForm owner, bool showLater, string textMessage, UTv.xTF.KEiY methodEnterLicenseKey, UTv.xTF.KEiY methodUseFreeVersion, string reason)
        {
            try
            {
                // A missing callback throws here, but the catch below reports and swallows it, so
                // the caller gets no exception and no prompt appears.
                if (methodEnterLicenseKey == null)
                {
                    throw new Exception(InH5.AnHh.KnQX(-539085880 ^ -513780984 ^ BnLs.inLf.pn4Q.Gn4D));
                }
                else if (methodUseFreeVersion == null)
                {
                    throw new Exception(InH5.AnHh.KnQX(1771785018 ^ 95920629 ^ BnLs.inLf.pn4Q.Pn4q));
                }
                else
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(1640334930 ^ 1806458336 ^ BnLs.inLf.pn4Q.RnLG) + reason, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                    // Buttons appear in the order they are added to this list.
                    List<uIS3.kIS5> listKeyPromptLabels = new List<uIS3.kIS5>();

                    // This button opens a URL asynchronously through Global.Instance, so the
                    // prompt does not wait for the browser.
                    listKeyPromptLabels.Add(new uIS3.kIS5(bIs1().OIdD(ijx.Vj8.Key.Words_ButtonMoreInformation),
                                                                  DialogResult.OK,
                                                                  new uIS3.kIS5.lEkl(() => Global.Instance.OpenUrlAsync(InH5.AnHh.KnQX(586127630 ^ 1555001119 ^ 364192740 ^ Generators501100426.Initialise()), null, false)),
                                                                  128));
                    listKeyPromptLabels.Add(new uIS3.kIS5(bIs1().OIdD(ijx.Vj8.Key.Words_EnterALicenseKey),
                                                                  DialogResult.OK,
                                                                  new uIS3.kIS5.lEkl(methodEnterLicenseKey),
                                                                  128));
                    listKeyPromptLabels.Add(new uIS3.kIS5(bIs1().OIdD(ijx.Vj8.Key.Words_ButtonUseFreeVersion),
                                                                  DialogResult.OK,
                                                                  new uIS3.kIS5.lEkl(methodUseFreeVersion),
                                                                  128));

                    if (showLater)
                    {
                        // The later button has no action and uses 88 rather than the 128 passed to
                        // the other buttons.
                        listKeyPromptLabels.Add(new uIS3.kIS5(bIs1().OIdD(ijx.Vj8.Key.Words_ButtonLater),
                                                                      DialogResult.OK,
                                                                      null,
                                                                      88));
                    }

                    // LinkTagID.NULL and DoNothing are passed unchanged, so this prompt carries no
                    // link tag and requests no focus change.
                    BIS1.VISk.Show(this, owner, LinkTagID.NULL, textMessage, listKeyPromptLabels, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1914406132 ^ -687255302 ^ BnLs.inLf.pn4Q.enWF) + reason, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }


                #endregion

        #region ProOnlyPrompt

        /// <summary>
        /// Unlike the trial prompt, the licence-key callback is optional here, and a null owner is
        /// allowed and routes the prompt through a different display call.
        /// </summary>
        public void ShowProOnlyPrompt(ValtaRel.ThemedForm owner, UTv.xTF.KEiY methodEnterLicenseKey, string moreInfoForUser, string reason)
        {
            try
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-961298302 ^ -171751328 ^ BnLs.inLf.pn4Q.VnWg) + reason, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                List<uIS3.kIS5> listKeyPromptLabels = [];

                listKeyPromptLabels.Add(new uIS3.kIS5(bIs1().OIdD(ijx.Vj8.Key.Words_ButtonMoreInformation),
                                                              DialogResult.OK,
                                                              new uIS3.kIS5.lEkl(() => Global.Instance.OpenUrlAsync(InH5.AnHh.KnQX(586127630 ^ 1555001119 ^ 364192740 ^ Generators501100426.Initialise()), null, false)),
                                                              128));

                // Without a callback the licence-key button is left out and the omission is
                // reported with Fail mode, but the prompt is still shown.
                if (methodEnterLicenseKey != null)
                {
                    listKeyPromptLabels.Add(new uIS3.kIS5(bIs1().OIdD(ijx.Vj8.Key.Words_EnterALicenseKey),
                                                                  DialogResult.OK,
                                                                  new uIS3.kIS5.lEkl(methodEnterLicenseKey),
                                                                  128));
                }
                else
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-1436410827 ^ -259516161 ^ BnLs.inLf.pn4Q.enWF) + reason, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }

                // The later button is always present here, so the prompt has at least two buttons:
                // more information and later.
                listKeyPromptLabels.Add(new uIS3.kIS5(bIs1().OIdD(ijx.Vj8.Key.Words_ButtonLater),
                                                              DialogResult.OK,
                                                              null,
                                                              88));

                string stringMessage = this.bIs1().OIdD(ijx.Vj8.Key.Words_ProOnlyQuestion);

                // Extra text is appended only when it has visible characters. For example, "  "
                // adds nothing, while "x" adds two blank lines followed by a prefix, "x" and a
                // suffix.
                if (!string.IsNullOrWhiteSpace(moreInfoForUser))
                {
                    stringMessage += $"{Environment.NewLine}{Environment.NewLine}{InH5.AnHh.KnQX(-1187095866 ^ -818136169 ^ BnLs.inLf.pn4Q.Rn47)}{moreInfoForUser}{InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1296996612 ^ BnLs.inLf.pn4Q.RnLJ)}";
                }

                // With no owner form, xISw is used with an extra true flag. Otherwise Show
                // receives the owner.
                if (owner == null)
                {
                    BIS1.VISk.xISw(this, LinkTagID.NULL, stringMessage, listKeyPromptLabels, true, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
                }
                else
                {
                    BIS1.VISk.Show(this, owner, LinkTagID.NULL, stringMessage, listKeyPromptLabels, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1231780666 ^ -1237822370 ^ BnLs.inLf.pn4Q.anLi) + reason, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #endregion

        #region Generators

        /// <summary>
        /// GetRandomInt(0, 2) is compared with 1, so true comes only from a result of 1. Any other
        /// value, including the 0 returned after a caught exception, gives false.
        /// </summary>
        [zcq.Gca]
        public bool GetRandomBool()
        {
            try
            {
                return GetRandomInt(0, 2) == 1;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        /// <summary>
        /// Widens both byte bounds to int and narrows the result back. The result lies between the
        /// two byte bounds, so the cast does not wrap.
        /// </summary>
        [zcq.Gca]
        public byte GetRandomByte(byte minValue, byte maxValue)
        {
            try
            {
                return (byte)GetRandomInt(minValue, maxValue);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return 0;
            }
        }

        /// <summary>
        /// Only the three colour channels are random. Alpha is passed through unchanged and
        /// defaults to fully opaque.
        /// </summary>
        [zcq.Gca]
        public Color GetRandomColour(byte alpha = 255)
        {
            try
            {
                return Color.FromArgb(alpha, GetRandomByte(0, 255), GetRandomByte(0, 255), GetRandomByte(0, 255));
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return Color.Black;
            }
        }

        /// <summary>
        /// SKColor takes its channels in red, green, blue, alpha order, unlike Color.FromArgb,
        /// which puts alpha first.
        /// </summary>
        [zcq.Gca]
        public SKColor GetRandomSkiaColour(byte alpha = 255)
        {
            try
            {
                return new SKColor(GetRandomByte(0, 255), GetRandomByte(0, 255), GetRandomByte(0, 255), alpha);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return SKColors.Black;
            }
        }

        /// <summary>
        /// Every generator method in this region takes a lock from BIOG with its own key, and the
        /// lock is released when the using block ends.
        /// </summary>
        [zcq.Gca]
        public int GetRandomInt(int minValue, int maxValue)
        {
            try
            {
                using (this.BIOG.Lock(InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -484539474 ^ BnLs.inLf.pn4Q.knWf), null))
                {
                    // The generator is created lazily inside the lock, so concurrent first calls
                    // through the same lock build a single instance that every later call reuses.
                    if (DIOP == null) { DIOP = MUK.DUB.GetRandomGenerator(); }
                    return DIOP.Next(minValue, maxValue);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                // Zero is returned on failure, which can also be an ordinary result, so callers
                // cannot tell the two apart.
                return 0;
            }
        }

        [zcq.Gca]
        public uint GetRandomUInt(uint minValue, uint maxValue)
        {
            try
            {
                using (this.BIOG.Lock(InH5.AnHh.KnQX(-185926398 ^ -361997729 ^ BnLs.inLf.pn4Q.xnW0), null))
                {
                    if (DIOP == null) { DIOP = MUK.DUB.GetRandomGenerator(); }
                    // The uint bounds widen to long for NextInt64, and the result, which lies
                    // between them, is narrowed back to uint.
                    return (uint)DIOP.NextInt64(minValue, maxValue);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return 0;
            }
        }

        [zcq.Gca]
        public long GetRandomLong(long minValue, long maxValue)
        {
            try
            {
                using (this.BIOG.Lock(InH5.AnHh.KnQX(1641767670 ^ 601891674 ^ BnLs.inLf.pn4Q.hnWd), null))
                {
                    if (DIOP == null) { DIOP = MUK.DUB.GetRandomGenerator(); }
                    return DIOP.NextInt64(minValue, maxValue);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return 0;
            }
        }

        /// <summary>
        /// Fills a new array with count values, each produced by its own call to Next under a
        /// single lock hold. A count of 0 yields an empty array.
        /// </summary>
        [zcq.Gca]
        public byte[] GetRandomBytes(int count, byte minValue, byte maxValue)
        {
            try
            {
                using (BIOG.Lock(InH5.AnHh.KnQX(1249952090 ^ 1325729911 ^ BnLs.inLf.pn4Q.LnL5), null))
                {
                    if (DIOP == null) { DIOP = MUK.DUB.GetRandomGenerator(); }
                    // A negative count throws here, and the catch returns null, so callers must
                    // handle a null result as well as an array.
                    byte[] result = new byte[count];
                    for (int i = 0; i < count; ++i)
                    {
                        result[i] = (byte)DIOP.Next(minValue, maxValue);
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return null;
            }
        }

        [zcq.Gca]
        public double GetRandomDouble()
        {
            try
            {
                using (this.BIOG.Lock(InH5.AnHh.KnQX(693565282 ^ 704449254 ^ BnLs.inLf.pn4Q.anLi), null))
                {
                    if (DIOP == null) { DIOP = MUK.DUB.GetRandomGenerator(); }
                    // NextDouble draws a value from [0, 1). Zero is also the fallback after an
                    // exception.
                    return DIOP.NextDouble();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return 0;
            }
        }

        [zcq.Gca]
        public decimal GetRandomDecimal()
        {
            try
            {
                using (this.BIOG.Lock(InH5.AnHh.KnQX(1647785640 << 5 ^ 963463170 ^ BnLs.inLf.pn4Q.UnLk), null))
                {
                    if (DIOP == null) { DIOP = MUK.DUB.GetRandomGenerator(); }
                    // The decimal is converted from the double draw, so it carries no more
                    // precision than a double.
                    return (decimal)DIOP.NextDouble();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return decimal.Zero;
            }
        }

        #endregion

        #region Activated Product Enums

        /// <summary>
        /// These are not cached. Every call resolves the tag again from ProductID.
        /// </summary>
        public LinkTagID pIKc()
        {
            // Each of these five methods passes ProductID with a different second argument and
            // returns the resulting tag directly, with no null check or exception handling of its
            // own.
            return uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(ProductID, InH5.AnHh.KnQX(556414773 ^ 569894629 ^ BnLs.inLf.pn4Q.FnWl));
        }

        public LinkTagID WIK6()
        {
            // Differs from the other tag methods only in the second argument passed with
            // ProductID.
            return uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(ProductID, InH5.AnHh.KnQX(-910786162 ^ -1516611787 ^ BnLs.inLf.pn4Q.Pn4q));
        }

        public LinkTagID JIKX()
        {
            return uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(ProductID, InH5.AnHh.KnQX(-276942087 ^ -274472013 ^ BnLs.inLf.pn4Q.FnWl));
        }

        public LinkTagID MIK2()
        {
            return uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(ProductID, InH5.AnHh.KnQX(-230338834 ^ -988225080 ^ BnLs.inLf.pn4Q.InWD));
        }

        public LinkTagID lIKS()
        {
            return uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(ProductID, InH5.AnHh.KnQX(1249952090 ^ 146507320 ^ BnLs.inLf.pn4Q.hnWd));
        }

        #endregion
    }
}
